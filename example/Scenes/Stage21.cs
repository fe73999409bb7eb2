// Stage21 scene (GameManager21): the match, the hammer's grip in the room and its head behind the window (joined on
// the head's close-up), the four candles put out to darken the room, and the lit painting broken with the hammer
// to show the clear light. Play: see tests/Stage21Tests.cs.
namespace Example.Scenes
{
    public static class Stage21Scene
    {
        public static void Build(SceneBuilder b)
        {
            GameManager21 gm = StageSkeleton.Build<GameManager21>(b);
            StageSkeleton.Room(b, "ジョーカー1", "JokerWindow click=TapJokerWindowSt21", "JokerUnderBed click=TapBed",
                "JokerShelfLeft click=TapShelfLeft", "JokerShelfRight click=TapShelfRight",
                "マッチSt21 click=TapMatch", "ハンマー取手St21 click=TapHammerUnder", "Candle click=TapCandle",
                "ろうそく火1St21", "ろうそく火2St21", "ろうそく火3St21", "ろうそく火4St21",
                "絵画前St21 click=TapJokerArtLight", "絵画光St21 off click=TapJokerArtLight",
                "絵画後St21 off", "絵画後St21/クリア光St21 click=TapClearItem",
                "ライト真っ暗1St21 off", "ライト真っ暗2St21 off", "ライト真っ暗3St21 off",
                "ライト真っ暗4St21 off", "ライト真っ暗5St21 off", "ライト真っ暗6St21 off");
            StageSkeleton.Up(b, "JokerWindowCloseSt21", "OpenJokerWindowSt21 click=TapUpJokerWindowOpenSt21");
            StageSkeleton.Up(b, "JokerWindowOpenSt21", "WindowOpenHammerHeadSt21 click=TapHammerHead");
            StageSkeleton.Up(b, "ItemHammerTopSt21", "HammerTopSt21 click=HammerMatchTop");
            StageSkeleton.Up(b, "ItemHammerUnderSt21", "HammerUnderSt21 click=HammerMatchUnder");
            StageSkeleton.Up(b, "CandleSt21", "CandleFire1St21 click=TapCandle1", "CandleFire2St21 click=TapCandle2",
                "CandleFire3St21 click=TapCandle3", "CandleFire4St21 click=TapCandle4");
            StageSkeleton.Up(b, "JokerShelfLeft", "ShelfLeftTop click=TapShelfLeftTop", "ShelfLeftUnder click=TapShelfLeftUnder");
            StageSkeleton.Up(b, "JokerShelfRight", "ShelfRightTop click=TapShelfRightTop", "ShelfRightUnder click=TapSheldRightUnder");
            StageSkeleton.Screens(b, "ItemHammerSetSt21", "ItemMatchSt21", "ClearLightSt21");
            b.Set(gm, "tutorial_start", StageSkeleton.Obj(b, "UI/TutorialStart off"));
        }
    }
}
