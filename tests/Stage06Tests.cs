/*
 * Plays Stage06 from the locked Dia door to Stage07. The bath plug shows one text at once and its
 * hint text only after an Invoke, which Host.Settle runs. Key taps one keypad key a given number
 * of times. Taps of 1, 5, 7 and 3 on keys 1 to 4 turn their labels into "blue", which Enter
 * accepts to open the drawer with the screwdriver.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using static Player;

public class Stage06Tests
{
    public Stage06Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage06");
    }

    /// <summary>
    /// Key does no checking of its own; a times of 0 taps nothing.
    /// </summary>
    static void Key(int key, int times)
    {
        for (int i = 0; i < times; i++) Play("Key" + key);
    }

    [Fact]
    public void TheBathHintsBlueWhichOpensTheDrawerWhoseScrewdriverOpensTheAppleBoxWithTheDiaKey()
    {
        string before = GameHost.State();
        Play("DiaDoor");   // locked, no key
        Assert.Equal("南京錠が付いてる部屋", GameHost.Text());
        Play("TextWindow");
        Assert.Equal(before, GameHost.State());

        Play("HeartDoor", "Bath");
        Assert.True(GameHost.Click("BathPlug"));
        Assert.Equal("お風呂(水)", GameHost.Text());
        Host.Settle();   // the hint comes by Invoke, six seconds later
        Assert.Equal("お風呂(抜いたあと)", GameHost.Text());
        Play("UpCloseButton", "BackArrow", "ClubArrow", "ClubShelfLeft", "TenkeyLock");
        Key(1, 1); Key(2, 5); Key(3, 7); Key(4, 3);
        // The four labels are read in the order 1 to 4 and joined with no separator before being
        // compared with "blue".
        Assert.Equal("blue", string.Concat(Enumerable.Range(1, 4).Select(i => GameHost.Find("Tenkey" + i + "Label").GetComponent<UILabel>().text)));
        Play("Enter", "ClubShelfOpenDriverSt6", "UpCloseButton", "St6りんご箱", "Box01", "AppleBoxScrewLeftSt6", "AppleBoxScrewRightSt6");
        // After both screws are tapped the item list is empty, so the screwdriver is used up on
        // the box.
        Assert.Empty(GameHost.Items());
        Play("Apple", "AppleBoxDiaKeySt6", "UpCloseButton", "BackArrow", "Box01", "DiaDoor");
        Assert.Equal("ステージクリア", GameHost.Text());
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ7_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ6_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage07", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
