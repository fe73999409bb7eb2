// Stage07 scene (GameManager07): the dia room's key opens the desk, the desk's knife pops the balloon, the memo
// falls (its tween's end makes it tappable), and the piano's melody (each key a press and its release) shows the
// clear item. Play: DiaArrow, TextWindow, 引き出し鍵St7, UpCloseButton, DiaShelf, ShelfLeft, Box01, Lock, Knife1St7,
// UpCloseButton, UpCloseButton, UpCloseButton, Box01, St7風船, メモSt7, UpCloseButton, Piano, then "drag KeyRight 0 0",
// KeyLeft, KeyCenter, KeyLeft, KeyCenter likewise, ClearItemSt7, TextWindow, ClearButton, Next.
namespace Example.Scenes
{
    public static class Stage07Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager07>(b);
            StageSkeleton.Room(b, "白い扉", "DiaArrow click=DiaMove", "HeartArrow click=HeartRoomMove", "ハート光");
            StageSkeleton.Room(b, "ダイヤ1", "DiaShelf click=TapDiaShelfSt7", "Piano click=TapPiano",
                "引き出し鍵St7 click=TapDiaKey", "St7風船 click=TapBalloon", "メモSt7 off tap TweenPosition end=MemoTweenEnd click=TapMemo");
            StageSkeleton.Up(b, "DiaShelfSt7", "ShelfLeft click=TapDiaShelfLeft", "ShelfRight click=DiaShelfRight");
            StageSkeleton.Up(b, "DiaShelfCloseSt7", "Lock click=TapUpDiaShelf", "DiaShelfOpenSt7", "DiaShelfOpenSt7/Knife1St7 click=TapKnife");
            StageSkeleton.Up(b, "DiaPianoSt7", "KeyboardLeftPush off", "KeyboardCenterPush off", "KeyboardRightPush off",
                "KeyLeft press=TapKeyboardLeft release=ReleaseKeyboardLeft", "KeyCenter press=TapKeyboardCenter release=ReleaseKeyboardCenter",
                "KeyRight press=TapKeyboardRight release=ReleaseKeyboardRight", "ClearItemSt7 TweenAlpha click=TapClearItem");
            StageSkeleton.Screens(b, "ItemKeySt7", "ItemKnifeSt7", "ItemMemoSt7", "ClearLightSt7");
        }
    }
}
