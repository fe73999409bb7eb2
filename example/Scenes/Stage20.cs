// Stage20 scene (GameManager20): the entrance's white door with its 「スリル」 keypad (ス-リ-ル), the three pedestals,
// the ball behind the heart window, stick and wheeler in the spade room, and the collection under the club room's
// right cushion (five taps). With the collections of stages 5, 10 and 15 saved, the open door clears the stage
// (Next: St21_Story); without them it leads to Ending_01. Play: see tests/Stage20Tests.cs.
namespace Example.Scenes
{
    public static class Stage20Scene
    {
        public static void Build(SceneBuilder b)
        {
            GameManager20 gm = StageSkeleton.Build<GameManager20>(b);
            StageSkeleton.Room(b, "白い扉", "SpadeArrow click=TapSpadeRoom", "スペード光", "白い扉ドア SpriteRenderer",
                "白い扉ドア開 off click=WhiteDoor", "白い扉シャッター click=TapTenkey",
                "GreenPedestal click=TapGreenPedestal", "OrangePedestal click=TapOrangePedestal", "PinkPedestal click=TapPinkPedestal",
                "台座緑ボールSt20 off", "台座緑ステッキSt20 off", "台座緑一輪車St20 off", "台座橙ボールSt20 off", "台座橙ステッキSt20 off",
                "台座橙一輪車St20 off", "台座桃ボールSt20 off", "台座桃ステッキSt20 off", "台座桃一輪車St20 off",
                "赤マーク左St20 off", "赤マーク中St20 off", "赤マーク右St20 off",
                "象の像左 SpriteRenderer click=TapElephantLeft", "象の像右 SpriteRenderer click=TapElephantRight");
            StageSkeleton.Room(b, "ハート1", "HeartWindow click=TapHeartWindow");
            StageSkeleton.Room(b, "クローバー1", "ClubShelfLeft click=TapShelfLeft", "ClubShelfRight click=TapShelfRight",
                "CushionRight click=CussionRight", "コレクションSt20 off click=TapCollectionItem");
            StageSkeleton.Room(b, "ダイヤ1", "DiaShelf click=TapDiaShelfSt20");
            StageSkeleton.Room(b, "スペード1", "ステッキSt20 click=TapStick", "一輪車St20 click=TapWheeler");
            StageSkeleton.Up(b, "HeartWindowCloseSt20", "OpenHeartWindowSt20 click=TapHeartWindowOpen");
            StageSkeleton.Up(b, "HeartWindowOpenSt20", "BallSt20 click=TapBall");
            StageSkeleton.Up(b, "TenkeySt20", "Tenkey1Label UILabel click=TapTenkey1", "Tenkey2Label UILabel click=TapTenkey2",
                "Tenkey3Label UILabel click=TapTenkey3", "OkKey click=TapOkKey");
            StageSkeleton.Up(b, "DiaShelfSt20", "DiaShelfRightSt20 click=TapDiaRightShelf", "DiaShelfLeftSt20 click=DiaShelfLeft");
            StageSkeleton.Up(b, "DiaShelfRightSt20", "DiaShelfRightTop click=TapDiaShelfRightTop", "DiaShelfRightTopOpenSt20 off",
                "DiaShelfRightUnder click=TapDiaSheldRightUnder", "DiaShelfRightUnderOpenSt20 off");
            StageSkeleton.Up(b, "ClubShelfLeft", "ClubShelfTopLeft click=TapShelfLeftTop", "ClubShelfUnderLeft click=TapShelfLeftUnder");
            StageSkeleton.Up(b, "ClubShelfRight", "ClubShelfTopRight click=TapShelfRightTop", "ClubShelfUnderRight click=TapSheldRightUnder");
            StageSkeleton.Screens(b, "ItemBallSt20", "ItemWheelerSt20", "ItemStickSt20", "CollectionSt20");
            b.Set(gm, "tutorial_start", StageSkeleton.Obj(b, "UI/TutorialStart off"));
        }
    }
}
