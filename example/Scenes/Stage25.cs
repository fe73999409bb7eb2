// Stage25 scene (GameManager25): the 「きぼう」 lock (き-ぼ-う) drops the window's chain; the key behind the window
// opens the padlock to Ending_02, or joined with the chain it is the happy key: set in the goddess it opens the true
// gate, taken back it leads through the gate to Ending_03. The diary, the bed's memo and the memo that a shake
// drops in the fifth view are hints. Play: see tests/Stage25Tests.cs.
namespace Example.Scenes
{
    public static class Stage25Scene
    {
        public static void Build(SceneBuilder b)
        {
            GameManager25 gm = StageSkeleton.Build<GameManager25>(b);
            StageSkeleton.Room(b, "ジョーカー1", "JokerWindow click=TapWindow", "JokerUnderBed click=TapBed",
                "JokerShelfLeft click=TapShelfLeft", "JokerShelfRight click=TapShelfRight", "Diary click=TapDiary",
                "テンキーSt25 click=TapTenkey", "鎖", "鎖下 off click=TapChain", "PadLock click=TapPadLock",
                "Goddess click=TapGoddess", "ハッピー鍵St25 off", "バラの絵", "トゥルーゲート off click=TapTrueGoal",
                "トゥルードア閉", "トゥルードア開 off");
            StageSkeleton.Room(b, "ジョーカー5", "トゥルーメモSt25 off TweenPosition click=TapMemo");
            StageSkeleton.Up(b, "DiarySt25", "DiaryCoverSt25 click=TapUpDiary");
            StageSkeleton.Up(b, "ReadDiarySt25", "JulyFirst click=TapJulyFirst", "JulyFifth click=TapJulyFifth",
                "JulyEighteenth click=TapJulyEighteenth", "AugustFirst click=TapAugustFirst", "AugustTwentySixth click=TapAugustTwentySixth");
            StageSkeleton.Up(b, "JokerUnderBedSt25", "BedMemoSt25 click=TapBedMemo");
            StageSkeleton.Up(b, "TenkeySt25", "Tenkey1Label UILabel click=Tenkey1", "Tenkey2Label UILabel click=Tenkey2",
                "Tenkey3Label UILabel click=Tenkey3", "OkSt25 click=TapOkButton");
            StageSkeleton.Up(b, "JokerWindowCloseSt25", "OpenJokerWindowSt25 click=TapUpWindowOpen");
            StageSkeleton.Up(b, "JokerWindowOpenSt25", "CloseJokerWindowSt25 click=TapUpWindow", "St25Key click=TapKey");
            StageSkeleton.Up(b, "BadKeySt25", "BadKeyCloseUpSt25 click=TapKeyChain");
            StageSkeleton.Up(b, "ChainSt25", "ChainCloseUpSt25 click=TapChainKey");
            StageSkeleton.Up(b, "JokerShelfLeft", "ShelfLeftTop click=TapShelfLeftTop", "ShelfLeftUnder click=TapShelfLeftUnder");
            StageSkeleton.Up(b, "JokerShelfRight", "ShelfRightTop click=TapShelfRightTop", "ShelfRightUnder click=TapSheldRightUnder");
            StageSkeleton.Screens(b, "JulyFirstSt25", "JulyFifthSt25", "JulyEighteenthSt25", "AugustTwentySixSt25", "AugustFirstSt25",
                "MemoSt25", "HappyKeySt25");
            b.Set(gm, "tutorial_start", StageSkeleton.Obj(b, "UI/TutorialStart off"));
        }
    }
}
