/*
 * Plays the scenes outside the stages through GameHost taps and Host steps. Each test checks which
 * slide and caption objects are active, label text, widget alpha, whether the Trigger collider
 * takes taps, the active scene, PlayerPrefs flags and logged outside calls. A caption is whole
 * when its label text equals its object name, so loops step the host while that holds to catch
 * typing as it starts. Story scenes are first played by taps; once they have set their seen flag,
 * a reload checks that Skip jumps ahead.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

/// <summary>The screens outside the stages: opening, stage select, the story before stage 21 and the endings.</summary>
public class ScreenTests
{
    public ScreenTests()
    {
        GameHost.Boot();
    }

    static GameObject Obj(string name) { return GameHost.Find(name); }
    static string Text(string label) { return Obj(label).GetComponent<UILabel>().text; }
    static float Alpha(string widget) { return Obj(widget).GetComponent<UIWidget>().alpha; }
    /// <summary>
    /// The Trigger collider is off while a caption types, so this tells whether a tap can land.
    /// </summary>
    static bool TriggerOn() { return Obj("Trigger").GetComponent<Collider2D>().enabled; }

    static void Taps(int count)
    {
        for (int i = 0; i < count; i++) GameHost.Do("Trigger OnTrigger");
    }

    [Fact]
    public void OpeningStepsAndTypesItsCaptionsThenLoadsStage01AndLaterSkips()
    {
        GameHost.Load("Opening");
        // Skip is hidden on a first viewing.
        Assert.False(Obj("Skip").activeSelf);
        // Three taps step the first slide's captions to Text1_03 and hide the one before.
        Taps(3);
        Assert.True(Obj("Text1_03").activeSelf);
        Assert.False(Obj("Text1_02").activeSelf);

        GameHost.Tap("Trigger", "OnTrigger");   // the gradation: Slide02 fades in, its end types the first caption
        Host.Step(3);
        Assert.False(GameHost.Tap("Trigger", "OnTrigger"));   // no tap lands until that caption is typed
        // Waits, up to 300 steps, until typing has replaced the label's full text.
        for (int i = 0; i < 300 && Text("Text2_00") == "Text2_00"; i++) Host.Step();
        // Mid-typing the Trigger is off; after Settle it is back and the caption is whole.
        Assert.False(TriggerOn());
        Host.Settle();
        Assert.True(TriggerOn());
        Assert.False(Obj("Slide01").activeSelf);
        // By then Slide01 is hidden and Slide02 fully faded in.
        Assert.Equal(1f, Alpha("Slide02"));
        Assert.Equal("Text2_00", Text("Text2_00"));

        GameHost.Tap("Trigger", "OnTrigger");
        Assert.Equal("T", Text("Text2_01"));   // typed a letter at a time, taps off meanwhile
        Assert.False(TriggerOn());
        Host.Settle();
        Assert.Equal("Text2_01", Text("Text2_01"));
        Assert.True(TriggerOn());
        // 36 more taps go from Text2_01 to Text2_37, each showing the next caption and hiding the
        // previous one.
        Taps(36);
        Assert.True(Obj("Text2_37").activeSelf);
        Assert.False(Obj("Text2_36").activeSelf);
        Assert.Equal(1f, Alpha("Dantyo"));

        // After the last caption, the first tap keeps the Opening scene and the second loads
        // Stage01, recording the viewing in PlayerPrefs.
        GameHost.Do("Trigger OnTrigger");
        Assert.Equal("Opening", Host.ActiveScene);
        Assert.Empty(Host.Errors);
        GameHost.Do("Trigger OnTrigger");
        Assert.Equal("Stage01", Host.ActiveScene);
        Assert.Equal(1, PlayerPrefs.GetInt("一度OPみてるぅ"));

        GameHost.Load("Opening");
        GameHost.Do("Skip SkipButton");
        Assert.Equal("Stage01", Host.ActiveScene);
    }

    [Fact]
    public void StageSelectBuildsTheGridFromTheTemplateLoadsAnOpenStageAndGoesBack()
    {
        // Progress for the grid: stage 1 locked, stages 5, 7 and 10 open, stage 7 cleared, and a
        // collection key for 10.
        PlayerPrefs.SetInt("ステージ1_解放", 0);
        PlayerPrefs.SetInt("コレクション_10", 1);
        foreach (int i in new[] { 5, 7, 10 }) PlayerPrefs.SetInt("ステージ" + i + "_解放", 1);
        PlayerPrefs.SetInt("ステージ7_クリア", 1);
        GameHost.Load("StageSelect");
        // The grid holds Stage01 to Stage25 in order.
        Assert.Equal(Enumerable.Range(1, 25).Select(i => "Stage" + i.ToString("00")),
            Obj("Grid").transform.Cast<Transform>().Select(t => t.name));
        Assert.Equal(new Vector3(200f, -200f, 0f), Obj("Stage07").transform.localPosition);
        Assert.Equal("st7", Text("Stage07/Number"));
        // A locked stage gets both the grey filter and a grey tint.
        Assert.True(Obj("Stage01/GrayFilter").activeSelf);
        Assert.Equal(Color.gray, Obj("Stage01").GetComponent<UISprite>().color);
        Assert.False(Obj("Stage01/Cleared").activeSelf);
        Assert.False(Obj("Stage07/GrayFilter").activeSelf);
        Assert.True(Obj("Stage07/Cleared").activeSelf);
        Assert.True(Obj("Stage08/GrayFilter").activeSelf);    // the saved progress stands: stage 8 is neither open nor cleared
        Assert.False(Obj("Stage08/Cleared").activeSelf);
        Assert.False(PlayerPrefs.HasKey("ステージ8_解放"));
        // Stage05 has no collection key and shows the mark; Stage10, whose key is 1, does not.
        Assert.True(Obj("Stage05/Collection").activeSelf);
        Assert.False(Obj("Stage10/Collection").activeSelf);

        Assert.False(GameHost.Tap("Stage01", "OnScene"));     // locked: its collider is off
        GameHost.Do("Stage05 OnScene");
        // Opening a stage plays the アイテム選択 sound before the scene changes.
        Assert.Contains("アイテム選択", AudioController.Played);
        Assert.Equal("Stage05", Host.ActiveScene);

        GameHost.Load("StageSelect");
        GameHost.Do("Title OnTitle");
        Assert.Equal("Title", Host.ActiveScene);
    }

    [Fact]
    public void St21StoryTypesItsThreeSlidesThenLoadsStage21AndLaterSkips()
    {
        GameHost.Load("St21_Story");
        // Unlike the opening, each caption here already holds its full text right after its tap.
        Assert.Equal("Text1_00", Text("Text1_00"));
        GameHost.Do("Trigger OnTrigger");
        Assert.True(Obj("Slide02").activeSelf);
        Assert.Equal("Text2_00", Text("Text2_00"));
        GameHost.Do("Trigger OnTrigger");
        Assert.Equal("Text2_01", Text("Text2_01"));
        GameHost.Do("Trigger OnTrigger");
        Assert.True(Obj("Slide03").activeSelf);
        Assert.Equal("Text3_00", Text("Text3_00"));
        // 19 taps take Slide03 from Text3_00 to Text3_19.
        Taps(19);
        Assert.True(Obj("Text3_19").activeSelf);
        Assert.Equal("Text3_19", Text("Text3_19"));
        Assert.Empty(Host.Errors);

        // Two taps past the last caption load Stage21 and set its seen flag.
        Taps(2);
        Assert.Equal("Stage21", Host.ActiveScene);
        Assert.Equal(1, PlayerPrefs.GetInt("一度St21みてるぅ"));

        GameHost.Load("St21_Story");
        GameHost.Do("Skip SkipButton");
        Assert.Equal("Stage21", Host.ActiveScene);
    }

    [Theory]
    [InlineData("St21_Story")]
    [InlineData("Ending_01")]
    [InlineData("Ending_02")]
    public void ATapWhileTheFirstCaptionIsTypedLeavesTheNextSlidesCaptionItsOwnText(string scene)
    {
        Host.LoadSceneNow(scene);
        // Waits until typing has replaced the first caption's full text, so the tap below lands
        // mid-typing.
        for (int i = 0; i < 300 && Text("Text1_00") == "Text1_00"; i++) Host.Step();
        Assert.True(GameHost.Tap("Trigger", "OnTrigger"));
        Host.Settle();
        Assert.True(Obj("Text2_00").activeSelf);
        // After settling, the next caption must hold its own full text.
        Assert.Equal("Text2_00", Text("Text2_00"));
    }

    [Theory]
    [InlineData("Ending_01", 5, "一度ED1みてるぅ", "Text1_00 Text2_00 Text3_01")]
    [InlineData("Ending_02", 5, "一度ED2みてるぅ", "Text1_00 Text2_00 Text4_00 Text5_00")]
    [InlineData("Ending_03", 11, "一度ED3みてるぅ", "Text4_06 Bracelet")]
    public void EndingShowsItsSlidesThenTheResultGoesHomeAndLaterSkips(string scene, int taps, string seen, string shown)
    {
        GameHost.Load(scene);
        Assert.False(Obj("Skip").activeSelf);
        Taps(taps);
        foreach (string name in shown.Split(' '))
        {
            Assert.True(Obj(name).activeSelf, name);
            if (Obj(name).GetComponent<UILabel>() != null) Assert.Equal(name, Text(name));
            else if (Obj(name).GetComponent<UIWidget>() != null) Assert.Equal(1f, Alpha(name));
        }
        // The result panel stays transparent until one more tap, which also turns the Trigger off.
        Assert.Equal(0f, Alpha("ResultPanel"));
        GameHost.Do("Trigger OnTrigger");
        Assert.Equal(1f, Alpha("ResultPanel"));
        Assert.False(TriggerOn());
        Assert.Equal(1, PlayerPrefs.GetInt(seen));
        GameHost.Do("Home GoToHome");
        Assert.Equal("Title", Host.ActiveScene);

        GameHost.Load(scene);
        GameHost.Do("Skip SkipButton");
        // On a reload after the seen flag is set, Skip opens the result panel at once.
        Assert.Equal(1f, Alpha("ResultPanel"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Ending03ReviewOpensTheAddressAndReportAMailBothLogged()
    {
        PlayerPrefs.SetInt("一度ED3みてるぅ", 1);
        // The seen flag lets Skip reach the result, and reviewurl supplies the address the review
        // opens.
        PlayerPrefs.SetString("reviewurl", "https://review.example/app");
        GameHost.Load("Ending_03");
        GameHost.Do("Skip SkipButton");
        // Drops earlier entries, so the next call returns only the lines the two buttons log.
        GameHost.NewLog();
        GameHost.Do("Review OnReview");
        GameHost.Do("Report OnReport");
        Assert.Equal(new List<string> {
            "ActTransmission: would send review=1", "OpenURL: https://review.example/app",
            "ActTransmission: would send report=1", "OpenURL: mailto:feedback@studio.example?subject=" + System.Uri.EscapeDataString("ゲームの改善点など"),
        }, GameHost.NewLog());
    }

    [Fact]
    public void Ending01RemovesTheStage21UnlockUnlessStage21MayBePlayed()
    {
        // Loading Ending_01 deletes the stage 21 unlock key unless ステージ21進行可 is set.
        PlayerPrefs.SetInt("ステージ21_解放", 1);
        GameHost.Load("Ending_01");
        Assert.False(PlayerPrefs.HasKey("ステージ21_解放"));

        PlayerPrefs.SetInt("ステージ21_解放", 1);
        PlayerPrefs.SetInt("ステージ21進行可", 1);
        GameHost.Load("Ending_01");
        Assert.True(PlayerPrefs.HasKey("ステージ21_解放"));
    }

    [Fact]
    public void EndingSlideshowFadesItsPagesInNameOrderThenTheReviewPromptOrTheButtons()
    {
        Host.LoadSceneNow("Ending");
        List<string> shown = new List<string>();
        // Steps one frame at a time for up to 900 steps, until Popup shows.
        for (int i = 0; i < 30 * 30 && !Obj("Popup").activeSelf; i++)
        {
            Host.Step();
            GameObject page = Obj("Pages").transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.activeSelf);
            // A page is added only when it differs from the last one recorded, so each page is
            // listed once.
            if (page != null && (shown.Count == 0 || shown[shown.Count - 1] != page.name)) shown.Add(page.name);
        }
        Assert.Equal(new[] { "Page01", "Page02", "Page03" }, shown);
        // Page01 ends faded out and Page03, the last, fully shown.
        Assert.Equal(0f, Alpha("Page01"));
        Assert.Equal(1f, Alpha("Page03"));

        PlayerPrefs.SetString("reviewurl", "https://review.example/app");
        // Yes to the first question opens the Review part of the popup.
        GameHost.Do("Yes OnHowWas Yes");
        Assert.True(Obj("Popup/Review").activeSelf);
        GameHost.NewLog();
        GameHost.Do("Yes OnReview Yes");
        Assert.Equal(new[] { "ActTransmission: would send review=1", "OpenURL: https://review.example/app" }, GameHost.NewLog());
        Assert.False(Obj("Popup").activeSelf);
        GameHost.Do("Title OnTitle");
        Assert.Equal("Title", Host.ActiveScene);
        // On a later load the popup stays hidden and the buttons show.
        GameHost.Load("Ending");
        Assert.False(Obj("Popup").activeSelf);
        Assert.True(Obj("Buttons").activeSelf);

        // After a fresh boot, the No answer leads to the report, which opens a mailto address.
        GameHost.Boot();
        GameHost.Load("Ending");
        GameHost.Do("No OnHowWas No");
        GameHost.Do("Yes OnReport Yes");
        Assert.Equal("OpenURL: mailto:feedback@support.example?subject=" + System.Uri.EscapeDataString("ゲームの改善点など"), GameHost.NewLog().Last());
        Assert.True(Obj("Buttons").activeSelf);
        Assert.Empty(Host.Errors);
    }
}
