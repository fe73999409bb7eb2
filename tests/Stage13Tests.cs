using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 13 played from its start: the memo punched, the clowns pressed (their check runs on timers), the clear.</summary>
public class Stage13Tests
{
    public Stage13Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage13");
    }

    [Fact]
    public void TheMemoPunchedAndTheClownsPressedTwoOneThreeFourClearTheStage()
    {
        Play("HeartDoor", "パッチンSt13", "UpCloseButton", "折り紙St13", "Box01", "MemoPaper");
        Assert.Equal(new[] { "st13_item_memo2" }, GameHost.Items());
        Play("UpCloseButton", "Poster", "Box01", "PosterFace", "UpCloseButton", "PierrotBox");
        Assert.True(GameHost.Find("ポスターメモSt13").activeSelf);
        // A wrong order tapped fast: the check runs once, after its timers, shows its text and resets the count;
        // the light stays off, and the next order, tapped at once, is checked on its own.
        foreach (string pierrot in new[] { "Pierrot1St13", "Pierrot2St13", "Pierrot3St13", "Pierrot4St13" })
        {
            Assert.True(GameHost.Click(pierrot));
            Host.Step(3);
        }
        for (int i = 0; i < 300 && !GameHost.Text().StartsWith("テ"); i++) Host.Step();   // the check
        Assert.StartsWith(GameHost.Text(), "テンキー入力間違い");
        Assert.False(GameHost.Find("ClearLightSt13").activeSelf);
        Play("Pierrot2St13", "Pierrot1St13", "Pierrot3St13", "Pierrot4St13", "ClearLightSt13");
        Assert.Equal("ステージクリア", GameHost.Text());
        Play("TextWindow");
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ14_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ13_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage14", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
