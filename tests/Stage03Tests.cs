/*
 * Plays Stage03 through the host from a fresh boot. A tap on the locked club door must leave the
 * game state as it was. The lamp and note, then the three clock needles, open the clock, and its
 * key clears the stage and leads to Stage04. Needle pairs each button tap with the needle's
 * animation-end event, because the buttons stay off until that event arrives.
 */
using Example;
using UnityEngine;
using Xunit;
using static Player;

public class Stage03Tests
{
    /// <summary>
    /// Each test instance boots the host and loads the scene again, so the test starts from the
    /// stage's opening state.
    /// </summary>
    public Stage03Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage03");
    }

    /// <summary>A needle turned count times: its button, then its animation's end.</summary>
    static void Needle(string suit, int count)
    {
        for (int i = 0; i < count; i++) Play(suit + "ButtonSt3", "Watch" + suit + "NeedleSt3Rotation OnAnimationEnd");
    }

    [Fact]
    public void TheBulbLightsTheNoteTheNeedlesOpenTheClockAndItsKeyOpensTheClubDoor()
    {
        string before = GameHost.State();
        Play("ClubDoor");   // locked, no key
        Assert.Equal("南京錠が付いてる部屋", GameHost.Text());
        Play("TextWindow");
        Assert.Equal(before, GameHost.State());

        Play("HeartDoor", "HeartWindow", "WindowSt3", "LightSt3", "UpCloseButton", "Box01", "HeartLamp", "HeartNote");
        Assert.Equal("ノート(記号込)", GameHost.Text());
        Play("UpCloseButton", "Watch", "HeartButtonSt3");
        // Do is used here because the tap is expected to land on a disabled collider, which it
        // reports through LastNote.
        GameHost.Do("DiaButtonSt3");   // the buttons wait for the needle's animation to end
        Assert.Equal("DiaButtonSt3's collider is off", GameHost.LastNote);
        Play("WatchHeartNeedleSt3Rotation OnAnimationEnd");
        // The counts 1, 6 and 5 for the Heart, Dia and Spade needles are what bring up
        // UpClockOpenSt3 below.
        Needle("Dia", 6);
        Needle("Spade", 5);
        Assert.Equal("UpClockOpenSt3", GameHost.UpScreen());
        Play("St3ClockOpenKey", "UpCloseButton", "BackArrow", "Box01", "ClubDoor");
        Assert.Equal("ステージクリア", GameHost.Text());
        Play("TextWindow");
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ4_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ3_クリア", 0));
        Play("ClearButton", "Next");
        Assert.Equal("Stage04", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }
}
