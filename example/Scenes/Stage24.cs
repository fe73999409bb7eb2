// Stage24 scene (GameManager24): the right shelf's 1-0-9 lock (the clock's hands, shaken three times, read 10 and 9)
// opens the drawer with the tape, the tape mends the broken ladder, the ladder reaches the wooden doll, and the
// doll on the horse shows the clear light. The drawer keeps the code's spelling "Jorer...". Play: see
// tests/Stage24Tests.cs.
namespace Example.Scenes
{
    public static class Stage24Scene
    {
        public static void Build(SceneBuilder b)
        {
            GameManager24 gm = StageSkeleton.Build<GameManager24>(b);
            StageSkeleton.Room(b, "ジョーカー1", "JokerShelfLeft click=TapShelfLeft", "JokerShelfRight click=TapDeskShelf",
                "Clock click=TapClock", "メモSt24 click=TapMemo", "はしごSt24 click=TapLadder", "Wall click=LadderUse",
                "はしご完成St24 off", "アイテム人形St24 click=TapDoll", "馬左 TweenPosition click=HorseOnDoll", "馬右 TweenPosition",
                "馬上人形左St24 off", "クリア光St24 off TweenAlpha click=TapClearItem");
            StageSkeleton.Up(b, "ItemMemoTableSt24", "MemoTableSt24 click=TapUpMemo");
            StageSkeleton.Up(b, "ItemMemoBackSt24", "MemoBackSt24 click=TapUpMemo");
            StageSkeleton.Up(b, "WatchSt24", "WatchDiaNeedleSt24Rotation", "WatchHeartNeedleSt24Rotation");
            StageSkeleton.Up(b, "JokerShelfRightSt24", "ShelfRightTopSt24 click=TapShelfRightTop", "JokerShelfOpenTopRightSt24 off",
                "ShelfRightUnderSt24 click=TapSheldRightUnder", "LockSt24 click=Tenkey", "JorerShelfOpenUnderRightSt24 off",
                "JorerShelfOpenUnderRightSt24/JorerShelfOpenUnderRightTapeSt24 click=TapTape");
            StageSkeleton.Up(b, "TenkeySt24", "Tenkey1Label UILabel click=Tenkey1", "Tenkey2Label UILabel click=Tenkey2",
                "Tenkey3Label UILabel click=Tenkey3", "OkSt24 click=TapOkButton");
            StageSkeleton.Up(b, "ItemLadderBreakSt24", "LadderBreakSt24 click=RepareLadder");
            StageSkeleton.Up(b, "JokerShelfLeft", "ShelfLeftTop click=TapShelfLeftTop", "ShelfLeftUnder click=TapShelfLeftUnder");
            StageSkeleton.Screens(b, "ItemTapeSt10", "LadderSt24", "DollSt24", "ClearLightSt21");
            b.Set(gm, "tutorial_start", StageSkeleton.Obj(b, "UI/TutorialStart off"));
        }
    }
}
