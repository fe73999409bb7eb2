// Stage03 scene (GameManager03): the bulb from the heart room's window, the lamp that shows the note's symbols,
// the clock's three needles (each needle's animation end reaches NeedleAnimaEnd through AddEventDelegate), the club
// key in the opened clock and the locked club door. Play: HeartDoor, HeartWindow, WindowSt3, LightSt3, Box01,
// HeartLamp, HeartNote, Watch, then each needle's button and its animation end (heart 1, dia 6, spade 5:
// "HeartButtonSt3", "WatchHeartNeedleSt3Rotation OnAnimationEnd", ...), St3ClockOpenKey, BackArrow, Box01, ClubDoor.
namespace Example.Scenes
{
    public static class Stage03Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager03>(b);
            StageSkeleton.Room(b, "白い扉", "HeartDoor tap click=EntranceHeartDoor", "ハート光", "ClubDoor tap click=ClubDoor",
                "クラブロックチェーン TweenAlpha", "クラブロックキー TweenAlpha");
            StageSkeleton.Room(b, "ハート1", "HeartWindow click=TapHeartWindow", "HeartNote click=TapNote",
                "HeartLamp tap click=TapLight", "Watch tap click=TapWatch");
            StageSkeleton.Up(b, "HeartWindowCloseSt3", "WindowSt3 click=TapUpWindow");
            StageSkeleton.Up(b, "HeartWindowOpenSt3", "LightSt3 click=TapUpWindowLight");
            StageSkeleton.Up(b, "WatchSt3", "HeartButtonSt3 click=TapHeartNeedle", "DiaButtonSt3 click=TapDiaNeedle",
                "SpadeButtonSt3 click=TapSpadeNeedle", "WatchHeartNeedleSt3Rotation AddEventDelegate Animator",
                "WatchDiaNeedleSt3Rotation AddEventDelegate Animator", "WatchSpadeNeedleSt3Rotation AddEventDelegate Animator");
            StageSkeleton.Up(b, "ClockOpenSt3", "St3ClockOpenKey click=TapClubKey");
            StageSkeleton.Screens(b, "ItemLightSt3", "HeartNoteSt3", "LightUpSt3", "ItemClubKeySt3");
        }
    }
}
