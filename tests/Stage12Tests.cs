/*
 * Plays Stage12 to Stage13 with the key, the hands from the elephant statue and the clock in the
 * heart window. Tapping the needle buttons before the hands are fitted gives the no-hands text,
 * keeps the buttons' colliders on and leaves the session flag 針セット false. After Box02 fits the
 * hands, Set turns each one a given number of times.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 12 played from its start to its clear: the key, the elephant, the clock's hands fitted, the needles set.</summary>
public class Stage12Tests
{
    public Stage12Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage12");
    }

    /// <summary>
    /// Each tap is followed by the needle's animation-end event, as the buttons need that event
    /// before they accept the next tap; a taps of 0 does nothing.
    /// </summary>
    static void Set(string hand, int taps)
    {
        for (int i = 0; i < taps; i++) Play(hand + "ButtonSt12", "Watch" + hand + "NeedleSt12Rotation OnAnimationEnd");
    }

    [Fact]
    public void PlayedFromTheKeyToTheClockItUnlocksStage13EvenAfterTheNeedlesAreTappedEarly()
    {
        Play("ClubArrow", "CushionLeft", "St12鍵", "UpCloseButton", "BackArrow", "SpadeArrow", "象の像左", "時計の針St12",
            "UpCloseButton", "BackArrow", "HeartArrow", "Box01", "HeartWindow", "HeartWindow", "Window", "HeartWindowOpenClock");
        Assert.Equal("UpWatchSt12", GameHost.UpScreen());
        Play("DiaButtonSt12", "HeartButtonSt12", "SpadeButtonSt12");  // the needles before the hands are fitted
        Assert.Equal("時計の針なし", GameHost.Text());
        Assert.True(GameHost.Find("DiaButtonSt12").GetComponent<Collider2D>().enabled);
        Assert.False(Session.GetBoolean("針セット"));

        Play("Box02", "Clock");
        Assert.True(GameHost.Find("HeartWindowOpenClockNeedle").activeSelf);
        Set("Dia", 11);
        Set("Heart", 9);
        Set("Spade", 3);
        // After the counts 11, 9 and 3, the Spade button's collider is off, so the needles no
        // longer turn once the clock is solved.
        Assert.False(GameHost.Find("SpadeButtonSt12").GetComponent<Collider2D>().enabled);
        Play("ClearLightSt12", "TextWindow");
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ13_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ12_クリア", 0));
        Assert.Empty(Host.Errors);
    }
}
