// Stage18 scene (GameManager18): the club room's poster (its back is the hint), the heart window's keypad lock
// (ぴんく), the knife behind the window (stage 07's item and close-up ItemKnifeSt7), the cushion cut with it and
// the light inside. Play: ClubDoor, Poster, PosterFace, UpCloseButton x2, BackArrow, HeartArrow, HeartWindow,
// WindowLock, Key1 x4, Key2, Key3 x7, OkButton, WindowSt18, ItemKnifeSt18, UpCloseButton, Box01,
// クッション切れ目St18, クリア光St18, ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage18Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager18>(b);
            StageSkeleton.Room(b, "白い扉", "ClubDoor tap click=TapClubRoom", "クラブ光");
            StageSkeleton.Room(b, "クローバー1", "Poster tap click=TapPoster");
            StageSkeleton.Room(b, "ハート1", "HeartWindow click=TapHeartWindow", "クッション切れ目St18 tap click=TapCussion",
                "クッション切れSt18 off", "クリア光St18 off TweenAlpha tap click=TapClearLight");
            StageSkeleton.Room(b, "ハート2", "象の像左 SpriteRenderer tap click=TapElephantLeft",
                "象の像右 SpriteRenderer tap click=TapElephantRight");
            StageSkeleton.Up(b, "PosterSt18", "PosterFace click=TapUpPoster");
            StageSkeleton.Up(b, "HeartWindowCloseSt18", "WindowLock click=TapTenkey", "WindowSt18 click=TapWindowOpen");
            StageSkeleton.Up(b, "TenkeySt18", "Tenkey1Label UILabel", "Tenkey2Label UILabel", "Tenkey3Label UILabel",
                "Key1 click=TapUpTenkey1", "Key2 click=TapUpTenkey2", "Key3 click=TapUpTenkey3", "OkButton click=TapOkButton");
            StageSkeleton.Up(b, "HeartWindowOpenSt18", "ItemKnifeSt18 click=TapKnife");
            StageSkeleton.Screens(b, "PosterBackSt18", "ItemKnifeSt7", "ClearLightSt10");
        }
    }
}
