/*
 * Runs one escape-room stage. Init looks up the scene objects by name and sets their starting
 * visibility. IFade keeps input blocked through the base fade, then shows ads and gives control
 * back to the player. The public Tap methods respond to taps by opening up-screens, queuing text
 * and giving or using items. Progress that other handlers read is kept in Session booleans (nose
 * fitted, keypad solved) and in PlayerPrefs for the collection item, while keypad counters and
 * shelf toggles live in fields. Init must finish before any handler runs, because the handlers use
 * the objects it fills in.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameManager05 : BaseGameManager 				// GameManager継承のメインクラス
{
	// チュートリアルのゲームオブジェクト　メソッド再生
	[SerializeField] private GameObject tutorial_start = null;

	//*********************************************
	// ゲームオブジェクト
	private GameObject clubLight = null;

	private GameObject itemNose = null;
	private GameObject notNosePierrot = null;
	private GameObject onNosePierrot = null;

	/// <summary>
	/// Five objects per keypad colour, one for each displayed digit state. The colour's tap handler
	/// hides the object at its counter's index and shows the next one, so the visible object always
	/// follows the counter.
	/// </summary>
	private GameObject purpleBtn1 = null;
	private GameObject purpleBtn2 = null;
	private GameObject purpleBtn3 = null;
	private GameObject purpleBtn4 = null;
	private GameObject purpleBtn5 = null;
	private GameObject redBtn1 = null;
	private GameObject redBtn2 = null;
	private GameObject redBtn3 = null;
	private GameObject redBtn4 = null;
	private GameObject redBtn5 = null;
	private GameObject yellowBtn1 = null;
	private GameObject yellowBtn2 = null;
	private GameObject yellowBtn3 = null;
	private GameObject yellowBtn4 = null;
	private GameObject yellowBtn5 = null;

	/// <summary>
	/// Open-state objects for the shelf drawers, shown and hidden by the shelf tap handlers.
	/// </summary>
	private GameObject shelfOpen = null;
	private GameObject shelfLeftTopOpen = null;
	private GameObject shelfLeftUnderOpen = null;
	private GameObject shelfRightTopOpen = null;
	private GameObject shelfRightUnderOpen = null;

	private GameObject collectionItem = null;

	//*********************************************
	// カウントするオブジェクト
	private int purpleCnt = 0;
	/// <summary>
	/// Like purpleCnt, each counter runs 0 to 4 and wraps back to 0, matching the active button
	/// object of its colour.
	/// </summary>
	private int redCnt = 0;
	private int yellowCnt = 0;
	/// <summary>
	/// Each flag mirrors whether the matching drawer's open object is currently shown; every tap on
	/// that drawer flips it.
	/// </summary>
	private bool leftTopOpen = false;
	private bool leftUnderOpen = false;
	private bool rightTopOpen = false;
	private	bool rightUnderOpen = false;

	/// <summary>
	/// Each flag records whether the desk line has already been queued since its shelf up-screen
	/// was last entered; TapClubShelfLeft and TapShelfRight reset them.
	/// </summary>
	private bool leftTopFlg = false;
	private bool leftUnderFlg = false;
	private bool rightTopFlg = false;
	private bool rightUnderFlg = false;

	//*********************************************
	// 使用メソッド・コルーチン
	[ContextMenu("Cache")]
	// オブジェクト内の必要なコンポーネントを纏めて取得
	private void Cache()
	{
		// Only forwards to the base; the ContextMenu attribute lets it be run from the editor's
		// context menu.
		base.Cache();
	}

	// 初回シーン読み込み時の設定
	protected override IEnumerator Init()
	{
		// 現在居場所とアクティブにするステージ名をセットする
		GetStageGroup.SetLocation("エントランス");
		GetStageGroup.ActiveStage("白い扉");

		// ゲームオブジェクトの取得
		// StageGroup
		clubLight = StageGroup.GetStageObject("クラブ光");
		// UpScreenGroup
		itemNose = UpScreenGroup.GetUpObject("NoseSt5");
		// The two pierrot objects are alternatives. Init shows the noseless one, and TapUpPierrot
		// swaps them once the nose is fitted.
		notNosePierrot = StageGroup.GetStageObject("人形1St5");
		onNosePierrot = StageGroup.GetStageObject("人形2St5");
		purpleBtn1 = UpScreenGroup.GetUpObject("Tenkey1Btn1");
		purpleBtn2 = UpScreenGroup.GetUpObject("Tenkey1Btn2");
		purpleBtn3 = UpScreenGroup.GetUpObject("Tenkey1Btn3");
		purpleBtn4 = UpScreenGroup.GetUpObject("Tenkey1Btn4");
		purpleBtn5 = UpScreenGroup.GetUpObject("Tenkey1Btn5");
		redBtn1 = UpScreenGroup.GetUpObject("Tenkey2Btn1");
		redBtn2 = UpScreenGroup.GetUpObject("Tenkey2Btn2");
		redBtn3 = UpScreenGroup.GetUpObject("Tenkey2Btn3");
		redBtn4 = UpScreenGroup.GetUpObject("Tenkey2Btn4");
		redBtn5 = UpScreenGroup.GetUpObject("Tenkey2Btn5");
		yellowBtn1 = UpScreenGroup.GetUpObject("Tenkey3Btn1");
		yellowBtn2 = UpScreenGroup.GetUpObject("Tenkey3Btn2");
		yellowBtn3 = UpScreenGroup.GetUpObject("Tenkey3Btn3");
		yellowBtn4 = UpScreenGroup.GetUpObject("Tenkey3Btn4");
		yellowBtn5 = UpScreenGroup.GetUpObject("Tenkey3Btn5");
		// The top-left open drawer object is kept in shelfOpen; TapTenkeyOkButton and
		// TapShelfLeftTop toggle it.
		shelfOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeftSt5");
		shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeftSt5");
		shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
		shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");
		collectionItem = UpScreenGroup.GetUpObject("CollectionSt5");

		// ゲームオブジェクトの初期化
		itemNose.SetActive(true);
		// Starting state: nose pickup visible and pierrot without a nose.
		notNosePierrot.SetActive(true);
		onNosePierrot.SetActive(false);

		// Yielding once makes Init a coroutine that ends on the next frame.
		yield return null;
	}

	// フェードイン
	protected override IEnumerator IFade()
	{
		// ツールバー非アクティブ
		GetUI.GetToolBar.IsToolBarInActive (ToolBar.Type.Bottom);
		// クリックフィルターをアクティブにする
		GetStageGroup.IsObjColl = true;

		// Toolbar hidden and click filter on stay in force for the whole base fade. Only after it
		// completes are ads shown and input restored.
		yield return StartCoroutine (base.IFade ());

		// Ads and the icon are skipped entirely when no AdManager instance exists.
		if (AdManager.Instance != null) {
			// 広告表示
			AdManager.Instance.BannerShow ("上段バナー");
			AdManager.Instance.BannerShow ("下段バナー");
		}

		// アイコン非表示
		if (AdManager.Instance != null) {
			AdManager.Instance.IconHide ();
		}

		// 会話イベント再生
		yield return StartCoroutine (I会話イベント再生());
	}

	// 会話イベント再生
	private IEnumerator I会話イベント再生()
	{
		// ツールバーをアクティブ
		GetUI.GetToolBar.IsToolBarActive (ToolBar.Type.Bottom);
		// クリックフィルターを非アクティブにする
		GetStageGroup.IsObjColl = false;

		// Undoes the two settings IFade made before the fade, handing control to the player.
		yield return null;
	}

	//****************************************
	// ステージクリア演出
	private IEnumerator IStageClear()
	{
		// ステージクリア
		yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f, true));

		// ツールバー、テキストウィンドウ、アップ画面の特定の操作不能
		GetUI.GetToolBar.IsToolBarInActive (ToolBar.Type.Bottom);
		// These run only after the clear text has finished. Disabling the close buttons keeps the
		// player from dismissing anything before the clear event starts.
		GetTextWindow.IsCloseButtonActive = false;
		GetUpScreen.IsCloseButton = false;
		GetStageClear.EventStart(null);
	}

	//*******************************************
	// セリフをセットするスクリプト
	protected override void SetText()
	{

	}

	//***********************************************
	// SNRoomManagerのステージ移動スクリプトが完了したときに読み込まれるスクリプト
	public override void OnStageMoveed()
	{
		// Adds nothing to the base behaviour.
		base.OnStageMoveed();
	}

	//**********************************
	// SNItemBoxで使用 アップ画面読み込み時スクリプト
	// アイテム取得
	public override void ItemUpScreen(ItemBox itembox)
	{
		base.ItemUpScreen(itembox);

		// Only the nose item gets an extra line of stage text; every other item gets just the base
		// behaviour.
		if(itembox.ItemName == "st5_item_pierrot_nose")
		{
			AddToStartStageTextSend("赤鼻",0.02f,false);
		}
	}

	//*******************************************
	// 部屋移動スクリプト
	// クラブルームに移動
	public void ClubMove()
	{
		// After the room move, the club light stage object is hidden.
		ClubRoomMove ();
		clubLight.SetActive (false);
	}

	//***********************************************
	// クリックイベント
	public void TapHeartWindowSt5Back()
	{ 
		// Closes and reopens the same up-screen and queues the window text; TapHeartWindowSt5 does
		// the same without text.
		GetUpScreen.SelectUpScreenClose ("HeartWindowCloseSt5");
		GetUpScreen.OnUpScreen("HeartWindowCloseSt5", true);

		AddToStartCommonTextSend ("窓アップ画面", 0.02f, false);
	}

	public void TapHeartWindowSt5()
	{ 
		GetUpScreen.SelectUpScreenClose ("HeartWindowCloseSt5");
		GetUpScreen.OnUpScreen("HeartWindowCloseSt5", true);
	}

	public void TapHeartWindowOpenSt5()
	{ 
		GetUpScreen.SelectUpScreenClose ("HeartWindowOpenSt5");
		GetUpScreen.OnUpScreen("HeartWindowOpenSt5", true);
	}

	// 赤鼻アイテムをゲット
	public void TapItemNose()
	{
		// Gives the nose item, shows its up-screen, then hides the pickup object so it cannot be
		// taken twice.
		GetItem.OnItemGet("st5_item_pierrot_nose", "ItemNoseSt5", true);
		GetUpScreen.SelectUpScreenClose ("ItemNoseSt5");
		GetUpScreen.OnUpScreen("ItemNoseSt5", true);

		AddToStartStageTextSend("赤鼻", 0.02f, false);
		itemNose.SetActive (false);
	}

	// ピエロアップ画面
	public void TapClubPierrot()
	{ 
		// "鼻つけた" is set by TapUpPierrot, so the pierrot up-screen shown depends on whether the
		// nose was fitted.
		if (Session.GetBoolean ("鼻つけた", false) == false){
			GetUpScreen.OnUpScreen("NotNosePierrotSt5", true);
			AddToStartStageTextSend("ピエロ", 0.02f, false);

		}else{
			GetUpScreen.OnUpScreen("OnNosePierrotSt5", true);
			AddToStartStageTextSend("鼻付きピエロ", 0.02f, false);
		}
	}

	// ピエロアップ画面 赤鼻使用
	public void TapUpPierrot()
	{ 
		// Acts only when the nose is not yet fitted and the Session flag under the nose's item
		// name is true, the same name TapItemNose passes to OnItemGet. On success it uses the
		// item, records the fit and swaps the stage pierrot objects.
		if(Session.GetBoolean("鼻つけた",false) == false){
			if(Session.GetBoolean("st5_item_pierrot_nose",false) == true)
			{
				GetItem.ItemUsed("st5_item_pierrot_nose");
				GetUpScreen.SelectUpScreenClose ("OnNosePierrotSt5");
				GetUpScreen.OnUpScreen ("OnNosePierrotSt5", true);
				AddToStartStageTextSend ("鼻をはめる", 0.02f, false);
				Session.SetBoolean ("鼻つけた", true);
				notNosePierrot.SetActive (false);
				onNosePierrot.SetActive(true);
			}
		}
	}

	// 左側クラブ家具アップ画面
	public void TapClubShelfLeft()
	{ 
		// Clearing both left flags lets the desk line play again on this visit to the shelf.
		GetUpScreen.OnUpScreen("ClubShelfLeftSt5", true);

		leftTopFlg = false;
		leftUnderFlg = false;
	}

	// テンキークリック
	public void TapTenkey()
	{
		// Closes and reopens the keypad up-screen, then queues the keypad text.
		GetUpScreen.SelectUpScreenClose ("TenkeySt5");
		GetUpScreen.OnUpScreen("TenkeySt5", true);

		AddToStartStageTextSend ("テンキー", 0.02f, false);
	}

	// テンキーの紫ボタン
	public void TapTenkeyPurpleButton()
	{
		AudioController.Play ("テンキー音");
		// Each tap advances purpleCnt by one and swaps the visible button; at 4 it wraps to 0 and
		// shows purpleBtn1 again. For example, three taps from the start leave purpleCnt at 3 with
		// purpleBtn4 visible.
		switch(purpleCnt){
		case 0 :
			purpleBtn1.SetActive (false);
			purpleBtn2.SetActive (true);
			purpleCnt++;
			break;
		case 1 :
			purpleBtn2.SetActive (false);
			purpleBtn3.SetActive(true);
			purpleCnt++;
			break;
		case 2 :
			purpleBtn3.SetActive (false);
			purpleBtn4.SetActive(true);
			purpleCnt++;
			break;
		case 3 :
			purpleBtn4.SetActive (false);
			purpleBtn5.SetActive(true);
			purpleCnt++;
			break;
		case 4 :
			purpleBtn5.SetActive (false);
			purpleBtn1.SetActive(true);
			purpleCnt = 0;
			break;
		}
	}

	// テンキーの赤ボタン
	public void TapTenkeyRedButton()
	{
		AudioController.Play ("テンキー音");
		// Same cycle as the purple button, driven by redCnt.
		switch(redCnt){
		case 0 :
			redBtn1.SetActive (false);
			redBtn2.SetActive (true);
			redCnt++;
			break;
		case 1 :
			redBtn2.SetActive (false);
			redBtn3.SetActive(true);
			redCnt++;
			break;
		case 2 :
			redBtn3.SetActive (false);
			redBtn4.SetActive(true);
			redCnt++;
			break;
		case 3 :
			redBtn4.SetActive (false);
			redBtn5.SetActive(true);
			redCnt++;
			break;
		case 4 :
			redBtn5.SetActive (false);
			redBtn1.SetActive(true);
			redCnt = 0;
			break;
		}
	}

	// テンキーの黄色ボタン
	public void TapTenkeyYellowButton()
	{
		AudioController.Play ("テンキー音");
		// Same cycle as the purple button, driven by yellowCnt.
		switch(yellowCnt){
		case 0 :
			yellowBtn1.SetActive (false);
			yellowBtn2.SetActive (true);
			yellowCnt++;
			break;
		case 1 :
			yellowBtn2.SetActive (false);
			yellowBtn3.SetActive(true);
			yellowCnt++;
			break;
		case 2 :
			yellowBtn3.SetActive (false);
			yellowBtn4.SetActive(true);
			yellowCnt++;
			break;
		case 3 :
			yellowBtn4.SetActive (false);
			yellowBtn5.SetActive(true);
			yellowCnt++;
			break;
		case 4 :
			yellowBtn5.SetActive (false);
			yellowBtn1.SetActive(true);
			yellowCnt = 0;
			break;
		}
	}
	// テンキーに記載された数字を入力する
	public void TapTenkeyOkButton()
	{
		AudioController.Play ("テンキー音");
		// The required state is purple 3, red 0 and yellow 4. That means three purple taps, zero
		// or five red taps and four yellow taps from the start. On success the top-left drawer
		// opens and "テンキーおｋ" is stored, which TapShelfLeftTop requires. A wrong state only queues
		// the error text and leaves the counters as they are.
		if (purpleCnt == 3 && redCnt == 0 && yellowCnt == 4) {
			GetUpScreen.SelectUpScreenClose ("ClubShelfLeftSt5");
			GetUpScreen.OnUpScreen ("ClubShelfLeftSt5", true);
			shelfOpen.SetActive (true);
			leftTopOpen = true;

			Session.SetBoolean ("テンキーおｋ",true);

			AddToStartStageTextSend ("テンキー開く", 0.02f, false);
		} else {
			AddToStartStageTextSend ("テンキー間違い", 0.02f, false);
		}
	}

	// クリアアイテムをタップしてステージクリア
	public void TapClearItem()
	{
		// The clear coroutine is started without being awaited, so this handler returns
		// immediately.
		AudioController.Play ("アイテムゲット");
		GetUpScreen.SelectUpScreenClose ("ClearItemSt4");
		GetUpScreen.OnUpScreen("ClearItemSt4", true);
		StartCoroutine(IStageClear());
	}

	//クラブ家具右側タップ
	public void TapShelfRight()
	{ 
		// Resets the right-side desk-text flags for this visit.
		ClubRoomShelfRight ();
		rightTopFlg = false;
		rightUnderFlg = false;
	}

	// 棚左デスク
	public void TapShelfLeftTop()
	{ 
		// Does nothing until the keypad has been solved. After that each tap toggles the drawer,
		// and the desk line appears at most once per visit.
		if (Session.GetBoolean ("テンキーおｋ", false) == true) {

		if (leftTopOpen == false) {
			shelfOpen.SetActive(true);
			leftTopOpen = true;

			if (leftTopFlg == false) {
				AddToStartCommonTextSend ("机", 0.02f, false);
			 	leftTopFlg = true;
			}

		} else {
			shelfOpen.SetActive(false);
			leftTopOpen = false;
		}
		}

	}

	// 棚左外し
	public void TapShelfLeftUnder()
	{ 
		// Toggles the lower-left drawer with no keypad check; the desk line appears at most once
		// per visit.
		if (leftUnderOpen == false) {
			shelfLeftUnderOpen.SetActive(true);
			leftUnderOpen = true;

			if (leftUnderFlg == false) {
				AddToStartCommonTextSend ("机", 0.02f, false);
				 leftUnderFlg = true;
			}

		} else {
			shelfLeftUnderOpen.SetActive(false);
			leftUnderOpen = false;
		}

	}

	//棚右
	public void TapShelfRightTop()
	{ 
		// Same toggle as the lower-left drawer, for the upper-right drawer.
		if (rightTopOpen == false) {
			shelfRightTopOpen.SetActive(true);
			rightTopOpen = true;

			if (rightTopFlg == false) {
				AddToStartCommonTextSend ("机", 0.02f, false);
				rightTopFlg = true;
			}

		} else {
			shelfRightTopOpen.SetActive(false);
			rightTopOpen = false;
		}

	}

	//棚右外し
	public void TapSheldRightUnder()
	{ 
		// Same toggle as the lower-left drawer, for the lower-right drawer.
		if (rightUnderOpen == false) {
			shelfRightUnderOpen.SetActive(true);
			rightUnderOpen = true;

			if (rightUnderFlg == false) {
				AddToStartCommonTextSend ("机", 0.02f, false);
				rightUnderFlg = true;
			}

		} else {
			shelfRightUnderOpen.SetActive(false);
			rightUnderOpen = false;
		}

	}

	// ハートベッドの下 タップ
	public void TapHeartBed()
	{ 
		// The collection item appears only if its PlayerPrefs key is absent, so the check holds
		// across play sessions, not just this one.
		GetUpScreen.OnUpScreen ("HeartUnderBedSt5", true);
		if(!PlayerPrefs.HasKey("コレクション_5")){
			collectionItem.SetActive (true);
		}
	}
	// ステージ内コレクションアイテム
	public void TapCollectionItem()
	{
		// Writing the key first means any later TapHeartBed keeps the item hidden.
		PlayerPrefs.SetInt("コレクション_5", 1);
		AudioController.Play ("アイテムゲット");
		GetUpScreen.SelectUpScreenClose ("CollectionSt5");
		GetUpScreen.OnUpScreen("CollectionSt5", true);
		collectionItem.SetActive (false);
		AddToStartStageTextSend("コレクション",0.02f,false);
	}
}
