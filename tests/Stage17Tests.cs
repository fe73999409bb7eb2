/*
 * Plays Stage 17 from its start to the clear, checking the shown text, which objects are active,
 * the saved unlock and clear flags, and the switch to the next scene.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 17 played from its start: the flag dials, the guitar pick, the clear.</summary>
public class Stage17Tests
{
    /// <summary>
    /// xUnit builds a new instance for each fact, so the stage is booted and loaded fresh before it
    /// runs.
    /// </summary>
    public Stage17Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage17");
    }

    [Fact]
    public void TheDialsOnJapanPhilippinesCzechiaGiveThePickThatPlaysTheGuitarToTheClear()
    {
        Assert.Equal("ステージ開始イベント", GameHost.Text());
        Play("SpadeDoor", "FlagChl", "ChlFace", "UpCloseButton", "BackArrow", "DiaArrow", "DiaShelf", "DeskShelfSt17",
            "TenkeyLock", "OkButton");
        // The dials as they start: the wrong-code text, the drawer stays shut.
        Assert.Equal("テンキー入力間違い", GameHost.Text());
        Assert.False(GameHost.Find("DiaShelfLeftOpenSt17").activeSelf);
        // After these taps, Tenkey1Btn3 shows and Tenkey1Btn1 is hidden.
        Play("Dial1", "Dial1", "Dial3");
        Assert.True(GameHost.Find("Tenkey1Btn3").activeSelf);
        Assert.False(GameHost.Find("Tenkey1Btn1").activeSelf);
        Play("OkButton", "PickSt17", "UpCloseButton", "BackArrow", "SpadeArrow", "Box01", "Guitar", "クリア光St17");
        Assert.Equal("ステージクリア", GameHost.Text());
        // GetInt falls back to 0, so these pass only if the clear saved 1.
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ18_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ17_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage18", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
