/*
 * Plays Stage01 through the Player helper and checks the state GameHost reports: the text shown,
 * the current room spot, the close-up screen, the item boxes and Session flags, saved PlayerPrefs
 * progress and logged ad calls. Player fails a test on any tap GameHost refuses. Each test boots
 * and loads Stage01 fresh, and most begin with the TutorialStart and TutorialPage taps, without
 * which HeartDoor is blocked.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 01 played through the host, and the stage rules every stage rests on: room moves, item boxes, taps that change nothing.</summary>
public class Stage01Tests
{
    public Stage01Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage01");
    }

    [Fact]
    public void PlayedFromTheTutorialToTheClearItUnlocksStage02AndGoesOnToIt()
    {
        // The door tap is refused before the tutorial taps, so it goes through GameHost.Do rather
        // than Play, which would fail.
        GameHost.Do("HeartDoor");
        Assert.Contains("input blocker", GameHost.LastNote);
        Play("TutorialStart", "TutorialPage", "HeartDoor");
        Assert.Equal("ステージ開始イベント", GameHost.Text());
        Play("TextWindow", "Sofa", "ClearItem");
        Assert.Equal("ステージクリア", GameHost.Text());
        // The clear unlocks stage 2, marks stage 1 cleared and shows 1 in Number.
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ2_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ1_クリア", 0));
        Assert.Equal("1", GameHost.Find("Number").GetComponent<UILabel>().text);
        Play("ClearButton", "MoreApp");
        // With no ads in the host, MoreApp only logs.
        Assert.Contains("AdManager: no ads (MoreAppShow)", GameHost.NewLog());
        Play("Next");
        Assert.Equal("Stage02", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheToolbarArrowsMoveAroundTheRoomNotWhileACloseUpIsOpen()
    {
        Play("TutorialStart", "TutorialPage", "HeartDoor", "TextWindow", "RightArrow");
        Assert.EndsWith("at: ハート部屋のハート2", GameHost.State());
        Assert.False(GameHost.Find("Mirror").activeInHierarchy);
        Play("LeftArrow", "LeftArrow");
        Assert.EndsWith("at: ハート部屋のハート4", GameHost.State());
        Play("RightArrow", "UnderBed");
        Assert.Equal("UpHeartUnderBedCommon", GameHost.UpScreen());
        // While the close-up is open the arrows are inactive, so this tap bypasses Play.
        GameHost.Do("RightArrow");
        Assert.Equal("RightArrow is not active", GameHost.LastNote);
        Play("TextWindow", "UpCloseButton", "BackArrow");
        Assert.EndsWith("at: エントランスの白い扉", GameHost.State());
        Assert.False(GameHost.Find("BackArrow").activeSelf);
    }

    [Fact]
    public void ATapOnABoxSelectsItsItemAndClearsTheOtherASecondTapOpensItsCloseUp()
    {
        Play("TutorialStart", "TutorialPage");
        ItemManager items = Singleton<ItemManager>.Instance;
        // The items are given directly, so no play is needed to collect them.
        items.OnItemGet("st_item_a", "ClearItemSt1");
        items.OnItemGet("st_item_b", "HeartUnderBed");
        // The first tap on a box selects its item. A tap on another box moves the selection,
        // marked with * in Items(). A second tap on the selected box opens its close-up and
        // deselects it.
        Play("Box01");
        Assert.True(Session.GetBoolean("st_item_a"));
        Play("Box02");
        Assert.Equal(new[] { "st_item_a", "st_item_b*" }, GameHost.Items());
        Assert.False(Session.GetBoolean("st_item_a"));
        Assert.True(Session.GetBoolean("st_item_b"));
        Play("Box02");
        Assert.Equal("UpHeartUnderBed", GameHost.UpScreen());
        Assert.Equal(new[] { "st_item_a", "st_item_b" }, GameHost.Items());
        Assert.False(Session.GetBoolean("st_item_b"));
    }

    [Fact]
    public void AResumeAfterAPauseAsksForTheFullScreenAdOnceAndNotAfterAReport()
    {
        // Only the resume that follows a pause asks for the ad: the first resume and the repeated
        // last one add nothing.
        Play("TutorialStart", "TutorialPage", "resume", "pause", "resume", "resume");
        Assert.Single(GameHost.NewLog(), "AdManager: no ads (FullScreenAdShow)");
        // Report at the clear makes the next ad request get skipped once.
        Play("HeartDoor", "TextWindow", "Sofa", "ClearItem", "TextWindow", "ClearButton", "Report", "pause", "resume");
        Assert.Contains("AdManager: no ads (FullScreenAdShow skipped once (IsExclusion))", GameHost.NewLog());
    }

    [Fact]
    public void TheMirrorShowsItsTextAndChangesNothing()
    {
        Play("TutorialStart", "TutorialPage", "HeartDoor", "TextWindow");
        // The whole state string is compared before and after, so any change the mirror made would
        // show.
        string before = GameHost.State();
        Play("Mirror");
        Assert.Equal("鏡", GameHost.Text());
        Play("TextWindow");
        Assert.Equal(before, GameHost.State());
        Assert.False(PlayerPrefs.HasKey("ステージ1_クリア"));
    }
}
