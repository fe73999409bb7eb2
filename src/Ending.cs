/*
 * Plays the ending as a sequence of page fades, then offers a feedback prompt. Awake gives each
 * child of pageobj, sorted by name, a hidden sprite and a one-second alpha tween from 0 to 1 that
 * reports to TweenFinish. Start waits for the camera fade, starts the music and shows page 0.
 * TweenFinish counts tween endings to step through fade-in, a two-second hold, fade-out and the
 * next page across pages 0 to 2. ILastShow then shows the prompt unless PlayerPrefs "感想" is 1.
 * Answering Yes sets that flag, logs to the server and opens a review URL or a mail draft, and
 * either answer reveals the buttons.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Ending : MonoBehaviour
{
	[System.Serializable]
	struct Popup
	{
		public GameObject body;
		public TweenScale scale;
		public GameObject popupobj;
		public GameObject reviewobj;
		public GameObject reportobj;
	}
	[SerializeField] private Transform pageobj;
	[SerializeField] private AnimationCurve ani_curve;
	[SerializeField] Popup popup;
	[SerializeField] GameObject buttons;

	private List<TweenAlpha> pages = new List<TweenAlpha>();
	int count = 0;

	void Awake()
	{
		foreach(Transform obj in pageobj.Cast<Transform>().OrderBy(t => t.name))
		{
			var sprite = obj.GetComponent<UI2DSprite>();
			sprite.alpha = 0f;
			sprite.SetActive(false);
			var tween = obj.gameObject.AddComponent<TweenAlpha>();
			tween.from = 0f;
			tween.to = 1f;
			tween.animationCurve = ani_curve;
			tween.duration = 1f;
			tween.SetOnFinished(TweenFinish);
			pages.Add(tween);
		}
	}
	IEnumerator Start()
	{
		CameraFade.IsFadeLock = false;
		yield return new WaitWhile(() => CameraFade.IsActive);
		AudioController.PlayMusic("タイトル・リザルト");
		pages[0].SetActive(true);
	}
	/// <summary>
	/// Fade-outs started by PlayReverse also finish here. Odd counts 1, 3 and 5 are therefore the
	/// fade-ins of pages 0, 1 and 2, even counts 2 and 4 are fade-outs, and counts past 5 do
	/// nothing.
	/// </summary>
	void TweenFinish()
	{
		count++;
		if(count == 1)
		{
			CoroutineCommon.CallWaitForSeconds(2.0f, () =>
			{
				pages[0].PlayReverse();
			});
		}else if(count == 2)
		{
			pages[0].SetActive(false);
			CoroutineCommon.CallWaitForSeconds(2.0f, () =>
			{
				pages[1].SetActive(true);
			});
		}else if(count == 3)
		{
			CoroutineCommon.CallWaitForSeconds(2.0f, () =>
			{
				pages[1].PlayReverse();
			});
		}else if(count == 4)
		{
			pages[1].SetActive(false);
			CoroutineCommon.CallWaitForSeconds(2.0f, () =>
			{
				pages[2].SetActive(true);
			});
		}else if(count == 5)
		{
			StartCoroutine(ILastShow());
		}
	}
	IEnumerator ILastShow()
	{
		yield return new WaitForSeconds(1f);
		if(PlayerPrefs.GetInt("感想", 0) != 1)
		{
			popup.body.SetActive(true);
		}else {
			buttons.SetActive(true);
		}
		
	}
	public void OnHowWas(string objname)
	{
		popup.popupobj.SetActive(false);
		if(objname == "Yes")
		{
			popup.reviewobj.SetActive(true);
		}else {
			popup.reportobj.SetActive(true);
		}
	}
	public void OnReview(string objname)
	{
		if(objname == "Yes") 
		{
			PlayerPrefs.SetInt("感想", 1);
			var DBLog = new ActTransmission.PostData("review", 1);
			StartCoroutine(ActTransmission.DataTransmission.LogToServer(false, DBLog));
			StartCoroutine(IReview());
		}
		ButtonNO();
	}
	IEnumerator IReview()
	{
		AudioController.Play("MoveAndItemChoise");
		yield return new WaitForSeconds(0.2f);
		Application.OpenURL(PlayerPrefs.GetString("reviewurl"));
	}
	public void OnReport(string objname)
	{
		if(objname == "Yes") 
		{
			PlayerPrefs.SetInt("感想", 1);
			var DBLog = new ActTransmission.PostData("report", 1);
			StartCoroutine(ActTransmission.DataTransmission.LogToServer(false, DBLog));
			StartCoroutine(IReport());
		}
		ButtonNO();
	}
	IEnumerator IReport()
	{
		AudioController.Play("MoveAndItemChoise");
		yield return new WaitForSeconds(0.2f);
		var email = "feedback@support.example";
		var subject = PublicMethod.StringBuild("ゲームの改善点など");
		// The subject is escaped with MyEscapeURL before it goes into the mailto query string.
		subject = PublicMethod.StringBuild(PublicMethod.MyEscapeURL(subject));
		var content = PublicMethod.StringBuild("mailto:", email, "?subject=", subject);
		Application.OpenURL(content);
	}
	void ButtonNO()
	{
		popup.body.SetActive(false);
		buttons.SetActive(true);
	}
	public void OnTitle()
	{
		AudioController.StopMusic(0.5f);
		StartCoroutine(ISceneChange("Title"));
	}
	IEnumerator ISceneChange(string scenename = "")
	{
		// Returns at once while a fade is running, so repeated calls do not start a second
		// transition.
		if(CameraFade.IsActive) yield break;
		var audio = AudioController.Play("MoveAndItemChoise");
		// Waits for the length of the click sound before fading.
		yield return new WaitForSeconds(audio.clipLength);
		CameraFade.IsFadeLock = true;
		yield return CameraFade.Trans(0.5f, scenename);
	}
} // public class Ending : MonoBehaviour
