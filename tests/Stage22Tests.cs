/*
 * Plays Stage22 to Stage23. The dirty window first shows only its text. The towel, wetted in the
 * bath, is used on the window to show 目玉St22 and is used up. The arrow lock, set by taps on labels
 * 2, 3 and 4, opens the drawer whose light clears the stage.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 22 played through the host: towel, bath, window, the arrow lock and its drawer's light.</summary>
public class Stage22Tests
{
    public Stage22Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage22");
    }

    [Fact]
    public void TheWetTowelShowsTheEyeAndTheArrowCodeOpensTheDrawerWhoseLightClearsTheStage()
    {
        Play("JokerWindow");
        Assert.Equal("汚れ", GameHost.Text());
        Assert.True(GameHost.Find("窓汚れSt22").activeSelf);
        Play("TextWindow", "タオルSt22", "TextWindow", "UpCloseButton", "JokerBath", "Box01", "BathWaterSt22", "TextWindow",
            "UpCloseButton", "Box01", "JokerWindow");
        Assert.True(GameHost.Find("目玉St22").activeSelf);
        Assert.Empty(GameHost.Items());
        // Labels 2 and 4 get two taps each and label 3 gets one; label 1 stays at its starting
        // value.
        Play("JokerShelfLeft", "LockSt22", "Tenkey2Label", "Tenkey2Label", "Tenkey3Label", "Tenkey4Label", "Tenkey4Label", "OkSt22");
        Assert.True(GameHost.Find("JorerShelfOpenUnderLeftSt22").activeSelf);
        Play("TextWindow", "JorerShelfOpenUnderLeftLightSt22", "TextWindow");
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ23_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ22_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage23", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
