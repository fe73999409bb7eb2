// Stage19 scene (GameManager19): the pencil case behind the club room's right cushion, the pencil in it, the black
// paint on the heart room's note rubbed off with the pencil selected (pentap, PenDrag), the code どらむ on the diamond
// room's cabinet drawer, the drumstick in it, the drum and the light. Play: TextWindow, ClubArrow, CushionRight,
// ペンケースSt19, PenCaseLid, PencilSt19, UpCloseButton, BackArrow, HeartDoor, HeartNote, Box01,
// drag BlackPaintSt19 1000 0, UpCloseButton, BackArrow, DiaArrow, DiaShelf, DeskShelfSt19, TenkeyLock, Key1 x4,
// Key2 x6, Key3 x2, OkKey, StickSt19, UpCloseButton, BackArrow, HeartArrow, Box01, Drum, クリア光St19, TextWindow,
// ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage19Scene
    {
        public static void Build(SceneBuilder b)
        {
            GameManager19 gm = StageSkeleton.Build<GameManager19>(b);
            StageSkeleton.Room(b, "白い扉", "HeartDoor tap click=TapHeartRoom", "ハート光");
            StageSkeleton.Room(b, "クローバー1", "CushionRight TweenPosition click=TapClubCussionRight",
                "ペンケースSt19 off tap click=TapPencilCase");
            StageSkeleton.Room(b, "ハート1", "HeartNote click=TapHeartNote", "ノート黒St19", "Drum tap click=TapDrum",
                "クリア光St19 off TweenAlpha tap click=TapClearLight");
            StageSkeleton.Room(b, "ハート2", "象の像左 SpriteRenderer tap click=TapElephantLeft",
                "象の像右 SpriteRenderer tap click=TapElephantRight");
            StageSkeleton.Room(b, "ダイヤ1", "DiaShelf click=TapDiaShelfSt19");
            StageSkeleton.Up(b, "PenCaseCloseSt19", "PenCaseLid click=TapPencilCaseOpen");
            StageSkeleton.Up(b, "PenCaseOpenSt19", "PencilSt19 click=TapPencil");
            StageSkeleton.Up(b, "HeartNoteCloseSt19", "BlackPaintSt19 SwipePencil UI2DSprite press=pentap");
            b.Add<UIEventTrigger>("UpHeartNoteCloseSt19/BlackPaintSt19").onDrag.Add(new EventDelegate(gm, "PenDrag"));
            StageSkeleton.Up(b, "DiaShelfSt19", "DeskShelfSt19 click=DiaShelf", "ShelfRight click=DiaShelfRight");
            StageSkeleton.Up(b, "DiaShelfLeftCloseSt19", "TenkeyLock click=Tenkey", "Drawer click=TapDiaShelfLeft", "DiaShelfLeftOpenSt19 off",
                "DiaShelfLeftOpenSt19/StickSt19 click=TapDrumStick");
            StageSkeleton.Up(b, "TenkeySt19", "Tenkey1Label UILabel", "Tenkey2Label UILabel", "Tenkey3Label UILabel",
                "Key1 click=Tap1Key", "Key2 click=Tap2Key", "Key3 click=Tap3Key", "OkKey click=TapOkKey");
            StageSkeleton.Screens(b, "ItemPencilSt19", "ItemStickSt19", "ClearLightSt7");
        }
    }
}
