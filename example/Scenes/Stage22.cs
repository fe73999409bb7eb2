// Stage22 scene (GameManager22): the towel wetted in the bath, the window wiped to show the eye (the hint), the
// book, and the left shelf's arrow lock (← → ↑ →) whose drawer holds the clear light. The drawer keeps the code's
// spelling "Jorer...". Play: see tests/Stage22Tests.cs.
namespace Example.Scenes
{
    public static class Stage22Scene
    {
        public static void Build(SceneBuilder b)
        {
            GameManager22 gm = StageSkeleton.Build<GameManager22>(b);
            StageSkeleton.Room(b, "ジョーカー1", "JokerWindow click=TapWindow", "JokerShelfLeft click=TapShelfLeft",
                "JokerShelfRight click=TapShelfRight", "JokerBath click=TapBath", "タオルSt22 click=TapTowel", "本St22 click=TapBook",
                "窓汚れSt22", "目玉St22 off");
            StageSkeleton.Up(b, "BathSt22", "BathWaterSt22 click=TapUpBath");
            StageSkeleton.Up(b, "ItemBookCloseSt22", "BookCoverSt22 click=TapUpBook");
            StageSkeleton.Up(b, "JokerShelfLeftSt22", "ShelfLeftTopSt22 click=TapShelfLeftTop", "JokerShelfOpenTopLeftSt22 off",
                "ShelfLeftUnderSt22 click=TapShelfLeftUnder", "LockSt22 click=TapTenkey", "JorerShelfOpenUnderLeftSt22 off",
                "JorerShelfOpenUnderLeftSt22/JorerShelfOpenUnderLeftLightSt22 click=ClearItem");
            StageSkeleton.Up(b, "TenkeySt22", "Tenkey1Label UILabel click=Tenkey1", "Tenkey2Label UILabel click=Tenkey2",
                "Tenkey3Label UILabel click=Tenkey3", "Tenkey4Label UILabel click=Tenkey4", "OkSt22 click=TapOk");
            StageSkeleton.Up(b, "JokerShelfRight", "ShelfRightTop click=TapShelfRightTop", "ShelfRightUnder click=TapSheldRightUnder");
            StageSkeleton.Screens(b, "ItemTowelSt22", "ItemTowelWetSt22", "ItemBookOpenSt22", "JokerWindowCloseSt22", "ClearLightSt21");
            b.Set(gm, "tutorial_start", StageSkeleton.Obj(b, "UI/TutorialStart off"));
        }
    }
}
