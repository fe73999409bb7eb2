/*
 * Tests the title screen's buttons. Each test boots a fresh host with Title loaded, triggers a
 * button, advances the engine, then checks the active scene.
 */
using Example;
using UnityEngine;
using Xunit;

public class TitleTests
{
    public TitleTests()
    {
        GameHost.Boot();
        GameHost.Load("Title");
    }

    [Fact]
    public void StartFadesAndLoadsTheOpening()
    {
        Assert.Equal("タイトル", AudioController.CurrentMusic);
        GameHost.Do("Start OnStart");
        Assert.Equal("Opening", Host.ActiveScene);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SelectLoadsStageSelectAndASecondTapDuringTheFadeDoesNothing()
    {
        GameHost.Tap("Select", "OnSelect");
        // Stepping only three frames keeps Select's fade running, so the Start tap below lands
        // mid-fade.
        Host.Step(3);
        Assert.True(CameraFade.IsActive);
        GameHost.Tap("Start", "OnStart");
        Host.Settle();
        Assert.Equal("StageSelect", Host.ActiveScene);
    }

    [Fact]
    public void ATapDuringTheTitlesOwnFadeLeavesTheButtonsWorking()
    {
        Host.LoadSceneNow("Title");
        // Reloading Title directly and stepping two frames leaves the title's own entry fade
        // active.
        Host.Step(2);
        Assert.True(CameraFade.IsActive);
        GameHost.Tap("Start", "OnStart");
        Host.Settle();
        Assert.Equal("Title", Host.ActiveScene);
        GameHost.Do("Select OnSelect");
        Assert.Equal("StageSelect", Host.ActiveScene);
    }

    [Fact]
    public void CollectionClearsItsFlag()
    {
        PlayerPrefs.SetInt("コレクション追加", 1);
        GameHost.Do("Collection OnCollection");
        // The default of 1 means this passes only if the key holds 0, not if it was deleted.
        Assert.Equal(0, PlayerPrefs.GetInt("コレクション追加", 1));
        Assert.Equal("Title", Host.ActiveScene);
    }
}
