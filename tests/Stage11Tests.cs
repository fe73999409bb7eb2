/*
 * Plays Stage11 through the host in two tests. The first fetches the shears' handle and their top
 * half from the window and joins them into st11_item_pruning-shears2. The shears cut the rope, so
 * 箱St11 gives way to 綱St11切れた後箱, whose lid opens to the clear light. The second test checks that
 * the club shelf's drawer opens with its text on the first tap and closes on the next.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 11 played from its start to its clear: the shears' two halves combined, the rope cut, the box.</summary>
public class Stage11Tests
{
    public Stage11Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage11");
    }

    [Fact]
    public void PlayedFromTheShearsToTheFallenBoxItUnlocksStage12()
    {
        Play("SpadeArrow", "ロープ");
        Assert.Equal("縄", GameHost.Text());                        // the rope without the shears
        Assert.True(GameHost.Find("綱St11").activeSelf);
        Assert.False(GameHost.Find("綱St11切れた後箱").activeSelf);

        Play("TextWindow", "BackArrow", "HeartArrow", "枝切りばさみ取手St11", "UpCloseButton", "BackArrow", "DiaArrow",
            "DiaWindow", "Window", "DiaWindowOpenShearsSt11", "Box01", "ShearsJoinTop");
        // After ShearsJoinTop only the joined shears remain in the items, so the two halves are
        // replaced by one item.
        Assert.Equal(new[] { "st11_item_pruning-shears2" }, GameHost.Items());
        Play("UpCloseButton", "BackArrow", "SpadeArrow", "Box01", "ロープ");
        // Cutting the rope hides 箱St11; the fallen box tapped next is a separate object.
        Assert.False(GameHost.Find("箱St11").activeSelf);
        Play("綱St11切れた後箱", "BoxLid", "ClearLightSt11");
        Assert.Equal("ステージクリア", GameHost.Text());
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ12_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ11_クリア", 0));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheClubShelfsDrawerOpensWithItsTextTheFirstTimeAndClosesOnTheNextTap()
    {
        Play("ClubArrow", "ClubShelfLeft", "ClubShelfTopLeft");
        Assert.Equal("机", GameHost.Text());
        Assert.True(GameHost.Find("ClubShelfOpenTopLeft").activeSelf);
        // The drawer's text is closed before the second tap, so the close is checked on its own.
        Play("TextWindow", "ClubShelfTopLeft");
        Assert.False(GameHost.Find("ClubShelfOpenTopLeft").activeSelf);
        Assert.Empty(Host.Errors);
    }
}
