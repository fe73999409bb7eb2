/*
 * Runs one stage of an escape-room game. Init sets the starting location, caches room and
 * up-screen objects, and hides the opened desk and the clear item. IFade blocks the toolbar and
 * object taps during the base fade, shows the banners, and re-enables input through IEventStrat.
 * The tap handlers form one puzzle chain: the key opens the desk, the knife from it pops the
 * balloon, the memo drops out, and a five-note piano entry reveals the clear item, whose tap runs
 * IStageClear. Items live in Session booleans keyed by item name, while shelf toggles and the
 * piano entry are fields of this component.
 */
using UnityEngine;
using System.Collections;

public class GameManager07 : BaseGameManager
{
	#region UnitySerialize（直列配置変数）

	[SerializeField]
	GameObject tutorial_start;

	#endregion


	#region GameStage（ゲーム内Objカウント変数）
	//ハート光
	GameObject heartLight;

	//ダイアの机
	GameObject deskOpen;

	//ダイアの机からナイフ
	GameObject itemKnife;

	//風船
	GameObject balloon;

	//ダイアの机から鍵
	GameObject itemKey;

	//メモit
	GameObject itemMemo;

	//Clearitem
	GameObject clearItem;

	//クラブの棚
	GameObject shelfLeftTopOpen;
	GameObject shelfLeftUnderOpen;
	GameObject shelfRightTopOpen;
	GameObject shelfRightUnderOpen;

	//ピアノ
	GameObject keyboardTapLeft;
	GameObject keyboardTapCenter;
	GameObject keyboardTapRight;

	//ダイア棚
	GameObject diashelfRightTopOpen;
	GameObject diashelfRightUnderOpen;

	/// <summary>
	/// Holds the piano keys in the order they were pressed. Only indexes 0–4 are ever written,
	/// because every write is guarded by keyboardCnt&lt;5, and KeyBoardCheck reads all five.
	/// </summary>
	string[] keyboardTap = new string[5];
	/// <summary>
	/// Set by the first DiaMove, so the opening stage text plays once per instance of this
	/// component.
	/// </summary>
	bool diaMoveFlg;

	//ピアノカウント
	int keyboardCnt;

	//クラブ棚
	bool leftTopOpen;
	bool leftUnderOpen;
	bool rightTopOpen;
	bool rightUnderOpen;

	//クラブ棚ツッコミ
	bool leftTopFlg;
	/// <summary>
	/// Each Flg marks that the shelf remark has already played. TapShelfLeft and TapShelfRight
	/// clear them, so the remark plays again after that shelf view is entered again.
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
	/// Nothing in this class clears the diamond-shelf remark flags, so each of those remarks plays
	/// once per instance.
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
		// The tap handlers use these cached fields without null checks, so these lookups must
		// finish before any handler runs.
		deskOpen=UpScreenGroup.GetUpObject("DiaShelfOpenSt7");
		itemKnife=UpScreenGroup.GetUpObject("Knife1St7");
		balloon=StageGroup.GetStageObject("St7風船");
		itemKey=StageGroup.GetStageObject("引き出し鍵St7");
		itemMemo=StageGroup.GetStageObject("メモSt7");
		clearItem=UpScreenGroup.GetUpObject("ClearItemSt7");

		//クラブ棚
		shelfLeftTopOpen=UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
		shelfLeftUnderOpen=UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
		shelfRightTopOpen=UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
		shelfRightUnderOpen=UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");

		//ピアノ
		keyboardTapLeft=UpScreenGroup.GetUpObject("KeyboardLeftPush");
		keyboardTapCenter=UpScreenGroup.GetUpObject("KeyboardCenterPush");
		keyboardTapRight=UpScreenGroup.GetUpObject("KeyboardRightPush");

		//ダイヤ棚
		diashelfRightTopOpen=UpScreenGroup.GetUpObject("DiaShelfRightTopOpen");
		diashelfRightUnderOpen=UpScreenGroup.GetUpObject("DiaShelfRightUnderOpen");

		// The opened desk and the clear item start hidden. In this class only TapUpDiaShelf and a
		// correct KeyBoardCheck show them.
		deskOpen.SetActive(false);
		clearItem.SetActive(false);

		yield return null;
	}
	
	protected override IEnumerator IFade()
	{
		//ツールバー非表示
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
		//オブジェクト非表示
		GetStageGroup.IsObjColl = true;
		
		// The toolbar and object taps stay blocked for the whole base fade, and IEventStrat
		// re-enables both afterwards.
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
		// Waits until the clear text has finished and been closed before locking the toolbar and
		// both close buttons. GetStageClear then starts its event with no way for the player to
		// dismiss the screen.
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

		// Opening one of this stage's three items from the item box replays its description text
		// after the base behaviour. Any other item gets only the base behaviour.
		if(itembox.ItemName=="st7_item_key")
		{
			AddToStartStageTextSend("鍵",0.02f,false,isCloseWaitInputable: true);
		}
		if(itembox.ItemName=="st7_item_knife")
		{
			AddToStartStageTextSend("ナイフ",0.02f,false,isCloseWaitInputable: true);
		}
		if(itembox.ItemName=="st7_item_memo")
		{
			AddToStartStageTextSend("メモ",0.02f,false,isCloseWaitInputable: true);
		}
	}
	public void HeartRoomMove()
	{
		base.HeartRoomMove();
		heartLight.SetActive(false);
	}
	public void DiaMove()
	{
		DiamondRoomMove();
		// The room move happens on every call, but the opening text plays only on the first.
		if(!diaMoveFlg)
		{
			AddToStartStageTextSend("ステージ開始イベント",0.02f,false,isCloseWaitInputable: true);
			diaMoveFlg=true;
		}
	}
	public void TapDiaKey()
	{
		GetItem.OnItemGet("st7_item_key","ItemKeySt7",true);
		GetUpScreen.OnUpScreen("ItemKeySt7",true);
		// Hiding the room key removes its tap target once the key has been granted.
		itemKey.SetActive(false);
		AddToStartStageTextSend("鍵",0.02f,false,isCloseWaitInputable: true);
	}
	public void TapDiaShelfSt7()
	{
		GetUpScreen.OnUpScreen("DiaShelfSt7",true);
	}
	public void TapDiaShelfLeft()
	{
		GetUpScreen.OnUpScreen("DiaShelfCloseSt7",true);
	}
	public void TapUpDiaShelf()
	{
		// Does nothing, with no message, unless the key's Session flag is true. When it is true,
		// the key is marked used and the opened desk appears.
		if(Session.GetBoolean("st7_item_key",false))
		{
			GetItem.ItemUsed("st7_item_key");
			AudioController.Play("鍵を開ける音");
			deskOpen.SetActive(true);
		}
	}
	public void TapKnife()
	{
		// A separate Session flag records the knife pickup, so the knife is granted at most once
		// even if the tap target is hit again.
		if(!Session.GetBoolean("ナイフゲット",false))
		{
			GetItem.OnItemGet("st7_item_knife","ItemKnifeSt7",true);
			GetUpScreen.OnUpScreen("ItemKnifeSt7",true);
			AddToStartStageTextSend("ナイフ",0.02f,false,isCloseWaitInputable: true);
			itemKnife.SetActive(false);
			Session.SetBoolean("ナイフゲット",true);
		}
	}
	public void TapBalloon()
	{
		// With the knife held, the balloon pops and the memo drops. Without the knife, only the
		// balloon text plays.
		if(Session.GetBoolean("st7_item_knife",false))
		{
			AudioController.Play("st7風船が割れる");
			GetItem.ItemUsed("st7_item_knife");
			balloon.SetActive(false);
			itemMemo.SetActive(true);
			itemMemo.GetComponent<TweenPosition>().PlayForward();
			// The memo's collider stays off while its tween plays, so the memo cannot be taken in
			// mid-move. MemoTweenEnd turns the collider back on.
			itemMemo.GetComponent<Collider2D>().enabled=false;
		}
		else
		{
			AddToStartStageTextSend("風船",0.02f,false,isCloseWaitInputable: true);
		}
	}
	public void MemoTweenEnd()
	{
		itemMemo.GetComponent<Collider2D>().enabled=true;
	}
	public void TapMemo()
	{
		GetItem.OnItemGet("st7_item_memo","ItemMemoSt7",true);
		GetUpScreen.OnUpScreen("ItemMemoSt7",true);
		itemMemo.SetActive(false);
		AddToStartStageTextSend("メモ",0.02f,false,isCloseWaitInputable: true);
	}
	public void TapPiano()
	{
		GetUpScreen.OnUpScreen("DiaPianoSt7",true);
		AddToStartStageTextSend("ピアノ",0.02f,false,isCloseWaitInputable: true);
	}
	public void TapKeyboardLeft()
	{
		AudioController.Play("ピアノド");
		keyboardTapLeft.SetActive(true);

		// A press after the fifth still sounds and lights its key but is not recorded.
		if(keyboardCnt<5)
		{
			keyboardTap[keyboardCnt]="左";
			keyboardCnt++;
		}
	}
	public void ReleaseKeyboardLeft()
	{
		keyboardTapLeft.SetActive(false);
		// The check runs on release rather than on press, so the lit key is hidden first. For
		// example, after four recorded taps, the fifth tap sets keyboardCnt to 5 and its release
		// runs KeyBoardCheck.
		if(keyboardCnt==5)
		{
			KeyBoardCheck();
		}
	}
	public void TapKeyboardCenter()
	{
		AudioController.Play("ピアノレ");
		keyboardTapCenter.SetActive(true);
		
		if(keyboardCnt<5)
		{
			keyboardTap[keyboardCnt]="中";
			keyboardCnt++;
		}
	}
	public void ReleaseKeyboardCenter()
	{
		keyboardTapCenter.SetActive(false);
		if(keyboardCnt==5)
		{
			KeyBoardCheck();
		}
	}
	public void TapKeyboardRight()
	{
		AudioController.Play("ピアノミ");
		keyboardTapRight.SetActive(true);
		
		if(keyboardCnt<5)
		{
			keyboardTap[keyboardCnt]="右";
			keyboardCnt++;
		}
	}
	public void ReleaseKeyboardRight()
	{
		keyboardTapRight.SetActive(false);
		if(keyboardCnt==5)
		{
			KeyBoardCheck();
		}
	}
	public void KeyBoardCheck()
	{
		// Accepts only the order right, left, centre, left, centre. A wrong entry resets
		// keyboardCnt to 0, so the next five taps overwrite the array. A correct entry leaves the
		// count at 5, so each later key release runs this check again and replays the fade.
		if(keyboardTap[0]=="右"&&keyboardTap[1]=="左"&&keyboardTap[2]=="中"&&keyboardTap[3]=="左"&&keyboardTap[4]=="中")
		{
			clearItem.SetActive(true);
			clearItem.GetComponent<TweenAlpha>().PlayForward();
		}
		else
		{
			AddToStartCommonTextSend("テンキー入力間違い",0.02f,false,isCloseWaitInputable: true);
			keyboardCnt=0;
		}
	}
	public void TapClearItem()
	{
		AudioController.Play("アイテムゲット");
		GetUpScreen.OnUpScreen("ClearLightSt7",true);
		// IStageClear runs as a coroutine, so this method returns at once.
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

	//ダイヤ棚

	public void TapDiaShelfRightTop()
	{
		// Works the same way as the club drawers, but its remark flag is never cleared.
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
