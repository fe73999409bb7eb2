// Stage12 scene (GameManager12): the key under the club room's left cushion unlocks the heart room's window; the
// elephant turned shows the clock's hands; fitted to the clock behind the window, the hands are set with the dia,
// heart and spade buttons (11, 9 and 3 taps, each followed by its hand's animation end) and the light clears it.
// Play: ClubArrow, CushionLeft, St12鍵, UpCloseButton, BackArrow, SpadeArrow, 象の像左, 時計の針St12, UpCloseButton,
// BackArrow, HeartArrow, Box01, HeartWindow, HeartWindow, Window, HeartWindowOpenClock, Box02, Clock, then
// "DiaButtonSt12" and "WatchDiaNeedleSt12Rotation OnAnimationEnd" 11 times, Heart 9, Spade 3, ClearLightSt12,
// TextWindow, ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage12Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager12>(b);
            StageSkeleton.Room(b, "白い扉", "ClubArrow click=TapClubRoom", "クラブ光");
            StageSkeleton.Room(b, "クローバー1", "CushionLeft click=TapClubCussionLeft", "St12鍵 click=TapHeartKey", "St12メモ click=TapMemo");
            StageSkeleton.Room(b, "ハート1", "HeartWindow click=TapHeartWindow", "窓鍵St12");
            StageSkeleton.Room(b, "スペード1", "象の像左 SpriteRenderer click=TapElephant", "時計の針St12 off click=TapItemNeedle",
                "象の像右 SpriteRenderer click=TapElephantRight");
            StageSkeleton.Up(b, "HeartWindowCloseSt12", "Window click=TapHeartWindowOpen");
            StageSkeleton.Up(b, "HeartWindowOpenSt12", "HeartWindowOpenClock click=TapClock", "HeartWindowOpenClockNeedle off click=TapClock");
            StageSkeleton.Up(b, "WatchSt12", "Clock click=TapUpClock", "ClearLightSt12 off TweenAlpha click=TapClearLight");
            foreach (string hand in new[] { "Dia", "Heart", "Spade" })
                StageSkeleton.Up(b, "WatchSt12", "Watch" + hand + "NeedleSt12Rotation AddEventDelegate Animator", hand + "ButtonSt12 click=" + hand + "Needle");
            StageSkeleton.Screens(b, "ItemKeySt12", "ItemMemoSt12", "ItemNeedleSt12", "ClearItemSt1");
        }
    }
}
