using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// ※親クラスを用意しても良さそうですが、隅々まで埋めるので問題はありません
public class Opening : MonoBehaviour
{
	[SerializeField]
	private float duration;

	[SerializeField]
	private GameObject dantyo=null;
	// どこかのボタンを押したら、テロップの次のカードに行ける
	[SerializeField]
	private UI2DSprite trigger=null;

	[SerializeField]
	private UI2DSprite buttontrigger=null;

	[SerializeField]
	private TweenPosition gradation_top=null;

	[SerializeField]
	private TweenPosition gradation_bottom=null;

	// スキブ
	[SerializeField]
	private UI2DSprite skipButton=null;

	int counter = 0;
	int i;
	int j;


	// Listのメリット：難しそうだけれど手法に慣れれば、Listのほうが写植のVer管理もしやすく、バグがフィードバックされやすくテスト効率化もできる
	// デメリット：ほとんど無いと思います
	[SerializeField]
	private List<GameObject> slides = new List<GameObject>();
	[SerializeField]
	private List<GameObject> labels1 = new List<GameObject>();
	[SerializeField]
	private List<GameObject> labels2 = new List<GameObject>();

	// スライド取得用
	List<TweenAlpha> slideAlpha = new List<TweenAlpha>();

	// イベントNo取得
	int eventNo = 1;

	/// <summary>
	/// Writes only into labels2[j], so it must start after j points at the label being shown.
	/// Taps come back once the caption is typed.
	/// </summary>
	IEnumerator ShowText(string str)
	{
		char[] _char = str.ToCharArray();

		string hyouzi = string.Empty;

		for(int i = 0; i < _char.Length; ++i)
		{
			hyouzi += _char[i];
			labels2[j].GetComponent<UILabel>().text = hyouzi;
			yield return new WaitForSeconds(0.01f);
		}
		trigger.ColliderOn();
	}

	// Use this for initialization
	IEnumerator Start ()
	{
		// The fade lock is released first, or WaitWhile below could wait on a fade that never
		// ends.
		CameraFade.IsFadeLock = false;
		yield return new WaitWhile(()=>CameraFade.IsActive);
		// スキップの判定用変数

		bool isShownOP = PlayerPrefs.GetInt("一度OPみてるぅ", 0) == 1;
		if(isShownOP) { skipButton.SetActive(true); }

	}
	public void OnTrigger()
	{
		trigger.ColliderOff();

		// counter 2 follows the last labels2 step, so the next tap loads Stage01.
		if (counter >= 2)
		{
			GoToStage1();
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
			//Slide01
			case 0:
			{
				slides[0].SetActive(true);
					// Steps labels1 from index 0 to 3, so the list needs 4 entries. The next tap
					// starts the gradation and slide 1; taps stay off until GradationEnd's caption
					// is typed.
					if(i < 3)
					{
						i += 1;
						labels1[i-1].SetActive(false);
						labels1[i].SetActive(true);
					}
					else
					{
						counter += 1;
						slides[0].SetActive(false);
						gradation_top.PlayForward();
						gradation_bottom.PlayForward();
						slides[1].SetActive(true);
						slides[1].GetComponent<TweenAlpha>().PlayForward();
						yield break;
					}

				trigger.ColliderOn();
				break;
			}
			//Slide02
			case 1:
			{

					// Steps labels2 from index 0 to 37, so the list needs 38 entries. Each label
					// is fully typed before taps resume.
					if(j < 37)
					{
						j += 1;
						labels2[j-1].SetActive(false);
						labels2[j].SetActive(true);

						string str = labels2[j].GetComponent<UILabel>().text;

						yield return StartCoroutine(ShowText(str));
						trigger.ColliderOn();

						// The dantyo fade starts once label 32 has finished typing.
						if(j == 32)
						{
							dantyo.GetComponent<TweenAlpha>().PlayForward();
						}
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

	/// <summary>
	/// Called at the end of the gradation; it types the first labels2 label while j is still 0.
	/// </summary>
	public void GradationEnd()
	{
		labels2[j].SetActive(true);

		string str = labels2[j].GetComponent<UILabel>().text;

		StartCoroutine(ShowText(str));
	}

	private void GoToStage1()
	{
		// 次のシーンのフェード開始を待つように一応しています
		Singleton<FadeManager>.Instance.LoadLevel("Stage01", 1f, 1f);

		// これ結構大事な判定用
		if(!PlayerPrefs.HasKey("一度OPみてるぅ"))
		{
			// The flag is set after LoadLevel is called; the fade gives time for the write, so
			// later runs show Skip.
			PlayerPrefs.SetInt("一度OPみてるぅ", 1);
		}
	}

	public void SkipButton()
	{
		// 重複防止
		trigger.ColliderOff();
		GoToStage1();
	}
}
