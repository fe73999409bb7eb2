/*
 * Plays Stage04 from its opening text to Stage05. The clear item's collider stays off, and the
 * state stays unchanged, until the doll bases are tapped in the order shown. Even then the item
 * becomes tappable only after a delayed Invoke, which Host.Settle runs.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

public class Stage04Tests
{
    public Stage04Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage04");
    }

    [Fact]
    public void TheDollsTurnedLeftLeftRightLeftBringTheClearItemThatClearsTheStage()
    {
        Play("ClubDoor");
        Assert.Equal("ステージ開始イベント", GameHost.Text());
        Play("TextWindow", "Dolls", "TextWindow");
        string before = GameHost.State();
        GameHost.Do("ClearItemSt4");   // not there before the dolls face the right way
        Assert.Equal("ClearItemSt4's collider is off", GameHost.LastNote);
        Assert.Equal(before, GameHost.State());
        Play("DollBase01", "DollBase02", "DollBase03", "DollBase03", "DollBase03");
        // The collider is fetched before the last tap, so its enabled flag can be checked on both
        // sides of the Settle call.
        Collider2D item = GameHost.Find("ClearItemSt4").GetComponent<Collider2D>();
        Assert.True(GameHost.Click("DollBase04"));
        Assert.False(item.enabled);
        Host.Settle();   // its Invoke, a second later
        Assert.True(item.enabled);
        // After settling, the fourth base's own collider is off, so the solved dolls can't be
        // turned again.
        Assert.False(GameHost.Find("DollBase04").GetComponent<Collider2D>().enabled);
        Play("ClearItemSt4");
        Assert.Equal("ステージクリア", GameHost.Text());
        Play("TextWindow");
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ5_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ4_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage05", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
