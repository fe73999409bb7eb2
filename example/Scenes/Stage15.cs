// Stage15 scene (GameManager15): the scratch card in the club shelf's drawer, the coin under the spade room's
// cannon, the card scratched with it (the code 小中中大), the dial lock of the diamond room's left drawer with the
// heart key, the collection item in the right drawer (PlayerPrefs コレクション_15), the heart room's window lock
// and the light behind the window. Play: ClubDoor, ClubShelfRight, RightTopDrawer, MemoSt15, UpCloseButton,
// BackArrow, SpadeArrow, キャノン, コインSt15, UpCloseButton, Box01 x2, Box02, ItemScratchSilverSt15,
// UpCloseButton, BackArrow, DiaArrow, DiaShelf, DeskShelfLeft, TenkeyLock, Key1 x2, Key2, Key3, OkButton, HeartKeySt15,
// UpCloseButton, DiaShelf, DeskShelfRight, CollectionSt15, UpCloseButton, BackArrow, HeartArrow, Box02, ハートキーSt15,
// HeartWindow, HeartWindowSt15, ClearLightSt15, ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage15Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager15>(b);
            StageSkeleton.Room(b, "白い扉", "ClubDoor tap click=TapClubRoom", "クラブ光");
            StageSkeleton.Room(b, "クローバー1", "ClubShelfRight click=TapShelfRight");
            StageSkeleton.Room(b, "スペード1", "キャノン TweenPosition tap click=TapCanon", "コインSt15 off tap click=TapCoin");
            StageSkeleton.Room(b, "ダイヤ2", "象の像左 SpriteRenderer tap click=TapElephantLeft",
                "象の像右 SpriteRenderer tap click=TapElephantRight");
            StageSkeleton.Room(b, "ハート1", "ハートキーSt15 tap click=TapHeartRock", "HeartWindow click=TapHeartWindow");
            StageSkeleton.Up(b, "ClubShelfRightSt15", "RightTopDrawer click=TapShelfRightTop", "ClubShelfOpenTopRightSt15 off",
                "ClubShelfOpenTopRightSt15/MemoSt15 click=TapScratchSeat", "ClubShelfOpenUnderRightSt15 off",
                "RightUnderDrawer click=TapSheldRightUnder");
            StageSkeleton.Up(b, "DiaShelfSt15", "DeskShelfLeft click=TapDiaDeskShelf", "DeskShelfRight click=TapDiaDeskShelfRight");
            // The card's close-up: its silver is scratched with the coin selected.
            StageSkeleton.Up(b, "ItemScratchCardSt15", "ItemScratchSilverSt15 click=TapCoinScratch");
            StageSkeleton.Up(b, "DiaShelfLeftCloseSt15", "TenkeyLock click=TapTenKey", "Drawer click=TapDiaShelfLeft", "DiaShelfLeftOpenSt15 off",
                "DiaShelfLeftOpenSt15/HeartKeySt15 click=HeartKey");
            StageSkeleton.Up(b, "TenkeySt15", "Tenkey1Label UILabel", "Tenkey2Label UILabel", "Tenkey3Label UILabel",
                "Tenkey4Label UILabel", "Key1 click=Tap1Key", "Key2 click=Tap2kKey", "Key3 click=Tap3kKey", "Key4 click=Tap4kKey",
                "OkButton click=TapOkButton");
            StageSkeleton.Up(b, "DiaShelfRightSt15", "TopDrawer click=TapDiaShelfRightTop", "DiaShelfRightTopOpenSt15 off",
                "UnderDrawer click=TapDiaSheldRightUnder", "DiaShelfRightUnderOpenSt15 off",
                "CollectionSt15 off click=TapCollectionItem");
            StageSkeleton.Up(b, "HeartWindowCloseSt15", "HeartWindowSt15 click=TapHeartWindowOpen");
            StageSkeleton.Up(b, "HeartWindowOpenSt15", "ClearLightSt15 click=TapClearItem");
            StageSkeleton.Screens(b, "ItemCoinSt15", "ItemKeySt12", "CollectionSt15", "ClearLightSt10");
        }
    }
}
