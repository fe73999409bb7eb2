using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 07 played from its start to its clear: the key opens the desk, the knife the balloon, the memo falls, the melody.</summary>
public class Stage07Tests
{
    public Stage07Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage07");
    }

    [Fact]
    public void PlayedFromTheDiaRoomToTheMelodyItUnlocksStage08()
    {
        Play("DiaArrow", "TextWindow", "St7風船");
        Assert.Equal("風船", GameHost.Text());                    // the balloon without the knife
        Assert.True(GameHost.Find("St7風船").activeSelf);
        Assert.Empty(GameHost.Items());

        Play("引き出し鍵St7", "UpCloseButton", "DiaShelf", "ShelfLeft", "Box01", "Lock", "Knife1St7");
        Play("UpCloseButton", "UpCloseButton", "UpCloseButton", "Box01", "Box01");
        Assert.Equal("UpItemKnifeSt7", GameHost.UpScreen());     // the knife's close-up from its item box
        Play("UpCloseButton", "Box01", "St7風船", "メモSt7", "UpCloseButton", "Piano");
        Assert.Equal(new[] { "st7_item_memo" }, GameHost.Items());
        foreach (string key in new[] { "KeyRight", "KeyLeft", "KeyCenter", "KeyLeft", "KeyCenter" }) Play("drag " + key + " 0 0");
        Play("ClearItemSt7");
        Assert.Equal("ステージクリア", GameHost.Text());
        Play("TextWindow");
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ8_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ7_クリア", 0));
        Assert.Empty(Host.Errors);
    }
}
