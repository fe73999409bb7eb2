/*
 * Plays Stage18 to Stage19. The heart window is locked at first. Then four taps on Key1, one on
 * Key2 and seven on Key3 set the three labels that OkButton accepts. The knife behind the window
 * cuts the cushion and shows the clear light.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 18 played from its start: the window's keypad, the knife, the cushion, the clear.</summary>
public class Stage18Tests
{
    public Stage18Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage18");
    }

    /// <summary>
    /// Label reads the text of the UILabel on the named object, and expects both the object and the
    /// component to exist.
    /// </summary>
    static string Label(string name) { return GameHost.Find(name).GetComponent<UILabel>().text; }

    [Fact]
    public void PinkOnTheKeypadOpensTheWindowToTheKnifeThatCutsTheCushionToTheClear()
    {
        Play("HeartArrow", "HeartWindow", "WindowSt18");
        // The window still locked: its text, the window stays shut.
        Assert.Equal("窓鍵", GameHost.Text());
        Assert.Equal("UpHeartWindowCloseSt18", GameHost.UpScreen());
        Play("WindowLock", "Key1", "Key1", "Key1", "Key1", "Key2");
        for (int i = 0; i < 7; i++) Play("Key3");
        Assert.Equal("ぴんく", Label("Tenkey1Label") + Label("Tenkey2Label") + Label("Tenkey3Label"));
        Play("OkButton", "WindowSt18", "ItemKnifeSt18");
        // The knife's close-up is UpItemKnifeSt7, the same screen name that Stage07's knife uses.
        Assert.Equal("UpItemKnifeSt7", GameHost.UpScreen());
        Play("UpCloseButton", "Box01", "クッション切れ目St18", "クリア光St18");
        Assert.True(GameHost.Find("クッション切れSt18").activeSelf);
        Assert.Equal("ステージクリア", GameHost.Text());
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ19_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ18_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage19", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
