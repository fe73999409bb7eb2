// Stage14 scene (GameManager14): the screwdriver tip under the club room's left cushion, the code 5-1-3 on the
// right shelf's keypad (the curtain on the spade wall hides the mark), the grip in the drawer it opens, the two
// parts joined, the board off the diamond room's window with the joined screwdriver, and the light behind it.
// Play: ClubDoor, CushionLeft, ドライバーの芯St14, UpCloseButton, ClubShelfRight, TenkeyPanel, Button1 x4,
// Button3 x2, OkButton, DriverUnderSt14, Box01, DriverGrip, UpCloseButton, BackArrow, DiaArrow, Box01, 板St14,
// DiaWindow, WindowSt14, ClearLightSt14, ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage14Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager14>(b);
            StageSkeleton.Room(b, "白い扉", "ClubDoor tap click=ClubDoor", "クラブ光");
            StageSkeleton.Room(b, "クローバー1", "CushionLeft TweenPosition click=CussionLeft",
                "ドライバーの芯St14 off tap click=TapDriverTop", "ClubShelfRight click=TapClubShelf");
            StageSkeleton.Room(b, "スペード1", "カーテンSt14 TweenScale tap click=TapCurtain");
            StageSkeleton.Room(b, "ダイヤ1", "板St14 tap click=TapWoodPlate", "DiaWindow click=TapDiaWindow");
            StageSkeleton.Room(b, "ダイヤ2", "象の像左 SpriteRenderer tap click=TapElephantLeft",
                "象の像右 SpriteRenderer tap click=TapElephantRight");
            StageSkeleton.Up(b, "ClubShelfRightSt14", "TenkeyPanel click=TapTenkey", "ClubShelfOpenTopRightSt14 off",
                "ClubShelfOpenUnderRightSt14 off", "ClubShelfOpenUnderRightSt14/DriverUnderSt14 click=TapDriverUnder");
            StageSkeleton.Up(b, "ClubShelfRightSt14", "TopDrawer click=TapShelfRightTop", "UnderDrawer click=TapSheldRightUnder");
            StageSkeleton.Up(b, "TenkeySt14", "Tenkey1Label UILabel", "Tenkey2Label UILabel", "Tenkey3Label UILabel",
                "Button1 click=TapButton1", "Button2 click=TapButton2", "Button3 click=TapButton3", "OkButton click=TapOkButton");
            StageSkeleton.Up(b, "SpadeWallSt14", "CurtainSt14 TweenScale", "CurtainLeverSt14 TweenPosition click=TapUpCurtainRope");
            // Each part's close-up joins it with the other part selected.
            StageSkeleton.Up(b, "ItemDriverTopSt14", "DriverTip click=TapDriverJointTop");
            StageSkeleton.Up(b, "ItemDriverUnderSt14", "DriverGrip click=TapDriverJointUnder");
            StageSkeleton.Up(b, "DiaWindowCloseSt14", "WindowSt14 click=TapDiaWindowOpen");
            StageSkeleton.Up(b, "DiaWindowOpenSt14", "ClearLightSt14 click=TapClearLight");
            StageSkeleton.Screens(b, "ItemDriverDoubleSt14", "ClearLightSt7");
        }
    }
}
