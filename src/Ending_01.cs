/*
 * Drives a tap-through ending. Each tap on trigger goes to OnTrigger, which turns taps off and
 * then either advances the slides in Addvance or, once counter reaches 4, shows the result panel.
 * counter and j are shared state: Addvance moves them, and ShowText copies them when it starts to
 * choose the label it types into. The Slide*TweenEnd methods reveal a label and retype its
 * existing text with ShowText. A saved flag written in GoToResult activates the skip button on
 * later runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ending_01 : MonoBehaviour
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

	// スキブ
	[SerializeField]
	private UI2DSprite skipButton = null;

	int counter = 0;
	int j;


	[SerializeField]
	private List<GameObject> slides = new List<GameObject>();
	[SerializeField]
	private List<GameObject> labels1 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> labels2 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> labels3 = new List<GameObject>();

	// スライド取得用
	List<TweenAlpha> slideAlpha = new List<TweenAlpha>();

	// イベントNo取得
	int eventNo = 1;

	/// <summary>
	/// Types str one character every 0.01 s, so 20 characters take about 0.2 s. The target label
	/// depends on counter and j as they are when typing starts; when counter is 2 nothing is
	/// written.
	/// </summary>
	IEnumerator ShowText(string str)
	{
		char[] _char = str.ToCharArray();

		string hyouzi = string.Empty;
		// Copies are taken so that a tap which moves counter or j mid-typing does not send the
		// remaining characters to another label.
		int counter = this.counter, j = this.j;
		for(int i = 0; i < _char.Length; ++i)
		{
			hyouzi += _char[i];
			switch (counter)
			{

				case 0:
				{
					labels1[0].GetComponent<UILabel>().text = hyouzi;
					break;
				}
				case 1:
				{
					labels2[0].GetComponent<UILabel>().text = hyouzi;
					break;
				}
				case 3:
				{
					labels3[j].GetComponent<UILabel>().text = hyouzi;
					break;
				}
			}
			yield return new WaitForSeconds(0.01f);
		}
	}

	// Use this for initialization
	void Start ()
	{
		AudioController.PlayMusic("ED1");

		// スキップの判定用変数
		bool isShownOP = PlayerPrefs.GetInt("一度ED1みてるぅ", 0) == 1;

		// GoToHome runs the same cleanup, so the stage-21 unlock key is dropped both on entry and
		// on leaving unless the progress key exists.
		if(!PlayerPrefs.HasKey("ステージ21進行可"))
		{
			PlayerPrefs.DeleteKey("ステージ21_解放");
		}

		if(isShownOP) { skipButton.SetActive(true); }
	}
	public void OnTrigger()
	{
		trigger.ColliderOff();

		// Taps move counter 0→1→2→3, then two taps at counter 3 (one types labels3[1], one moves
		// to slide 4). The sixth tap finds counter at 4 and ends here.
		if (counter >= 4)
		{
			GoToResult();
		}
		else
		{
			StartCoroutine(Addvance());
		}
	}

	private IEnumerator Addvance()
	{
		// 重複防止
		trigger.ColliderOff();
		// カウントで進める
		switch (counter)
		{
			case 0:
			{
				slides[0].GetComponent<TweenAlpha>().PlayReverse();

				// GradationEnd also hides slide 1, so slide 1 must be activated after it, as the
				// next line does.
				GradationEnd();

				slides[1].SetActive(true);

				counter += 1;
				// アルファを0にするカードは必ず残すかIsActive:false
				// 残さない場合は、SetActive(false)

				trigger.ColliderOn();
				break;
			}

			case 1:
			{
				slides[1].SetActive(false);
				slides[2].SetActive(true);
				counter += 1;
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
					if(j < 1)
					{
						j += 1;
						labels3[j-1].SetActive(false);
						labels3[j].SetActive(true);

						string str03 = labels3[j].GetComponent<UILabel>().text;

						// Taps stay off until the whole caption is typed.
						yield return StartCoroutine(ShowText(str03));
						trigger.ColliderOn();
					}
					else
					{
						// Only one caption follows labels3[0], so labels3 needs at least 2
						// entries.
						counter += 1;
						slides[3].SetActive(false);
						slides[4].SetActive(true);
					}

					// The else branch relies on this line alone to turn taps back on.
					trigger.ColliderOn();
					break;
			}
		}
		yield return null;
	}

	public void GradationEnd()
	{
		slides[0].SetActive(false);
		slides[1].SetActive(false);
		slides[2].SetActive(false);
		slides[3].SetActive(false);
	}

	public void Slide1TweenEnd()
	{
		labels1[0].SetActive(true);

		string str01 = labels1[0].GetComponent<UILabel>().text;

		// The text is read from labels1 but written to the list that counter selects when this
		// runs, so the two match only while counter is 0.
		StartCoroutine(ShowText(str01));

	}
	public void Slide2TweenEnd()
	{
		labels2[0].SetActive(true);

		string str02 = labels2[0].GetComponent<UILabel>().text;

		StartCoroutine(ShowText(str02));

	}
	public void Slide3TweenEnd()
	{
		labels3[0].SetActive(true);

		string str03 = labels3[0].GetComponent<UILabel>().text;

		StartCoroutine(ShowText(str03));

	}

	private void GoToResult()
	{
		slides[4].SetActive(false);
		resultPanel.PlayForward();

		// The flag is written once and never cleared here; Start reads it to activate the skip
		// button.
		if(!PlayerPrefs.HasKey("一度ED1みてるぅ"))
		{
			PlayerPrefs.SetInt("一度ED1みてるぅ", 1);
		}
	}

	public void SkipButton()
	{
		// counter is 0 to 4 while slides show, matching indices 0 to 4 in slides.
		slides[counter].SetActive(false);
		trigger.ColliderOff();
		GoToResult();
	}

	public void GoToHome()
	{
		if(!PlayerPrefs.HasKey("ステージ21進行可"))
		{
			PlayerPrefs.DeleteKey("ステージ21_解放");
		}
		Singleton<FadeManager>.Instance.LoadLevel("Title", 1f, 1f);
	}
}
