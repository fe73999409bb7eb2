/*
 * Plays Stage21 to Stage22. The painting's first tap shows only its text. The hammer handle, the
 * match and the hammer head are gathered and joined. The four candle flames are put out to darken
 * the room. The hammer used on the lit painting then shows 絵画後St21 and the clear light.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 21 played through the host: match, hammer halves joined, candles out, the lit painting broken.</summary>
public class Stage21Tests
{
    public Stage21Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage21");
    }

    [Fact]
    public void TheHammerBreaksThePaintingInTheDarkAndItsLightClearsTheStage()
    {
        Play("絵画前St21");
        Assert.Equal("絵画", GameHost.Text());
        Assert.False(GameHost.Find("絵画後St21").activeSelf);
        Play("TextWindow", "ハンマー取手St21", "TextWindow", "UpCloseButton", "マッチSt21", "TextWindow", "UpCloseButton",
            "JokerWindow", "OpenJokerWindowSt21", "WindowOpenHammerHeadSt21", "TextWindow", "Box01", "HammerTopSt21", "UpCloseButton");
        // Only one hammer item remains next to the match, so joining the handle and head leaves a
        // single item.
        Assert.Equal(new[] { "st21_item_hammer3", "st21_item_match" }, GameHost.Items());
        Play("Candle", "CandleFire1St21", "CandleFire2St21", "CandleFire3St21", "CandleFire4St21", "TextWindow", "UpCloseButton");
        // ライト真っ暗1St21 is active once all four flames are out; this is the dark state in which the
        // hammer is used next.
        Assert.True(GameHost.Find("ライト真っ暗1St21").activeSelf);
        Play("Box01", "絵画光St21");
        Assert.True(GameHost.Find("絵画後St21").activeSelf);
        Play("クリア光St21", "TextWindow");
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ22_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ21_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage22", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
