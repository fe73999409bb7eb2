// Stage16 scene (GameManager16): the cardboard box under the heart room's bed, the three dessin dolls in it, and
// the dolls set on the hearts K red, Y yellow, I green (a doll on the wrong heart comes back with a second tap),
// which shows the clear light. Play: HeartDoor, UnderBed, ItemCardBoardSt16, DollItemSt16, UpCloseButton,
// Box04, HeartRed, Box02, HeartYellow, Box03, HeartGreen, クリア光St16, ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage16Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager16>(b);
            StageSkeleton.Room(b, "白い扉", "HeartDoor tap click=TapHeartRoom", "ハート光");
            StageSkeleton.Room(b, "ハート1", "UnderBed click=TapUnderSofa", "HeartRed tap click=TapHeartRed",
                "HeartYellow tap click=TapHeartYellow", "HeartGreen tap click=TapHeartGreen",
                "人形K赤 off", "人形Y赤 off", "人形I赤 off", "人形K黄 off", "人形Y黄 off", "人形I黄 off",
                "人形K緑 off", "人形Y緑 off", "人形I緑 off", "クリア光St16 off TweenAlpha tap click=TapClearLight");
            StageSkeleton.Room(b, "ハート2", "象の像左 SpriteRenderer tap click=TapElephantLeft",
                "象の像右 SpriteRenderer tap click=TapElephantRight");
            StageSkeleton.Up(b, "HeartUnderBedSt16", "ItemCardBoardSt16 click=TapBox");
            StageSkeleton.Up(b, "CardBoardSt16", "DollItemSt16 click=TapDoll");
            StageSkeleton.Screens(b, "ItemDollSt16", "ItemDoll_KSt16", "ItemDoll_YSt16", "ItemDoll_ISt16", "ClearItemSt1");
        }
    }
}
