using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 14 played from its start: the two screwdriver parts (one behind the code 5-1-3) joined, the board, the clear.</summary>
public class Stage14Tests
{
    public Stage14Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage14");
    }

    [Fact]
    public void TheScrewdriverJoinedTakesTheBoardOffAndTheLightBehindItClearsTheStage()
    {
        Play("ClubDoor", "CushionLeft", "ドライバーの芯St14", "UpCloseButton", "ClubShelfRight", "TenkeyPanel", "OkButton");
        // The keypad on its first digits: the wrong-code text, the drawer stays shut.
        Assert.Equal("テンキー入力間違い", GameHost.Text());
        Assert.Equal("UpTenkeySt14", GameHost.UpScreen());
        Assert.False(GameHost.Find("ClubShelfOpenUnderRightSt14").activeSelf);
        Play("Button1", "Button1", "Button1", "Button1", "Button3", "Button3", "OkButton", "DriverUnderSt14", "Box01", "DriverGrip");
        Assert.Equal(new[] { "st14_item_driver3" }, GameHost.Items());
        Play("UpCloseButton", "BackArrow", "DiaArrow", "Box01", "板St14", "DiaWindow", "WindowSt14", "ClearLightSt14");
        Assert.Equal("ステージクリア", GameHost.Text());
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ15_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ14_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage15", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
