using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 19 played from its start: the black paint rubbed off, the keypad, the drumstick, the clear.</summary>
public class Stage19Tests
{
    public Stage19Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage19");
    }

    [Fact]
    public void ThePaintRubbedOffShowsDrumWhichOpensTheDrawerToTheStickThatClearsTheStage()
    {
        Play("TextWindow", "ClubArrow", "CushionRight", "ペンケースSt19", "PenCaseLid", "PencilSt19", "UpCloseButton",
            "BackArrow", "HeartDoor", "HeartNote", "drag BlackPaintSt19 1000 0");
        // Rubbed with the pencil held but not selected: the paint stays.
        Assert.True(GameHost.Find("ノート黒St19").activeSelf);
        Assert.Single(GameHost.Items());
        Play("Box01", "drag BlackPaintSt19 1000 0");
        Assert.Equal("消したあと", GameHost.Text());
        Assert.False(GameHost.Find("ノート黒St19").activeSelf);
        Assert.Empty(GameHost.Items());
        Play("UpCloseButton", "BackArrow", "DiaArrow", "DiaShelf", "DeskShelfSt19", "TenkeyLock", "Key1", "Key1", "Key1", "Key1",
            "Key2", "Key2", "Key2", "Key2", "Key2", "Key2", "Key3", "Key3", "OkKey", "StickSt19", "UpCloseButton", "BackArrow",
            "HeartArrow", "Drum");
        // The drum with no stick selected: its text, no light.
        Assert.Equal("ドラム", GameHost.Text());
        Assert.False(GameHost.Find("クリア光St19").activeSelf);
        Play("Box01", "Drum", "クリア光St19", "TextWindow");
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ20_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ19_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage20", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
