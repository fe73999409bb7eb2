// Stage17 scene (GameManager17): the flags in the spade room (their backs are the hint), the flag dials of the
// diamond room's cabinet drawer (Jpn, Phl, Cze), the guitar pick in it, the pick on the guitar and the light.
// Play: SpadeDoor, FlagChl, ChlFace, UpCloseButton, BackArrow, DiaArrow, DiaShelf, DeskShelfSt17, TenkeyLock,
// Dial1 x2, Dial3, OkButton, PickSt17, UpCloseButton, BackArrow, SpadeArrow, Box01, Guitar, クリア光St17,
// ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage17Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager17>(b);
            StageSkeleton.Room(b, "白い扉", "SpadeDoor tap click=TapSpadeRoom", "スペード光");
            StageSkeleton.Room(b, "スペード1", "FlagChl tap click=TapChl", "FlagGrc tap click=TapGrc", "FlagAus tap click=TapAus",
                "FlagWhite tap click=TapWhite", "Guitar tap click=TapGuitar", "クリア光St17 off TweenAlpha tap click=TapClearLight");
            StageSkeleton.Room(b, "ダイヤ1", "DiaShelf click=TapDiaShelfSt17");
            StageSkeleton.Room(b, "ダイヤ2", "象の像左 SpriteRenderer tap click=TapElephantLeft",
                "象の像右 SpriteRenderer tap click=TapElephantRight");
            StageSkeleton.Up(b, "ChlSt17", "ChlFace click=TapUpChl");
            StageSkeleton.Up(b, "GrcSt17", "GrcFace click=TapUpGrc");
            StageSkeleton.Up(b, "AusSt17", "AusFace click=TapUpAus");
            StageSkeleton.Up(b, "WhiteSt17", "WhiteFace click=TapUpWhite");
            StageSkeleton.Up(b, "DiaShelfSt17", "DeskShelfSt17 click=TapDiaShelfLeftSt17", "ShelfRight click=DiaShelfRight");
            StageSkeleton.Up(b, "DiaShelfLeftCloseSt17", "TenkeyLock click=TapTenkey", "Drawer click=TapDiaShelfLeft", "DiaShelfLeftOpenSt17 off",
                "DiaShelfLeftOpenSt17/PickSt17 click=TapGuitarPick");
            // Each dial shows one face (Btn1 Phl, Btn2 Cze, Btn3 Jpn, Btn4 Ecu); a tap turns it to the next.
            StageSkeleton.Up(b, "TenkeySt17", "Dial1 click=TapTenkey1", "Dial1/Tenkey1Btn1", "Dial1/Tenkey1Btn2 off",
                "Dial1/Tenkey1Btn3 off", "Dial1/Tenkey1Btn4 off", "Dial2 click=TapTenkey2", "Dial2/Tenkey2Btn1",
                "Dial2/Tenkey2Btn2 off", "Dial2/Tenkey2Btn3 off", "Dial2/Tenkey2Btn4 off", "Dial3 click=TapTenkey3",
                "Dial3/Tenkey3Btn1", "Dial3/Tenkey3Btn2 off", "Dial3/Tenkey3Btn3 off", "Dial3/Tenkey3Btn4 off",
                "OkButton click=TapOkButton");
            StageSkeleton.Screens(b, "ChlBackSt17", "GrcBackSt17", "AusBackSt17", "WhiteBackSt17", "ItemPickSt17", "ClearItemSt4");
        }
    }
}
