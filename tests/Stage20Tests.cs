/*
 * Plays Stage20 through the host twice: once with the collections of stages 5, 10 and 15 set in
 * PlayerPrefs before the scene loads, and once without them. OpenTheDoor enters the keypad code
 * and opens the door. With the three collections plus the one taken in this stage, the door clears
 * the stage, unlocks stage 21 and leads to St21_Story. Without them it goes straight to Ending_01
 * and saves no clear.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 20 played through the host: the white door's keypad, then the door, with and without the collections.</summary>
public class Stage20Tests
{
    /// <summary>
    /// The constructor only boots the host, and each test loads Stage20 itself, so the first test
    /// can set its PlayerPrefs flags before the scene loads.
    /// </summary>
    public Stage20Tests()
    {
        GameHost.Boot();
    }

    /// <summary>The keypad code ス-リ-ル (dial indices 4, 7, 2), then the opened door.</summary>
    static void OpenTheDoor()
    {
        Play("白い扉シャッター");
        for (int i = 0; i < 4; i++) Play("Tenkey1Label");
        for (int i = 0; i < 7; i++) Play("Tenkey2Label");
        Play("Tenkey3Label", "Tenkey3Label", "OkKey");
        Assert.Equal("テンキー入力後", GameHost.Text());
        Play("UpCloseButton", "白い扉ドア開");
    }

    [Fact]
    public void WithTheCollectionsOf5To20TheDoorClearsTheStageAndNextTellsTheStoryOfStage21()
    {
        foreach (string n in new[] { "5", "10", "15" }) PlayerPrefs.SetInt("コレクション_" + n, 1);
        GameHost.Load("Stage20");
        // Five taps on CushionRight bring out コレクションSt20; the steps after it close the text and
        // return to the room.
        Play("TextWindow", "ClubArrow", "CushionRight", "CushionRight", "CushionRight", "CushionRight", "CushionRight",
            "コレクションSt20", "TextWindow", "UpCloseButton", "BackArrow");
        Assert.Equal(1, PlayerPrefs.GetInt("コレクション_20", 0));
        OpenTheDoor();
        Assert.Equal("ステージクリア", GameHost.Text());
        Play("TextWindow");
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ21進行可", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ21_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ20_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("St21_Story", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void WithoutThemAWrongCodeChangesNothingAndTheOpenDoorLeadsToEnding01()
    {
        GameHost.Load("Stage20");
        // OkKey before any label is turned is a wrong code: the door stays closed.
        Play("TextWindow", "白い扉シャッター", "OkKey");
        Assert.Equal("テンキー入力間違い", GameHost.Text());
        Assert.False(GameHost.Find("白い扉ドア開").activeSelf);
        Play("UpCloseButton");
        OpenTheDoor();
        Assert.Equal("Ending_01", Host.ActiveScene);
        Assert.False(PlayerPrefs.HasKey("ステージ20_クリア"));
        Assert.Empty(Host.Errors);
    }
}
