using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 16 played from its start: the dolls from the box set on their hearts, the clear.</summary>
public class Stage16Tests
{
    public Stage16Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage16");
    }

    [Fact]
    public void TheDollsKYIOnRedYellowGreenShowTheLightThatClearsTheStage()
    {
        Play("HeartDoor", "UnderBed", "ItemCardBoardSt16", "DollItemSt16", "UpCloseButton");
        // Y on the red heart: no light; a second tap gives Y back with its close-up.
        Play("Box02", "HeartRed");
        Assert.True(GameHost.Find("人形Y赤").activeSelf);
        Assert.False(GameHost.Find("クリア光St16").activeSelf);
        Play("HeartRed");
        Assert.Equal("UpItemDoll_YSt16", GameHost.UpScreen());
        Assert.False(GameHost.Find("人形Y赤").activeSelf);
        Play("UpCloseButton", "Box04", "HeartRed", "Box02", "HeartYellow", "Box03", "HeartGreen");
        Assert.Equal(new[] { "st16_item_cardboard1" }, GameHost.Items());
        Play("クリア光St16");
        Assert.Equal("ステージクリア", GameHost.Text());
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ17_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ16_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage17", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
