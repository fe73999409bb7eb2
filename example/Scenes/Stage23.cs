// Stage23 scene (GameManager23): the candle (named as in stage 21) lights the shadow under the bed and shows the
// doll there (the hint); the four dolls' heads turn front, left, back, right: dolls 1 to 3 to the left and doll 4
// to the right show the clear light. Play: see tests/Stage23Tests.cs.
using System.Collections.Generic;

namespace Example.Scenes
{
    public static class Stage23Scene
    {
        public static void Build(SceneBuilder b)
        {
            GameManager23 gm = StageSkeleton.Build<GameManager23>(b);
            StageSkeleton.Room(b, "ジョーカー1", "JokerUnderBed click=TapBed", "JokerShelfLeft click=TapShelfLeft",
                "JokerShelfRight click=TapShelfRight", "ろうそく1St21 click=TapCandle", "Dolls click=TapDollHead");
            StageSkeleton.Up(b, "JokerUnderBedSt23", "ShadowSt23 click=TapUpBedShadow", "Itemkirakira", "DollItemSt23 off click=TapItemDoll");
            List<string> dolls = new List<string> { "ClearItemSt23 off TweenAlpha click=TapClearLight" };
            for (int i = 1; i <= 4; i++)
                dolls.AddRange(new[] { "DollBase0" + i + " click=TapUpDoll" + i, "DollBase0" + i + "Front",
                    "DollBase0" + i + "Left off", "DollBase0" + i + "Back off", "DollBase0" + i + "Right off" });
            StageSkeleton.Up(b, "DollSt23", dolls.ToArray());
            StageSkeleton.Up(b, "JokerShelfLeft", "ShelfLeftTop click=TapShelfLeftTop", "ShelfLeftUnder click=TapShelfLeftUnder");
            StageSkeleton.Up(b, "JokerShelfRight", "ShelfRightTop click=TapShelfRightTop", "ShelfRightUnder click=TapSheldRightUnder");
            StageSkeleton.Screens(b, "ItemCandleSt23", "ItemDollUnderSt23", "ClearLightSt21");
            b.Set(gm, "tutorial_start", StageSkeleton.Obj(b, "UI/TutorialStart off"));
        }
    }
}
