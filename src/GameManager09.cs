/*
 * Runs one stage's puzzle interactions: Init looks up stage and upper-screen objects by name and
 * caches them in fields, IFade locks the bottom toolbar and object taps while the base fade runs
 * and then unlocks them, and the public Tap methods are UI callbacks that toggle those objects and
 * read and write Session booleans. Item pickups, the two memo halves, the trumpet hung on the
 * painting and the five-tap pin lock move forward through Session flags, so their effects last
 * across calls. Opening the spade gate with the key starts IStageClear, which ends the stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameManager09 : BaseGameManager
{
#pragma warning disable 0414 // 変数が使用されていないという警告をオフにする
#pragma warning restore 0414 // 変数が使用されていないという警告をオン	
	[UnityEngine.SerializeField]
	private GameObject tutorial_start;

	// 配置情報等
	private GameObject diaLight; 																//ダイヤ光

	private GameObject deskLeftOpen; 															//デスク左手前引き出しオブジェクト
	private GameObject itemMemoLeft;															//アイテムメモ
	private GameObject itemMemoRight;															//アイテムメモ右
	private GameObject itemTrumpet;																//アイテムラッパ
	private GameObject spadeKey;																//スペードの鍵

	private GameObject pinLeftUp;																//ラッパロックピン左上
	private GameObject pinLeftDown;																//ラッパロックピン左下
	private GameObject pinCenterUp;																//ラッパロックピン中上
	private GameObject pinCenterDown;															//ラッパロックピン中下
	private GameObject pinRightUp;																//ラッパロックピン右上
	private GameObject pinRightDown;															//ラッパロックピン右下
	private GameObject trumpetOnArt;															//絵画にかける用のラッパ

	private GameObject shelfLeftTopOpen; 														//本棚左の引き出し開く用
	private GameObject shelfLeftUnderOpen;														//本棚左の引き出し開く用
	private GameObject shelfRightTopOpen; 														//本棚右の引き出し開く用
	private GameObject shelfRightUnderOpen;														//本棚右の引き出し開く用
	private GameObject diashelfRightTopOpen; 													//ダイヤ本棚右の引き出し開く用
	private GameObject diashelfRightUnderOpen;  												//ダイヤ本棚右の引き出し開く用

	private GameObject spadeChain;																//スペードロックチェーン
	private GameObject spadeRock;																//スペードロックキー

	// 机の引き出しフラグ
	private bool shelfFlg;

	// ラッパロックのトライカウンタ
	private int trumpetCnt;

	//クラブルーム本棚扉開閉用フラグ
	private bool leftTopOpen;																	//本棚左上開閉
	private bool leftUnderOpen;																	//本棚左下開閉
	private bool rightTopOpen;																	//本棚右上開閉
	private bool rightUnderOpen;																//本棚右下開閉

	/// <summary>
	/// These flags record whether the first-open text for each club shelf door has already been
	/// shown. TapShelfLeft and TapShelfRight clear their pair, so the text plays again after that
	/// shelf view is entered again. The open flags above are not cleared there, so a door keeps its
	/// last open or closed state.
	/// </summary>
	private bool leftTopFlg;																	//本棚左上フラグ
	private bool leftUnderFlg;																	//本棚左下フラグ
	private bool rightTopFlg;																	//本棚右上フラグ
	private bool rightUnderFlg;																	//本棚右下フラグ

	//ダイヤルーム本棚扉開閉用フラグ
	private bool diaLeftOpenFlg;

	/// <summary>
	/// Same open/closed and first-text pattern for the diamond room shelf doors, but no method here
	/// clears the first-text flags, so the text is only shown the first time each door opens.
	/// </summary>
	private bool diarightTopOpen;														//ダイヤ本棚右上開閉
	private bool diarightUnderOpen;															//ダイヤ本棚右下開閉
	private bool diarightTopFlg;															//ダイヤ本棚右上フラグ
	private bool diarightUnderFlg;														//ダイヤ本棚右下フラグ

	// ラッパロックの配列変数
	string[] pinPush = new string[5];

    /// <summary>
    /// ContextMenu lets Cache be run from the Inspector menu; "new" hides the base method and only
    /// forwards to it.
    /// </summary>
    [ContextMenu("Cache")]
    private new void Cache()
    {
        base.Cache();
    }


    /// <summary>
    /// Every field used by the tap handlers stays null until this runs, because each object is
    /// found by its scene name here.
    /// </summary>
    protected override IEnumerator Init()
    {
		GetStageGroup.SetLocation("エントランス");
		GetStageGroup.ActiveStage("白い扉");

		diaLight        = StageGroup.GetStageObject("ダイヤ光");                                //ダイヤ光

		deskLeftOpen    = UpScreenGroup.GetUpObject("DiaShelfOpenSt9");							//デスク左手前引き出しオブジェクト
		itemMemoLeft	= UpScreenGroup.GetUpObject("MemoLeftSt9");				                //アイテムメモ
		itemMemoRight   = StageGroup.GetStageObject("St9メモ右");                               //アイテムメモ右
		itemTrumpet		= StageGroup.GetStageObject("トランペット右"); 			                //アイテムラッパ
		spadeKey		= UpScreenGroup.GetUpObject("SpadeKeySt9");				                //スペードの鍵

		pinLeftUp		= UpScreenGroup.GetUpObject ("TrumpetPinLeftUpSt9"); 		            //ラッパロックピン左上
		pinLeftDown		= UpScreenGroup.GetUpObject ("TrumpetPinLeftDownSt9");		            //ラッパロックピン左下
		pinCenterUp		= UpScreenGroup.GetUpObject ("TrumpetPinCenterUpSt9");		            //ラッパロックピン中上
		pinCenterDown	= UpScreenGroup.GetUpObject ("TrumpetPinCenterDownSt9");	            //ラッパロックピン中下
		pinRightUp		= UpScreenGroup.GetUpObject ("TrumpetPinRightUpSt9");		            //ラッパロックピン右上
		pinRightDown	= UpScreenGroup.GetUpObject ("TrumpetPinRightDownSt9");		            //ラッパロックピン右下
		trumpetOnArt	= StageGroup.GetStageObject ("トランペット絵画St9"); 		            //絵画にかける用のラッパ

		shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");		            //本棚左上開閉
		shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");	            //本棚左下開閉
		shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");		            //本棚右上開閉
		shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");	            //本棚右下開閉

		diashelfRightTopOpen = UpScreenGroup.GetUpObject("DiaShelfRightTopOpen");	            //ダイヤ本本棚右上開閉
		diashelfRightUnderOpen = UpScreenGroup.GetUpObject("DiaShelfRightUnderOpen");           //ダイヤ本本棚右下開閉

		spadeChain = StageGroup.GetStageObject("スペードロックチェーン");                       //スペードロックチェーン
		spadeRock = StageGroup.GetStageObject("スペードロックキー");                            //スペードロックキー

		// The right memo starts hidden and is only revealed by TapCussion.
		itemMemoRight.SetActive(false);                                                         //アイテムメモ右非表示

		yield return null;
    }

    /// <summary>
    /// Input is blocked first (bottom toolbar off, IsObjColl on) so nothing can be tapped while the
    /// base fade runs; IEventStrat reverses both afterwards.
    /// </summary>
    protected override IEnumerator IFade()
    {
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
  		GetStageGroup.IsObjColl = true;

        yield return StartCoroutine (base.IFade ());

		// Each ad call is guarded because the AdManager singleton may be absent.
		if(Singleton<AdManager>.Instance != null) {
			Singleton<AdManager>.Instance.BannerShow("上段バナー");
		}

		if(Singleton<AdManager>.Instance != null) {
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
		}

		if(Singleton<AdManager>.Instance != null) {
			Singleton<AdManager>.Instance.IconHide();
		}
			
		// Waiting on IEventStrat means IFade finishes only after input is unlocked again.
		yield return StartCoroutine(IEventStrat());
    }

    /// <summary>
    /// Undoes the input lock set at the start of IFade: toolbar back on and IsObjColl back to
    /// false.
    /// </summary>
    private IEnumerator IEventStrat()
	{ 
		//---フキダシー
        GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
  		GetStageGroup.IsObjColl = false;
    	yield return null;
	}
    
	/// <summary>
	/// Waits for the clear text to finish typing, then disables the toolbar and both close buttons
	/// so the player cannot leave before the clear event starts.
	/// </summary>
	private IEnumerator IStageClear()
	{
		yield return StartCoroutine(GetStageTextSend(
			"ステージクリア",
			0.02f,
			true,
			true
		));

        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
		GetTextWindow.IsCloseButtonActive = false;
		GetUpScreen.IsCloseButton = false;

		GetStageClear.EventStart();
	}

    protected override void SetText()
    {
    }

    public override void OnStageMoveed()
    {
        base.OnStageMoveed();
    }

    public override void ItemUpScreen(ItemBox itembox)
    {
		base.ItemUpScreen(itembox);

	// Viewing an item in the item box replays its pickup text. For either memo half the text
	// depends on whether the other half's Session flag is set, which matches the text chosen in
	// TapMemoLeft and TapMemoRight.
	if(itembox.ItemName == "st9_item_trumpet") {
		AddToStartStageTextSend(
			"アイテムラッパ",
			0.02f,
			false,
			true
		);
	}
	if(itembox.ItemName == "st9_item_memo1") {
		if(Session.GetBoolean("メモ右ゲット", false)){
			AddToStartStageTextSend(
				"メモ(片割れ集まったとき",
				0.02f,
				false,
				true
			);
		}else {
			AddToStartStageTextSend(
				"メモ(片割れ",
				0.02f,
				false,
				true
			);
		}
	}
	if(itembox.ItemName == "st9_item_memo2") {
		if(Session.GetBoolean("メモ左ゲット", false)){
			AddToStartStageTextSend(
				"メモ(片割れ集まったとき",
				0.02f,
				false,
				true
			);
		}else {
			AddToStartStageTextSend(
				"メモ(片割れ",
				0.02f,
				false,
				true
			);
		}
	}
	if(itembox.ItemName == "st9_item_memo3") {
			AddToStartStageTextSend(
				"メモ(完成",
				0.02f,
				false,
				true
			);
	}
	if(itembox.ItemName == "st9_item_key") {
		AddToStartStageTextSend(
			"スペードの鍵",
			0.02f,
			false,
			true
		);
	}
}




	//ダイヤ扉入り口タップ
	public void DiaMove()
	{			
		// The light is hidden after the move, so it is not shown again while this manager runs.
		DiamondRoomMove();                  // ダイヤルームに移動
		diaLight.SetActive(false);          // ダイヤ光を消す

	}




	//絵画タップ	
	public void TapTrumpet ()
	{
		// One-time pickup: the Session flag stops a second tap from granting the trumpet again,
		// and the else branch does nothing.
		if (!Session.GetBoolean ("トランペット取った", false)) {					      //アイテムを持っていない

			GetItem.OnItemGet("st9_item_trumpet", "ItemTrumpetSt9", true);	              //アイテムのゲットの説明を更新
			GetUpScreen.OnUpScreen("ItemTrumpetSt9", true);							      //上画面を開く
			itemTrumpet.SetActive (false);											      //アイテム非表示

			Session.SetBoolean("トランペット取った", true);				                  //アイテム取ったフラグをonにする
			AddToStartStageTextSend(
				"アイテムラッパ",
				0.02f,
				false,
				true
			);
		} else {
			
		}
	}

	public void TapDiaArt()
	{
		// Before the trumpet is hung the dotted-line painting view opens; afterwards the view with
		// the trumpet opens.
		if(!Session.GetBoolean("トランペット飾った", false)) {
			GetUpScreen.OnUpScreen("TrumpetLineArtSt9", true);
		}else {
			GetUpScreen.OnUpScreen("TrumpetArtSt9", true);
		}
	}

	public void TapLineArt() //点線画のタップ
	{
		// Acts only while the Session boolean stored under the trumpet's item name is true; it
		// then consumes the item, shows the hung trumpet and sets the flag that TapDiaArt reads.
		if(Session.GetBoolean("st9_item_trumpet", false)) {
		GetItem.ItemUsed(new string[] { "st9_item_trumpet" });	  //アイテムを一つ使う
		GetUpScreen.SelectUpScreenClose("TrumpetArtSt9");
		GetUpScreen.OnUpScreen("TrumpetArtSt9", true);            //上画面「トランペット飾った」を開く
		trumpetOnArt.SetActive(true);
		Session.SetBoolean("トランペット飾った", true);

		}
	}

	public void TapTrumpetArt() //ランペットがかかった絵画のタップ
	{

		// Until the pin lock is solved this opens the painting close-up with its text; once
		// "ラッパ外した" is set it goes straight to the wall view.
		if (!Session.GetBoolean("ラッパ外した", false)) {
			GetUpScreen.SelectUpScreenClose ("TrumpetArtUpSt9");			            //上画面「絵画の方」を開く
			GetUpScreen.OnUpScreen ("TrumpetArtUpSt9", true);
			AddToStartStageTextSend(
				"ラッパ",
				0.02f,
				false,
				true
			);
		} else {
			GetUpScreen.SelectUpScreenClose("TrumpetWallSt9");			                //上画面「壁の方の絵画」を開く
			GetUpScreen.OnUpScreen("TrumpetWallSt9", true);
		}
		}

	public void TapLeftPinPush ()
	{
		pinLeftUp.SetActive (false);                    //ロックピン左上非表示
		pinLeftDown.SetActive (true);                   //ロックピン左下表示

		// Taps are recorded only while fewer than five are stored, so extra presses before a
		// release are ignored. Example: pressing L, C, R, R, L fills slots 0 to 4 and leaves
		// trumpetCnt at 5.
		if (trumpetCnt < 5) {							
			pinPush [trumpetCnt] = "左";				//左タップしたら配列に「左」を追加
			trumpetCnt++;							
		}
	}
	public void TapCenterPinPush ()
	{
		pinCenterUp.SetActive (false);                  //ロックピン中上非表示
		pinCenterDown.SetActive (true);                 //ロックピン中下表示
		if (trumpetCnt < 5) {							
			pinPush [trumpetCnt] = "中";				//中タップしたら配列に「中」を追加
			trumpetCnt++;							
		}
	}
	public void TapRightPinPush ()
	{
		pinRightUp.SetActive (false);                   //ロックピン右上非表示
		pinRightDown.SetActive (true);                  //ロックピン右下表示
		if (trumpetCnt < 5) {							
			pinPush [trumpetCnt] = "右";				//右タップしたら配列に「右」を追加
			trumpetCnt++;							
		}
	}

	/// <summary>
	/// Called when a press ends: every pin pops back up, and the answer is checked only once
	/// exactly five taps are stored.
	/// </summary>
	public void TrumpetRelease()						//タップ終了したら
	{
		pinLeftUp.SetActive (true);						//ロックピン左上が表示
		pinCenterUp.SetActive (true);					//ロックピン中上が表示
		pinRightUp.SetActive (true);					//ロックピン右上が表示

		pinLeftDown.SetActive (false);					//ロックピン左下が非表示
		pinCenterDown.SetActive (false); 				//ロックピン中下が非表示
		pinRightDown.SetActive (false);					//ロックピン右下が非表示

		if (trumpetCnt == 5) {							//カウンターが５なら
			TrumpetCheck ();	
		}
	}

	public void TrumpetCheck ()							//配列変数に各ピンの文字列を入れ、入力された5つの文字列が正解の並びいと同じだったら扉を開けるメソッド
	{
		// The answer is left, center, right, right, left. Taps L, C, R, R, L match every slot;
		// taps L, C, R, L, L fail at slot 3 and go to the else branch.
		if (pinPush [0] == "左" && pinPush [1] == "中"&& pinPush [2] == "右"&& pinPush [3] == "右"&& pinPush [4] == "左") {

			AudioController.Play ("st9ラッパ");
			GetUpScreen.SelectUpScreenClose ("TrumpetWallSt9");			            //上画面「壁の方の絵画」を開く
			GetUpScreen.OnUpScreen ("TrumpetWallSt9", true);						//壁の背面が見える状態の絵画を表示
			Session.SetBoolean("ラッパ外した", true);

		} else {
			// Only a wrong answer resets the counter, so the next five taps overwrite slots 0 to 4
			// from the start.
			trumpetCnt = 0;
			AddToStartCommonTextSend(					//間違えたら
				"テンキー入力間違い",
				0.02f,
				false,
				true
			);
		}
	}																			  

	//スペードキータップ																
	public void TapSpadeKey() {

		// Unlike the trumpet, nothing here checks whether the key was already taken; hiding
		// spadeKey below is what stops a second tap.
		GetItem.OnItemGet("st9_item_key", "ItemSpadeKeySt9", true);				//アイテムのゲットの説明を更新																
		GetUpScreen.SelectUpScreenClose("ItemSpadeKeySt9");					    //上画面のオープンをonから一回offにする--SelectUpScreenCloseメソッドはOnUpScreenメソッドと同じ仕様だが、
																				//状態をonからoffにした後に、再びまたonからoffにしてくれる為、すでにonになっているUpScreenの状態をoffにしたい時に使える
																				//（SelectUpScreenCloseメソッドを使わずにOnUpScreenメソッドでそのUpScreenの状態をoffにした時、BackKeyで上画面を閉じようとした時にエラーとなるため）
		GetUpScreen.OnUpScreen("ItemSpadeKeySt9", true);						//上画面を開く
		spadeKey.SetActive(false);											    //アイテム非表示

		AddToStartStageTextSend(													//テキスト「スペードキー」を開始
			"スペードの鍵",
			0.02f,
			false,
			true
		);
	}

	public void TapDiaShelfSt9()													//本棚を手前に引き出し中を開ける
	{
		GetUpScreen.OnUpScreen("DiaShelfCloseSt9", true);
	}

	//背景
	public void TapUpDiaShelf()														//本棚を手前に引き出し中を開ける
	{
		// shelfFlg alternates on each tap, so odd taps show the open drawer and even taps hide it.
		if(!shelfFlg) {																//フラグがfalseなら
			deskLeftOpen.SetActive(true);											//中が開いた背景を表示する
			shelfFlg = true;														//初めてタップして開いたらフラグをtrueにする
		}else {																		//フラグがtrueなら
			deskLeftOpen.SetActive(false);											//中が開いた背景を非表示
			shelfFlg = false;														//二回目にタップしてしまったらフラグをfalseにする
		}
	}




	//アイテム

	public void TapMemoLeft()
	{
		// Sets this half's Session flag before reading the other half's, so the text chosen
		// depends only on whether the right half was already found.
		GetItem.OnItemGet("st9_item_memo1", "ItemMemoLeftSt9", true);		//ダイヤ形のメモ（左）をタップしてゲットする
		GetUpScreen.SelectUpScreenClose("ItemMemoLeftSt9");
		GetUpScreen.OnUpScreen("ItemMemoLeftSt9", true);
		itemMemoLeft.SetActive(false);
		Session.SetBoolean("メモ左ゲット", true);
		// If both halves are now held, the "gathered" text plays; otherwise the single-half text
		// plays.
		if(Session.GetBoolean("メモ右ゲット", false)){
			AddToStartStageTextSend(
				"メモ(片割れ集まったとき",
				0.02f,
				false,
				true
			);
		}else {
			AddToStartStageTextSend(
				"メモ(片割れ",
				0.02f,
				false,
				true
			);
		}
	}

	//クッションタップ
	public void TapCussion()
	{
		ClubRoomCushionLeft();									            //クッションの背景
		// Shows the right memo only if it has not been taken yet, so returning to the cushion does
		// not bring it back.
		if(!Session.GetBoolean("メモ右ゲット", false)){
		itemMemoRight.SetActive(true);												//ダイヤ型のメモ（右）表示
		}
    }
	/// <summary>
	/// Mirror of TapMemoLeft: sets its own flag, then picks the text from the left half's flag.
	/// </summary>
	public void TapMemoRight()
	{
		GetItem.OnItemGet("st9_item_memo2", "ItemMemoRightSt9", true);	    //ダイヤ形のメモ（右）をタップしてゲットする
		GetUpScreen.OnUpScreen("ItemMemoRightSt9", true);
		itemMemoRight.SetActive(false);										//非表示
		Session.SetBoolean("メモ右ゲット", true);
		if(Session.GetBoolean("メモ左ゲット", false)){
			AddToStartStageTextSend(
				"メモ(片割れ集まったとき",
				0.02f,
				false,
				true
			);
		}else {
			AddToStartStageTextSend(
				"メモ(片割れ",
				0.02f,
				false,
				true
			);
		}
	}

	public void TapMemoDocLeft()						//ダイヤ形の二つのメモの説明（左）--会話
	{
		// Combining needs the other half, checked through the Session boolean stored under its
		// item name. Both halves are used up and replaced by the combined memo, which
		// TapMemoDocRight does as well from the other side.
		if(Session.GetBoolean("st9_item_memo2", false)) {
		GetItem.ItemUsed(new string[] {"st9_item_memo1"});	//使ったアイテムを消す
		GetItem.ItemUsed(new string[] {"st9_item_memo2"});	//使ったアイテムを消す
		GetItem.OnItemGet("st9_item_memo3", "ItemMemoDoubletSt9", true);	//くっついたダイヤ形のメモゲッットする
		GetUpScreen.SelectUpScreenClose("ItemMemoDoubletSt9");			//開閉状態をONからOffにする
		GetUpScreen.OnUpScreen("ItemMemoDoubletSt9", true);			  //上画面 ダイヤ形のメモの説明（左）を開く
		AddToStartStageTextSend(
			"メモ(完成",
			0.02f,
			false,
			true
		);
		}
	}

	public void TapMemoDocRight()					//ダイヤ形の二つのメモの説明（右）--会話
	{
		if(Session.GetBoolean("st9_item_memo1", false)) {
		GetItem.ItemUsed(new string[] {"st9_item_memo1"});	//使ったアイテムを消す
		GetItem.ItemUsed(new string[] {"st9_item_memo2"});	//使ったアイテムを消す
		GetItem.OnItemGet("st9_item_memo3", "ItemMemoDoubletSt9", true);	//くっついたダイヤ形のメモゲッットする
		GetUpScreen.SelectUpScreenClose("ItemMemoDoubletSt9");			//開閉状態をONからOffにする
		GetUpScreen.OnUpScreen("ItemMemoDoubletSt9", true);			  //上画面 ダイヤ形のメモの説明（右）を開く
		AddToStartStageTextSend(
			"メモ(完成",
			0.02f,
			false,
			true
		);
		}
	}

	//スペードの門タップ
	public void TapSpadeGate() 
	{
		// The key is checked through the Session boolean stored under its item name and is used up
		// when the gate opens.
		if (Session.GetBoolean ("st9_item_key", false)) {        //スペードキーを持っている		

			AudioController.Play("鍵を開ける音");			     //音を鳴らす
			GetItem.ItemUsed (new string[] { "st9_item_key" });	 //持っているスペードキーを使った扱いにする

			//---扉の背景に切り替わる---
			spadeChain.GetComponent<TweenAlpha>().PlayForward(); //チェーン見えないに
			spadeRock.GetComponent<TweenAlpha>().PlayForward();  //南京錠前に出てくる

			// Runs as a coroutine, so this method returns at once while the clear text and the
			// clear event follow.
			StartCoroutine (IStageClear ());

		} else {                                                 //スペードキーを持っていない

			AddToStartCommonTextSend (
				"南京錠が付いてる部屋",
				0.02f,
				false,
				true
			);

		}
	}




	//背景
	//クラブ本棚ノブタップ（左）
    public void TapShelfLeft()
    {
        ClubRoomShelfLeft();                                    //クラブ本棚左背景切り替え

        // Clearing both first-text flags makes the "机" text show again on the next opening of each
        // left door.
        leftTopFlg = false;										//上フラグfalse
        leftUnderFlg = false;									//下フラグfalse
    }

    public void TapShelfRight()
	{
		ClubRoomShelfRight ();									//クラブ本棚右背景切り替え

		rightTopFlg = false;								    //上フラグfalse
		rightUnderFlg = false;								    //下フラグfalse
	}



	//本棚扉
	//クラブ本棚扉タップ　左上
	public void TapShelfLeftTop()
	{
		// Each tap toggles the door; the text plays only on an opening tap while the first-text
		// flag is false, and closing never plays it.
		if (!leftTopOpen) {
			shelfLeftTopOpen.SetActive(true);					//扉開く				
			leftTopOpen = true;									//開いてる状態
			if(!leftTopFlg){									//背景でのフラグがfalse（タップが１回目の時）
			AddToStartCommonTextSend(							//会話表示
				"机",
				0.02f,
				false,
				true
			);
			leftTopFlg = true;
			}
		}else{
			shelfLeftTopOpen.SetActive(false);					//扉閉じる
			leftTopOpen =false;									//閉じてる状態

		}

	}


	//クラブ本棚扉タップ　左下
	public void TapShelfLeftUnder()
	{
		if (!leftUnderOpen) {
			shelfLeftUnderOpen.SetActive(true);					//扉開く				
			leftUnderOpen = true;	                            //開いてる状態
			if(!leftUnderFlg){									//背景でのフラグがfalse（タップが１回目の時）
			AddToStartCommonTextSend(							//会話表示
				"机",
				0.02f,
				false,
				true
			);
			leftUnderFlg = true;
			}
		}else{
			shelfLeftUnderOpen.SetActive(false);				//扉閉じる
			leftUnderOpen =false;								//閉じてる状態			
		}
	}

	//クラブ本棚扉タップ　右上
	public void TapShelfRightTop()
	{
		if (!rightTopOpen) {
			shelfRightTopOpen.SetActive(true);					//扉開く				
			rightTopOpen = true;								//開いてる状態
			if(!rightTopFlg){									//背景でのフラグがfalse（タップが１回目の時）
			AddToStartCommonTextSend(							//会話表示
				"机",
				0.02f,
				false,
				true
			);
			rightTopFlg = true;
			}
		}else{
			shelfRightTopOpen.SetActive(false);					//扉閉じる
			rightTopOpen =false;								//閉じてる状態
		}
	}

	//クラブ本棚扉タップ　右下
	public void TapSheldRightUnder()
	{
		if (!rightUnderOpen) {
			shelfRightUnderOpen.SetActive(true);					//扉開く				
			rightUnderOpen = true;								    //開いてる状態
			if(!rightUnderFlg){									//背景でのフラグがfalse（タップが１回目の時）
			AddToStartCommonTextSend(							//会話表示
				"机",
				0.02f,
				false,
				true
			);
			rightUnderFlg = true;
			}
		}else{
			shelfRightUnderOpen.SetActive(false);				//扉閉じる
			rightUnderOpen =false;								//閉じてる状態
		}
	}

	//ダイヤルーム本棚扉タップ右上
	public void TapDiaShelfRightTop()
	{
		// Same toggle as the club doors, but diarightTopFlg is never reset here, so the text plays
		// only once.
		if(!diarightTopOpen) {
		 	diashelfRightTopOpen.SetActive(true);				//扉開く
			diarightTopOpen = true;								//開いてる状態
			if(!diarightTopFlg){								//タップが１回目のとき
			AddToStartCommonTextSend(							//会話表示
					"机",
					0.02f,
					false,
					true
			);
			diarightTopFlg = true;								//フラグをtrueへ
			}
		}else{
			diashelfRightTopOpen.SetActive(false);			    //扉閉じる
			diarightTopOpen = false;							//閉じてる状態
		}
	}


	//ダイヤルーム本棚扉タップ右下
	public void TapDiaSheldRightUnder()
	{
		if(!diarightUnderOpen ) {
			diashelfRightUnderOpen.SetActive(true);				//扉開く
			diarightUnderOpen = true;							//開いてる状態
			if(!diarightUnderFlg){								//タップが１回目の時
			AddToStartCommonTextSend(							//会話表示
					"机",
					0.02f,
					false,
					true
			);
			diarightUnderFlg = true;							//フラグをtrueへ
			}
		}else{
			diashelfRightUnderOpen.SetActive(false);			//扉閉じる
			diarightUnderOpen = false;							//閉じてる状態
		}
	}
}
