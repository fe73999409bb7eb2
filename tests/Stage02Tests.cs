/*
 * Plays Stage02 from start to clear through the Player helper. The bubble is dragged off to free
 * the jewel, the jewel opens the box, and the box's item clears the stage, unlocks stage 3 and
 * leads on to it.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

public class Stage02Tests
{
    public Stage02Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage02");
    }

    [Fact]
    public void TheRubbedOffBubbleFreesTheJewelThatOpensTheBoxWhoseItemClearsTheStage()
    {
        Play("HeartDoor");
        // The jewel's collider is off before the drag, so this tap goes through GameHost.Do.
        GameHost.Do("ステージ2宝石");
        Assert.Equal("ステージ2宝石's collider is off", GameHost.LastNote);
        Play("drag 風呂泡上 1000 0", "ステージ2宝石", "UpCloseButton", "JewelBox", "TextWindow");
        string before = GameHost.State();
        Play("BoxLock");   // the jewel not selected: nothing
        Assert.Equal(before, GameHost.State());
        Assert.False(GameHost.Find("HeartJewel").activeSelf);
        // With the jewel selected from Box01, BoxLock uses it up: HeartJewel shows and the boxes
        // are left empty.
        Play("Box01", "BoxLock");
        Assert.True(GameHost.Find("HeartJewel").activeSelf);
        Assert.Empty(GameHost.Items());
        Play("BoxLock", "ClearItem");
        Assert.Equal("ステージクリア", GameHost.Text());
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ3_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ2_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage03", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
