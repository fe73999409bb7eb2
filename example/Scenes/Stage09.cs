// Stage09 scene (GameManager09): the trumpet hung on the dia room's dotted painting opens its pin lock; the pins
// pressed left, centre, right, right, left (each a press and its release) show the wall with the spade key, which
// opens the spade gate. The two memo halves (dia desk, under the club cushion) join into the hint.
// Play: DiaArrow, トランペット右, UpCloseButton, DiaArt, Box01, LineArt, TrumpetArt, then "drag PinLeft 0 0",
// PinCenter, PinRight, PinRight, PinLeft likewise, SpadeKeySt9, UpCloseButton, BackArrow, Box01, SpadeGate,
// TextWindow, ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage09Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager09>(b);
            StageSkeleton.Room(b, "白い扉", "DiaArrow click=DiaMove", "ダイヤ光", "SpadeGate click=TapSpadeGate",
                "スペードロックチェーン TweenAlpha", "スペードロックキー TweenAlpha");
            StageSkeleton.Room(b, "ダイヤ1", "トランペット右 click=TapTrumpet", "DiaArt click=TapDiaArt", "トランペット絵画St9 off",
                "DiaShelf click=TapDiaShelfSt9", "DeskShelfRight click=DiaShelfRight");
            StageSkeleton.Room(b, "クローバー1", "CushionLeft click=TapCussion", "St9メモ右 click=TapMemoRight");
            StageSkeleton.Up(b, "TrumpetLineArtSt9", "LineArt click=TapLineArt");
            StageSkeleton.Up(b, "TrumpetArtSt9", "TrumpetArt click=TapTrumpetArt");
            StageSkeleton.Up(b, "TrumpetArtUpSt9");
            foreach (string pin in new[] { "Left", "Center", "Right" })
                StageSkeleton.Up(b, "TrumpetArtUpSt9", "Pin" + pin + " press=Tap" + pin + "PinPush release=TrumpetRelease",
                    "TrumpetPin" + pin + "UpSt9", "TrumpetPin" + pin + "DownSt9 off");
            StageSkeleton.Up(b, "TrumpetWallSt9", "SpadeKeySt9 click=TapSpadeKey");
            StageSkeleton.Up(b, "DiaShelfCloseSt9", "Drawer click=TapUpDiaShelf", "DiaShelfOpenSt9 off", "DiaShelfOpenSt9/MemoLeftSt9 click=TapMemoLeft");
            StageSkeleton.Up(b, "ItemMemoLeftSt9", "MemoDocLeft click=TapMemoDocLeft");
            StageSkeleton.Up(b, "ItemMemoRightSt9", "MemoDocRight click=TapMemoDocRight");
            StageSkeleton.Screens(b, "ItemTrumpetSt9", "ItemSpadeKeySt9", "ItemMemoDoubletSt9");
        }
    }
}
