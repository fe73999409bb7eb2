using Example;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Stage 09 played from its start to its clear: the trumpet on the painting, the pins' order, the spade key.</summary>
public class Stage09Tests
{
    public Stage09Tests()
    {
        GameHost.Boot();
        GameHost.Load("Stage09");
    }

    [Fact]
    public void PlayedFromTheTrumpetToTheSpadeGateItUnlocksStage10()
    {
        Play("SpadeGate");
        Assert.Equal("南京錠が付いてる部屋", GameHost.Text());          // the gate without its key
        Assert.False(PlayerPrefs.HasKey("ステージ9_クリア"));

        Play("TextWindow", "DiaArrow", "トランペット右", "UpCloseButton", "DiaArt", "Box01", "LineArt", "TrumpetArt");
        Assert.Equal("UpTrumpetArtUpSt9", GameHost.UpScreen());
        Assert.True(GameHost.Find("トランペット絵画St9").activeSelf);
        foreach (string pin in new[] { "PinLeft", "PinCenter", "PinRight", "PinRight", "PinLeft" }) Play("drag " + pin + " 0 0");
        Assert.Equal("UpTrumpetWallSt9", GameHost.UpScreen());
        Play("SpadeKeySt9", "UpCloseButton", "BackArrow", "Box01", "SpadeGate");
        Assert.Equal("ステージクリア", GameHost.Text());
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ10_解放", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("ステージ9_クリア", 0));
        Assert.Empty(Host.Errors);
    }
}
