/*
 * Drives the text window through the GameHost and Host test harness. The constructor boots, loads
 * Stage01 and taps through the tutorial, so every test starts with the stage's BaseGameManager
 * ready to send text. Tests feed lines three ways: by tapping a stage object, by starting TextSend
 * or the non-public GetStageTextSend coroutine on that manager, or by running a bare BaseTextSend
 * whose private fields are set by reflection. Host.Step catches typing part-way, and Host.Settle
 * comes before any check on finished text.
 */
using System;
using System.Collections;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

/// <summary>The text window as the stages use it: typing, taps, the speaker plates, the stage's own text file, isCloseWaitInputable.</summary>
public class DialogueTests
{
    /// <summary>
    /// Taken after the tutorial taps; every coroutine below is started on this same manager.
    /// </summary>
    readonly BaseGameManager manager;

    public DialogueTests()
    {
        GameHost.Boot();
        GameHost.Load("Stage01");
        // Stage01Tests shows HeartDoor refused by an input blocker until these two tutorial taps
        // are done.
        GameHost.Do("TutorialStart");
        GameHost.Do("TutorialPage");
        manager = Singleton<BaseGameManager>.Instance;
    }

    [Fact]
    public void TheStagesLineIsTypedATapShowsItWholeTheNextTapClosesIt()
    {
        GameHost.Click("HeartDoor");
        Host.Step(4);
        string typed = GameHost.Text();
        // The line has 10 characters, so a length of 1 to 9 means typing is under way; the next
        // assert checks that what is typed is a prefix of the line.
        Assert.InRange(typed.Length, 1, 9);
        Assert.StartsWith(typed, "ステージ開始イベント");
        GameHost.Do("TextWindow");
        Assert.Equal("ステージ開始イベント", GameHost.Text());
        Assert.DoesNotContain(Host.Log, l => l.Contains("GetText key"));
        GameHost.Do("TextWindow");
        // The second tap closes the window and leaves the label empty.
        Assert.Equal("", GameHost.Text());
    }

    [Fact]
    public void LinesAdvanceOnTapsWithTheirSpeakerAndTheLastTapEndsTheSend()
    {
        // Lines are split at "+" and fields at commas. The assertions below show the first field
        // naming the speaker, the fourth choosing the side whose plate shows it, and the last
        // holding the text.
        var lines = new TextData.Data("t=アキ,,有,左,一行目+ハル,,有,右,二行目+無(ハル),,有,右,三行目").Text["t"].LineData;
        bool ended = false;
        // Passed to TextSend as its end step, so the flag records when the send has finished.
        IEnumerator End() { ended = true; yield break; }
        manager.StartCoroutine(manager.GetTextWindow.TextSend(lines, 0.02f, false, true, null, End));
        Host.Settle();
        Assert.Equal("一行目", GameHost.Text());
        Assert.Equal("アキ", GameHost.Find("Left/NamePlate/NameLabel").GetComponent<UILabel>().text);
        GameHost.Do("TextWindow");
        Assert.Equal("二行目", GameHost.Text());
        Assert.Equal("ハル", GameHost.Find("Right/NamePlate/NameLabel").GetComponent<UILabel>().text);
        GameHost.Do("TextWindow");
        Assert.Equal("三行目", GameHost.Text());
        Assert.False(GameHost.Find("Right/NamePlate").activeSelf);   // a "無(...)" plate: the portrait without the name
        Assert.False(ended);
        // Three lines take three taps in all: two advance the lines, and only the third runs End.
        GameHost.Do("TextWindow");
        Assert.True(ended);
        Assert.Equal("", GameHost.Text());
        Assert.False(GameHost.Find("Right/NamePlate").activeSelf);
    }

    [Fact]
    public void AStageClearTextEndsOnceShownUnlessCloseWaitInputableThenItWaitsForTheTap()
    {
        // The method is non-public, so it is found by its exact seven parameter types; the last
        // bool is the wait flag this test varies.
        MethodInfo send = typeof(BaseGameManager).GetMethod("GetStageTextSend", BindingFlags.Instance | BindingFlags.NonPublic, null,
            new[] { typeof(string), typeof(float), typeof(bool), typeof(bool), typeof(Func<IEnumerator>), typeof(Func<IEnumerator>), typeof(bool) }, null);
        foreach (bool wait in new[] { false, true })
        {
            bool ended = false;
            Func<IEnumerator> end = () => { ended = true; return new ArrayList().GetEnumerator(); };
            manager.StartCoroutine((IEnumerator)send.Invoke(manager, new object[] { "ステージクリア", 0.02f, true, true, null, end, wait }));
            Host.Settle();
            Assert.Equal("ステージクリア", GameHost.Text());
            // Without the wait, the send ends as soon as the text shows; with it, ended stays
            // false until the tap below.
            Assert.Equal(!wait, ended);
            GameHost.Do("TextWindow");
            Assert.True(ended);
            Assert.Equal("", GameHost.Text());
        }
    }

    [Fact]
    public void ASkipWhileNoTextIsTypingDoesNotStopTheNextText()
    {
        BaseTextSend send = new BaseTextSend();
        GameObject window = new GameObject("Window");
        typeof(BaseTextSend).GetField("textwindow", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(send, window);
        typeof(BaseTextSend).GetField("text_label", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(send, window.AddComponent<UILabel>());
        manager.StartCoroutine(send.SetText("一行目", false, null, 0f, 0f));
        Host.Settle();
        // The skip comes after the first text has finished, while nothing is typing.
        send.SetTextButton(null);
        bool ended = false;
        manager.StartCoroutine(send.SetText("二行目", true, () => ended = true, 0f, 0f));
        Host.Settle();
        // The second text must still run to its end callback and leave the sender inactive.
        Assert.True(ended);
        Assert.False(send.IsActive);
    }
}
