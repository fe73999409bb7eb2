// Stage08 scene (GameManager08): the bears in the heart room hint the colours; the dia desk's bear keypad (big 2,
// middle 5, small 6 taps, then OK) opens the drawer with the vuvuzela; the vuvuzela on the left statue shows the
// clear item. Play: DiaArrow, DiaShelf, TextWindow, ShelfLeft, Tenkey, TextWindow, TenkeyBearMaxSt8 x2,
// TenkeyBearMidSt8 x5, TenkeyBearMinSt8 x6, OkButton, VuvuzelaSt8, TextWindow, UpCloseButton, Box01, Statue,
// クリアアイテムSt8, TextWindow, ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage08Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager08>(b);
            StageSkeleton.Room(b, "白い扉", "HeartArrow click=HeartRoomMove", "ハート光");
            StageSkeleton.Room(b, "ハート1", "GreenBear click=TapGreenBear");
            StageSkeleton.Room(b, "ダイヤ1", "DiaShelf click=TapDiaShelfSt8", "Statue click=TapDiaStatueLeft",
                "石像左ブブセラ off", "クリアアイテムSt8 off TweenAlpha click=TapClearLight");
            StageSkeleton.Up(b, "DiaShelfSt8", "ShelfLeft click=TapDiaShelfLeft", "ShelfRight click=DiaShelfRight");
            StageSkeleton.Up(b, "DiaShelfCloseSt8", "Tenkey click=TapTebkey", "DiaShelfOpenSt8 off", "DiaShelfOpenSt8/VuvuzelaSt8 click=TapVuvuzela");
            StageSkeleton.Up(b, "BearTenkeySt8", "TenkeyBearMaxSt8 UI2DSprite click=TapBigBearButton",
                "TenkeyBearMidSt8 UI2DSprite click=TapMidBearButton", "TenkeyBearMinSt8 UI2DSprite click=TapMinBearButton", "OkButton click=TenkeyCheck");
            StageSkeleton.Screens(b, "ItemVuvuzelaSt8", "ClearLightSt7");
        }
    }
}
