/*
 * Plays Stage08 from the bears' keypad to Stage09. An untouched keypad gives the wrong-code text
 * and stays on UpBearTenkeySt8. Then 2, 5 and 6 taps on the Max, Mid and Min bears open the shelf.
 * The vuvuzela taken from the shelf goes onto the statue before the clear item is tapped.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 08 played from its start to its clear: the bears' colour keypad, the vuvuzela on the statue.</summary>
public class Stage08Tests
{
    public Stage08Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage08");
    }

    /// <summary>
    /// Times builds an array of n copies of one tap, so a repeated tap can go to Play in a single
    /// call; an n of 0 gives an empty array.
    /// </summary>
    static string[] Times(string tap, int n) { return Enumerable.Repeat(tap, n).ToArray(); }

    [Fact]
    public void PlayedFromTheKeypadToTheStatueItUnlocksStage09()
    {
        Play("DiaArrow", "DiaShelf", "ShelfLeft", "Tenkey", "OkButton");
        Assert.Equal("テンキー入力間違い", GameHost.Text());          // the keypad untouched: a wrong code
        Assert.False(GameHost.Find("DiaShelfOpenSt8").activeSelf);
        Assert.Equal("UpBearTenkeySt8", GameHost.UpScreen());

        Play(Times("TenkeyBearMaxSt8", 2));
        Play(Times("TenkeyBearMidSt8", 5));
        Play(Times("TenkeyBearMinSt8", 6));
        // The Max bear's colour is checked before OkButton, so it shows the result of its two taps
        // alone.
        Assert.Equal(Color.black, GameHost.Find("TenkeyBearMaxSt8").GetComponent<UI2DSprite>().color);
        Play("OkButton");
        Assert.Equal("UpDiaShelfCloseSt8", GameHost.UpScreen());
        Play("VuvuzelaSt8", "UpCloseButton", "Box01", "Statue");
        Assert.True(GameHost.Find("石像左ブブセラ").activeSelf);
        Assert.Empty(GameHost.Items());
        Play("クリアアイテムSt8", "TextWindow");
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ9_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ8_クリア", 0));
        Assert.Empty(Host.Errors);
    }
}
