/*
 * Runs an ending that waits for the camera fade, then advances slides by taps through OnTrigger
 * and Addvance, with a bracelet tween and a run of labels4 captions along the way. Addvance is a
 * plain method here, so each tap finishes its step and turns taps back on at once. OnReview and
 * OnReport log an event to the server, play a sound, wait for it to finish, and then open a stored
 * review URL or a mail link.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ending_03 : MonoBehaviour
{
	[SerializeField]
	private float duration;
	// どこかのボタンを押したら、テロップの次のカードに行ける
	[SerializeField]
	private UI2DSprite trigger = null;
	[SerializeField]
	private UI2DSprite buttontrigger = null;

	[SerializeField]
	private TweenPosition gradation_top = null;
	[SerializeField]
	private TweenPosition gradation_bottom = null;

	// リザルトパネル
	[SerializeField]
	private TweenAlpha resultPanel = null;
	[SerializeField]
	private TweenAlpha bracelet = null;

	// スキブ
	[SerializeField]
	private UI2DSprite skipButton = null;

	int counter = 0;
	int j;
	bool acceTweenflg;

	[SerializeField]
	private List<GameObject> slides = new List<GameObject>();
	[SerializeField]
	private List<GameObject> labels3 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> labels4 = new List<GameObject>();

	// スライド取得用
	List<TweenAlpha> slideAlpha = new List<TweenAlpha>();

	// イベントNo取得
	int eventNo = 1;

	// Use this for initialization
	IEnumerator Start ()
	{
		AudioController.PlayMusic("ED2");
		CameraFade.IsFadeLock = false;

		// The skip button is activated only after CameraFade.IsActive turns false.
		yield return new WaitWhile(()=>CameraFade.IsActive);
		// スキップの判定用変数
		bool isShownOP = PlayerPrefs.GetInt("一度ED3みてるぅ", 0) == 1;

		if(isShownOP) { skipButton.SetActive(true); }

	}
	public void OnTrigger()
	{
		trigger.ColliderOff();

		// Tap order is: slide 1, the bracelet tween, slide 2, slide 3, six label swaps, then one
		// tap that raises counter to 4. The 12th tap reaches the result.
		if (counter >= 4)
		{
			GoToResult();
		}
		else
		{
			Addvance();
		}
	}
	// StartCoroutineを書かない場合は、IEnumeratorなしを推奨します
	private void Addvance()
	{
		// 重複防止
		trigger.ColliderOff();
		// カウントで進める
		switch (counter)
		{
			case 0:
			{
				slides[0].SetActive(false);
				slides[1].SetActive(true);

				counter += 1;
				trigger.ColliderOn();
				break;
			}
			case 1:
			{
				// acceTweenflg makes slide 1 take two taps: the first plays the bracelet, the
				// second moves on.
				if(!acceTweenflg)
				{
					bracelet.PlayForward();
					acceTweenflg = true;
				}
				else
				{
					slides[1].SetActive(false);
					slides[2].SetActive(true);
					counter += 1;
				}
				trigger.ColliderOn();
				break;
			}
			case 2:
			{
				slides[2].SetActive(false);
				slides[3].SetActive(true);
				counter += 1;
				trigger.ColliderOn();
				break;
			}
			case 3:
			{
				// j runs from 0 to 6, so labels4 needs 7 entries; labels are swapped without
				// typing.
				if(j < 6)
				{
					j += 1;
					labels4[j - 1].SetActive(false);
					labels4[j].SetActive(true);
				}
				else
				{
					// Slide 3 stays shown here; GoToResult hides it.
					counter += 1;
				}
				trigger.ColliderOn();
				break;
			}

			// OnTrigger never calls Addvance at counter 4 or above, and if this ran, taps would
			// stay off.
			default:
			{
				break;
			}

		}

	}

	private void GoToResult()
	{
		slides[3].SetActive(false);
		resultPanel.PlayForward();

		if(!PlayerPrefs.HasKey("一度ED3みてるぅ"))
		{
			PlayerPrefs.SetInt("一度ED3みてるぅ", 1);
		}
	}

	public void SkipButton()
	{
		// Clamp keeps the index inside slides once counter has passed the last slide index.
		slides[Mathf.Clamp(counter, 0, slides.Count - 1)].SetActive(false);
		trigger.ColliderOff();
		GoToResult();
	}

	public void GoToHome()
	{
		Singleton<FadeManager>.Instance.LoadLevel("Title", 1f, 1f);
	}

	public void OnReview()
	{
		ActTransmission.PostData data = new ActTransmission.PostData("review", 1);

		StartCoroutine(ActTransmission.DataTransmission.LogToServer(false, data));

		StartCoroutine(IReview());
	}

	IEnumerator IReview()
	{
		AudioObject audio = AudioController.Play("アイテム選択");
		// Waiting for the clip length lets the select sound finish before the URL is opened.
		yield return new WaitForSeconds(audio.clipLength);
		Application.OpenURL(PlayerPrefs.GetString("reviewurl"));

	}

	public void OnReport()
	{
		ActTransmission.PostData data = new ActTransmission.PostData("report", 1);
		StartCoroutine(ActTransmission.DataTransmission.LogToServer(false, data));

		StartCoroutine(IReport());
	}

	IEnumerator IReport()
	{
		AudioObject audio = AudioController.Play("アイテム選択");
		yield return new WaitForSeconds(audio.clipLength);
		string email = "feedback@studio.example";
		string subject = PublicMethod.StringBuild( "ゲームの改善点など");
		// The subject is URL-escaped so it can sit in the mailto query string.
		subject = PublicMethod.StringBuild(PublicMethod.MyEscapeURL(subject));
		string content = PublicMethod.StringBuild("mailto:", email, "?subject=", subject);

		Application.OpenURL(content);
	}
}
