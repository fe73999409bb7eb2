/*
 * Plays Stage24 in two tests. The first shows the doll out of reach and opens the lock with one
 * tap on label 1 and nine on label 3. The tape found there mends the ladder, and the doll reached
 * with it, put on the horse, shows the clear light. The second shakes the device at the clock and
 * checks the hands' angles and the session flag 時計動きおｋ, which only the third shake sets.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 24 played through the host: the 1-0-9 lock, tape and ladder, the doll put on the horse.</summary>
public class Stage24Tests
{
    public Stage24Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage24");
    }

    [Fact]
    public void TheLockGivesTheTapeTheMendedLadderReachesTheDollAndTheDollOnTheHorseClearsTheStage()
    {
        Play("アイテム人形St24");
        Assert.Equal("高くて届かない", GameHost.Text());
        Assert.Empty(GameHost.Items());
        Play("TextWindow", "JokerShelfRight", "LockSt24", "Tenkey1Label");
        for (int i = 0; i < 9; i++) Play("Tenkey3Label");
        Play("OkSt24", "JorerShelfOpenUnderRightTapeSt24", "TextWindow", "UpCloseButton", "はしごSt24", "Box01", "LadderBreakSt24",
            "TextWindow", "UpCloseButton", "Box01", "Wall");
        Assert.True(GameHost.Find("はしご完成St24").activeSelf);
        Play("アイテム人形St24", "TextWindow", "UpCloseButton", "Box01", "馬左");
        Assert.True(GameHost.Find("クリア光St24").activeSelf);
        Play("クリア光St24", "TextWindow");
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ25_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ24_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage25", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ShakingTurnsTheClockHandsAndTheThirdSwingLetsThemStay()
    {
        Play("Clock", "TextWindow", "shake", "shake");
        // Angles are compared to one decimal place, since float rotations need not come back
        // exactly.
        Assert.Equal(120f, GameHost.Find("WatchHeartNeedleSt24Rotation").transform.localEulerAngles.z, 1);
        Assert.False(Session.GetBoolean("時計動きおｋ"));
        Play("shake");
        // The third shake moves the heart hand from 120 to 60 degrees and puts the dia hand at 90.
        Assert.Equal(60f, GameHost.Find("WatchHeartNeedleSt24Rotation").transform.localEulerAngles.z, 1);
        Assert.Equal(90f, GameHost.Find("WatchDiaNeedleSt24Rotation").transform.localEulerAngles.z, 1);
        Assert.True(Session.GetBoolean("時計動きおｋ"));
    }
}
