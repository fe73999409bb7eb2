/*
 * A running TextSend coroutine and the tap and close handlers communicate through shared flags.
 * istap and isclose are set by input and consumed by the loop, istyping marks a line still being
 * typed, and isrunning tells whether a TextSend owns the window. Each TextSend takes a new sendid,
 * and every wait point compares it again, so a newer call makes an older one stop without touching
 * the window. Lines ending in "#" advance by themselves, and "$" and "#" are stripped before
 * display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TextPlate;
using Line = TextData.Data.Content.Line;

/// <summary>
/// 会話ウィンドウ。1行ずつBaseTextSendで文字送りし、話し手をCharacterBaseで表示する。
/// ウィンドウのタップ（OnTextWindowTap）で文字送り中なら全文を出し、出し終えていれば次の行へ進み、最後の行で閉じる。
/// </summary>
public class TextWindow : Singleton<TextWindow>
{
	#region SerializeField

	/// <summary>文字送り（textwindow：表示・非表示するウィンドウ本体、text_label：本文のラベル）</summary>
	[SerializeField] private BaseTextSend textsend = new BaseTextSend();

	/// <summary>左の話し手（PointType.Left）</summary>
	[SerializeField] private CharacterBase leftcharacter;

	/// <summary>右の話し手（PointType.Right）</summary>
	[SerializeField] private CharacterBase rightcharacter;

	/// <summary>閉じるボタン</summary>
	[SerializeField] private GameObject closebutton;

	/// <summary>ウィンドウのタップ判定</summary>
	[SerializeField] private Collider2D tapcollider;

	#endregion

	#region Field

	// TextSendごとの番号。新しいTextSendが始まると、前のTextSendはウィンドウに触らずに抜ける
	private int sendid;
	// 表示中の行の本文（"$"、"#"を含む）
	private string nowtext = string.Empty;
	/// <summary>
	/// True while a TextSend owns the window. When it is false and the window is shown, the window
	/// holds a kept last line that a tap or the close button closes directly.
	/// </summary>
	private bool isrunning;
	private bool istyping;
	/// <summary>
	/// Set by OnTextWindowTap and consumed by the wait after a line; ITyping clears it at the start
	/// of each line so a leftover tap does not skip the next one.
	/// </summary>
	private bool istap;
	/// <summary>
	/// Set by OnTextWindowClose while running; the loop stops at its next check and closes the
	/// window instead of keeping it.
	/// </summary>
	private bool isclose;

	#endregion

	#region Property

	/// <summary>
	/// 閉じるボタンの表示
	/// </summary>
	public bool IsCloseButtonActive
	{
		get { return closebutton.activeSelf; }
		set { closebutton.SetActive(value); }
	}

	/// <summary>
	/// ウィンドウの表示中
	/// </summary>
	public bool IsActive
	{
		get { return textsend.IsActive; }
	}

	/// <summary>
	/// 表示中の本文
	/// </summary>
	public string TextLabel
	{
		get { return textsend.TextLabel; }
	}

	#endregion

	void Awake()
	{
		Init();
	}

	/// <summary>
	/// ウィンドウを閉じた状態に戻す
	/// </summary>
	public void Init()
	{
		// Resets every flag but not sendid, so an older TextSend still sees a changed id after a
		// newer one calls Init.
		isrunning = false;
		istyping = false;
		istap = false;
		isclose = false;
		nowtext = string.Empty;
		textsend.TextLabel = string.Empty;
		textsend.IsActive = false;
		leftcharacter.Init();
		rightcharacter.Init();
		IsCloseButtonActive = false;
		tapcollider.enabled = false;
	}

	#region PublicMethod

	/// <summary>
	/// 文字送り。startmetodの後に1行ずつ表示し、閉じた後にendmetodを実行する。
	/// 各行はタップで次へ進み、最後の行はタップで閉じる（"#"で終わる行はタップを待たない）。
	/// isend_uicollのときは最後の行を表示し終えたところで終わり、ウィンドウはそのまま残す（タップかOnTextWindowCloseで閉じる）。
	/// isCloseWaitInputableのときは、isend_uicollでも閉じる入力を待ってから終わる。
	/// </summary>
	/// <param name="data">表示する行</param>
	/// <param name="sendtime">次の文字を送る待機時間</param>
	/// <param name="isend_uicoll">終了後もウィンドウを表示したままにする</param>
	/// <param name="is_closebutton">閉じるボタンの表示</param>
	/// <param name="startmetod">表示前のコルーチン</param>
	/// <param name="endmetod">終了後のコルーチン</param>
	/// <param name="isCloseWaitInputable">閉じる入力を待ってから終わる</param>
	public IEnumerator TextSend(List<Line> data, float sendtime, bool isend_uicoll, bool is_closebutton,
		Func<IEnumerator> startmetod, Func<IEnumerator> endmetod, bool isCloseWaitInputable = false)
	{
		// 途中で止められたテキストや残したテキストは閉じてから始める
		int id = ++sendid;
		// Hides any window left open by an earlier call before startmetod runs.
		Init();
		isrunning = true;
		if(startmetod != null) yield return startmetod();
		// If another TextSend started while startmetod ran, that call takes over and this one
		// exits without opening the window.
		if(id != sendid) yield break;

		bool iskeep = false;
		if(data != null && data.Count > 0)
		{
			Open(is_closebutton);
			// Checking isclose in the loop condition stops before the next line once a close was
			// requested.
			for(int i = 0; i < data.Count && !isclose; i++)
			{
				Line line = data[i];
				// IsLineは表示中の行の印
				line.IsLine = true;
				if(line.LinestartAction != null) line.LinestartAction();
				Speaker(line);
				yield return ITyping(id, line.text, sendtime);
				if(id != sendid) yield break;

				// With 3 lines and isend_uicoll true, only the third line (i == 2) is kept without
				// a wait; with isCloseWaitInputable set, it waits for a tap like the others.
				iskeep = i == data.Count - 1 && isend_uicoll && !isCloseWaitInputable;
				// nowtext holds the raw text from ITyping, so the "#" is still present here even
				// though it is not displayed.
				bool isauto = nowtext.EndsWith("#");
				if(!iskeep && !isauto && !isclose)
				{
					// Also wakes on a close or a newer TextSend, so the wait ends once the window
					// is closed or replaced.
					yield return new WaitUntil(() => istap || isclose || id != sendid);
					if(id != sendid) yield break;
					if(istap)
					{
						istap = false;
						// Click events run only after a real tap, not after a close.
						if(line.ClickActionEvent != null) line.ClickActionEvent();
						if(line.ClickEvent != null) yield return line.ClickEvent();
						if(id != sendid) yield break;
					}
				}
				line.IsLine = false;
				if(isclose) break;
				// Line-end actions are skipped when the window was closed on this line.
				if(line.LineendAction != null) line.LineendAction();
				if(line.LineendCoroutine != null) yield return line.LineendCoroutine();
				if(id != sendid) yield break;
			}
		}

		// If a close was requested on the kept line, the window closes as usual.
		if(iskeep && !isclose)
		{
			// 最後の行を残したまま終わる
			isrunning = false;
		}
		else
		{
			Close();
		}
		// endmetod runs whether the window was closed or kept, but not when a newer TextSend took
		// over, because those paths exit earlier.
		if(endmetod != null) yield return endmetod();
	}

	/// <summary>
	/// ウィンドウのタップ。文字送り中なら全文を表示し、表示し終えていれば次の行へ進む（最後の行なら閉じる）
	/// </summary>
	public void OnTextWindowTap()
	{
		// Taps are ignored while the window is hidden.
		if(!textsend.IsActive) return;
		// TextSendが終わった後に残した行は、タップで閉じる
		if(!isrunning)
		{
			Close();
			return;
		}
		// Compares with the stripped text because the label never shows "$" or "#". Once the full
		// line is shown, a tap counts as advancing even if typing has not formally ended.
		if(istyping && textsend.TextLabel != ShowText(nowtext))
		{
			// This tap is spent on the typing and does not set istap, so it does not advance the
			// line.
			textsend.SetTextButton(null);
			return;
		}
		istap = true;
	}

	/// <summary>
	/// ウィンドウを閉じる（閉じるボタン、またはコードから）。送っていない行は表示しない
	/// </summary>
	public void OnTextWindowClose()
	{
		if(isrunning)
		{
			// Only records the request; the running loop closes the window itself and still runs
			// endmetod afterwards.
			isclose = true;
			return;
		}
		Close();
	}

	#endregion

	#region PrivateMethod

	private void Open(bool is_closebutton)
	{
		// Clears leftover text before the window becomes visible.
		textsend.TextLabel = string.Empty;
		textsend.IsActive = true;
		IsCloseButtonActive = is_closebutton;
		// The window only receives taps while it is open; Init disables the collider again.
		tapcollider.enabled = true;
	}

	private void Close()
	{
		// Hides both speaker plates before Init resets the rest of the window.
		leftcharacter.PlateActive(false);
		rightcharacter.PlateActive(false);
		Init();
	}

	/// <summary>
	/// 話し手の表示。話す側をPlateChangeで切り替え、もう一方は暗くする
	/// </summary>
	private void Speaker(Line line)
	{
		// Any point type other than Left is treated as the right speaker.
		bool isleft = line.pointtype == PointType.Left;
		CharacterBase speaker = isleft ? leftcharacter : rightcharacter;
		CharacterBase listener = isleft ? rightcharacter : leftcharacter;
		listener.CharacterColor(true);
		listener.PlateColor(true);
		listener.Nameplate.PlateColor(true);
		speaker.PlateChange(line);
		speaker.CharacterColor(false);
	}

	/// <summary>
	/// 1行の文字送り（BaseTextSend.SetText）。新しいTextSendが始まったか、閉じられたら止める
	/// </summary>
	private IEnumerator ITyping(int id, string text, float sendtime)
	{
		// A null text is shown as an empty line.
		nowtext = text ?? string.Empty;
		textsend.TextLabel = string.Empty;
		istap = false;
		istyping = true;
		IEnumerator send = textsend.SetText(nowtext, true, null, 0f, 0f, sendtime, true);
		while(true)
		{
			// Checked before each step so an abandoned line stops writing to the shared label.
			if(id != sendid) yield break;
			// Stepping send by hand instead of yielding it whole lets a close or a newer TextSend
			// cut the line short between steps.
			if(isclose || !send.MoveNext()) break;
			yield return send.Current;
		}
		istyping = false;
		// タップで止めたときも、行の全文を表示する
		textsend.TextLabel = ShowText(nowtext);
	}

	/// <summary>
	/// 表示する本文（"$"と"#"を除く）
	/// </summary>
	private static string ShowText(string text)
	{
		// "Hello$ world#" is shown as "Hello world".
		return text.Replace("$", string.Empty).Replace("#", string.Empty);
	}

	#endregion
}
