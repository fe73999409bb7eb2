// Stage13 scene (GameManager13): the heart door, the punch and the origami memo combined into the punched memo,
// the poster, then the four clowns pressed in the order 2, 1, 3, 4 (the check runs on Invoke timers) and the
// clear light. Play: HeartDoor, パッチンSt13, UpCloseButton, 折り紙St13, Box01, MemoPaper, UpCloseButton, Poster,
// Box01, PosterFace, UpCloseButton, PierrotBox, Pierrot2St13, Pierrot1St13, Pierrot3St13, Pierrot4St13,
// ClearLightSt13, TextWindow, ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage13Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager13>(b);
            StageSkeleton.Room(b, "白い扉", "HeartDoor tap click=TapHeartDoor", "ハート光");
            StageSkeleton.Room(b, "ハート1", "パッチンSt13 tap click=TapPatching", "折り紙St13 tap click=TapMemo",
                "Poster tap click=TapPoster", "ポスターメモSt13 off", "PierrotBox tap click=TapPierrot");
            StageSkeleton.Room(b, "ハート2", "象の像左 SpriteRenderer tap click=TapElephantLeft",
                "象の像右 SpriteRenderer tap click=TapElephantRight");
            // Each item's close-up combines it with the other item selected (MemoPatching needs the memo selected).
            StageSkeleton.Up(b, "ItemPatchingSt13", "PatchingTool click=MemoPatching");
            StageSkeleton.Up(b, "ItemMemoSt13", "MemoPaper click=PatchingMemo");
            StageSkeleton.Up(b, "PosterSt13", "PosterFace click=TapUpPoster", "PaperSt13");
            StageSkeleton.Up(b, "PierrotSt13", "Pierrot1St13 TweenPosition click=TapPierrot1",
                "Pierrot2St13 TweenPosition click=TapPierrot2", "Pierrot3St13 TweenPosition click=TapPierrot3",
                "Pierrot4St13 TweenPosition click=TapPierrot4", "ClearLightSt13 off TweenAlpha click=TapClearItem");
            StageSkeleton.Screens(b, "ItemMemoPatchingSt13", "ClearItemSt4");
        }
    }
}
