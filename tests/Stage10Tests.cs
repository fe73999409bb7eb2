/*
 * Plays stage 10 through to its clear, checking the wrong keypad code, the collection flag, the
 * spent fire and the saved unlock and clear flags.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 10 played from its start to its clear: the suit keypad, the bucket mended and filled, the fire; the collection item.</summary>
public class Stage10Tests
{
    public Stage10Tests()
    {
        // Boot runs before Load so that each test starts the stage from a fresh game.
        GameHost.Boot();
        GameHost.Load("Stage10");
    }

    [Fact]
    public void PlayedFromTheBucketToTheFireItUnlocksStage11AndKeepsTheCollection()
    {
        // Every tap goes through Player.Play, which fails the test at once if the host leaves a
        // note for that tap.
        Play("ClubArrow", "アイテムバケツSt10", "UpCloseButton", "ClubShelfLeft", "Tenkey", "OkButton");
        Assert.Equal("テンキー入力間違い", GameHost.Text());          // the dials untouched: a wrong code
        Assert.False(GameHost.Find("ClubShelfOpenUnderLeftSt10").activeSelf);
        Assert.Equal("UpTenkeySt10", GameHost.UpScreen());

        // Keys 1, 4, 4 then OK is the code that opens the shelf, so its tape can be tapped next.
        Play("Tenkey1", "Tenkey4", "Tenkey4", "OkButton", "ClubShelfOpenTapeSt10", "UpCloseButton");
        Play("Box01", "Box01", "Box02", "Repair", "UpCloseButton", "BackArrow", "HeartArrow", "コレクションSt10", "UpCloseButton");
        Assert.Equal(1, PlayerPrefs.GetInt("コレクション_10", 0));
        Play("Bath", "Box01", "Water", "UpCloseButton", "BackArrow", "SpadeArrow", "Box01", "炎");
        // Once the water is used, the fire's collider is off, so it can't be tapped again.
        Assert.False(GameHost.Find("炎").GetComponent<Collider2D>().enabled);
        Assert.Empty(GameHost.Items());
        Play("クリア光St10");
        Assert.Equal("ステージクリア", GameHost.Text());
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ11_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ10_クリア", 0));
        Assert.Empty(Host.Errors);
    }
}
