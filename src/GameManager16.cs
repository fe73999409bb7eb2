using UnityEngine;
using System.Collections;

//ステージ16
public class GameManager16 : BaseGameManager
{
	[SerializeField]
	GameObject tutorial_start;

	GameObject heartLight;									//ハート光
	GameObject itemDoll;									//人形アイテム
	GameObject itemcardboard;								//ダンボールアイテム
	/// <summary>
	/// Nine placed-doll objects, one per doll letter per heart color; a heart tap activates the one
	/// matching the doll it places there.
	/// </summary>
	GameObject doolKRed, doolYRed, doolIRed,				//人形赤K,Y,I
											doolKYellow,	//人形黄K
											doolYYellow,	//人形黄Y
											doolIYellow,	//人形黄I
											doolKGreen,		//人形緑K
											doolYGreen,		//人形緑Y
											doolIGreen;		//人形緑I
	GameObject clearLightSt16;								//クリア光

	/// <summary>
	/// Drawer close-up objects; each is active exactly while its matching open flag below is true.
	/// </summary>
	GameObject shelfLeftTopOpen;							//棚左上
	GameObject shelfLeftUnderOpen;							//棚左下
	GameObject shelfRightTopOpen;							//棚右上
	GameObject shelfRightUnderOpen;							//棚右下
	GameObject diashelfleftOpen;							//ダイヤ棚左
	GameObject diashelfRightTopOpen;						//ダイヤ棚右上
	GameObject diashelfRightUnderOpen;						//ダイヤ棚右下

	GameObject elephantStatueLeft;							//左象の像
	GameObject elephantStatueRight;							//右象の像

    /// <summary>
    /// True while a doll sits on that heart; this decides whether the next tap on it places a doll
    /// or takes it back.
    /// </summary>
    bool dollRedFlg;										//人形赤
	bool dollYellowFlg;										//人形黄
	bool dollGreenFlg;										//人形緑
	/// <summary>
	/// Which doll sits on each heart. At most one flag of each trio is true, and only while the
	/// heart's color flag is true, because placing happens only when the color flag is false.
	/// </summary>
	bool dollKRedFlg;										//人形赤K
	bool dollYRedFlg;										//人形赤Y
	bool dollIRedFlg;										//人形赤I

	bool dollKYellowFlg;									//人形黄K
	bool dollYYellowFlg;									//人形黄Y
	bool dollIYellowFlg;									//人形黄I

	bool dollKGreenFlg;										//人形緑K
	bool dollYGreenFlg;										//人形緑Y
	bool dollIGreenFlg;										//人形緑I

	/// <summary>
	/// Open state of the club shelf drawers, flipped on every tap of the drawer.
	/// </summary>
	bool leftTopOpen;										//左上開く
	bool leftUnderOpen;										//左下開く
	bool rightTopOpen;										//右上開く
	bool rightUnderOpen;									//右下開く

	/// <summary>
	/// First-open flags, so the "机" text is queued only the first time a drawer opens; TapShelfLeft
	/// and TapShelfRight clear them again.
	/// </summary>
	bool leftTopFlg;										//左上フラグ
	bool leftUnderFlg;										//左下フラグ
	bool rightTopFlg;										//右上フラグ
	bool rightUnderFlg;										//右下フラグ

	bool diaLeftOpenFlg;									//ダイヤ左フラグ
	bool diaLeftOpen;										//ダイヤ左開く
	bool diarightTopOpen;									//ダイヤ右上開く
	bool diarightUnderOpen;									//ダイヤ右下開く

	/// <summary>
	/// First-open flags for the dia drawers; no shown code clears them, so their text plays once
	/// per stage.
	/// </summary>
	bool dialeftFlg;										//ダイヤ左フラグ
	bool diarightTopFlg;									//ダイヤ右上フラグ
	bool diarightUnderFlg;									//ダイヤ右下フラグ

	/// <summary>
	/// Flip state of each statue, alternating on every tap.
	/// </summary>
	bool elephLeftFlg;										//左象フラグ
	bool elephRightFlg;										//右象フラグ

	/// <summary>
	/// Exposes Cache in the component's context menu in the editor; it only runs the base caching.
	/// </summary>
	[ContextMenu("Cache")]
	void Cache()
	{
		base.Cache();
	}

	//ステージが始まったとき、最初に1度だけ処理される
	protected override IEnumerator Init()
	{
		// Location label and active stage are set before the object lookups that follow.
		GetStageGroup.SetLocation("エントランス");
		GetStageGroup.ActiveStage("白い扉");

		// Stage objects come from StageGroup and close-up objects from UpScreenGroup, both found
		// by their scene names; later handlers use these fields directly.
		heartLight = StageGroup.GetStageObject("ハート光");
		itemDoll = UpScreenGroup.GetUpObject("DollItemSt16");
		itemcardboard = UpScreenGroup.GetUpObject("ItemCardBoardSt16");
		doolKRed = StageGroup.GetStageObject("人形K赤");
		doolYRed = StageGroup.GetStageObject("人形Y赤");
		doolIRed = StageGroup.GetStageObject("人形I赤");
		doolKYellow = StageGroup.GetStageObject("人形K黄");
		doolYYellow = StageGroup.GetStageObject("人形Y黄");
		doolIYellow = StageGroup.GetStageObject("人形I黄");
		doolKGreen = StageGroup.GetStageObject("人形K緑");
		doolYGreen = StageGroup.GetStageObject("人形Y緑");
		doolIGreen = StageGroup.GetStageObject("人形I緑");
		clearLightSt16 = StageGroup.GetStageObject("クリア光St16");

		shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
		shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
		shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
		shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");
		diashelfleftOpen = UpScreenGroup.GetUpObject("DiaShelfLeftOpen");
		diashelfRightTopOpen = UpScreenGroup.GetUpObject("DiaShelfRightTopOpen");
		diashelfRightUnderOpen = UpScreenGroup.GetUpObject("DiaShelfRightUnderOpen");

		elephantStatueLeft = StageGroup.GetStageObject("象の像左");
		elephantStatueRight = StageGroup.GetStageObject("象の像右");

		yield return null;
	}
	//ステージ開始時のフェードが始まったときに呼び出される
	protected override IEnumerator IFade()
	{
		// Toolbar and IsObjColl stay in this state for the whole base fade; IEventStrat reverses
		// both only after it has finished.
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);    //ツールバーを非表示にする
		GetStageGroup.IsObjColl = true;

		// Waits for the base fade coroutine to end before ads and the start event run.
		yield return StartCoroutine(base.IFade());

		// Ad calls are skipped when no AdManager instance exists.
		if(Singleton<AdManager>.Instance != null)
		{
			Singleton<AdManager>.Instance.BannerShow("上段バナー");
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
		}

		if(Singleton<AdManager>.Instance != null)
		{
			Singleton<AdManager>.Instance.IconHide();
		}

		yield return StartCoroutine(IEventStrat());
	}

	IEnumerator IEventStrat()
	{
		//開始時のイベントを作る場合はここに記述
		GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);      //ツールバーを表示
		GetStageGroup.IsObjColl = false;

		yield return null;
	}

	IEnumerator IStageClear()
	{
		// Waits until the clear text has finished sending, then hides the toolbar and both close
		// buttons before the clear event starts with a null argument.
		yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f, true));		//テキストを送る
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);	//ツールバーを非表示にする
		GetTextWindow.IsCloseButtonActive = false;                  //閉じるボタンを表示しない
		GetUpScreen.IsCloseButton = false;                          //アップスクリーンの閉じるボタンを表示しない

		GetStageClear.EventStart(null);
	}

	//テキストを指定するメソッド
	//読みたいテキストがある場合、メソッドを作る
	protected override void SetText()
	{
	}

	public override void OnStageMoveed()
    {
		base.OnStageMoveed();
	}

	//アイテムをゲットしたとき、呼び出される
	public override void ItemUpScreen(ItemBox itembox)
	{
		// Base handling runs first; the three doll items all queue the same "人形" text.
		base.ItemUpScreen(itembox);

		if(itembox.ItemName == "st16_item_dessindoll_k")
		{
			AddToStartStageTextSend("人形", 0.02f, false, true);
		}

		if(itembox.ItemName == "st16_item_dessindoll_y")
		{
			AddToStartStageTextSend("人形", 0.02f, false, true);
		}

		if(itembox.ItemName == "st16_item_dessindoll_i")
		{
			AddToStartStageTextSend("人形", 0.02f, false, true);
		}

		if(itembox.ItemName == "st16_item_cardboard1")
		{
			AddToStartStageTextSend("箱", 0.02f, false, true);
		}
	}

	//ハート部屋タップ
	public void TapHeartRoom()
	{
		HeartRoomMove();
		// The heart light is turned off once the room is entered through it.
		heartLight.SetActive(false);
	}

	//ベットの下タップ
	public void TapUnderSofa()
	{
		GetUpScreen.OnUpScreen("HeartUnderBedSt16", true);
	}

	//ダンボールタップ
	public void TapBox()
	{
		// Grants the cardboard item, closes and then reopens its close-up, hides the pickup object
		// so it cannot be taken twice, and queues the "箱" text.
		GetItem.OnItemGet("st16_item_cardboard1", "CardBoardSt16");
		GetUpScreen.SelectUpScreenClose("CardBoardSt16");
		GetUpScreen.OnUpScreen("CardBoardSt16", true);
		itemcardboard.SetActive(false);
		AddToStartStageTextSend("箱", 0.02f, false, true);
	}

	//人形タップ
	public void TapDoll()
	{
		// One tap grants all three dolls at once and shows a single shared close-up.
		GetItem.OnItemGet("st16_item_dessindoll_y", "ItemDoll_YSt16");
		GetItem.OnItemGet("st16_item_dessindoll_i", "ItemDoll_ISt16");
		GetItem.OnItemGet("st16_item_dessindoll_k", "ItemDoll_KSt16");
		GetUpScreen.SelectUpScreenClose("ItemDollSt16");
		GetUpScreen.OnUpScreen("ItemDollSt16", true);
		itemDoll.SetActive(false);
		AddToStartStageTextSend("人形", 0.02f, false, true);
	}

	//赤ハートタップ
	public void TapHeartRed()
	{
		if(dollRedFlg == false)
		{
			if(Session.GetBoolean("st16_item_dessindoll_k", false))
			{
				GetItem.ItemUsed("st16_item_dessindoll_k");
				doolKRed.SetActive(true);
				dollRedFlg = true;
				dollKRedFlg = true;
			}
			else if(Session.GetBoolean("st16_item_dessindoll_y", false))
			{
				GetItem.ItemUsed("st16_item_dessindoll_y");
				doolYRed.SetActive(true);
				dollRedFlg = true;
				dollYRedFlg = true;
			}
			else if(Session.GetBoolean("st16_item_dessindoll_i", false))
			{
				GetItem.ItemUsed("st16_item_dessindoll_i");
				doolIRed.SetActive(true);
				dollRedFlg = true;
				dollIRedFlg = true;
			}
			else
			{

			}
		}
		else if(dollKRedFlg)
		{
			GetItem.OnItemGet("st16_item_dessindoll_k", "ItemDoll_KSt16");
			GetUpScreen.OnUpScreen("ItemDoll_KSt16", true);
			doolKRed.SetActive(false);
			dollRedFlg = false;
			dollKRedFlg = false;
		}
		else if(dollYRedFlg)
		{
			GetItem.OnItemGet("st16_item_dessindoll_y", "ItemDoll_YSt16");
			GetUpScreen.OnUpScreen("ItemDoll_YSt16", true);
			doolYRed.SetActive(false);
			dollYRedFlg = false;
			dollRedFlg = false;
		}
		else if(dollIRedFlg)
		{
			GetItem.OnItemGet("st16_item_dessindoll_i", "ItemDoll_ISt16");
			GetUpScreen.OnUpScreen("ItemDoll_ISt16", true);
			doolIRed.SetActive(false);
			dollIRedFlg = false;
			dollRedFlg = false;
		}

		// Runs after both placing and removing, so the check sees the current arrangement.
		DollCheck();
	}

	//黄ハートタップ
	public void TapHeartYellow()
	{
		// Same place-or-remove logic as the red heart, using the yellow flags and objects; K is
		// again tried first.
		if(dollYellowFlg == false)
		{
			if(Session.GetBoolean("st16_item_dessindoll_k", false))
			{
				GetItem.ItemUsed("st16_item_dessindoll_k");
				doolKYellow.SetActive(true);
				dollYellowFlg = true;
				dollKYellowFlg = true;
			}
			else if(Session.GetBoolean("st16_item_dessindoll_y", false))
			{
				GetItem.ItemUsed("st16_item_dessindoll_y");
				doolYYellow.SetActive(true);
				dollYellowFlg = true;
				dollYYellowFlg = true;
			}
			else if(Session.GetBoolean("st16_item_dessindoll_i", false))
			{
				GetItem.ItemUsed("st16_item_dessindoll_i");
				doolIYellow.SetActive(true);
				dollYellowFlg = true;
				dollIYellowFlg = true;
			}
			else
			{

			}
		}
		else if(dollKYellowFlg)
		{
			GetItem.OnItemGet("st16_item_dessindoll_k", "ItemDoll_KSt16");
			GetUpScreen.OnUpScreen("ItemDoll_KSt16", true);
			doolKYellow.SetActive(false);
			dollYellowFlg = false;
			dollKYellowFlg = false;
		}
		else if(dollYYellowFlg)
		{
			GetItem.OnItemGet("st16_item_dessindoll_y", "ItemDoll_YSt16");
			GetUpScreen.OnUpScreen("ItemDoll_YSt16", true);
			doolYYellow.SetActive(false);
			dollYYellowFlg = false;
			dollYellowFlg = false;
		}
		else if(dollIYellowFlg)
		{
			GetItem.OnItemGet("st16_item_dessindoll_i", "ItemDoll_ISt16");
			GetUpScreen.OnUpScreen("ItemDoll_ISt16", true);
			doolIYellow.SetActive(false);
			dollIYellowFlg = false;
			dollYellowFlg = false;
		}

		DollCheck();
	}

	//緑ハートタップ
	public void TapHeartGreen()
	{
		// Same place-or-remove logic for the green heart, using the green flags and objects.
		if(dollGreenFlg == false)
		{
			if(Session.GetBoolean("st16_item_dessindoll_k", false))
			{
				GetItem.ItemUsed("st16_item_dessindoll_k");
				doolKGreen.SetActive(true);
				dollGreenFlg = true;
				dollKGreenFlg = true;
			}
			else if(Session.GetBoolean("st16_item_dessindoll_y", false))
			{
				GetItem.ItemUsed("st16_item_dessindoll_y");
				doolYGreen.SetActive(true);
				dollGreenFlg = true;
				dollYGreenFlg = true;
			}
			else if(Session.GetBoolean("st16_item_dessindoll_i", false))
			{
				GetItem.ItemUsed("st16_item_dessindoll_i");
				doolIGreen.SetActive(true);
				dollGreenFlg = true;
				dollIGreenFlg = true;
			}
			else
			{

			}
		}
		else if(dollKGreenFlg)
		{
			GetItem.OnItemGet("st16_item_dessindoll_k", "ItemDoll_KSt16");
			GetUpScreen.OnUpScreen("ItemDoll_KSt16", true);
			doolKGreen.SetActive(false);
			dollGreenFlg = false;
			dollKGreenFlg = false;
		}
		else if(dollYGreenFlg)
		{
			GetItem.OnItemGet("st16_item_dessindoll_y", "ItemDoll_YSt16");
			GetUpScreen.OnUpScreen("ItemDoll_YSt16", true);
			doolYGreen.SetActive(false);
			dollYGreenFlg = false;
			dollGreenFlg = false;
		}
		else if(dollIGreenFlg)
		{
			GetItem.OnItemGet("st16_item_dessindoll_i", "ItemDoll_ISt16");
			GetUpScreen.OnUpScreen("ItemDoll_ISt16", true);
			doolIGreen.SetActive(false);
			dollIGreenFlg = false;
			dollGreenFlg = false;
		}

		DollCheck();
	}

	public void DollCheck()
	{
		if(dollKRedFlg && dollYYellowFlg && dollIGreenFlg)
		{
			clearLightSt16.SetActive(true);
			// The light is activated first, then its TweenAlpha plays forward so it fades in.
			clearLightSt16.GetComponent<TweenAlpha>().PlayForward();
		}
	}

	//クリア光タップ
	public void TapClearLight()
	{
		// Plays the item sound, shows the clear close-up, hides the light so it cannot be tapped
		// again, then starts the clear sequence.
		AudioController.Play("アイテムゲット");
		GetUpScreen.OnUpScreen("ClearItemSt1", true);
		clearLightSt16.SetActive(false);
		StartCoroutine(IStageClear());
	}

	//棚左タップ
	public void TapShelfLeft()
	{
		// Entering the left shelf view clears both first-open flags, so each drawer's "机" text
		// plays again on its next opening. The open flags are left unchanged.
		ClubRoomShelfLeft();
		leftTopFlg = false;
		leftUnderFlg = false;
	}

	//棚右タップ
	public void TapShelfRight()
	{
		// Same reset for the right shelf's two drawers.
		ClubRoomShelfRight();
		rightTopFlg = false;
		rightUnderFlg = false;
	}

	//棚左上タップ
	public void TapShelfLeftTop()
	{
		// Toggle pattern shared by every drawer: a closed drawer opens and queues text only on its
		// first opening since the last reset; an open drawer just closes.
		if(leftTopOpen == false)
		{
			shelfLeftTopOpen.SetActive(true);
			leftTopOpen = true;
			if(leftTopFlg == false)
			{
				AddToStartCommonTextSend("机", 0.02f, false, true);
				leftTopFlg = true;
			}
		}
		else
		{
			shelfLeftTopOpen.SetActive(false);
			leftTopOpen = false;
		}
	}

	//棚左下タップ
	public void TapShelfLeftUnder()
	{
		// Left lower drawer, same toggle as the left upper one.
		if(leftUnderOpen == false)
		{
			shelfLeftUnderOpen.SetActive(true);
			leftUnderOpen = true;
			if(leftUnderFlg == false)
			{
				AddToStartCommonTextSend("机", 0.02f, false, true);
				leftUnderFlg = true;
			}
		}
		else
		{
			shelfLeftUnderOpen.SetActive(false);
			leftUnderOpen = false;
		}
	}

	//棚右上タップ
	public void TapShelfRightTop()
	{
		// Right upper drawer, same toggle.
		if(rightTopOpen == false)
		{
			shelfRightTopOpen.SetActive(true);
			rightTopOpen = true;
			if(rightTopFlg == false)
			{
				AddToStartCommonTextSend("机", 0.02f, false, true);
				rightTopFlg = true;
			}
		}
		else
		{
			shelfRightTopOpen.SetActive(false);
			rightTopOpen = false;
		}
	}

	//棚右下タップ
	public void TapSheldRightUnder()
	{
		// Right lower drawer, same toggle.
		if(rightUnderOpen == false)
		{
			shelfRightUnderOpen.SetActive(true);
			rightUnderOpen = true;
			if(rightUnderFlg == false)
			{
				AddToStartCommonTextSend("机", 0.02f, false, true);
				rightUnderFlg = true;
			}
		}
		else
		{
			shelfRightUnderOpen.SetActive(false);
			rightUnderOpen = false;
		}
	}

	//ダイヤ左棚タップ
	public void TapDiaShelfLeft()
	{
		// Dia drawers use the same toggle, with first-open flags that stay set.
		if(diaLeftOpen == false)
		{
			diashelfleftOpen.SetActive(true);
			diaLeftOpen = true;
			if(dialeftFlg == false)
			{
				AddToStartCommonTextSend("机", 0.02f, false, true);
				dialeftFlg = true;
			}
		}
		else
		{
			diashelfleftOpen.SetActive(false);
			diaLeftOpen = false;
		}
	}

	//ダイヤ右上棚タップ
	public void TapDiaShelfRightTop()
	{
		// Dia right upper drawer, same toggle.
		if(diarightTopOpen == false)
		{
			diashelfRightTopOpen.SetActive(true);
			diarightTopOpen = true;
			if(diarightTopFlg == false)
			{
				AddToStartCommonTextSend("机", 0.02f, false, true);
				diarightTopFlg = true;
			}
		}
		else
		{
			diashelfRightTopOpen.SetActive(false);
			diarightTopOpen = false;
		}
	}

	//ダイヤ右下棚タップ
	public void TapDiaSheldRightUnder()
	{
		// Dia right lower drawer, same toggle.
		if(diarightUnderOpen == false)
		{
			diashelfRightUnderOpen.SetActive(true);
			diarightUnderOpen = true;
			if(diarightUnderFlg == false)
			{
				AddToStartCommonTextSend("机", 0.02f, false, true);
				diarightUnderFlg = true;
			}
		}
		else
		{
			diashelfRightUnderOpen.SetActive(false);
			diarightUnderOpen = false;
		}
	}

	//象左タップ
	public void TapElephantLeft()
	{
		if(elephLeftFlg == false)
		{
			// The first tap sets the left statue's flipX to true and the next sets it back to
			// false.
			elephantStatueLeft.GetComponent<SpriteRenderer>().flipX = true;
			elephLeftFlg = true;
		}
		else
		{
			elephantStatueLeft.GetComponent<SpriteRenderer>().flipX = false;
			elephLeftFlg = false;
		}
	}

	//象右タップ
	public void TapElephantRight()
	{
		if(elephRightFlg == false)
		{
			// The right statue starts the other way: the first tap sets flipX to false and the
			// second sets it to true.
			elephantStatueRight.GetComponent<SpriteRenderer>().flipX = false;
			elephRightFlg = true;
		}
		else
		{
			elephantStatueRight.GetComponent<SpriteRenderer>().flipX = true;
			elephRightFlg = false;
		}
	}
}
