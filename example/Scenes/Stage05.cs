// Stage05 scene (GameManager05): the red nose from the heart room's window for the club room's pierrot, the
// collection item under the heart bed (コレクション_5), the colour keypad (purple 3, red 0, yellow 4) that opens the
// left shelf's top drawer with the clear item. Play: HeartArrow, HeartWindow, WindowSt5, NoseSt5, UpCloseButton,
// UnderBed, CollectionSt5, UpCloseButton, BackArrow, ClubDoor, 人形1St5, Box01, PierrotFace, UpCloseButton,
// ClubShelfLeft, TenkeyLock, PurpleButton (3 times), YellowButton (4 times), OkButton, ClearItemSt5.
using System.Collections.Generic;

namespace Example.Scenes
{
    public static class Stage05Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager05>(b);
            StageSkeleton.Room(b, "白い扉", "ClubDoor tap click=ClubMove", "クラブ光");
            StageSkeleton.Room(b, "ハート1", "HeartWindow click=TapHeartWindowSt5Back", "UnderBed click=TapHeartBed");
            StageSkeleton.Room(b, "クローバー1", "人形1St5 tap click=TapClubPierrot", "人形2St5 tap click=TapClubPierrot",
                "ClubShelfLeft click=TapClubShelfLeft", "ClubShelfRight click=TapShelfRight");
            StageSkeleton.Up(b, "HeartWindowCloseSt5", "WindowSt5 click=TapHeartWindowOpenSt5");
            StageSkeleton.Up(b, "HeartWindowOpenSt5", "NoseSt5 click=TapItemNose");
            StageSkeleton.Up(b, "HeartUnderBedSt5", "CollectionSt5 off click=TapCollectionItem");
            StageSkeleton.Up(b, "NotNosePierrotSt5", "PierrotFace click=TapUpPierrot");
            StageSkeleton.Up(b, "ClubShelfLeftSt5", "TenkeyLock click=TapTenkey", "TopLeftDrawer click=TapShelfLeftTop",
                "UnderLeftDrawer click=TapShelfLeftUnder", "ClubShelfOpenTopLeftSt5 off", "ClubShelfOpenTopLeftSt5/ClearItemSt5 click=TapClearItem",
                "ClubShelfOpenUnderLeftSt5 off");
            StageSkeleton.Up(b, "ClubShelfRight", "TopRightDrawer click=TapShelfRightTop", "UnderRightDrawer click=TapSheldRightUnder");
            List<string> keypad = new List<string> { "OkButton click=TapTenkeyOkButton" };
            string[] colours = { "Purple", "Red", "Yellow" };
            for (int i = 1; i <= 3; i++)
            {
                keypad.Add(colours[i - 1] + "Button click=TapTenkey" + colours[i - 1] + "Button");
                for (int n = 1; n <= 5; n++) keypad.Add(colours[i - 1] + "Button/Tenkey" + i + "Btn" + n + (n > 1 ? " off" : ""));
            }
            StageSkeleton.Up(b, "TenkeySt5", keypad.ToArray());
            StageSkeleton.Screens(b, "ItemNoseSt5", "OnNosePierrotSt5", "ClearItemSt4", "CollectionSt5");
        }
    }
}
