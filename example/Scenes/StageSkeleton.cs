// The common stage skeleton: what every StageNN scene holds around its own objects.
//
//   GameManager            the stage manager (GameManagerNN) and its children: BackGround (InputEventTrigger, the
//     BackGround/TapEffect   background tap: "BackGround"), StageFade, BackGroundEffect, Variable (the club room
//     StageFade, ...         cushions' tweens), CommonMethod with the room components BgEntrance, BgHeartRoom,
//     CommonMethod           BgClubRoom, BgDiaRoom, BgSpadeRoom and their event tags
//   StageGroup/<tag>       one StageEventGroup per room view (Rooms below; GroupList order), each with its background
//                          "<tag>背景"; the common room objects (CommonRoomObjects below) are in view 1 of each room
//   ObjColl                StageGroup's full-screen input blocker (IsObjColl; also the close-up background)
//   UpScreenGroup          UpScreenBg/UpCloseButton ("UpCloseButton" closes one level) and the close-up prefabs
//                          "Up<screen>" that it instantiates (the common ones that BaseGameManager opens are below)
//   UI                     UIManager; UI/ToolBar (Bottom with LeftArrow, RightArrow, BackArrow, Location);
//                          UI/ItemBox (ItemManager) with Box01..Box06 (ItemBox, Icon, Frame)
//   TextWindow             TextWindow: tap "TextWindow" (OnTextWindowTap); Window/Text, Window/Left, Window/Right,
//                          Window/CloseButton (OnTextWindowClose)
//   FadeManager, BlueBird  (the bird that BaseGameManager's start sets going)
//   StageClear             Clear (ClearBg, ClearButton "ClearButton" = OnClear, Number labels, Notice, Joint with the
//                          buttons Next, Retry, Home, Select, Report, Review, MoreApp, Comic), BgColl
//
// A StageNN builder:
//
//   public static class Stage02Scene {
//       public static void Build(SceneBuilder b) {
//           var gm = StageSkeleton.Build<GameManager02>(b);                          // the skeleton
//           StageSkeleton.Room(b, "ハート1", "風呂泡上 tap SwipeBubble", "ステージ2宝石 tap-off click=TapItemJewel");
//           StageSkeleton.Up(b, "St2Box", "JewelBox click=TapUpJewelBox", "HeartJewel off"); // close-up "UpSt2Box"
//           StageSkeleton.Screens(b, "St2Box_Open", "ItemJewelSt2", "ClearItemSt1"); // close-ups without triggers
//           b.Set(gm, "tutorial_start", StageSkeleton.Obj(b, "UI/TutorialStart off tap"));
//       }
//   }
//
// An entry is "path word word ...": the path is relative to the room view (Room), to the close-up (Up) or to the
// scene (Obj); "A/B" nests. Words:
//   off          the object is built inactive
//   tap          a BoxCollider2D (the object is tappable and listed by `objects`; code may switch it)
//   tap-off      a BoxCollider2D built disabled
//   <Type>       a component by type name (Animator, SpriteRenderer, UI2DSprite, UILabel, TweenAlpha, TweenPosition,
//                AddEventDelegate, SwipeBubble, ...; Collider2D = BoxCollider2D). Tweens are built disabled (the
//                code plays them); a TweenAlpha gets a SpriteRenderer (Room/Obj) or UI2DSprite (Up) to fade.
//   click=M      the scene's tap wiring to the manager's method M (or a room component's, e.g. HeartMove): a stage
//                object gets a StageObjEvent (its OnTap), anything else a UIEventTrigger onClick; both take a
//                collider. The player's bare command "<object>" then taps it; "<object> M" always works too.
//                An entry's click words replace the object's earlier wiring (to rewire a common room object).
//   end=M        the object's tweens call the manager's M when they end (the scene's onFinished wiring)
//   press=M, release=M  a press / a release on the object calls the manager's M (its UIEventTrigger's onPress /
//                onRelease, as the close-up's event list wires them; "drag <object> 0 0" presses and releases)
//   hide         a tap also hides the object (the scene's ObjInActive wiring; not inside close-ups)
// Every close-up entry also gets a UIEventTrigger (UpScreenGroup.GetUpObject finds objects by it).
// The club room's shelves and the diamond room's desk tap the stage's own methods of the same names (TapShelfLeft,
// TapShelfLeftTop, ..., TapDiaSheldRightUnder) where the stage declares one and wires it to nothing itself (StageShelves).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EscapeSystem;
using TextPlate;
using UnityEngine;

namespace Example.Scenes
{
    public static class StageSkeleton
    {
        /// <summary>Number of item boxes (Box01..).</summary>
        public const int ItemBoxes = 6;

        /// <summary>The rooms: location, then its view tags (StageGroup's GroupList order; the first is GroupList[0]).</summary>
        public static readonly string[][] Rooms = {
            new[] { "エントランス", "白い扉" },
            new[] { "ハート部屋", "ハート1", "ハート2", "ハート3", "ハート4" },
            new[] { "クローバー部屋", "クローバー1", "クローバー2", "クローバー3", "クローバー4" },
            new[] { "ダイヤ部屋", "ダイヤ1", "ダイヤ2", "ダイヤ3", "ダイヤ4" },
            new[] { "スペード部屋", "スペード1", "スペード2", "スペード3", "スペード4" },
            new[] { "ジョーカー部屋", "ジョーカー1", "ジョーカー2", "ジョーカー3", "ジョーカー4", "ジョーカー5" },
        };

        /// <summary>The room components on CommonMethod and the event tags each one carries (those BaseGameManager registers).</summary>
        static readonly Dictionary<Type, string> RoomTags = new Dictionary<Type, string> {
            { typeof(BgEntrance), "ハート部屋移動 クラブ部屋移動 ダイヤ部屋移動 スペード部屋移動 ジョーカー部屋移動" },
            { typeof(BgHeartRoom), "ハート部屋窓 ハート部屋窓開 ハート部屋ノート" },
            { typeof(BgClubRoom), "クローバー部屋窓 クローバー部屋窓開 クローバー部屋棚左 クローバー部屋棚右 クローバー部屋棚上左 クローバー部屋棚下左 "
                + "クローバー部屋棚上左開 クローバー部屋棚下左開 クローバー部屋棚上右 クローバー部屋棚下右 クローバー部屋棚上右開 クローバー部屋棚下右開 "
                + "クローバー部屋クッション左 クローバー部屋クッション右" },
            { typeof(BgDiaRoom), "ダイヤ部屋窓 ダイヤ部屋窓開 ダイヤ部屋引き出し左 ダイヤ部屋引き出し右 ダイヤ部屋ピアノ ダイヤ部屋ラッパ持ち銅像 "
                + "ダイヤ部屋ラッパなし銅像 ダイヤ部屋絵画 ダイヤ部屋時計" },
            { typeof(BgSpadeRoom), "ジャグリングのピン ピエロ キャノン 一輪車" },
        };

        /// <summary>The common room objects (view, entries) and what a tap on each calls.</summary>
        static readonly string[][] CommonRoomObjects = {
            new[] { "白い扉", "HeartArrow click=HeartMove", "ClubArrow click=ClubMove", "DiaArrow click=DiamondMove",
                "SpadeArrow click=SpadeMove", "JokerArrow click=JokerMove" },
            new[] { "ハート1", "HeartWindow click=HeartRoomWindow", "HeartNote click=HeartRoomNote", "PurpleBear click=TapPurpleBear",
                "BrownBear click=TapBrownBear", "Bath click=TapBath", "Mirror click=TapMirror", "UnderBed click=TapUnderBed" },
            new[] { "クローバー1", "ClubWindow click=ClubRoomWindow", "ClubShelfLeft click=ClubRoomShelfLeft",
                "ClubShelfRight click=ClubRoomShelfRight", "CushionLeft TweenPosition click=ClubRoomCushionLeft",
                "CushionRight TweenPosition click=ClubRoomCushionRight", "BookShelf click=TapBookShelf", "Desk click=TapDesk",
                "Art click=TapArt", "Lamp click=TapLamp" },
            new[] { "ダイヤ1", "DiaWindow click=DiaRoomWindow", "DiaShelf click=TapDiaShelf", "Piano click=DiaRoomPiano",
                "TrumpetStatue click=DiaTrumpetStatue", "Statue click=DiaStatue", "DiaArt click=DiaArt", "DiaClock click=DiaClock" },
            new[] { "スペード1", "JugglingPin click=JugglingPin", "Pierrot click=Pierrot", "Canon click=Canon", "Unicycle click=Unicycle" },
            new[] { "ジョーカー1", "JokerWindow click=TapJokerWindow", "JokerUnderBed click=TapJokerUnderBed",
                "JokerShelfLeft click=TapJokerShelfLeft", "JokerShelfRight click=TapJokerShelfRight" },
        };

        /// <summary>The close-ups that BaseGameManager opens (screen, entries): the objects several stages look up, and the taps that open the next screen.</summary>
        static readonly string[][] CommonScreens = {
            new[] { "HeartWindowClose", "OpenHeartWindow click=HeartRoomWindowOpen" }, new[] { "HeartWindowOpen" },
            new[] { "HeartNoteClose" }, new[] { "HeartUnderBedCommon" },
            new[] { "ClubWindowClose", "OpenClubWindow click=ClubRoomWindowOpen" }, new[] { "ClubWindowOpen" },
            new[] { "ClubShelfLeft", "ClubShelfOpenTopLeft off", "ClubShelfOpenUnderLeft off" },
            new[] { "ClubShelfRight", "ClubShelfOpenTopRight off", "ClubShelfOpenUnderRight off" },
            new[] { "DiaWindowClose", "OpenDiaWindow click=DiaRoomWindowOpen" }, new[] { "DiaWindowOpen" },
            new[] { "DiaShelf", "OpenDiaShelfLeft click=DiaShelfLeft", "OpenDiaShelfRight click=DiaShelfRight" },
            new[] { "DiaShelfLeft", "DiaShelfLeftOpen off" },
            new[] { "DiaShelfRight", "DiaShelfRightTopOpen off", "DiaShelfRightUnderOpen off" },
            new[] { "DiaPiano" },
            new[] { "JokerWindowClose", "OpenJokerWindow click=TapUpJokerWindowOpen" }, new[] { "JokerWindowOpen" },
            new[] { "JokerUnderBed" },
            new[] { "JokerShelfLeft", "JokerShelfLeftTopOpen off", "JokerShelfLeftUnderOpen off" },
            new[] { "JokerShelfRight", "JokerShelfRightTopOpen off", "JokerShelfRightUnderOpen off" },
        };

        /// <summary>
        /// The club room's shelves and the diamond room's desk (room view or close-up, entries): each is wired once the
        /// scene is built, to the stage's method of that name if the stage declares one and wires it to nothing itself.
        /// </summary>
        static readonly string[][] StageShelves = {
            new[] { "クローバー1", "ClubShelfLeft click=TapShelfLeft", "ClubShelfRight click=TapShelfRight" },
            new[] { "ClubShelfLeft", "ClubShelfTopLeft click=TapShelfLeftTop", "ClubShelfUnderLeft click=TapShelfLeftUnder" },
            new[] { "ClubShelfRight", "ClubShelfTopRight click=TapShelfRightTop", "ClubShelfUnderRight click=TapSheldRightUnder" },
            new[] { "DiaShelfLeft", "DiaShelfLeftDrawer click=TapDiaShelfLeft" },
            new[] { "DiaShelfRight", "DiaShelfRightTop click=TapDiaShelfRightTop", "DiaShelfRightUnder click=TapDiaSheldRightUnder" },
        };

        /// <summary>The methods the scene's entries wire to a tap (click=M).</summary>
        static readonly HashSet<string> clicked = new HashSet<string>();

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        #region skeleton

        /// <summary>Builds the common skeleton with T as the stage manager (object "GameManager") and returns it.</summary>
        public static T Build<T>(SceneBuilder b) where T : BaseGameManager
        {
            T manager = b.Add<T>("GameManager");
            clicked.Clear();
            b.Obj("GameManager/BackGround", typeof(BoxCollider2D));
            b.Set(b.Add<InputEventTrigger>("GameManager/BackGround"), "tapeffect", b.Off("GameManager/BackGround/TapEffect", typeof(ParticleSystem)));
            b.Add<StageFade>("GameManager/StageFade");
            b.Add<BackGroundEffect>("GameManager/BackGroundEffect");
            foreach (KeyValuePair<Type, string> room in RoomTags)
            {
                BaseBgMethod bg = (BaseBgMethod)b.Obj("GameManager/CommonMethod", typeof(CommonMethod), room.Key).GetComponent(room.Key);
                b.Set(bg, "eventtags", room.Value.Split(' ').Select(tag => new BaseBgMethod.Options(tag)).ToList());
            }

            // The rooms, the input blocker and the common room objects.
            StageGroup stage = b.Add<StageGroup>("StageGroup");
            b.Set(stage, "objcoll", b.Obj("ObjColl", typeof(BoxCollider2D)));
            b.Set(stage, "location_label", b.Add<UILabel>("UI/ToolBar/Bottom/Location"));
            foreach (string[] room in Rooms)
                foreach (string tag in room.Skip(1)) View(b, room[0], tag);
            foreach (string[] objects in CommonRoomObjects) Room(b, objects[0], objects.Skip(1).ToArray());
            Variable variable = b.Add<Variable>("GameManager/Variable");
            b.Set(variable, "tweenposcon.clubroom.leftCusion", "CushionLeft");
            b.Set(variable, "tweenposcon.clubroom.rightCushion", "CushionRight");

            // Close-ups: the background with its close button, and the common screens.
            UpScreenGroup up = b.Add<UpScreenGroup>("UpScreenGroup");
            b.Obj("UpScreenGroup/UpScreenBg", typeof(UI2DSprite)).tag = "UpScreenBg";
            Wire(b, "UpScreenGroup/UpScreenBg/UpCloseButton", new EventDelegate(up, "OnUpScreenClose"));
            foreach (string[] screen in CommonScreens) Up(b, screen[0], screen.Skip(1).ToArray());
            b.Later(() => {
                foreach (string[] shelf in StageShelves)
                    foreach (string entry in shelf.Skip(1).Where(e => HasMethod(typeof(T), e.Split('=')[1]) && !clicked.Contains(e.Split('=')[1])))
                        if (shelf[0] == "クローバー1") Room(b, shelf[0], entry); else Up(b, shelf[0], entry);
            });

            // UI: the toolbar and its arrows, the item boxes.
            b.Add<UIManager>("UI");
            ToolBar bar = b.Add<ToolBar>("UI/ToolBar");
            b.Set(bar, "bottom", "UI/ToolBar/Bottom");
            foreach (string[] arrow in new[] { new[] { "left_arrow", "LeftArrow", "OnLeft" }, new[] { "right_arrow", "RightArrow", "OnRight" }, new[] { "back_arrow", "BackArrow", "OnBack" } })
                b.Set(bar, arrow[0], Wire(b, "UI/ToolBar/Bottom/" + arrow[1], new EventDelegate(bar, arrow[2])));
            ItemManager items = b.Add<ItemManager>("UI/ItemBox");
            b.Set(items, "itembox_obj", "UI/ItemBox");
            for (int i = 1; i <= ItemBoxes; i++)
            {
                string box = "UI/ItemBox/Box" + i.ToString("00");
                b.Obj(box, typeof(BoxCollider2D));
                ItemBox itembox = b.Add<ItemBox>(box);
                b.Set(itembox, "icon", b.Add<UISprite>(box + "/Icon"));
                b.Set(itembox, "frame", b.Obj(box + "/Frame"));
            }

            // The text window: a tap on the window is OnTextWindowTap.
            TextWindow window = b.Add<TextWindow>("TextWindow");
            b.Set(window, "tapcollider", Wire(b, "TextWindow", new EventDelegate(window, "OnTextWindowTap")));
            b.Set(window, "textsend.textwindow", "TextWindow/Window");
            b.Set(window, "textsend.text_label", b.Add<UILabel>("TextWindow/Window/Text"));
            b.Set(window, "leftcharacter", Character(b, "TextWindow/Window/Left"));
            b.Set(window, "rightcharacter", Character(b, "TextWindow/Window/Right"));
            b.Set(window, "closebutton", Wire(b, "TextWindow/Window/CloseButton", new EventDelegate(window, "OnTextWindowClose")));

            b.Add<FadeManager>("FadeManager");
            BlueBird bird = b.Add<BlueBird>("BlueBird");
            b.Obj("BlueBird", typeof(SpriteRenderer));
            b.Set(bird, "anima", b.Add<Animator>("BlueBird"));
            b.Set(bird, "kirakira", b.Add<ParticleSystem>("BlueBird/Kirakira"));

            // The stage-clear screen: the clear button fades in, its tap shows the joint panel with the next moves.
            StageClear clear = b.Add<StageClear>("StageClear");
            b.Set(clear, "clearobj", new StageClear.ClearObj {
                obj = b.Obj("StageClear/Clear"),
                bg = b.Obj("StageClear/Clear/ClearBg", typeof(UI2DSprite)),
                button = b.Add<UILabel>("StageClear/Clear/ClearButton"),
            });
            Wire(b, "StageClear/Clear/ClearButton", new EventDelegate(clear, "OnClear"));
            b.Set(clear, "bgcoll", b.Off("StageClear/BgColl", typeof(BoxCollider2D)));
            b.Set(clear, "notice", b.Obj("StageClear/Clear/Notice"));
            b.Set(clear, "jointobj", b.Obj("StageClear/Clear/Joint"));
            foreach (string button in new[] { "Next", "Retry", "Home", "Select:OnStageSelect", "Report", "Review", "MoreApp", "Comic" })
            {
                string[] parts = button.Split(':');
                Wire(b, "StageClear/Clear/Joint/" + parts[0], new EventDelegate(clear, parts.Length > 1 ? parts[1] : "On" + parts[0]));
            }
            b.Set(clear, "stagenumber", new StageClear.StageNumber {
                label = b.Add<UILabel>("StageClear/Clear/Number"),
                label1 = b.Add<UILabel>("StageClear/Clear/Number1"),
                label2 = b.Add<UILabel>("StageClear/Clear/Number2"),
                label3 = b.Add<UILabel>("StageClear/Clear/Number3"),
            });
            return manager;
        }

        #endregion

        #region a stage's own objects

        /// <summary>A room view: a StageEventGroup "StageGroup/&lt;tag&gt;" in location, with its background. Rooms builds the common ones; a stage may add more.</summary>
        public static GameObject View(SceneBuilder b, string location, string tag)
        {
            string path = "StageGroup/" + tag;
            StageEventGroup group = b.Add<StageEventGroup>(path);
            b.Set(group, "_location", location);
            b.Set(group, "_tag", tag);
            GameObject background = b.Obj(path + "/" + tag + "背景", typeof(SpriteRenderer));
            background.tag = "BackGround";
            b.Set(group, "background", background.transform);
            return group.gameObject;
        }

        /// <summary>Stage objects in a room view (its tag, e.g. "ハート1"): entries "path words" (see the top of this file).</summary>
        public static void Room(SceneBuilder b, string view, params string[] entries)
        {
            if (b.Find("StageGroup/" + view) == null) throw new ArgumentException("no room view '" + view + "'");
            foreach (string entry in entries) Entry(b, "StageGroup/" + view + "/", entry, Place.Stage);
        }

        /// <summary>A close-up screen "Up" + screen (a prefab that UpScreenGroup instantiates), with its objects: each entry gets a UIEventTrigger. Adds to the screen if it exists.</summary>
        public static GameObject Up(SceneBuilder b, string screen, params string[] entries)
        {
            string path = "Up" + screen;
            bool known = b.Find(path) != null;
            GameObject prefab = b.Prefab(path);
            if (!known)
            {
                UpScreenGroup group = b.Find("UpScreenGroup").GetComponent<UpScreenGroup>();
                group.GetUpObjEvent.Add(new UpScreenGroup.UpObjEvent { prefabs = prefab });
            }
            foreach (string entry in entries) Entry(b, path + "/", entry, Place.Up);
            return prefab;
        }

        /// <summary>Close-up screens with no objects of their own (item close-ups, screens only opened).</summary>
        public static void Screens(SceneBuilder b, params string[] screens)
        {
            foreach (string screen in screens) Up(b, screen);
        }

        /// <summary>Any other object, by its scene path ("UI/TutorialStart off tap"): overlays, UI, the manager's serialized objects.</summary>
        public static GameObject Obj(SceneBuilder b, string entry)
        {
            return Entry(b, "", entry, Place.Scene);
        }

        #endregion

        #region entries

        enum Place { Stage, Up, Scene }

        static GameObject Entry(SceneBuilder b, string root, string entry, Place place)
        {
            string[] words = entry.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string path = root + words[0];
            GameObject go = b.Obj(path);
            if (place == Place.Up) b.Add<UIEventTrigger>(path);
            BaseGameManager manager = b.Find("GameManager").GetComponent<BaseGameManager>();
            List<EventDelegate> clicks = null;
            foreach (string word in words.Skip(1))
            {
                int eq = word.IndexOf('=');
                string key = eq < 0 ? word : word.Substring(0, eq);
                string value = eq < 0 ? null : word.Substring(eq + 1);
                switch (key)
                {
                    case "off": b.Off(path); break;
                    case "tap": b.Obj(path, typeof(BoxCollider2D)); break;
                    case "tap-off": b.Add<BoxCollider2D>(path).enabled = false; break;
                    case "hide":
                        if (place == Place.Up) throw new ArgumentException(entry + ": 'hide' does not work inside a close-up");
                        (clicks = clicks ?? Clicks(b, path, place)).Add(new EventDelegate(() => go.SetActive(false)));
                        break;
                    case "click": clicked.Add(value); (clicks = clicks ?? Clicks(b, path, place)).Add(Call(b, manager, value, entry)); break;
                    case "press": b.Obj(path, typeof(BoxCollider2D)); b.Add<UIEventTrigger>(path).onPress.Add(Call(b, manager, value, entry)); break;
                    case "release": b.Obj(path, typeof(BoxCollider2D)); b.Add<UIEventTrigger>(path).onRelease.Add(Call(b, manager, value, entry)); break;
                    case "end":
                        foreach (UITweener tween in go.GetComponents<UITweener>()) tween.onFinished.Add(Call(b, manager, value, entry));
                        break;
                    default:
                        Type type = TypeOf(key, entry);
                        Component c = b.Obj(path, type).GetComponent(type);
                        UITweener tweener = c as UITweener;
                        if (tweener != null) tweener.enabled = false;
                        if (c is TweenAlpha && go.GetComponent<UIRect>() == null && go.GetComponent<SpriteRenderer>() == null)
                            b.Obj(path, place == Place.Up ? typeof(UI2DSprite) : typeof(SpriteRenderer));
                        break;
                }
            }
            return go;
        }

        /// <summary>
        /// The list a tap on the object runs, emptied (an entry's wiring replaces what the object had, e.g. a common
        /// room object's): a stage object's StageObjEvent onclick, else its UIEventTrigger onClick (a collider too).
        /// </summary>
        static List<EventDelegate> Clicks(SceneBuilder b, string path, Place place)
        {
            b.Obj(path, typeof(BoxCollider2D));
            List<EventDelegate> list = place != Place.Stage ? b.Add<UIEventTrigger>(path).onClick
                : (List<EventDelegate>)typeof(StageObjEvent).GetField("onclick", Members).GetValue(b.Add<StageObjEvent>(path));
            list.Clear();
            return list;
        }

        /// <summary>A delegate to the manager's method, else to the room component (on CommonMethod) that has it.</summary>
        static EventDelegate Call(SceneBuilder b, BaseGameManager manager, string method, string entry)
        {
            if (HasMethod(manager.GetType(), method)) return new EventDelegate(manager, method);
            foreach (BaseBgMethod bg in b.Find("GameManager/CommonMethod").GetComponents<BaseBgMethod>())
                if (HasMethod(bg.GetType(), method)) return new EventDelegate(bg, method);
            throw new ArgumentException(entry + ": neither " + manager.GetType().Name + " nor a room component has a method " + method + "()");
        }

        static bool HasMethod(Type type, string method)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                if (t.GetMethods(Members | BindingFlags.DeclaredOnly).Any(m => m.Name == method && m.GetParameters().Length == 0)) return true;
            return false;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type> {
            { "Collider2D", typeof(BoxCollider2D) }, { "Renderer", typeof(SpriteRenderer) },
        };

        static Type TypeOf(string name, string entry)
        {
            Type type;
            if (types.TryGetValue(name, out type)) return type;
            type = new[] { typeof(BaseGameManager).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
            if (type == null) throw new ArgumentException(entry + ": '" + name + "' is neither a word nor a component type");
            types[name] = type;
            return type;
        }

        /// <summary>A UIEventTrigger with a collider whose onClick runs the delegate (the scene's button wiring).</summary>
        static GameObject Wire(SceneBuilder b, string path, EventDelegate call)
        {
            GameObject go = b.Obj(path, typeof(BoxCollider2D));
            b.Add<UIEventTrigger>(path).onClick.Add(call);
            return go;
        }

        /// <summary>A speaker: CharacterBase with its portrait, option and name plate (NamePlate with its plate and NameLabel).</summary>
        static CharacterBase Character(SceneBuilder b, string path)
        {
            CharacterBase character = b.Add<CharacterBase>(path);
            b.Set(character, "character", b.Add<UISprite>(path + "/Character"));
            b.Set(character, "option", b.Add<UISprite>(path + "/Option"));
            NamePlate plate = b.Add<NamePlate>(path + "/NamePlate");
            b.Set(plate, "plate", b.Add<UISprite>(path + "/NamePlate"));
            b.Set(plate, "namelabel", b.Add<UILabel>(path + "/NamePlate/NameLabel"));
            b.Set(character, "nameplate", plate);
            return character;
        }

        #endregion
    }
}
