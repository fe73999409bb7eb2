/*
 * Plays Stage23 to Stage24. The shadow under the bed shows only its text until ろうそく1St21 is used
 * on it, which brings out the doll for the doll stand. The doll bases are then turned, and
 * ClearItemSt23 appears only after the last three taps.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 23 played through the host: the candle under the bed, then the dolls' heads turned to the clear light.</summary>
public class Stage23Tests
{
    public Stage23Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage23");
    }

    [Fact]
    public void TheCandleShowsTheDollAndDollsLeftLeftLeftRightShowTheLightThatClearsTheStage()
    {
        Play("JokerUnderBed", "ShadowSt23");
        Assert.Equal("ベッド下影", GameHost.Text());
        Assert.False(GameHost.Find("DollItemSt23").activeSelf);
        Play("TextWindow", "UpCloseButton", "ろうそく1St21", "TextWindow", "UpCloseButton", "JokerUnderBed", "Box01", "ShadowSt23",
            "DollItemSt23", "TextWindow", "UpCloseButton", "Dolls", "TextWindow", "DollBase01", "DollBase04", "DollBase04");
        // After the first three base taps the clear item is still hidden.
        Assert.False(GameHost.Find("ClearItemSt23").activeSelf);
        Play("DollBase04", "DollBase02", "DollBase03");
        // Once the dolls are solved, DollBase01's collider is off, so the dolls can't be turned
        // further.
        Assert.False(GameHost.Find("DollBase01").GetComponent<Collider2D>().enabled);
        Play("ClearItemSt23");
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ24_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ23_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage24", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
