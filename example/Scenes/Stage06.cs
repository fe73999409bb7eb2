// Stage06 scene (GameManager06): the heart room's bath (its plug drains it; the hint follows by Invoke), the
// club room's letter keypad (b l u e) that opens the left shelf's lower drawer with the screwdriver, the apple
// box's two screws, the dia key inside and the locked dia door. Play: HeartDoor, Bath, BathPlug, UpCloseButton,
// BackArrow, ClubArrow, ClubShelfLeft, TenkeyLock, Key1, Key2 (5 times), Key3 (7), Key4 (3), Enter,
// ClubShelfOpenDriverSt6, UpCloseButton, St6りんご箱, Box01, AppleBoxScrewLeftSt6, AppleBoxScrewRightSt6, Apple,
// AppleBoxDiaKeySt6, UpCloseButton, BackArrow, Box01, DiaDoor.
namespace Example.Scenes
{
    public static class Stage06Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager06>(b);
            StageSkeleton.Room(b, "白い扉", "HeartDoor tap click=HeartMove", "ハート光", "DiaDoor tap click=TapDiGate",
                "ダイヤロックチェーン TweenAlpha", "ダイヤロックキー TweenAlpha");
            StageSkeleton.Room(b, "ハート1", "風呂泡上");
            StageSkeleton.Room(b, "クローバー1", "St6りんご箱 tap click=TapAppleBox", "ClubShelfLeft click=TapLeftDeskShelf",
                "ClubShelfRight click=TapShelfRight");
            StageSkeleton.Up(b, "BathSt6", "BathWaterSt6 TweenScale TweenAlpha", "BathPlug click=TapUpBath");
            StageSkeleton.Up(b, "ClubShelfLeftSt6", "TenkeyLock click=TapTenkey", "TopLeftDrawer click=TapShelfLeftTop",
                "UnderLeftDrawer click=TapShelfLeftUnder", "ClubShelfOpenTopLeftSt6 off", "ClubShelfOpenUnderLeftSt6 off",
                "ClubShelfOpenUnderLeftSt6/ClubShelfOpenDriverSt6 click=TapDriver");
            StageSkeleton.Up(b, "TenkeySt6", "Enter click=TenkeyCheck");
            for (int i = 1; i <= 4; i++)
            {
                StageSkeleton.Up(b, "TenkeySt6", "Key" + i + " click=TapUpTenkey" + i, "Key" + i + "/Tenkey" + i + "Label UILabel");
                b.Add<UILabel>("UpTenkeySt6/Key" + i + "/Tenkey" + i + "Label").text = "a";
            }
            StageSkeleton.Up(b, "AppleBoxSt6", "AppleBoxScrewLeftSt6 click=TapUpAppleScrewLeft",
                "AppleBoxScrewRightSt6 click=TapUpAppleScrewRight", "Apple click=TapUpApple");
            StageSkeleton.Up(b, "AppleBoxOpenSt6", "AppleBoxDiaKeySt6 click=TapDiaKey");
            StageSkeleton.Up(b, "ClubShelfRight", "TopRightDrawer click=TapShelfRightTop", "UnderRightDrawer click=TapSheldRightUnder");
            StageSkeleton.Screens(b, "DriverSt6", "DiaKeySt6");
        }
    }
}
