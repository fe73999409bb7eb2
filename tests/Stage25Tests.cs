/*
 * Plays Stage25 through three tests, two of which share TakeTheWindowKey; it enters the lock code
 * and takes the key from the opened window. Shakes are counted in any view, but the memo appears
 * only once the player is in the fifth view. The window key opens the padlock and goes to
 * Ending_02 without saving a clear. Taken to the goddess instead, the key opens トゥルーゲート and leads
 * to Ending_03 with the collection and the clear saved.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 25 played through the host: the 「きぼう」 lock and the window's key, then the padlock or the goddess's gate.</summary>
public class Stage25Tests
{
    public Stage25Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage25");
    }

    /// <summary>The lock's code き-ぼ-う (dial indices 7, 2, 5), then the key behind the window.</summary>
    static void TakeTheWindowKey()
    {
        Play("テンキーSt25");
        for (int i = 0; i < 7; i++) Play("Tenkey1Label");
        for (int i = 0; i < 5; i++) Play("Tenkey3Label");
        Play("Tenkey2Label", "Tenkey2Label", "OkSt25");
        // The lock's collider goes off once the code is accepted, so the code can't be entered
        // again.
        Assert.False(GameHost.Find("テンキーSt25").GetComponent<Collider2D>().enabled);
        Play("JokerWindow", "OpenJokerWindowSt25", "St25Key", "TextWindow", "UpCloseButton");
    }

    [Fact]
    public void SwingsCountAnywhereButTheMemoFallsOnlyInTheFifthView()
    {
        // Three shakes in the starting view leave the memo hidden; the count carries over, so the
        // fourth, after LeftArrow, shows it.
        Play("shake", "shake", "shake");
        Assert.False(GameHost.Find("トゥルーメモSt25").activeSelf);
        Play("LeftArrow", "shake");
        Assert.Equal("ジョーカー部屋のジョーカー5", Singleton<StageGroup>.Instance.Location);
        Assert.True(GameHost.Find("トゥルーメモSt25").activeSelf);
    }

    [Fact]
    public void TheWindowIsChainedUntilTheCodeAndItsKeyOpensThePadlockToEnding02()
    {
        Play("JokerWindow");
        Assert.Equal("鎖ロック", GameHost.Text());
        // The chained window gives only its text and no close-up, so UpScreen is empty.
        Assert.Equal("", GameHost.UpScreen());
        TakeTheWindowKey();
        Play("Box01", "PadLock");
        Assert.Equal("Ending_02", Host.ActiveScene);
        Assert.False(PlayerPrefs.HasKey("ステージ25_クリア"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheHappyKeyOpensTheGoddessGateAndTakenBackLeadsThroughItToEnding03()
    {
        TakeTheWindowKey();
        Play("鎖下", "TextWindow", "Box01", "ChainCloseUpSt25", "TextWindow", "UpCloseButton", "Box01", "Goddess");
        Assert.True(GameHost.Find("トゥルーゲート").activeSelf);
        // The goddess takes the key, leaving no items; tapping her again gives it back for the
        // gate.
        Assert.Empty(GameHost.Items());
        Play("Goddess", "UpCloseButton", "Box01", "トゥルーゲート");
        Assert.Equal("Ending_03", Host.ActiveScene);
        Assert.Equal(1, PlayerPrefs.GetInt("コレクション_25", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ25_クリア", 0));
        Assert.Empty(Host.Errors);
    }
}
