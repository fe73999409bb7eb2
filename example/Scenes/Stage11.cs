// Stage11 scene (GameManager11): the shears' handle (heart room) and blades (behind the dia room's window) are
// combined in either part's close-up with the other part selected; the shears cut the spade room's rope, the box
// falls, and the light inside it clears the stage.
// Play: HeartArrow, 枝切りばさみ取手St11, UpCloseButton, BackArrow, DiaArrow, DiaWindow, Window,
// DiaWindowOpenShearsSt11, Box01, ShearsJoinTop, UpCloseButton, BackArrow, SpadeArrow, Box01, ロープ,
// 綱St11切れた後箱, BoxLid, ClearLightSt11, TextWindow, ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage11Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager11>(b);
            StageSkeleton.Room(b, "白い扉", "SpadeArrow click=TapSpadeDoor", "スペード光");
            StageSkeleton.Room(b, "ハート1", "枝切りばさみ取手St11 click=TapShearsUnder");
            StageSkeleton.Room(b, "ダイヤ1", "DiaWindow click=TapDiaWindow");
            StageSkeleton.Room(b, "スペード1", "ロープ click=TapRope", "綱St11 click=TapRope", "綱St11切れた後 off",
                "綱St11切れた後アニメ用 off TweenRotation", "箱St11", "綱St11切れた後箱 off click=TapBox",
                "象の像左 SpriteRenderer click=TapElephantLeft", "象の像右 SpriteRenderer click=TapElephantRight");
            StageSkeleton.Up(b, "DiaWindowCloseSt11", "Window click=TapDiaWindowOpen");
            StageSkeleton.Up(b, "DiaWindowOpenSt11", "DiaWindowOpenShearsSt11 click=TapShearsTop");
            StageSkeleton.Up(b, "ItemShearsSt11", "ShearsJoin click=TapShearsDouble");
            StageSkeleton.Up(b, "ItemShearsTopSt11", "ShearsJoinTop click=TapShearsDouble");
            StageSkeleton.Up(b, "ItemBoxCloseSt11", "BoxLid click=TapUpBox");
            StageSkeleton.Up(b, "ItemBoxOpenSt11", "ClearLightSt11 click=TapClearLight");
            StageSkeleton.Screens(b, "ItemShearsCompletionSt11", "ClearLightSt10");
        }
    }
}
