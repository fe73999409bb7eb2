// Stage02 scene (GameManager02): the heart room's bath, whose bubble comes off by rubbing it (SwipeBubble sends
// BubbleAfter), the jewel under it, the heart box the jewel opens and the clear item inside. Play: HeartDoor,
// drag 風呂泡上 1000 0, ステージ2宝石, TextWindow, JewelBox, Box01, BoxLock, BoxLock, ClearItem, ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage02Scene
    {
        public static void Build(SceneBuilder b)
        {
            GameManager02 gm = StageSkeleton.Build<GameManager02>(b);
            StageSkeleton.Room(b, "白い扉", "HeartDoor tap click=EntranceHeartDoor", "ハート光");
            StageSkeleton.Room(b, "ハート1", "風呂泡上 tap SpriteRenderer SwipeBubble", "ステージ2宝石 tap click=TapItemJewel",
                "JewelBox tap click=TapJewlBox");
            b.Set(b.Add<SwipeBubble>("StageGroup/ハート1/風呂泡上"), "manager", gm);
            StageSkeleton.Up(b, "St2Box", "HeartJewel", "BoxLock click=TapUpJewelBox");
            StageSkeleton.Up(b, "St2Box_Open", "ClearItem click=TapClearItem");
            StageSkeleton.Screens(b, "ItemJewelSt2", "ClearItemSt1");
        }
    }
}
