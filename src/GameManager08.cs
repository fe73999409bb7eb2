/*
 * Runs another escape-room stage on the same base. Init sets the starting location and caches
 * objects, and IFade blocks input through the fade, shows the banners, then re-enables input
 * through IEventStrat. Three bear buttons each step a counter through seven colours. TenkeyCheck
 * opens the diamond shelf only when the counters stand at 2, 5 and 6. The horn taken from the
 * shelf and used on the left statue fades in the clear light, whose tap runs IStageClear. Shelf
 * drawer toggles and their one-time remarks are kept in fields of this component.
 */
using UnityEngine;
using System.Collections;

public class GameManager08 : BaseGameManager
{
	#region UnitySerialize（直列配置変数）
	[SerializeField]
	GameObject tutorial_start;
	#endregion

	#region GameStage（ゲーム内Objカウント変数）
	//ハート光
	GameObject heartLight;
	
	//テンキー熊
	GameObject bigBearBtn;
	GameObject midBearBtn;
	GameObject minBearBtn;

	//棚のラッパ
	GameObject shelfVuvuzela;

	//石像ラッパ
	GameObject statueVuvuzela;

	//光る
	GameObject clearLight;

	//クローゼット
	GameObject shelfOpen;

	//クラブの棚
	GameObject shelfLeftTopOpen;
	GameObject shelfLeftUnderOpen;
	GameObject shelfRightTopOpen;
	GameObject shelfRightUnderOpen;

	//diaShelf
	GameObject diashelfRightTopOpen;
	GameObject diashelfRightUnderOpen;

	//クマカウント
	int bigCnt;
	/// <summary>
	/// Each counter is the index of the colour its button will show next, in the range 0–6. After a
	/// press it equals the shown colour's index plus one, except that it wraps to 0 once white is
	/// shown.
	/// </summary>
	int midCnt;
	int minCnt;

	//クラブ棚
	bool leftTopOpen;
	bool leftUnderOpen;
	bool rightTopOpen;
	bool rightUnderOpen;

	//クラブ棚ツッコミ
	bool leftTopFlg;
	/// <summary>
	/// A set flag means that drawer's remark has played. TapShelfLeft and TapShelfRight clear the
	/// flags.
	/// </summary>
	bool leftUnderFlg;
	bool rightTopFlg;
	bool rightUnderFlg;

	//ダイヤ棚
	bool diarightTopOpen;
	bool diarightUnderOpen;

	//ダイヤ棚ツッコミ
	bool diarightTopFlg;
	/// <summary>
	/// Nothing in this class clears these two flags, so each diamond-drawer remark plays once per
	/// instance.
	/// </summary>
	bool diarightUnderFlg;

	#endregion

	[ContextMenu("Cache")]
	private void Cache()
	{
		base.Cache();
	}

	protected override IEnumerator Init()
	{
		GetStageGroup.SetLocation("エントランス");

		GetStageGroup.ActiveStage("白い扉");
		
		//Clear初期化
		heartLight=StageGroup.GetStageObject("ハート光");
		// The three tinted bear buttons, whose colour is set directly on their UI2DSprite.
		bigBearBtn=UpScreenGroup.GetUpObject("TenkeyBearMaxSt8");
		midBearBtn=UpScreenGroup.GetUpObject("TenkeyBearMidSt8");
		minBearBtn=UpScreenGroup.GetUpObject("TenkeyBearMinSt8");
		shelfVuvuzela=UpScreenGroup.GetUpObject("VuvuzelaSt8");
		statueVuvuzela=StageGroup.GetStageObject("石像左ブブセラ");
		clearLight=StageGroup.GetStageObject("クリアアイテムSt8");
		shelfOpen=UpScreenGroup.GetUpObject("DiaShelfOpenSt8");

		//棚
		shelfLeftTopOpen=UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
		shelfLeftUnderOpen=UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
		shelfRightTopOpen=UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
		shelfRightUnderOpen=UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");

		//ダイヤ棚
		diashelfRightTopOpen=UpScreenGroup.GetUpObject("DiaShelfRightTopOpen");
		diashelfRightUnderOpen=UpScreenGroup.GetUpObject("DiaShelfRightUnderOpen");

		yield return null;
	}
	
	protected override IEnumerator IFade()
	{
		//ツールバー非表示
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
		//オブジェクト非表示
		GetStageGroup.IsObjColl = true;
		
		// The toolbar and object taps stay blocked for the whole base fade.
		yield return StartCoroutine(base.IFade());

		// AdManager.Instance can be null, so each ad call is guarded.
		if(AdManager.Instance!=null)
		{
			AdManager.Instance.BannerShow("上段バナー");
			AdManager.Instance.BannerShow("下段バナー");
		}

		if (AdManager.Instance != null)
		{
			AdManager.Instance.IconHide();
		}
		
		yield return StartCoroutine(IEventStrat());
	}

	IEnumerator IEventStrat()
	{
		//ツールバー表示
		GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
		//オブジェクト表示
		GetStageGroup.IsObjColl = false;

		yield return null;
	}

	IEnumerator IStageClear()
	{
		// Waits for the clear text to finish and close, then locks the toolbar and close buttons
		// before the clear event starts.
		yield return StartCoroutine(GetStageTextSend("ステージクリア",0.02f,true,isCloseWaitInputable: true));
		
		//ツールバー非表示
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
		//クローズボタン無効
		GetTextWindow.IsCloseButtonActive=false;
		GetUpScreen.IsCloseButton=false;
		
		GetStageClear.EventStart();
	}
	
	protected override void SetText()
	{

	}
	
	public override void OnStageMoveed()
	{
		base.OnStageMoveed ();
	}

	public override void ItemUpScreen(ItemBox itembox)
	{
		base.ItemUpScreen (itembox);
		
		// Opening the horn from the item box replays its text after the base behaviour.
		if(itembox.ItemName=="st8_item_vuvuzela")
		{
			AddToStartStageTextSend("ラッパ",0.02f,false,isCloseWaitInputable: true);
		}
	}
	public void HeartRoomMove()
	{
		base.HeartRoomMove();
		heartLight.SetActive(false);
	}
	public void TapBrownBear()
	{
		AddToStartStageTextSend("大きいクマのぬいぐるみ",0.02f,false,isCloseWaitInputable: true);
	}
	public void TapPurpleBear()
	{
		AddToStartStageTextSend("青帽子の小さいクマのぬいぐるみ",0.02f,false,isCloseWaitInputable: true);
	}
	public void TapGreenBear()
	{
		AddToStartStageTextSend("ピンク帽子のクマ",0.02f,false,isCloseWaitInputable: true);
	}
	public void TapDiaShelfLeft()
	{
		GetUpScreen.OnUpScreen("DiaShelfCloseSt8",true);
	}
	public void TapTebkey()
	{
		// Closes any open copy of the tenkey up-screen before opening it again.
		GetUpScreen.SelectUpScreenClose("BearTenkeySt8");
		GetUpScreen.OnUpScreen("BearTenkeySt8",true);
		AddToStartStageTextSend("テンキー",0.02f,false,isCloseWaitInputable: true);
	}
	/// <summary>
	/// 「大」ボタンおした時の光カラー変化
	///0 red		
	///1 black
	///2 green
	///3 rellow
	///4 pink
	///5 blue
	///6 white
	/// </summary>
	public void TapBigBearButton()
	{
		AudioController.Play("テンキー音");
		// Each press sets the colour for the current counter value, then advances the counter. For
		// example, starting from 0, three presses show red, black and green and leave bigCnt at 3.
		// The seventh press shows white and wraps the counter to 0.
		switch(bigCnt)
		{
			//red
		case 0:
			bigBearBtn.GetComponent<UI2DSprite>().color=new Color(1.0f,0.0f,0);
			bigCnt=bigCnt+1;
			break;
			//Black
		case 1:
			bigBearBtn.GetComponent<UI2DSprite>().color=new Color(0.0f,0.0f,0.0f);
			bigCnt=bigCnt+1;
			break;
			//Green
		case 2:
			bigBearBtn.GetComponent<UI2DSprite>().color=new Color(0.0f,1.0f,0.0f);
			bigCnt=bigCnt+1;
			break;
			//rellow
		case 3:
			bigBearBtn.GetComponent<UI2DSprite>().color=new Color(1.0f,1.0f,0.0f);
			bigCnt=bigCnt+1;
			break;
			//pink
		case 4:
			bigBearBtn.GetComponent<UI2DSprite>().color=new Color(1.0f,0.0f,0.5f);
			bigCnt=bigCnt+1;
			break;
			//blue
		case 5:
			bigBearBtn.GetComponent<UI2DSprite>().color=new Color(0.0f,0.0f,1.0f);
			bigCnt=bigCnt+1;
			break;
			//white
		case 6:
			bigBearBtn.GetComponent<UI2DSprite>().color=new Color(1.0f,1.0f,1.0f);
			bigCnt=0;
			break;
		}
	}
	/// <summary>
	/// 「中」ボタンおした時の光カラー変化
	///0 red		
	///1 black
	///2 green
	///3 rellow
	///4 pink
	///5 blue
	///6 white
	/// </summary>
	public void TapMidBearButton()
	{
		AudioController.Play("テンキー音");
		// Uses its own counter, so the three buttons cycle independently of each other.
		switch(midCnt)
		{
			//red
		case 0:
			midBearBtn.GetComponent<UI2DSprite>().color=new Color(1.0f,0.0f,0);
			midCnt=midCnt+1;
			break;
			//Black
		case 1:
			midBearBtn.GetComponent<UI2DSprite>().color=new Color(0.0f,0.0f,0.0f);
			midCnt=midCnt+1;
			break;
			//Green
		case 2:
			midBearBtn.GetComponent<UI2DSprite>().color=new Color(0.0f,1.0f,0.0f);
			midCnt=midCnt+1;
			break;
			//rellow
		case 3:
			midBearBtn.GetComponent<UI2DSprite>().color=new Color(1.0f,1.0f,0.0f);
			midCnt=midCnt+1;
			break;
			//pink
		case 4:
			midBearBtn.GetComponent<UI2DSprite>().color=new Color(1.0f,0.0f,0.5f);
			midCnt=midCnt+1;
			break;
			//blue
		case 5:
			midBearBtn.GetComponent<UI2DSprite>().color=new Color(0.0f,0.0f,1.0f);
			midCnt=midCnt+1;
			break;
			//white
		case 6:
			midBearBtn.GetComponent<UI2DSprite>().color=new Color(1.0f,1.0f,1.0f);
			midCnt=0;
			break;
		}
	}
	/// <summary>
	/// 「小」ボタンおした時の光カラー変化
	///0 red		
	///1 black
	///2 green
	///3 rellow
	///4 pink
	///5 blue
	///6 white
	/// </summary>
	public void TapMinBearButton()
	{
		AudioController.Play("テンキー音");
		// Follows the same cycle as the other two buttons, on minCnt.
		switch(minCnt)
		{
			//red
		case 0:
			minBearBtn.GetComponent<UI2DSprite>().color=new Color(1.0f,0.0f,0);
			minCnt=minCnt+1;
			break;
			//Black
		case 1:
			minBearBtn.GetComponent<UI2DSprite>().color=new Color(0.0f,0.0f,0.0f);
			minCnt=minCnt+1;
			break;
			//Green
		case 2:
			minBearBtn.GetComponent<UI2DSprite>().color=new Color(0.0f,1.0f,0.0f);
			minCnt=minCnt+1;
			break;
			//rellow
		case 3:
			minBearBtn.GetComponent<UI2DSprite>().color=new Color(1.0f,1.0f,0.0f);
			minCnt=minCnt+1;
			break;
			//pink
		case 4:
			minBearBtn.GetComponent<UI2DSprite>().color=new Color(1.0f,0.0f,0.5f);
			minCnt=minCnt+1;
			break;
			//blue
		case 5:
			minBearBtn.GetComponent<UI2DSprite>().color=new Color(0.0f,0.0f,1.0f);
			minCnt=minCnt+1;
			break;
			//white
		case 6:
			minBearBtn.GetComponent<UI2DSprite>().color=new Color(1.0f,1.0f,1.0f);
			minCnt=0;
			break;
		}
	}
	public void TenkeyCheck()
	{
		AudioController.Play("テンキー音");
		// Compares the counters, not the colours. bigCnt 2 means black is showing, midCnt 5 means
		// pink and minCnt 6 means blue, as traced through the switch cases. Neither outcome resets
		// the counters, so a wrong entry is corrected by pressing onward around the cycle.
		if(bigCnt==2&&midCnt==5&&minCnt==6)
		{
			shelfOpen.SetActive(true);
			// Reopens the closed-shelf up-screen after shelfOpen is made active, first closing any
			// copy already open.
			GetUpScreen.SelectUpScreenClose("DiaShelfCloseSt8");
			GetUpScreen.OnUpScreen("DiaShelfCloseSt8",true);
		}
		else
		{
			AddToStartCommonTextSend("テンキー入力間違い",0.02f,false,isCloseWaitInputable: true);
		}
	}	
	public void TapVuvuzela()
	{
		GetItem.OnItemGet("st8_item_vuvuzela","ItemVuvuzelaSt8",true);
		GetUpScreen.SelectUpScreenClose("ItemVuvuzelaSt8");
		GetUpScreen.OnUpScreen("ItemVuvuzelaSt8",true);
		// Hiding the shelf horn removes its tap target once the item has been granted.
		shelfVuvuzela.SetActive(false);
		AddToStartStageTextSend("ラッパ",0.02f,false,isCloseWaitInputable: true);
	}
	public void TapDiaStatueLeft()
	{
		// With the horn held, it is marked used, shown on the statue, and the clear light fades
		// in. Otherwise the base DiaStatue handler runs.
		if(Session.GetBoolean("st8_item_vuvuzela",false))
		{
			GetItem.ItemUsed("st8_item_vuvuzela");
			statueVuvuzela.SetActive(true);
			clearLight.SetActive(true);
			clearLight.GetComponent<TweenAlpha>().PlayForward();
		}
		else
		{
			DiaStatue();
		}
	}
	public void TapClearLight()
	{
		AudioController.Play("アイテムゲット");
		GetUpScreen.OnUpScreen("ClearLightSt7",true);
		// Hides the light so it cannot be tapped again while IStageClear runs in the background.
		clearLight.SetActive(false);
		StartCoroutine(IStageClear());
	}
	public void TapShelfLeft()
	{
		ClubRoomShelfLeft();
		// Clearing these flags lets each left drawer's remark play again the next time it is
		// opened.
		leftTopFlg=false;
		leftUnderFlg=false;
	}
	public void TapShelfRight()
	{
		ClubRoomShelfRight();
		rightTopFlg=false;
		rightUnderFlg=false;
	}
	public void TapShelfLeftTop()
	{
		// Each tap toggles the drawer. The remark plays only on the first opening since the flags
		// were last cleared.
		if(!leftTopOpen)
		{
			shelfLeftTopOpen.SetActive(true);
			leftTopOpen=true;
			if(!leftTopFlg)
			{
				AddToStartCommonTextSend("机",0.02f,false,isCloseWaitInputable: true);
				leftTopFlg=true;
			}
		}
		else
		{
			shelfLeftTopOpen.SetActive(false);
			leftTopOpen=false;
		}
	}
	public void TapShelfLeftUnder()
	{
		if(!leftUnderOpen)
		{
			shelfLeftUnderOpen.SetActive(true);
			leftUnderOpen=true;
			if(!leftUnderFlg)
			{
				AddToStartCommonTextSend("机",0.02f,false,isCloseWaitInputable: true);
				leftUnderFlg=true;
			}
		}
		else
		{
			shelfLeftUnderOpen.SetActive(false);
			leftUnderOpen=false;
		}
	}
	public void TapShelfRightTop()
	{
		if(!rightTopOpen)
		{
			shelfRightTopOpen.SetActive(true);
			rightTopOpen=true;
			if(!rightTopFlg)
			{
				AddToStartCommonTextSend("机",0.02f,false,isCloseWaitInputable: true);
				rightTopFlg=true;
			}
		}
		else
		{
			shelfRightTopOpen.SetActive(false);
			rightTopOpen=false;
		}
	}
	public void TapSheldRightUnder()
	{
		if(!rightUnderOpen)
		{
			shelfRightUnderOpen.SetActive(true);
			rightUnderOpen=true;
			if(!rightUnderFlg)
			{
				AddToStartCommonTextSend("机",0.02f,false,isCloseWaitInputable: true);
				rightUnderFlg=true;
			}
		}
		else
		{
			shelfRightUnderOpen.SetActive(false);
			rightUnderOpen=false;
		}
	}

	public void TapDiaShelfSt8()
	{
		GetUpScreen.OnUpScreen("DiaShelfSt8",true);
		// Opening this up-screen always plays the common text, not only the first time.
		AddToStartCommonTextSend("オブジェクトアップ時",0.02f,false,isCloseWaitInputable: true);
	}
	
	public void TapDiaShelfRightTop()
	{
		// Uses the same toggle as the club drawers, but its flag is never cleared, so the remark
		// plays once.
		if(!diarightTopOpen)
		{
			diashelfRightTopOpen.SetActive(true);
			diarightTopOpen=true;
			if(!diarightTopFlg)
			{
				AddToStartCommonTextSend("机",0.02f,false,isCloseWaitInputable: true);
				diarightTopFlg=true;
			}
		}
		else
		{
			diashelfRightTopOpen.SetActive(false);
			diarightTopOpen=false;
		}
	}
	public void TapDiaSheldRightUnder()
	{
		if(!diarightUnderOpen)
		{
			diashelfRightUnderOpen.SetActive(true);
			diarightUnderOpen=true;
			if(!diarightUnderFlg)
			{
				AddToStartCommonTextSend("机",0.02f,false,isCloseWaitInputable: true);
				diarightUnderFlg=true;
			}
		}
		else
		{
			diashelfRightUnderOpen.SetActive(false);
			diarightUnderOpen=false;
		}
	}
}
