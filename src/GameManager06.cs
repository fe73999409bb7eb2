/*
 * Runs another escape-room stage with the same fade, ad and stage-clear flow as the other stage
 * managers. Init looks up scene objects and the four keypad UILabels. The puzzles chain through
 * Session booleans: a letter keypad opens the lower-left drawer and a screwdriver found in the
 * drawers removes two screws. With both screws out the apple box opens, and the diamond key from
 * it unlocks the gate and starts the stage clear. The bath drain is a side puzzle with its own
 * flag and delayed text.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameManager06 : BaseGameManager 				// GameManager継承のメインクラス
{
	// チュートリアルのゲームオブジェクト　メソッド再生
	[SerializeField] private GameObject tutorial_start = null;

	//*********************************************
	// ゲームオブジェクト
	private GameObject heartLight = null;
	private GameObject heartBubble = null;

	/// <summary>
	/// Its TweenScale and TweenAlpha are played forward when the bath is drained.
	/// </summary>
	private GameObject bathWater = null;

	private GameObject appleBox = null;

	/// <summary>
	/// Pickup and screw objects, hidden once taken or removed.
	/// </summary>
	private GameObject itemDriver = null;
	private GameObject screwLeft = null;
	private GameObject screwRight = null;
	private GameObject diaKey = null;

	/// <summary>
	/// Open-state objects for the four drawers, toggled by the shelf tap handlers.
	/// </summary>
	private GameObject shelfLeftUnderOpen = null;
	private GameObject shelfLeftTopOpen = null;
	private GameObject shelfRightTopOpen = null;
	private GameObject shelfRightUnderOpen = null;

	/// <summary>
	/// Stage objects faded out by their TweenAlpha when the gate is unlocked.
	/// </summary>
	private GameObject diaChain = null;

	private GameObject diaRock = null;

	//*********************************************
	// カウントするオブジェクト
	private UILabel key1num = null;
	private UILabel key2num = null;
	private UILabel key3num = null;
	private UILabel key4num = null;
	/// <summary>
	/// Each counter indexes the keys array (ten entries, 0 to 9), and its tap handler sets its
	/// label to keys[counter].
	/// </summary>
	private int key1Cnt = 0;
	private int key2Cnt = 0;
	private int key3Cnt = 0;
	private int key4Cnt = 0;
	private bool leftTopOpen = false;
	private bool leftUnderOpen = false;
	private bool rightTopOpen = false;
	private	bool rightUnderOpen = false;
	/// <summary>
	/// Desk-text flags, reset whenever their shelf up-screen is entered.
	/// </summary>
	private bool leftTopFlg = false;
	private bool leftUnderFlg = false;
	private bool rightTopFlg = false;
	private bool rightUnderFlg = false;
	// 鍵をセットする配列
	private string[] keys = new string[] {"a","b","c","e","k","l","o","u","w","y"};

	//*********************************************
	// 使用メソッド・コルーチン
	[ContextMenu("Cache")]
	// オブジェクト内の必要なコンポーネントを纏めて取得
	private void Cache()
	{
		// Only forwards to the base.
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
		heartLight = StageGroup.GetStageObject("ハート光");
		heartBubble = StageGroup.GetStageObject("風呂泡上");
		// UpScreenGroup
		bathWater = UpScreenGroup.GetUpObject("BathWaterSt6");
		appleBox = StageGroup.GetStageObject("St6りんご箱");

		itemDriver = UpScreenGroup.GetUpObject ("ClubShelfOpenDriverSt6");
		screwLeft = UpScreenGroup.GetUpObject ("AppleBoxScrewLeftSt6");
		screwRight = UpScreenGroup.GetUpObject ("AppleBoxScrewRightSt6");
		diaKey = UpScreenGroup.GetUpObject ("AppleBoxDiaKeySt6");

		// Only the UILabel of each keypad display is kept; the keypad handlers write its text.
		key1num = UpScreenGroup.GetUpObject ("Tenkey1Label").GetComponent<UILabel> ();
		key2num = UpScreenGroup.GetUpObject ("Tenkey2Label").GetComponent<UILabel> ();
		key3num = UpScreenGroup.GetUpObject ("Tenkey3Label").GetComponent<UILabel> ();
		key4num = UpScreenGroup.GetUpObject ("Tenkey4Label").GetComponent<UILabel> ();

		shelfLeftUnderOpen = UpScreenGroup.GetUpObject ("ClubShelfOpenUnderLeftSt6");
		shelfLeftTopOpen = UpScreenGroup.GetUpObject ("ClubShelfOpenTopLeftSt6");
		shelfRightTopOpen = UpScreenGroup.GetUpObject ("ClubShelfOpenTopRight");
		shelfRightUnderOpen = UpScreenGroup.GetUpObject ("ClubShelfOpenUnderRight");

		diaChain = StageGroup.GetStageObject ("ダイヤロックチェーン");
	
		diaRock = StageGroup.GetStageObject ("ダイヤロックキー");

		yield return null;
	}

	// フェードイン
	protected override IEnumerator IFade()
	{
		// ツールバー非アクティブ
		GetUI.GetToolBar.IsToolBarInActive (ToolBar.Type.Bottom);
		// クリックフィルターをアクティブにする
		GetStageGroup.IsObjColl = true;

		// Input stays blocked through the base fade; ads and control return only after it
		// completes.
		yield return StartCoroutine (base.IFade ());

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

		// Undoes the toolbar and click-filter settings IFade made before the fade.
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
		// Runs only after the clear text finishes, then locks the close buttons and starts the
		// clear event.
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
		base.OnStageMoveed();
	}

	//**********************************
	// SNItemBoxで使用 アップ画面読み込み時スクリプト
	// アイテム取得
	public override void ItemUpScreen(ItemBox itembox)
	{
		base.ItemUpScreen(itembox);

		// The driver and the diamond key each get their own stage text on top of the base
		// behaviour.
		if(itembox.ItemName == "st6_item_diamond_key")
		{
			AddToStartStageTextSend("ダイヤの鍵",0.02f,false);
		}

		if(itembox.ItemName == "st6_item_driver")
		{
			AddToStartStageTextSend("ドライバー",0.02f,false);
		}
	}

	//*******************************************
	// 部屋移動スクリプト
	// ハートルームに移動
	public void HeartMove()
	{
		// After the room move, the heart light stage object is hidden.
		HeartRoomMove ();
		heartLight.SetActive (false);
	}

	//*******************************
	// クリックイベント

	// バスタブアップ
	public void TapBath()
	{ 
		GetUpScreen.OnUpScreen ("BathSt6", true);
		// The text depends on whether TapUpBath has already drained the bath.
		if (Session.GetBoolean ("栓抜いた", false) == false) {
			AddToStartStageTextSend ("お風呂(水)", 0.02f, false);
		} else {
			AddToStartStageTextSend ("お風呂(抜いたあと)", 0.02f, false);
		}
	}

	//バスタブアッップに栓外し
	public void TapUpBath()
	{ 
		// Works only the first time. The flag is set at once, so taps during the tweens do
		// nothing. BathSerif is scheduled six seconds later through Invoke by method name.
		if (Session.GetBoolean ("栓抜いた", false) == false) {
			AudioController.Play ("st6水を抜く音");
				bathWater.GetComponent<TweenScale>().PlayForward();
				bathWater.GetComponent<TweenAlpha>().PlayForward();
				Invoke("BathSerif", 6.0f);
				Session.SetBoolean("栓抜いた", true);
		}
	}
		
	/// <summary>
	/// Called only by name through Invoke in TapUpBath, so renaming it stops the delayed text
	/// without any compile error.
	/// </summary>
	public void BathSerif(){
		AddToStartStageTextSend ("お風呂(抜いたあと)", 0.02f, false);
	}

	// 左側机家具アップ
	public void TapLeftDeskShelf()
	{ 
		GetUpScreen.OnUpScreen("ClubShelfLeftSt6", true);

		// Lets the desk lines for the left drawers play again on this visit.
		leftTopFlg = false;
		leftUnderFlg = false;
	}

	// テンキークリック
	public void TapTenkey()
	{
		// Opens the keypad up-screen and queues its text.
		GetUpScreen.OnUpScreen("TenkeySt6", true);

		AddToStartStageTextSend ("テンキー", 0.02f, false);

	}

	// アップ画面テンキーの紫ボタン
	public void TapUpTenkey1()
	{ 
		AudioController.Play ("テンキー音");
		// The counter advances before the label is written, so the first tap shows keys[1]. At 9
		// it wraps to 0, so ten taps bring the label back to keys[0].
		if ( key1Cnt<9 ){
			key1Cnt ++;
			key1num.text = keys[key1Cnt];
		}else {
			key1Cnt = 0;
			key1num.text = keys[key1Cnt];
		}
	}

	// アップ画面テンキーの赤ボタン
	public void TapUpTenkey2()
	{ 
		AudioController.Play ("テンキー音");
		// Same cycle as TapUpTenkey1, for the second label.
		if ( key2Cnt<9 ){
			key2Cnt ++;
			key2num.text = keys[key2Cnt];
		}else {
			key2Cnt = 0;
			key2num.text = keys[key2Cnt];
		}
	}

	// アップ画面テンキーの黄ボタン
	public void TapUpTenkey3()
	{ 
		AudioController.Play ("テンキー音");
		// Same cycle as TapUpTenkey1, for the third label.
		if ( key3Cnt<9 ){
			key3Cnt ++;
			key3num.text = keys[key3Cnt];
		}else {
			key3Cnt = 0;
			key3num.text = keys[key3Cnt];
		}
	}

	// アップ画面テンキーの緑ボタン
	public void TapUpTenkey4()
	{ 
		AudioController.Play ("テンキー音");
		// Same cycle as TapUpTenkey1, for the fourth label.
		if ( key4Cnt<9 ){
			key4Cnt ++;
			key4num.text = keys[key4Cnt];
		}else {
			key4Cnt = 0;
			key4num.text = keys[key4Cnt];
		}
	}

	// テンキー文字チェック
	public void TenkeyCheck()
	{
		AudioController.Play ("テンキー音");
		// Compares the label texts, not the counters, with keys[1], keys[5], keys[7] and keys[3].
		// From fresh counters that takes 1, 5, 7 and 3 taps on buttons 1 to 4. On success it opens
		// the lower-left drawer and stores "テンキーOK"; a wrong entry gives only the sound.
		if (key1num.text == keys [1] && key2num.text == keys [5] && key3num.text == keys [7] && key4num.text == keys [3] ) {
			GetUpScreen.SelectUpScreenClose ("ClubShelfLeftSt6");
			GetUpScreen.OnUpScreen ("ClubShelfLeftSt6", true);
			shelfLeftUnderOpen.SetActive (true);
			leftUnderOpen = true;

			AddToStartStageTextSend ("テンキー正解", 0.02f, false);

			Session.SetBoolean ("テンキーOK", true);
		}
	}

	// ドライバタップ
	public void TapDriver()
	{
		// Gives the driver, shows its up-screen and hides the drawer's driver object.
		GetItem.OnItemGet("st6_item_driver", "DriverSt6", true);
		GetUpScreen.SelectUpScreenClose ("DriverSt6");
		GetUpScreen.OnUpScreen("DriverSt6", true);
		itemDriver.SetActive (false);
		AddToStartStageTextSend ("ドライバー", 0.02f, false);
	}
		
	// 成れの果てのリンゴ箱アップ
	public void TapAppleBox()
	{ 
		GetUpScreen.OnUpScreen ("AppleBoxSt6", true);
		// The text depends on whether both screws are already out.
		if (Session.GetBoolean ("両ネジ外れた", false) == false) {
			AddToStartStageTextSend ("りんご入れ物", 0.02f, false);
		} else {
			AddToStartStageTextSend ("りんご入れ物開いたあと", 0.02f, false);
		}
	}

	// 左ネジタップ
	public void TapUpAppleScrewLeft()
	{
		// Needs the driver flag. The screws can be removed in either order; whichever handler runs
		// second sees the other screw's flag, uses up the driver and sets "両ネジ外れた".
		if (Session.GetBoolean ("st6_item_driver", false) == true) {
			screwLeft.SetActive(false);
			Session.SetBoolean ("左ネジ外れた",true);

			if (Session.GetBoolean ("右ネジ外れた", false) == true) {
				GetItem.ItemUsed ("st6_item_driver");
				Session.SetBoolean ("両ネジ外れた",true);
			}
		}
	}
	// 右ネジタップ
	public void TapUpAppleScrewRight()
	{
		// Mirror of TapUpAppleScrewLeft. For example, left then right means this handler consumes
		// the driver.
		if (Session.GetBoolean ("st6_item_driver", false) == true) {
			screwRight.SetActive(false);
			Session.SetBoolean ("右ネジ外れた",true);

			if (Session.GetBoolean ("左ネジ外れた", false) == true) {
				GetItem.ItemUsed ("st6_item_driver");
				Session.SetBoolean ("両ネジ外れた",true);
			}
		}
	}

	// りんごタップ
	public void TapUpApple()
	{
		// The box opens only after both screws are out.
		if (Session.GetBoolean ("両ネジ外れた", false) == true) {
			GetUpScreen.SelectUpScreenClose ("AppleBoxOpenSt6");
			GetUpScreen.OnUpScreen ("AppleBoxOpenSt6", true);
			AddToStartStageTextSend ("テンキー正解", 0.02f, false);
		}
	}

	// ダイヤの鍵タップ
	public void TapDiaKey()
	{
		// Gives the diamond key, shows its up-screen and hides the box's key object.
		GetItem.OnItemGet("st6_item_diamond_key", "DiaKeySt6", true);
		GetUpScreen.SelectUpScreenClose ("DiaKeySt6");
		GetUpScreen.OnUpScreen("DiaKeySt6", true);
		diaKey.SetActive (false);
		AddToStartStageTextSend ("ダイヤの鍵", 0.02f, false);
	}

		// ダイヤ扉 鍵開け
	public void TapDiGate()
	{
		// With the key: it plays the unlock sound, uses the key, fades out the chain and lock, and
		// starts the clear coroutine without waiting. Without it, only the padlock text is queued.
		if (Session.GetBoolean ("st6_item_diamond_key", false) == true) {
			AudioController.Play ("鍵を開ける音");
			GetItem.ItemUsed ("st6_item_diamond_key");
			diaChain.GetComponent<TweenAlpha> ().PlayForward();
			diaRock.GetComponent<TweenAlpha> ().PlayForward();
			StartCoroutine(IStageClear());
		} else {
			AddToStartCommonTextSend ("南京錠が付いてる部屋", 0.02f, false);
		}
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
		// Toggles the upper-left drawer; the desk line appears at most once per visit.
		if (leftTopOpen == false) {
			shelfLeftTopOpen.SetActive(true);
			leftTopOpen = true;

			if (leftTopFlg == false) {
				AddToStartCommonTextSend ("机", 0.02f, false);
				leftTopFlg = true;
			}

		} else {
			shelfLeftTopOpen.SetActive(false);
			leftTopOpen = false;
		}
	}

	// 棚左外し
	public void TapShelfLeftUnder()
	{ 
		// Ignored until the keypad is solved; then it toggles like the other drawers.
		if (Session.GetBoolean ("テンキーOK", false) == true) {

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
	}

	//棚右
	public void TapShelfRightTop()
	{ 
		// Same toggle as the upper-left drawer, for the upper-right one.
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
		// Same toggle as the upper-left drawer, for the lower-right one.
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

}
