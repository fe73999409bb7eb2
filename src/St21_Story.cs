using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class St21_Story : MonoBehaviour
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
	int k;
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

	IEnumerator ShowText(string str)
	{
		char[] _char = str.ToCharArray();

		string hyouzi = string.Empty;
		// The caption is the one shown when typing starts, even if a tap moves on meanwhile.
		int counter = this.counter, j = this.j, k = this.k;
		for(int i = 0; i < _char.Length; ++i)
		{
			hyouzi += _char[i];
				// counter chooses the list and j or k the label inside it, so each index must be
				// advanced before typing starts.
				switch(counter)
				{
					
					case 0:
					{
						labels1[0].GetComponent<UILabel>().text = hyouzi;
						break;
					}
					case 1:
					{
						labels2[j].GetComponent<UILabel>().text = hyouzi;
						break;
					}
					case 2:
					{
						labels3[k].GetComponent<UILabel>().text = hyouzi;
						break;
					}
				}
			yield return new WaitForSeconds(0.01f);
		}
	}

	// Use this for initialization
	IEnumerator Start ()
	{
		CameraFade.IsFadeLock = false;
		yield return new WaitWhile(()=>CameraFade.IsActive);
		// スキップの判定用変数

		bool isShownOP = PlayerPrefs.GetInt("一度St21みてるぅ", 0) == 1;
		if(isShownOP) { skipButton.SetActive(true); }

	}
	public void OnTrigger()
	{
		trigger.ColliderOff();

		// counter 3 follows the last labels3 step, so the next tap loads Stage21.
		if (counter >= 3)
		{
			GoToStage21();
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
			// No ColliderOn here: the collider waits for the slide 1 tween end, which re-enables
			// it.
			case 0:
			{
				slides[0].SetActive(false);
				slides[1].SetActive(true);

					counter += 1;

				break;
			}

			case 1:
			{
					// labels2 steps from index 0 to 1. Moving to slide 2 also leaves the collider
					// off until Slide2TweenEnd.
					if(j < 1)
					{
						j += 1;
						labels2[j-1].SetActive(false);
						labels2[j].SetActive(true);

						string str = labels2[j].GetComponent<UILabel>().text;

						yield return StartCoroutine(ShowText(str));
						trigger.ColliderOn();
					}
					else
					{
						slides[1].SetActive(false);
						slides[2].SetActive(true);

						counter += 1;
					}

				break;
			}
			case 2:
			{
					// Steps labels3 from index 0 to 19, so the list needs 20 entries.
					if(k < 19)
					{
						k += 1;
						labels3[k-1].SetActive(false);
						labels3[k].SetActive(true);

						string str = labels3[k].GetComponent<UILabel>().text;

						yield return StartCoroutine(ShowText(str));
						trigger.ColliderOn();
					}
					else
					{
						counter += 1;
					}

				trigger.ColliderOn();
				break;
			}

		}
		yield return null;
	}


	//slide1
	public void Slide0TweenEnd()
	{
		labels1[0].SetActive(true);

		string str01 = labels1[0].GetComponent<UILabel>().text;


		StartCoroutine(ShowText(str01));

		// Taps are re-enabled at once, so a tap can advance while the first label is still typing;
		// that typing goes on in its own label.
		trigger.ColliderOn();

	}

	// slide2
	public void Slide1TweenEnd()
	{
		labels2[0].SetActive(true);

		string str02 = labels2[0].GetComponent<UILabel>().text;

		StartCoroutine(ShowText(str02));
		
		trigger.ColliderOn();

	}

	// slide3
	public void Slide2TweenEnd()
	{
		labels3[0].SetActive(true);

		string str03 = labels3[0].GetComponent<UILabel>().text;

		StartCoroutine(ShowText(str03));

		trigger.ColliderOn();

	}


	private void GoToStage21()
	{
		// 次のシーンのフェード開始を待つように一応しています
		Singleton<FadeManager>.Instance.LoadLevel("Stage21", 1f, 1f);

		// これ結構大事な判定用
		if(!PlayerPrefs.HasKey("一度St21みてるぅ"))
		{
			PlayerPrefs.SetInt("一度St21みてるぅ", 1);
		}
	}

	public void SkipButton()
	{
		// counter is at most 2 while slides are showing; after the last caption it is 3 and the
		// last slide is still the one shown.
		slides[Mathf.Clamp(counter, 0, slides.Count - 1)].SetActive(false);
		trigger.ColliderOff();
		GoToStage21();
	}
}
