/*
 * Plays a six-slide ending advanced by taps. OnTrigger turns taps off, then Addvance raises
 * counter from 0 up to 5, each step hiding slide n, showing slide n+1 and re-enabling taps. The
 * sixth tap calls GoToResult. ShowText retypes a label's existing text one character at a time
 * into the label chosen by counter, and the Slide*TweenEnd methods show the first label of a list
 * and start that typing. A saved flag set on reaching the result activates the skip button in
 * later runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ending_02 : MonoBehaviour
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
	private List<GameObject> labels4 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> labels5 = new List<GameObject>();

	// スライド取得用
	List<TweenAlpha> slideAlpha = new List<TweenAlpha>();

	// イベントNo取得
	int eventNo = 1;

	/// <summary>
	/// Typing target follows counter as it is when typing starts: 0, 1, 3 and 4 map to labels1,
	/// labels2, labels4 and labels5, and counter 2 types nothing.
	/// </summary>
	IEnumerator ShowText(string str)
	{
		char[] _char = str.ToCharArray();

		string hyouzi = string.Empty;
		// Copied once, so the label typed into does not change if a tap advances counter while
		// characters are still being written.
		int counter = this.counter;
		for(int i = 0; i < _char.Length; ++i)
		{
			hyouzi += _char[i];
			switch (counter)
			{

				case 0:
				{
					// ShowText rebuilds the label from empty, so callers must read the label's
					// text before typing starts, as the TweenEnd methods do.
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
					labels4[0].GetComponent<UILabel>().text = hyouzi;
					break;
				}
				case 4:
				{
					labels5[0].GetComponent<UILabel>().text = hyouzi;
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
		bool isShownOP = PlayerPrefs.GetInt("一度ED2みてるぅ", 0) == 1;
		if(isShownOP) { skipButton.SetActive(true); }
	}
	public void OnTrigger()
	{
		trigger.ColliderOff();

		// Five taps each raise counter by one, so counter reaches 5 on slide 5 and the sixth tap
		// ends here.
		if (counter >=5)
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
				// GradationEnd hides slides 0 to 4, including slide 1, so slide 1 is shown only
				// after it.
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
				slides[3].SetActive(false);
				slides[4].SetActive(true);
				counter += 1;
				trigger.ColliderOn();
				break;
			}
			case 4:
			{
				slides[4].SetActive(false);
				slides[5].SetActive(true);
				counter += 1;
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
		slides[4].SetActive(false);
	}

	public void Slide1TweenEnd()
	{
		labels1[0].SetActive(true);

		string str01 = labels1[0].GetComponent<UILabel>().text;

		// The text is read from labels1 but written to the list that counter selects when this
		// runs, so they match only while counter is 0.
		StartCoroutine(ShowText(str01));
	}
	public void Slide2TweenEnd()
	{
		labels2[0].SetActive(true);

		string str02 = labels2[0].GetComponent<UILabel>().text;

		StartCoroutine(ShowText(str02));
	}
	/// <summary>
	/// The written list matches labels4 only while counter is 3; at counter 4 the text goes to
	/// labels5[0].
	/// </summary>
	public void Slide4TweenEnd()
	{
		labels4[0].SetActive(true);

		string str04 = labels4[0].GetComponent<UILabel>().text;

		StartCoroutine(ShowText(str04));
	}
	public void Slide5TweenEnd()
	{
		labels5[0].SetActive(true);

		string str05 = labels5[0].GetComponent<UILabel>().text;

		StartCoroutine(ShowText(str05));

	}

	private void GoToResult()
	{
		slides[5].SetActive(false);
		resultPanel.PlayForward();

		// Written only once; Start reads it to activate the skip button.
		if(!PlayerPrefs.HasKey("一度ED2みてるぅ"))
		{
			PlayerPrefs.SetInt("一度ED2みてるぅ", 1);
		}
	}

	public void SkipButton()
	{
		// The current slide is hidden here; GoToResult hides slide 5.
		slides[counter].SetActive(false);
		trigger.ColliderOff();
		GoToResult();
	}

	public void GoToHome()
	{
		// Only loads the title scene; no saved keys change here.
		Singleton<FadeManager>.Instance.LoadLevel("Title", 1f, 1f);
	}
}
