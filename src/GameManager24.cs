/*
 * Runs a room puzzle stage. Init resolves objects by name, and IFade blocks input during the base
 * fade, then restores it. A memo close-up flips between its two sides. Shaking the device, which
 * Update detects from tilt, moves the clock needles, and a third shake sets a session flag.
 * Entering 1, 0, 9 on a three-digit keypad unlocks the lower right drawer. The tape item combines
 * with the broken ladder item to give a ladder; once it is placed, the doll can be picked up, and
 * putting it on the horse starts the horse tweens and fades in a clear light whose tap runs
 * IStageClear.
 */
using UnityEngine;
using System.Collections;

public class GameManager24 : BaseGameManager
{
	[SerializeField] private GameObject tutorial_start;
	
	/// <summary>
	/// 物宣言
	/// </summary>

	private GameObject itemMemo = null;
	private GameObject itemTape = null;
	private GameObject itemLadder = null;
	private GameObject itemDoll = null;

	private GameObject ladderInstallation = null;
	private GameObject horseOnDoll = null;

	private GameObject diaNeedle = null;
	private GameObject heartNeedle = null;

	private GameObject horseLeft = null;
	private GameObject horseRight = null;

	private GameObject clearLight = null;

	/// <summary>
	/// Labels that display the keypad digits; each Tenkey handler writes its counter here.
	/// </summary>
	private UILabel tenkey1 = null;
	private UILabel tenkey2 = null;
	
	private UILabel tenkey3 = null;

	/// <summary>
	/// 変数宣言（int）
	/// </summary>
	private int tenkey1Cnt= 0;
	/// <summary>
	/// Like tenkey1Cnt, each holds a digit in 0..9 that cycles on tap; TapOkButton compares the
	/// three against 1, 0, 9.
	/// </summary>
	private int tenkey2Cnt = 0;
	private int tenkey3Cnt = 0;

	/// <summary>
	/// 変数宣言（bool）
	/// </summary>
	private bool memoFlg = false;

	/// <summary>
	/// Armed when the device tilts past -0.5 on x, and disarmed when a later reading above 0.5
	/// counts a shake, so each shake needs a swing to both sides.
	/// </summary>
	private bool shaketoggleFlg = false;
	private bool shakeFlg = false;
	/// <summary>
	/// Number of counted shakes. BodyShake acts on 1 to 3, and TapClock resets this to 0 until the
	/// clock flag is set.
	/// </summary>
	private int shakeCnt = 0;

	/// <summary>
	/// shelfRightUnderOpen is assigned in Init from a different object than the other three drawer
	/// sprites.
	/// </summary>
	private GameObject shelfLeftTopOpen = null;
	private GameObject shelfLeftUnderOpen = null;
	private GameObject shelfRightTopOpen = null;
	private GameObject shelfRightUnderOpen = null;

	bool leftTopOpen = false;
	bool leftUnderOpen = false;
	bool rightTopOpen = false;
	bool rightUnderOpen = false;

	/// <summary>
	/// Cleared by TapShelfLeft (left pair) or TapDeskShelf (right pair) so the drawer text shows
	/// again on the next visit.
	/// </summary>
	bool leftTopFlg = false;
	bool leftUnderFlg = false;
	bool rightTopFlg = false;
	bool rightUnderFlg = false;

	[ContextMenu("Cache")]
	private void Cache()
	{
		base.Cache();
	}
	
	/// <summary>
	/// Same location and stage as GameManager23, with this stage's objects. The keypad lookups call
	/// GetComponent at once, so each named object must exist and carry a UILabel.
	/// </summary>
	protected override IEnumerator Init()
	{		
		//場所の指定
		GetStageGroup.SetLocation("ジョーカー部屋");
		
		//アクティブにするステージを指定
		GetStageGroup.ActiveStage ("ジョーカー1");
				
		/// <summary>
		/// オブジェクト指定
		/// </summary>
		itemMemo = StageGroup.GetStageObject ("メモSt24");
		itemTape = UpScreenGroup.GetUpObject ("JorerShelfOpenUnderRightTapeSt24");
		itemLadder = StageGroup.GetStageObject ("はしごSt24");

		itemDoll = StageGroup.GetStageObject ("アイテム人形St24");

		ladderInstallation = StageGroup.GetStageObject ("はしご完成St24");
		shelfRightUnderOpen = UpScreenGroup.GetUpObject ("JorerShelfOpenUnderRightSt24");

		horseOnDoll = StageGroup.GetStageObject ("馬上人形左St24");

		diaNeedle = UpScreenGroup.GetUpObject("WatchDiaNeedleSt24Rotation");
		heartNeedle = UpScreenGroup.GetUpObject ("WatchHeartNeedleSt24Rotation");

		horseLeft = StageGroup.GetStageObject ("馬左");
		horseRight = StageGroup.GetStageObject ("馬右");

		clearLight = StageGroup.GetStageObject ("クリア光St24");

		tenkey1 = UpScreenGroup.GetUpObject ("Tenkey1Label").GetComponent<UILabel> ();
		tenkey2 = UpScreenGroup.GetUpObject ("Tenkey2Label").GetComponent<UILabel> ();
		tenkey3 = UpScreenGroup.GetUpObject ("Tenkey3Label").GetComponent<UILabel> ();



		shelfLeftTopOpen = UpScreenGroup.GetUpObject ("JokerShelfLeftTopOpen");
		shelfLeftUnderOpen = UpScreenGroup.GetUpObject ("JokerShelfLeftUnderOpen");
		shelfRightTopOpen = UpScreenGroup.GetUpObject ("JokerShelfOpenTopRightSt24");
		yield return null;
	}
	
	
	
	protected override IEnumerator IFade()
	{
		//ボトムツールバー非表示
		GetUI.GetToolBar.IsToolBarInActive (ToolBar.Type.Bottom);
		
		//オブジェクトとの当たり判定を切る
		GetStageGroup.IsObjColl = true;
		
		// Waits for the base fade before banners are shown and IEventStrat restores input.
		yield return StartCoroutine (base.IFade ());
				
		//バナー表示
		if(Singleton<AdManager>.Instance != null)
		{
			Singleton<AdManager>.Instance.BannerShow("上段バナー");
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
		}

		if (Singleton<AdManager>.Instance != null)
		{
			Singleton<AdManager>.Instance.IconHide();
		}
		
		//イベントスタート
		yield return StartCoroutine (IEventStrat ());
	}
	
	/// <summary>
	/// Shows the toolbar again and re-enables object collision, undoing the start of IFade.
	/// </summary>
	private IEnumerator IEventStrat()
	{	
		/// <summary>
		/// ステージ全体の移動を許可する
		/// ボトムツールバー表示
		/// </summary>
		
		//ボトムツールバー表示
		GetUI.GetToolBar.IsToolBarActive (ToolBar.Type.Bottom);
		
		//オブジェクトとの当たり判定を入れる
		GetStageGroup.IsObjColl = false;

		yield return null;
	}
		
	/// <summary>
	/// Waits for the clear text, then hides the toolbar and close buttons before starting the clear
	/// handler.
	/// </summary>
	private IEnumerator IStageClear()
	{
		//クリア
		yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f, true, true));
		
		//ボトムツールバー非表示
		GetUI.GetToolBar.IsToolBarInActive (ToolBar.Type.Bottom);
		
		//閉じるボタン非表示
		GetTextWindow.IsCloseButtonActive = false;
		
		//閉じるボタン非表示に
		GetUpScreen.IsCloseButton = false;
		
		//クリア処理起動
		GetStageClear.EventStart(null);
	}

	protected override void SetText()
	{

	}

	/// <summary>
	/// ステージが移動した時に呼ばれる処理
	/// </summary>
	public override void OnStageMoveed()
	{
		base.OnStageMoveed ();


	}
	
	/// <summary>
	/// After the base handling, shows a description for the memo, tape, broken ladder or ladder
	/// item box.
	/// </summary>
	public override void ItemUpScreen(ItemBox itembox)
	{
		base.ItemUpScreen(itembox);
		
		/// <summary>
		/// 使用不可視のアイテムの画面起動
		/// </summary>
		
		if(itembox.ItemName == "st24_item_memo1"){
			AddToStartStageTextSend("メモ",0.02f,false,true);
		}
		
		if(itembox.ItemName == "st10_item_tape"){
			AddToStartStageTextSend("ガムテープ",0.02f,false,true);

		}
		
		if(itembox.ItemName == "st24_item_ladder2"){
			AddToStartStageTextSend("はしご(壊)",0.02f,false,true);
		}
		
		if(itembox.ItemName == "st24_item_ladder"){
			AddToStartStageTextSend("ハシゴ",0.02f,false,true);
		}
	}

		/// <summary>
		/// 時計のRot
		/// </summary>
	void Update() {
		
		// Reads the accelerometer's x axis each frame; readings between -0.5 and 0.5 change
		// nothing. For example, x = -0.7 arms the toggle, and a later x = 0.6 raises shakeCnt from
		// 0 to 1 and calls BodyShake.
		if(shakeFlg == true) return;
		
		float x = Input.acceleration.x;

		if(x < -0.5)
		{
			shaketoggleFlg = true;
			
		}
		else if(x > 0.5)
		{
			if(shaketoggleFlg)
			{
				shakeCnt++;
				shaketoggleFlg = false;
				BodyShake();

			}
			
		}
		
	}

	/// <summary>
	/// ステージ用の処理
	/// </summary>
	
	public void TapMemo() {
		// Picks up the memo and hides its stage object; no session flag is checked.
		GetItem.OnItemGet("st24_item_memo1","ItemMemoTableSt24",true);
		GetUpScreen.OnUpScreen("ItemMemoTableSt24", true);
		itemMemo.SetActive (false);
		AddToStartStageTextSend ("メモ",0.02f,false,true);
	}

	/// <summary>
	/// memoFlg tracks which side is showing; each tap swaps between the back close-up and the table
	/// close-up.
	/// </summary>
	public void TapUpMemo()
	{
		if (memoFlg == false) {
			GetUpScreen.SelectUpScreenClose("ItemMemoBackSt24");
			GetUpScreen.OnUpScreen("ItemMemoBackSt24",true);
			memoFlg = true;
		} else {
			GetUpScreen.SelectUpScreenClose("ItemMemoTableSt24");
			GetUpScreen.OnUpScreen("ItemMemoTableSt24",true);
			memoFlg = false;
		}
	}

	/// <summary>
	/// Opens the clock close-up. Until the clock flag is set, each visit resets shakeCnt, so the
	/// three shakes must be made again from the start.
	/// </summary>
	public void TapClock()
	{
		GetUpScreen.OnUpScreen("WatchSt24", true);

		if(Session.GetBoolean("時計動きおｋ",false) == false){
		shakeCnt = 0;
		}
		AddToStartStageTextSend("テンキー",0.02f,false,true);
	}

	/// <summary>
	/// Sets both needles to fixed angles for each shake count: 1 gives -90 and -60, 2 gives -240
	/// and -210, 3 gives -300 and -270 and sets the clock flag. Counts above 3 fall to default, so
	/// the needles keep their last position.
	/// </summary>
	public void BodyShake()
	{
		switch (shakeCnt) {
		case 1:
			heartNeedle.transform.eulerAngles = new Vector3 (0,0,-90);
			diaNeedle.transform.localEulerAngles = new Vector3 (0,0,-60);

			break;

		case 2:
			heartNeedle.transform.localEulerAngles = new Vector3 (0,0,-240);
			diaNeedle.transform.localEulerAngles = new Vector3 (0,0,-210);

			break;

		case 3:
			heartNeedle.transform.localEulerAngles = new Vector3 (0,0,-300);
			diaNeedle.transform.localEulerAngles = new Vector3 (0,0,-270);
			// Once this is set, TapClock stops resetting shakeCnt, and further shakes push it past
			// 3 into the default case.
			Session.SetBoolean ("時計動きおｋ", true);
				
			break;
		default:
			break;
		}
		}

	/// <summary>
	/// Opens the right shelf view and clears the right text flags; this file has no TapShelfRight.
	/// </summary>
	public void TapDeskShelf()
	{
		GetUpScreen.OnUpScreen ("JokerShelfRightSt24", true);

		rightTopFlg =false;
		rightUnderFlg=false;
	}

	public void Tenkey()
	{
		GetUpScreen.SelectUpScreenClose("TenkeySt24");
		GetUpScreen.OnUpScreen("TenkeySt24", true);
		AddToStartStageTextSend ("テンキー",0.02f,false,true);
	}

	/// <summary>
	/// Cycles 0..9: below 9 it increments, at 9 it wraps to 0, and the label is updated in both
	/// branches. For example, 8 goes to 9, then to 0.
	/// </summary>
	public void Tenkey1()
	{
		AudioController.Play("テンキー音");
		if (tenkey1Cnt < 9) {
			tenkey1Cnt ++;
			tenkey1.text=tenkey1Cnt.ToString();
		}

		else if(tenkey1Cnt == 9)
		{
			tenkey1Cnt = 0;
			tenkey1.text=tenkey1Cnt.ToString();
		}

	}
	public void Tenkey2()
	{
		AudioController.Play("テンキー音");
		if (tenkey2Cnt < 9) {
			tenkey2Cnt ++;
			tenkey2.text=tenkey2Cnt.ToString();
		}
		
		else if(tenkey2Cnt == 9)
		{
			tenkey2Cnt = 0;
			tenkey2.text=tenkey2Cnt.ToString();
		}
	}

	public void Tenkey3()
	{
		AudioController.Play("テンキー音");
		if (tenkey3Cnt < 9) {
			tenkey3Cnt ++;
			tenkey3.text=tenkey3Cnt.ToString();
		}
		
		else if(tenkey3Cnt == 9)
		{
			tenkey3Cnt = 0;
			tenkey3.text=tenkey3Cnt.ToString();
		}
	}

	/// <summary>
	/// Accepts only 1, 0, 9. On success it reopens the right shelf view and marks the lower drawer
	/// as open with its text already shown, so the first TapSheldRightUnder closes it silently. It
	/// also records the flag that TapSheldRightUnder requires. A wrong code shows the error text
	/// and keeps the digits.
	/// </summary>
	public void TapOkButton()
	{
		AudioController.Play("テンキー音");
		if (tenkey1Cnt == 1 && tenkey2Cnt == 0 && tenkey3Cnt == 9) {
			GetUpScreen.SelectUpScreenClose("JokerShelfRightSt24");
			GetUpScreen.OnUpScreen("JokerShelfRightSt24", true);
			rightUnderOpen =true;
			rightUnderFlg =true;
			shelfRightUnderOpen.SetActive(true);
			Session.SetBoolean ("テンキーOK", true);

		} else
			AddToStartCommonTextSend ("テンキー入力間違い",0.02f,false,true);

	}

	/// <summary>
	/// Picks up the tape, opens its close-up and hides the tape in the open drawer.
	/// </summary>
	public void TapTape()
	{
		GetItem.OnItemGet("st10_item_tape","ItemTapeSt10",true);
		GetUpScreen.SelectUpScreenClose("ItemTapeSt10");
		GetUpScreen.OnUpScreen ("ItemTapeSt10",true);
		itemTape.SetActive(false);
		
		AddToStartStageTextSend ("ガムテープ",0.02f,false,true);
	}

	public void TapLadder()
	{
		GetItem.OnItemGet("st24_item_ladder2","ItemLadderBreakSt24",true);
		GetUpScreen.OnUpScreen ("ItemLadderBreakSt24", true);
		itemLadder.SetActive(false);
		
		AddToStartStageTextSend ("はしご(壊)",0.02f,false,true);
	}

	/// <summary>
	/// Needs the tape's session flag. It consumes the tape and broken ladder items and grants the
	/// ladder; without the flag nothing happens and no text is shown.
	/// </summary>
	public void RepareLadder()
	{
		if (Session.GetBoolean ("st10_item_tape", false)) {
			GetItem.ItemUsed ("st10_item_tape");
			GetItem.ItemUsed ("st24_item_ladder2");
			GetItem.OnItemGet ("st24_item_ladder", "LadderSt24", true);
			GetUpScreen.SelectUpScreenClose ("LadderSt24");
			GetUpScreen.OnUpScreen ("LadderSt24", true);

			AddToStartStageTextSend ("ハシゴ", 0.02f, false, true); 
			
		}
	}

	/// <summary>
	/// Needs the ladder item; it places the ladder and sets the session flag that TapDoll checks.
	/// </summary>
	public void LadderUse()
	{
		if (Session.GetBoolean ("st24_item_ladder", false)) {
			GetItem.ItemUsed ("st24_item_ladder");
			ladderInstallation.SetActive (true);
			Session.SetBoolean ("はしごかけた", true);
		} 
	}

	/// <summary>
	/// Before the ladder is placed, this only shows a text; afterwards it grants the doll item and
	/// hides the doll object.
	/// </summary>
	public void TapDoll()
	{
		if (Session.GetBoolean ("はしごかけた", false) == true) {
			GetItem.OnItemGet("st24_item_dessindoll","DollSt24",true);
			GetUpScreen.OnUpScreen("DollSt24", true);
			itemDoll.SetActive(false);
			
			AddToStartStageTextSend ("デッサン人形",0.02f,false,true);
		}

		else 
			AddToStartStageTextSend ("高くて届かない",0.02f,false,true);
		
	}

	/// <summary>
	/// Needs the doll item. It consumes the doll, shows it on the horse, fades in the clear light
	/// and plays both horse position tweens.
	/// </summary>
	public void HorseOnDoll()
	{
		if (Session.GetBoolean ("st24_item_dessindoll", false) == true) {
			GetItem.ItemUsed("st24_item_dessindoll");
			horseOnDoll.SetActive(true);
			clearLight.SetActive (true);
			clearLight.GetComponent<TweenAlpha> ().PlayForward ();
			horseLeft.GetComponent<TweenPosition>().PlayForward();
			horseRight.GetComponent<TweenPosition>().PlayForward();


		}
	}

	/// <summary>
	/// Plays the pickup sound, opens the clear close-up and starts IStageClear.
	/// </summary>
	public void TapClearItem()
	{
		AudioController.Play("アイテムゲット");
		GetUpScreen.OnUpScreen ("ClearLightSt21", true);
		StartCoroutine(IStageClear());
	}

	/// <summary>
	/// Opens the left shelf view and clears the left text flags; the drawer open states are kept.
	/// </summary>
	public void TapShelfLeft() {
		TapJokerShelfLeft ();
		leftTopFlg =false;
		leftUnderFlg=false;
	}

	/// <summary>
	/// Toggles the drawer sprite, showing text only when opening and only once per shelf visit.
	/// </summary>
	public void TapShelfLeftTop() {
		if (leftTopOpen == false) {
			shelfLeftTopOpen.SetActive (true);
			leftTopOpen = true;
			if(leftTopFlg == false) {
				AddToStartCommonTextSend("机",0.02f,false,true);
				leftTopFlg = true;
			}
		} else {
			shelfLeftTopOpen.SetActive (false);
			leftTopOpen =false;
		}
	}
	
	/// <summary>
	/// Same toggle and one-time text for the lower left drawer.
	/// </summary>
	public void TapShelfLeftUnder()
	{
		if (leftUnderOpen == false) {
			shelfLeftUnderOpen.SetActive (true);
			leftUnderOpen = true;
			if(leftUnderFlg == false) {
				AddToStartCommonTextSend("机",0.02f,false,true);
				leftUnderFlg = true;
			}
		} else {
			shelfLeftUnderOpen.SetActive (false);
			leftUnderOpen =false;
		}
	}
	
	/// <summary>
	/// Same toggle and one-time text for the upper right drawer.
	/// </summary>
	public void TapShelfRightTop()
	{
		if (rightTopOpen == false) {
			shelfRightTopOpen.SetActive (true);
			rightTopOpen = true;
			if(rightTopFlg == false) {
				AddToStartCommonTextSend("机",0.02f,false,true);
				rightTopFlg = true;
			}
		} else {
			shelfRightTopOpen.SetActive (false);
			rightTopOpen =false;
		}
	}
	
	public void TapSheldRightUnder()
	{
		// The drawer responds only after TapOkButton has recorded the correct code; earlier taps
		// do nothing.
		if (Session.GetBoolean ("テンキーOK", false)) {
			if (rightUnderOpen == false) {
				shelfRightUnderOpen.SetActive (true);
				rightUnderOpen = true;
				if (rightUnderFlg == false) {
					AddToStartCommonTextSend ("机", 0.02f, false, true);
					rightUnderFlg = true;
				}
			} else {
				shelfRightUnderOpen.SetActive (false);
				rightUnderOpen = false;
			}
		}
	}

}
