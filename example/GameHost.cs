// The host's part of Unity (what the editor/player does around the scripts): loads scenes through the
// builders, runs frames, and delivers the player's taps and drags as the scene's wired NGUI delegates
// and Unity's OnMouse* messages would. The console (Program) and the tests use this same API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Example.Scenes;

namespace Example
{
    public static class GameHost
    {
        /// <summary>Type names (a class or one of its bases) of a scene's main script, where a tap goes when the tapped object has no such method.</summary>
        public static readonly string[] MainScripts = {
            "BaseGameManager", "TitleManager", "Opening", "StageSelect", "St21_Story",
            "Ending", "Ending_01", "Ending_02", "Ending_03",
        };

        /// <summary>Frames a drag takes (the mouse moves by dx/steps, dy/steps each frame).</summary>
        public static int DragSteps = 10;

        /// <summary>Why the last tap/drag did not land ("" when it landed).</summary>
        public static string LastNote { get; private set; } = "";

        static bool registered;
        static int logMark;

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        #region start

        /// <summary>A fresh start: registers every scene builder (once per process), resets the engine (Host.Reset: objects, time, PlayerPrefs, log) and this play's Session flags.</summary>
        public static void Boot(bool quiet = true)
        {
            if (!registered)
            {
                SceneList.RegisterAll();
                registered = true;
            }
            Host.Reset();
            Session.AllDelete();
            AdManager.IsExclusion = false;
            Host.Quiet = quiet;
            logMark = 0;
            LastNote = "";
        }

        /// <summary>Loads a scene now (Host.LoadSceneNow) and runs frames until it settles. The first load also creates the ad stand-in, kept across loads by DontDestroyObj as the game's ad object is.</summary>
        public static void Load(string scene)
        {
            Host.LoadSceneNow(scene);
            if (Singleton<AdManager>.Instance == null) new GameObject("AdManager", typeof(AdManager), typeof(DontDestroyObj));
            Host.Settle();
        }

        #endregion

        #region commands

        /// <summary>
        /// Runs one typed command and settles; returns the state line. Commands:
        /// "&lt;object&gt; &lt;method&gt; [arguments]", "&lt;object&gt;" (= OnClick), "drag &lt;object&gt; &lt;dx&gt; &lt;dy&gt;", "wait &lt;seconds&gt;",
        /// "pause", "resume" (OnApplicationPause), "shake" (one swing of Input.acceleration.x).
        /// A bad command (unknown object, method or argument) throws ArgumentException; a tap that does not
        /// land (object inactive, collider off) is not an error: LastNote says why.
        /// </summary>
        public static string Do(string command)
        {
            List<string> words = Split(command);
            LastNote = "";
            if (words.Count == 0) return State();
            switch (words[0])
            {
                case "wait":
                    if (words.Count != 2) throw new ArgumentException("usage: wait <seconds>");
                    Host.Advance(ParseFloat(words[1]));
                    break;
                case "pause":
                case "resume":
                    Host.Pause(words[0] == "pause");
                    break;
                case "shake":
                    // One swing as the stages' Update reads Input.acceleration.x: past -0.5, then past +0.5, then still.
                    foreach (float x in new[] { -1f, 1f, 0f }) { Host.Acceleration = new Vector3(x, 0f, 0f); Host.Step(1); }
                    break;
                case "drag":
                    if (words.Count != 4) throw new ArgumentException("usage: drag <object> <dx> <dy>");
                    Drag(words[1], ParseFloat(words[2]), ParseFloat(words[3]));
                    break;
                default:
                    if (words.Count == 1) Click(words[0]);
                    else Tap(words[0], words[1], words.Skip(2).ToArray());
                    break;
            }
            Host.Settle();
            return State();
        }

        /// <summary>
        /// A tap (or event) on a scene object: it lands only if the object is activeInHierarchy and its
        /// Collider2D, if any, is enabled. The method runs on the object's own component that has it, else
        /// on the scene's main script, else on a parent's component, else on any live component that has it.
        /// Returns whether it landed. Does not settle.
        /// </summary>
        public static bool Tap(string obj, string method, params string[] args)
        {
            LastNote = "";
            GameObject go = FindOrThrow(obj);
            if (!Lands(go)) return false;
            List<Component> order = new List<Component>(Components(go));
            order.AddRange(MainScriptsLive());
            for (Transform p = go.transform.parent; p != null; p = p.parent) order.AddRange(Components(p.gameObject));
            order.AddRange(LiveComponents());
            bool named = false;
            foreach (Component c in order)
            {
                if (c == null) continue;
                foreach (MethodInfo m in Methods(c.GetType(), method))
                {
                    named = true;
                    object[] values;
                    if (!TryArguments(m, args, out values)) continue;
                    Invoke(c, m, values);
                    return true;
                }
            }
            throw new ArgumentException(named
                ? "no form of " + method + " takes (" + string.Join(", ", args) + ")"
                : "nothing in the scene has a method " + method + " for '" + obj + "'");
        }

        /// <summary>
        /// A plain tap as the scene's wiring delivers it: an object with a UIEventTrigger gets NGUI's
        /// OnPress(true), OnPress(false) and OnClick (its wired delegates run); else its component's OnTap
        /// (StageObjEvent, ItemBox, InputEventTrigger); else OnClick as Tap. Returns whether it landed. Does not settle.
        /// </summary>
        public static bool Click(string obj)
        {
            LastNote = "";
            GameObject go = FindOrThrow(obj);
            if (!Lands(go)) return false;
            if (go.GetComponent<UIEventTrigger>() != null)
            {
                Send(go, "OnPress", true);
                Send(go, "OnPress", false);
                Send(go, "OnClick");
                return true;
            }
            return Tap(obj, Components(go).Any(c => Methods(c.GetType(), "OnTap").Any()) ? "OnTap" : "OnClick");
        }

        /// <summary>
        /// A press on the object, a drag by (dx, dy) pixels over DragSteps frames, and a release: Unity's
        /// OnMouseDown/OnMouseDrag/OnMouseUp and NGUI's OnPress(true)/OnDrag(delta)/OnDragEnd/OnPress(false)
        /// on the object's components (Input.mousePosition follows). Returns whether it landed. Does not settle.
        /// An NGUI object (a UIEventTrigger, as in Click) gets no OnMouse*: NGUI's UICamera clears its camera's event mask.
        /// </summary>
        public static bool Drag(string obj, float dx, float dy)
        {
            LastNote = "";
            GameObject go = FindOrThrow(obj);
            if (!Lands(go)) return false;
            bool mouse = go.GetComponent<UIEventTrigger>() == null;
            Host.MousePosition = new Vector3(0f, 0f, 0f);
            if (mouse) Send(go, "OnMouseDown");
            Send(go, "OnPress", true);
            for (int i = 1; i <= DragSteps; i++)
            {
                Host.Step(1);
                if (go == null || !go.activeInHierarchy) return true;
                Host.MousePosition = new Vector3(dx * i / DragSteps, dy * i / DragSteps, 0f);
                if (mouse) Send(go, "OnMouseDrag");
                Send(go, "OnDrag", new Vector2(dx / DragSteps, dy / DragSteps));
            }
            if (mouse) Send(go, "OnMouseUp");
            Send(go, "OnDragEnd");
            Send(go, "OnPress", false);
            return true;
        }

        #endregion

        #region state

        /// <summary>One line: scene, dialogue text shown, open close-up, items held (selected ones marked *).</summary>
        public static string State()
        {
            List<string> items = Items();
            StageGroup stage = Singleton<StageGroup>.Instance;
            return "[" + Host.ActiveScene + "]"
                + " text: " + Or(Text().Replace("\r", "").Replace("\n", " / "))
                + " | up: " + Or(UpScreen())
                + " | items: " + (items.Count == 0 ? "-" : string.Join(", ", items))
                + (stage == null ? "" : " | at: " + Or(stage.Location));
        }

        /// <summary>The dialogue text shown: the TextWindow's label text, when the window is active ("" otherwise).</summary>
        public static string Text()
        {
            TextWindow window = Live<TextWindow>();
            return window != null && window.gameObject.activeInHierarchy && window.IsActive ? window.TextLabel : "";
        }

        /// <summary>The open close-up: UpScreenGroup.NowUpScreenName ("" when none or no UpScreenGroup).</summary>
        public static string UpScreen()
        {
            UpScreenGroup group = Live<UpScreenGroup>();
            return group == null ? "" : group.NowUpScreenName ?? "";
        }

        /// <summary>The items held: ItemManager's filled boxes' ItemName, in slot order; a selected one ends with "*".</summary>
        public static List<string> Items()
        {
            ItemManager manager = Live<ItemManager>();
            List<ItemBox> boxes = manager == null ? null : Get(manager, "itembox_list") as List<ItemBox>;
            if (boxes == null) return new List<string>();
            return boxes.Where(box => box != null && box.IsItem).Select(box => box.IsActiveFrame ? box.ItemName + "*" : box.ItemName).ToList();
        }

        /// <summary>The active objects a player could tap: an enabled Collider2D or an event trigger (compact names; Parent/Child where names repeat).</summary>
        public static List<string> Objects()
        {
            StageGroup stage = Singleton<StageGroup>.Instance;
            List<GameObject> tappable = Host.AllObjects.Where(g => g != null && g.activeInHierarchy && Lands(g) && (stage == null || g != stage.ObjColl)
                && (g.GetComponent<Collider2D>() != null || g.GetComponent<UIEventTrigger>() != null)).ToList();
            return tappable.Select(g => tappable.Count(o => o.name == g.name) > 1 && g.transform.parent != null
                ? g.transform.parent.name + "/" + g.name : g.name).ToList();
        }

        /// <summary>Log lines (Debug.Log*, OpenURL, exceptions) since the last call.</summary>
        public static List<string> NewLog()
        {
            List<string> lines = new List<string>();
            if (logMark > Host.Log.Count) logMark = 0;
            for (; logMark < Host.Log.Count; logMark++) lines.Add(Host.Log[logMark]);
            return lines;
        }

        #endregion

        #region objects

        /// <summary>A live scene object by name or "Parent/Child" path (active ones first), or null.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            GameObject found = null;
            foreach (GameObject go in Host.AllObjects)
            {
                if (go == null || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parent;
                    match = t != null && t.name == parts[i];
                }
                if (!match) continue;
                if (go.activeInHierarchy) return go;
                if (found == null) found = go;
            }
            return found;
        }

        /// <summary>The scene's main scripts that are live (the stage manager, TitleManager, Opening, ...).</summary>
        public static IEnumerable<Component> MainScriptsLive()
        {
            return LiveComponents().Where(c => MainScripts.Any(n => HasBase(c.GetType(), n)));
        }

        static GameObject FindOrThrow(string path)
        {
            GameObject go = Find(path);
            if (go == null) throw new ArgumentException("no object '" + path + "' in the scene");
            return go;
        }

        static bool Lands(GameObject go)
        {
            if (!go.activeInHierarchy) { LastNote = go.name + " is not active"; return false; }
            Collider2D collider = go.GetComponent<Collider2D>();
            if (collider != null && !collider.enabled) { LastNote = go.name + "'s collider is off"; return false; }
            // The stage's full-screen blocker (StageGroup.IsObjColl) lies above the stage objects and the background
            // tap, below the UI, the close-ups, the text window and the clear screen.
            StageGroup stage = Singleton<StageGroup>.Instance;
            if (stage != null && stage.IsObjColl && (go.transform.IsChildOf(stage.transform) || go.GetComponent<InputEventTrigger>() != null))
            { LastNote = go.name + " is under the input blocker (StageGroup.IsObjColl)"; return false; }
            return true;
        }

        static IEnumerable<Component> Components(GameObject go)
        {
            return go.GetComponents<Component>().Where(c => c != null && !(c is Transform));
        }

        static IEnumerable<Component> LiveComponents()
        {
            return Host.AllObjects.Where(g => g != null && g.activeInHierarchy).ToList().SelectMany(Components);
        }

        /// <summary>The scene's component of this type, on an active object or not.</summary>
        static T Live<T>() where T : Component
        {
            return Host.AllObjects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        static bool HasBase(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
                if (t.Name == name) return true;
            return false;
        }

        #endregion

        #region reflection

        static IEnumerable<MethodInfo> Methods(Type type, string name)
        {
            for (Type t = type; t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Members))
                    if (m.Name == name && !m.IsGenericMethodDefinition) yield return m;
        }

        static object Get(object target, string member)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(member, Members);
                if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(target);
                FieldInfo f = t.GetField(member, Members);
                if (f != null) return f.GetValue(target);
            }
            return null;
        }

        /// <summary>A message to the object's scripts that have a method of that name (Unity's SendMessage).</summary>
        static void Send(GameObject go, string message, object arg = null)
        {
            if (go != null) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>Runs a method as a delegate would; an IEnumerator result is started as a coroutine; a thrown exception is logged (Host.Errors) as Unity does.</summary>
        static void Invoke(Component c, MethodInfo m, object[] values)
        {
            try
            {
                object result = m.Invoke(c, values);
                IEnumerator routine = result as IEnumerator;
                if (routine != null && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine(routine);
            }
            catch (TargetInvocationException t)
            {
                Exception e = t.InnerException ?? t;
                Host.Errors.Add(e);
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        static bool TryArguments(MethodInfo m, string[] args, out object[] values)
        {
            ParameterInfo[] ps = m.GetParameters();
            values = null;
            if (args.Length > ps.Length || args.Length < ps.Count(p => !p.IsOptional)) return false;
            object[] result = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                if (i >= args.Length) { result[i] = ps[i].DefaultValue; continue; }
                object v;
                if (!TryConvert(args[i], ps[i].ParameterType, out v)) return false;
                result[i] = v;
            }
            values = result;
            return true;
        }

        static bool TryConvert(string s, Type type, out object value)
        {
            value = null;
            if (type == typeof(string)) { value = s; return true; }
            if (type == typeof(int)) { int i; bool ok = int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i); value = i; return ok; }
            if (type == typeof(float)) { float f; bool ok = float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f); value = f; return ok; }
            if (type == typeof(bool)) { bool b; bool ok = bool.TryParse(s, out b); value = b; return ok; }
            if (type.IsEnum) { try { value = Enum.Parse(type, s); return true; } catch (ArgumentException) { return false; } }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = Find(s);
                if (go == null) return false;
                value = type == typeof(GameObject) ? (object)go : go.GetComponent(type);
                return value != null;
            }
            return false;
        }

        #endregion

        #region text

        /// <summary>Words of a command; "double quotes" keep spaces inside one word.</summary>
        static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            StringBuilder word = null;
            bool quoted = false;
            foreach (char ch in line.Trim())
            {
                if (ch == '"') { quoted = !quoted; if (word == null) word = new StringBuilder(); continue; }
                if (char.IsWhiteSpace(ch) && !quoted)
                {
                    if (word != null) words.Add(word.ToString());
                    word = null;
                    continue;
                }
                if (word == null) word = new StringBuilder();
                word.Append(ch);
            }
            if (word != null) words.Add(word.ToString());
            return words;
        }

        static float ParseFloat(string s)
        {
            float f;
            if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) throw new ArgumentException("not a number: " + s);
            return f;
        }

        static string Or(string s)
        {
            return string.IsNullOrEmpty(s) ? "-" : s;
        }

        #endregion
    }
}
