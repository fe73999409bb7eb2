/*
 * Drives a text window with typed-out messages. SetText is a coroutine that shows the window,
 * types or sets the text, holds it, then clears and hides it and runs a callback. SetTextButton
 * skips ahead by setting IsSendStop and showing the whole text. cache_text links the two.
 * TextContents is a serializable name and contents pair, and GUITextWindow plays an animation when
 * its label gets text.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class BaseTextSend {

    [SerializeField]
    protected GameObject textwindow;
    [SerializeField]
    protected UILabel text_label;

    /// <summary>
    /// Last text passed to SetText; SetTextButton does nothing while it is empty.
    /// </summary>
    protected string cache_text = string.Empty;

    public bool IsActive {
        get {
            return textwindow.activeSelf;
        }
        set {
            textwindow.SetActive(value);
        }
    }

    public UIFont TextFont {
        set {
            text_label.bitmapFont = value;
        }
    }

    public string TextLabel {
        get {
            return text_label.text;
        }
        set {
            text_label.text = value;
        }
    }

    /// <summary>
    /// Set by SetTextButton; the typing loop checks it before each character, then clears it and
    /// exits.
    /// </summary>
    public bool IsSendStop { get; private set; }

    // 文字停止のために仮想化
    public virtual IEnumerator SetText(string textdata, bool send, Action action, float show_interval, float delete_interval, float send_interval = 0.05f, bool active = false) {
        if (string.IsNullOrEmpty(textdata)) {
            yield break;
        }
        cache_text = textdata;
        // A skip left over from an earlier text (none was typing) does not stop this one.
        IsSendStop = false;
        if (!textwindow.activeSelf) {
            textwindow.SetActive(true);
        }
        yield return new WaitForSeconds(show_interval);
        // The final character picks the hold after the text: '#' gives 0.1 seconds, anything else
        // gives delete_interval.
        string last = textdata[textdata.Length - 1].ToString();
        if (send) {
            for (int i = 0; i < textdata.Length; i++) {
                if (IsSendStop) {
                    IsSendStop = false;
                    // A skipped text ends here, so the window is not hidden and the action passed
                    // to SetText does not run.
                    yield break;
                }

                // A '$' adds a one-second pause and a '#' is never shown; each other character is
                // appended, then send_interval passes. For example "ab$c#" types a and b, pauses
                // one second, types c, then holds 0.1 seconds.
                bool wait = textdata[i].ToString() == "$";
                if (wait) {
                    textdata.Replace("$", string.Empty);
                    yield return new WaitForSeconds(1F);
                }
                else if (textdata[i].ToString() != "#") {
                    text_label.text += textdata[i].ToString();
                    yield return new WaitForSeconds(send_interval);
                }
            }
        }
        else {
            text_label.text = textdata;
        }
        if (last != "#") {
            yield return new WaitForSeconds(delete_interval);
        } else {
            yield return new WaitForSeconds(0.1f);
        }
        // With active true the text and window stay up after the hold; otherwise the label is
        // emptied and the window hidden.
        text_label.text = !active ? string.Empty : text_label.text;
        if (textwindow.activeSelf) {
            textwindow.SetActive(active);
        }
        if (action != null) {
            action();
        }
        yield return null;
    }

    public void SetTextButton(Action action) {
        if (string.IsNullOrEmpty(cache_text)) {
            return;
        }
        IsSendStop = true;
        // Shows the full cached text at once with both marker characters removed.
        text_label.text = cache_text.Replace("$", string.Empty).Replace("#", string.Empty);
        if (action != null) {
            action();
        }
    }
}

[Serializable]
public class TextContents {
    [SerializeField]
    string 名前欄;
    [SerializeField, TextArea(minLines: 1, maxLines: 5)]
    string 内容;

    public TextContents() { }

    public TextContents(string name, string contents) {
        名前欄 = name;
        内容 = contents;
    }

    public void Set(string name, string contents) {
        名前欄 = name;
        内容 = contents;
    }

    public string Name {
        get {
            return 名前欄;
        }
    }

    public string Contents {
        get {
            return 内容;
        }
    }
}

[Serializable]
public class GUITextWindow {
    [SerializeField]
    Animation anima;
    [SerializeField]
    UILabel send_label;

    public string SendLabel {
        get {
            return send_label.text;
        }
        set {
            send_label.text = value;
            // Plays only for non-empty text and never restarts an animation that is already
            // playing.
            if (!string.IsNullOrEmpty(send_label.text) && !anima.isPlaying) {
                anima.Play();
            }
        }
    }
}
