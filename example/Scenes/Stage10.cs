// Stage10 scene (GameManager10): the holed bucket, the club shelf's suit keypad (Club, Heart, Heart, Dia) opens
// the drawer with the tape, the tape mends the bucket, the heart room's bath fills it, and the water puts out the
// spade room's fire, which frees the clear light. The collection item (shown until taken) writes コレクション_10.
// Play: ClubArrow, アイテムバケツSt10, UpCloseButton, ClubShelfLeft, Tenkey, Tenkey1, Tenkey4, Tenkey4, OkButton,
// ClubShelfOpenTapeSt10, UpCloseButton, Box01, Box01, Box02, Repair, UpCloseButton, BackArrow, HeartArrow,
// コレクションSt10, UpCloseButton, Bath, Box01, Water, UpCloseButton, BackArrow, SpadeArrow, Box01, 炎,
// クリア光St10, ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage10Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager10>(b);
            StageSkeleton.Room(b, "白い扉", "SpadeArrow click=TapSpadeDoor", "スペード光");
            StageSkeleton.Room(b, "クローバー1", "ClubShelfLeft click=TapClubShelfLeft", "ClubShelfRight click=TapShelfRight",
                "アイテムバケツSt10 click=TapBucket", "本St10 click=TapClubBook");
            StageSkeleton.Room(b, "ハート1", "Bath click=TapHeartBath", "コレクションSt10 off click=TapCollectionItem");
            StageSkeleton.Room(b, "スペード1", "炎 tap TweenAlpha click=TapFire", "クリア光St10 tap-off click=TapClearLight",
                "象の像左 SpriteRenderer click=TapElephantLeft", "象の像右 SpriteRenderer click=TapElephantRight");
            StageSkeleton.Up(b, "ClubShelfLeftSt10", "Tenkey click=TapTenkey", "TopDrawer click=TapShelfLeftTop", "ClubShelfOpenTopLeftSt10 off",
                "UnderDrawer click=TapShelfLeftUnder", "ClubShelfOpenUnderLeftSt10 off", "ClubShelfOpenUnderLeftSt10/ClubShelfOpenTapeSt10 click=TapTape");
            StageSkeleton.Up(b, "TenkeySt10", "OkButton click=TapOkButton");
            for (int i = 1; i <= 4; i++)
                StageSkeleton.Up(b, "TenkeySt10", "Tenkey" + i + " click=TapTenkey" + i + "Button", "Tenkey" + i + "BtnHeart",
                    "Tenkey" + i + "BtnClub off", "Tenkey" + i + "BtnDia off", "Tenkey" + i + "BtnSpade off");
            StageSkeleton.Up(b, "ItemBucketSt10", "Repair click=TapBucketRepare");
            StageSkeleton.Up(b, "BathWaterSt10", "Water click=TapUpBath");
            StageSkeleton.Up(b, "ItemBookCloseSt10", "Book click=TapUpBook");
            StageSkeleton.Up(b, "ItemBookSt10", "ItemBookPage1St10 click=TapUpBookPage", "ItemBookPage2St10 off click=TapUpBookPage");
            StageSkeleton.Screens(b, "ItemTapeSt10", "ItemBucketRepareSt10", "ItemBucketWaterSt10", "ClearLightSt10", "CollectionSt10");
        }
    }
}
