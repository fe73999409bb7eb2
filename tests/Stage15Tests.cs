/*
 * Plays stage 15 through to its clear, checking the scratched card, the collection item, the heart
 * lock tapped without its key, and the move to Stage16.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 15 played from its start: the card scratched, the dial lock, the collection item, the heart lock, the clear.</summary>
public class Stage15Tests
{
    public Stage15Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage15");
    }

    [Fact]
    public void TheDialLockGivesTheHeartKeyThatOpensTheWindowToTheClear()
    {
        // The two Box01 taps and the Box02 tap choose item boxes before the silver is scratched
        // off, leaving a single item.
        Play("ClubDoor", "ClubShelfRight", "RightTopDrawer", "MemoSt15", "UpCloseButton", "BackArrow", "SpadeArrow",
            "キャノン", "コインSt15", "UpCloseButton", "Box01", "Box01", "Box02", "ItemScratchSilverSt15");
        Assert.Equal(new[] { "st15_item_scratchcard2" }, GameHost.Items());
        // Key1, Key1, Key2, Key3 then OK is the dial code that gives the heart key.
        Play("UpCloseButton", "BackArrow", "DiaArrow", "DiaShelf", "DeskShelfLeft", "TenkeyLock", "Key1", "Key1", "Key2",
            "Key3", "OkButton", "HeartKeySt15", "UpCloseButton", "DiaShelf", "DeskShelfRight", "CollectionSt15", "UpCloseButton");
        Assert.Equal(1, PlayerPrefs.GetInt("コレクション_15", 0));
        // The collection object is hidden once taken, so its flag can't be set twice.
        Assert.False(GameHost.Find("CollectionSt15").activeSelf);
        // The lock tapped with no key selected: its text, the lock stays.
        Play("BackArrow", "HeartArrow", "ハートキーSt15");
        Assert.Equal("窓の鍵", GameHost.Text());
        Assert.True(GameHost.Find("ハートキーSt15").activeSelf);
        // Box02 selects the heart key before the lock is tapped again, and this time the lock
        // opens.
        Play("Box02", "ハートキーSt15", "HeartWindow", "HeartWindowSt15", "ClearLightSt15");
        Assert.Equal("ステージクリア", GameHost.Text());
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ16_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ15_クリア", 0));
        // After the clear, ClearButton and then Next load the next stage's scene.
        Play("ClearButton", "Next");
        Assert.Equal("Stage16", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
