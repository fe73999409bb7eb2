// Stage01 scene (GameManager01): the tutorial, then the heart door into the heart room, the sofa's close-up
// and the light that clears the stage. Play: TutorialStart, TutorialPage, HeartDoor, TextWindow, Sofa,
// ClearItem, then ClearButton and Next on the clear screen.
namespace Example.Scenes
{
    public static class Stage01Scene
    {
        public static void Build(SceneBuilder b)
        {
            GameManager01 gm = StageSkeleton.Build<GameManager01>(b);
            StageSkeleton.Room(b, "白い扉", "HeartDoor tap click=EntranceHeartDoor", "ハート光");
            StageSkeleton.Room(b, "ハート1", "Sofa tap click=HeartRoomSofa", "St1アイテム光");
            StageSkeleton.Up(b, "HeartUnderBed", "ClearItem tap click=getSt1Light");
            StageSkeleton.Screens(b, "ClearItemSt1");
            b.Set(gm, "tutorial_start", StageSkeleton.Obj(b, "UI/TutorialStart off click=TutorialTap"));
            b.Set(gm, "tutorial_page", StageSkeleton.Obj(b, "UI/TutorialPage off click=TutorialFinish hide"));
        }
    }
}
