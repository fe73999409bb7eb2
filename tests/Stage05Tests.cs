/*
 * Plays Stage05 to its clear. The nose from the window fits the pierrot face, which brings out
 * 人形2St5. The collection item under the bed is saved in PlayerPrefs and is not shown again. The
 * colour keypad, first tried with no input, then opens the drawer that holds the clear item.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

public class Stage05Tests
{
    public Stage05Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage05");
    }

    [Fact]
    public void TheNoseFitsThePierrotTheCollectionIsKeptAndTheColourCodeOpensTheDrawerWithTheClearItem()
    {
        Play("HeartArrow", "HeartWindow", "WindowSt5", "NoseSt5", "UpCloseButton", "UnderBed", "CollectionSt5");
        Assert.Equal(1, PlayerPrefs.GetInt("コレクション_5", 0));
        Play("UpCloseButton", "UnderBed");
        // Once the collection flag is saved, reopening the under-bed view shows CollectionSt5
        // inactive, so it is not offered a second time.
        Assert.False(GameHost.Find("CollectionSt5").activeSelf);
        Play("UpCloseButton", "BackArrow", "ClubDoor", "人形1St5", "Box01", "PierrotFace");
        Assert.Equal("鼻をはめる", GameHost.Text());
        Assert.True(GameHost.Find("人形2St5").activeSelf);
        Play("UpCloseButton", "ClubShelfLeft", "TenkeyLock", "OkButton");   // the code not set yet
        Assert.Equal("テンキー間違い", GameHost.Text());
        Assert.Equal("UpTenkeySt5", GameHost.UpScreen());
        Assert.False(GameHost.Find("ClubShelfOpenTopLeftSt5").activeSelf);
        // Three purple presses followed by four yellow ones are the code that is accepted here.
        Play("PurpleButton", "PurpleButton", "PurpleButton", "YellowButton", "YellowButton", "YellowButton", "YellowButton", "OkButton");
        Assert.Equal("テンキー開く", GameHost.Text());
        Play("ClearItemSt5");
        Assert.Equal("ステージクリア", GameHost.Text());
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ6_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ5_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage06", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
