/*
 * Runs one room's puzzle. Init looks up scene and close-up objects by name into fields. IFade
 * hides the bottom toolbar and sets IsObjColl for the base fade, shows the banners, then
 * IEventStrat restores both. Tap handlers give out the match and two hammer parts, merge the parts
 * into one hammer, and put out or relight four candles. LightSwitch recomputes darkness from the
 * candle flags after each candle tap, and darkFlg then gates the window, bed, shelf and painting
 * handlers. Breaking the painting in the dark swaps it for artAfter, and TapClearItem starts
 * IStageClear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameManager21 : BaseGameManager {

	[SerializeField]
	private GameObject tutorial_start;

	private GameObject itemMatch;
	private GameObject itemHammerTop;
	private GameObject itemHammerUnder;

	private GameObject blackRoom1,blackRoom2,blackRoom3,blackRoom4,blackRoom5,blackRoom6;
	private GameObject candle1,candle2,candle3,candle4;
	private GameObject candlefire1,candlefire2,candlefire3,candlefire4;
	private GameObject artLight,artBefore,artAfter;
	private GameObject clearLightSt21;

	private GameObject shelfLeftTopOpen,shelfLeftUnderOpen,shelfRightTopOpen,shelfRightUnderOpen;

	/// <summary>
	/// True only while all four candles are out, as set by LightSwitch; it starts false, so the
	/// room begins lit.
	/// </summary>
	private bool darkFlg;//暗い時
	/// <summary>
	/// Each flag is true while that candle is out; all start false, meaning every candle begins
	/// lit.
	/// </summary>
	private bool candle1flg,candle2flg,candle3flg,candle4flg;//ロウソク

	/// <summary>
	/// Which close-up shelf doors are currently shown open; each door's tap handler flips only its
	/// own flag.
	/// </summary>
	private bool leftTopOpen,leftUnderOpen,rightTopOpen,rightUnderOpen;//棚
	/// <summary>
	/// Whether the "机" text was already sent for that door since the shelf was last entered;
	/// TapShelfLeft and TapShelfRight clear their pair.
	/// </summary>
	private bool leftTopFlg,leftUnderFlg,rightTopFlg,rightUnderFlg;//木槌

	/// <summary>
	/// ContextMenu lets the base caching be run from the Inspector menu; the new modifier hides the
	/// base member rather than overriding it.
	/// </summary>
	[UnityEngine.ContextMenu("Cache")]
	private new void Cache()
	{
		base.Cache ();
	}

	/// <summary>
	/// 初期化
	/// </summary>
	protected override IEnumerator Init()
	{

		//　場所の変更、ジョーカー部屋
		GetStageGroup.SetLocation ("ジョーカー部屋");
		GetStageGroup.ActiveStage ("ジョーカー1");

		// Room objects come from StageGroup and close-up objects from UpScreenGroup; later
		// handlers call SetActive on these fields without null checks.
		itemMatch = StageGroup.GetStageObject ("マッチSt21");
		itemHammerTop = UpScreenGroup.GetUpObject ("WindowOpenHammerHeadSt21");//ハンマー
		itemHammerUnder = StageGroup.GetStageObject ("ハンマー取手St21");
		blackRoom1 = StageGroup.GetStageObject ("ライト真っ暗1St21");//それぞれの部屋
		blackRoom2 = StageGroup.GetStageObject ("ライト真っ暗2St21");
		blackRoom3 = StageGroup.GetStageObject ("ライト真っ暗3St21");
		blackRoom4 = StageGroup.GetStageObject ("ライト真っ暗4St21");
		blackRoom5 = StageGroup.GetStageObject ("ライト真っ暗5St21");
		blackRoom6 = StageGroup.GetStageObject ("ライト真っ暗6St21");
		// candleN are the close-up flame objects and candlefireN the room-view flames; each candle
		// tap switches both together.
		candle1 = UpScreenGroup.GetUpObject ("CandleFire1St21");
		candle2 = UpScreenGroup.GetUpObject ("CandleFire2St21");
		candle3 = UpScreenGroup.GetUpObject ("CandleFire3St21");
		candle4 = UpScreenGroup.GetUpObject ("CandleFire4St21");
		candlefire1 = StageGroup.GetStageObject ("ろうそく火1St21");
		candlefire2 = StageGroup.GetStageObject ("ろうそく火2St21");
		candlefire3 = StageGroup.GetStageObject ("ろうそく火3St21");
		candlefire4 = StageGroup.GetStageObject ("ろうそく火4St21");
		artLight = StageGroup.GetStageObject ("絵画光St21");
		artBefore = StageGroup.GetStageObject ("絵画前St21");
		artAfter = StageGroup.GetStageObject ("絵画後St21");
		clearLightSt21 = StageGroup.GetStageObject ("クリア光St21");
		shelfLeftTopOpen = UpScreenGroup.GetUpObject("JokerShelfLeftTopOpen");
		shelfLeftUnderOpen = UpScreenGroup.GetUpObject("JokerShelfLeftUnderOpen");
		shelfRightTopOpen = UpScreenGroup.GetUpObject("JokerShelfRightTopOpen");
		shelfRightUnderOpen = UpScreenGroup.GetUpObject("JokerShelfRightUnderOpen");

		// All lookups run before this single yield, so the fields are filled by the time Init's
		// first step returns.
		yield return null;
	}

	/// <summary>
	/// フェードイン
	/// </summary>
	protected override IEnumerator IFade()
	{

		// These two settings last through the whole base fade and are reversed only in
		// IEventStrat.
		GetUI.GetToolBar.IsToolBarInActive (ToolBar.Type.Bottom);
		GetStageGroup.IsObjColl = true;	

		yield return StartCoroutine( base.IFade() );
		// Ad calls are skipped when no AdManager singleton exists.
		if(Singleton<AdManager>.Instance != null){
			Singleton<AdManager>.Instance.BannerShow("上段バナー");
			Singleton<AdManager>.Instance.BannerShow("下段バナー");	
		}

		if(Singleton<AdManager>.Instance != null)
			Singleton<AdManager>.Instance.IconHide();
		yield return StartCoroutine (IEventStrat ());

	}

	/// <summary>
	/// イベント開始
	/// </summary>
	private IEnumerator IEventStrat() {
	
		GetUI.GetToolBar.IsToolBarActive (ToolBar.Type.Bottom);
		GetStageGroup.IsObjColl = false;

		yield return null;
	}

	/// <summary>
	/// ステージクリア
	/// </summary>
	private IEnumerator IStageClear()
	{
		// Waits for the clear text to finish, then hides the toolbar and close buttons before the
		// clear event starts.
		yield return StartCoroutine( GetStageTextSend("ステージクリア", 0.02f) );

		GetUI.GetToolBar.IsToolBarInActive (ToolBar.Type.Bottom);
		GetTextWindow.IsCloseButtonActive = false;
		GetUpScreen.IsCloseButton = false;

		GetStageClear.EventStart ();
	}



	/// <summary>
	/// 文章を表示させる前に
	/// </summary>
	protected override void SetText() {



	}

	/// <summary>
	/// ステージ移動
	/// </summary>
	public override void OnStageMoveed()
	{
		base.OnStageMoveed();
	}

	/// <summary>
	/// アップ時の文章
	/// </summary>
	/// <param name="itembox">Itembox.</param>
	public override void ItemUpScreen (ItemBox itembox)
	{
		base.ItemUpScreen (itembox);

		if (itembox.ItemName == "item_st02_coin") {
			AddToStartStageTextSend ("コイン");
		}
		if (itembox.ItemName == "item_st21_stick02") {
			AddToStartStageTextSend ("棒");
		}
		// This text is sent only while the "ネジはめた" session flag is unset.
		if (itembox.ItemName == "item_st21_stick01" && !Session.GetBoolean("ネジはめた", false)) {
			AddToStartStageTextSend ("くっつけたケドネジなし");
		}
		if (itembox.ItemName == "item_st21_valve") {
			AddToStartStageTextSend ("バルブ");
		}
	}

	/// <summary>
	/// ジョーカー窓タップ
	/// </summary>
	public void TapJokerWindowSt21() {
	
		// The window close-up opens only while lit; in the dark only the "暗い" text is sent.
		if (!darkFlg) {
			GetUpScreen.OnUpScreen("JokerWindowCloseSt21");
			AddToStartCommonTextSend ("窓アップ画面");
		} else {
			AddToStartStageTextSend ("暗い");
		}

	}

	/// <summary>
	/// ジョーカー窓アップ時戻る
	/// </summary>
	public void TapUpJokerWindowSt21() {
		// Closes and then reopens the same close-up name; TapUpJokerWindowOpenSt21 does the same
		// for the open-window screen.
		GetUpScreen.SelectUpScreenClose("JokerWindowCloseSt21");
		GetUpScreen.OnUpScreen("JokerWindowCloseSt21");
	}
	public void TapUpJokerWindowOpenSt21() {
		GetUpScreen.SelectUpScreenClose("JokerWindowOpenSt21");
		GetUpScreen.OnUpScreen("JokerWindowOpenSt21");
	}

	/// <summary>
	/// ハンマータップ
	/// </summary>
	public void TapHammerHead() {
		// Unlike TapHammerUnder, taking the head is not blocked by darkness.
		GetItem.OnItemGet("st21_item_hammer2", "ItemHammerTopSt21");
		GetUpScreen.SelectUpScreenClose("ItemHammerTopSt21");
		GetUpScreen.OnUpScreen("ItemHammerTopSt21");
		itemHammerTop.SetActive(false);
		AddToStartStageTextSend ("ハンマーの先");
	}
	public void TapHammerUnder() {
			if (!darkFlg) {
				GetItem.OnItemGet ("st21_item_hammer1", "ItemHammerUnderSt21");
				GetUpScreen.OnUpScreen("ItemHammerUnderSt21");
				itemHammerUnder.SetActive (false);
				AddToStartStageTextSend ("棒");
			} else {
				AddToStartStageTextSend ("暗い");
			}
	}
	/// <summary>
	/// HammerMatchTop and HammerMatchUnder end the same way and differ only in which part's session
	/// key must be set. When it is set, both parts are marked used and replaced by
	/// st21_item_hammer3. When it is not set, nothing happens.
	/// </summary>
	public void HammerMatchTop() {
		if (Session.GetBoolean ("st21_item_hammer1", false)) {
			GetItem.ItemUsed ("st21_item_hammer1");
			GetItem.ItemUsed ("st21_item_hammer2");
			GetItem.OnItemGet ("st21_item_hammer3", "ItemHammerSetSt21");
			GetUpScreen.SelectUpScreenClose ("ItemHammerSetSt21");
			GetUpScreen.OnUpScreen ("ItemHammerSetSt21");
			AddToStartStageTextSend ("ハンマー");
		}
	}
	public void HammerMatchUnder() {
		if (Session.GetBoolean ("st21_item_hammer2", false)) {
			GetItem.ItemUsed ("st21_item_hammer1");
			GetItem.ItemUsed ("st21_item_hammer2");
			GetItem.OnItemGet ("st21_item_hammer3", "ItemHammerSetSt21");
			GetUpScreen.SelectUpScreenClose ("ItemHammerSetSt21");
			GetUpScreen.OnUpScreen ("ItemHammerSetSt21");
			AddToStartStageTextSend ("ハンマー");
		}
	}

	/// <summary>
	/// マッチタップ
	/// </summary>
	public void TapMatch() {
		// The "マッチゲット" flag set below is what TapCandle and TapCandle1–4 check.
		GetItem.OnItemGet ("st21_item_match", "ItemMatchSt21");
		GetUpScreen.OnUpScreen ("ItemMatchSt21");
		itemMatch.SetActive (false);
		AddToStartStageTextSend ("マッチ");
		//マッチゲットフラグ
		Session.SetBoolean("マッチゲット",true);
	}

	/// <summary>
	/// ロウソクタップ
	/// </summary>
	public void TapCandle() {
		// The candle close-up always opens; which text follows depends on the "マッチゲット" flag and on
		// darkFlg.
		GetUpScreen.OnUpScreen ("CandleSt21");

		if (Session.GetBoolean("マッチゲット",false)) {
			if (!darkFlg) {
				AddToStartStageTextSend ("ロウソク(マッチあり)");
			} else {
				AddToStartStageTextSend ("暗いロウソク(マッチあり)");
			}
		}else{
				AddToStartStageTextSend ("ロウソク(マッチなし)");
		}
	}
	//ロウソクに火がついてる時に押すと消える
	public void TapCandle1() {
		// Before the match is picked up, the tap changes nothing. A lit candle (flag false) is put
		// out with no item check, but relighting also needs the "st21_item_match" session key.
		if (Session.GetBoolean("マッチゲット",false)) {
			if (!candle1flg) {
				//ロウソクの上
				candle1.SetActive (false);
				//ロウソクの火
				candlefire1.SetActive (false);
				candle1flg = true;
			}else if( Session.GetBoolean("st21_item_match", false)){
				candle1.SetActive (true);
				candlefire1.SetActive (true);
				candle1flg = false;
			}
		}else{

		}

		// Runs after every tap, even one that changed nothing, so darkness always matches the four
		// flags.
		LightSwitch ();
	}

	/// <summary>
	/// Same logic as TapCandle1, for candle 2.
	/// </summary>
	public void TapCandle2() {
		if (Session.GetBoolean("マッチゲット",false)) {
			if (!candle2flg) {
				candle2.SetActive (false);
				candlefire2.SetActive (false);
				candle2flg = true;
			}else if( Session.GetBoolean("st21_item_match", false)){
				candle2.SetActive (true);
				candlefire2.SetActive (true);
				candle2flg = false;
			}
		}else{
		}
		LightSwitch ();
	}

	/// <summary>
	/// Same logic as TapCandle1, for candle 3.
	/// </summary>
	public void TapCandle3() {
		if ( Session.GetBoolean("マッチゲット",false)) {
			if (!candle3flg) {
				candle3.SetActive (false);
				candlefire3.SetActive (false);
				candle3flg = true;
			}else if( Session.GetBoolean("st21_item_match", false)){
				candle3.SetActive (true);
				candlefire3.SetActive (true);
				candle3flg = false;
			}
		}else{
		}
		LightSwitch ();
	}

	/// <summary>
	/// Same logic as TapCandle1, for candle 4.
	/// </summary>
	public void TapCandle4() {
		if (Session.GetBoolean("マッチゲット",false)) {
			if (!candle4flg) {
				candle4.SetActive (false);
				candlefire4.SetActive (false);
				candle4flg = true;
			}else if( Session.GetBoolean("st21_item_match", false)){
				candle4.SetActive (true);
				candlefire4.SetActive (true);
				candle4flg = false;
			}
		}else{
		}
		LightSwitch ();
	}

	/// <summary>
	/// ロウソクの火が消えたとき
	/// </summary>
	public void LightSwitch() {

	

		// Example: with candles 1–3 out and 4 lit, the else branch hides all six overlays and
		// artLight and clears darkFlg; putting out candle 4 then shows them all and sets darkFlg.
		if (candle1flg && candle2flg && candle3flg && candle4flg) {
			blackRoom1.SetActive (true);
			blackRoom2.SetActive (true);
			blackRoom3.SetActive (true);
			blackRoom4.SetActive (true);
			blackRoom5.SetActive (true);
			blackRoom6.SetActive (true);
			artLight.SetActive(true);
			darkFlg = true;
		} else {
			blackRoom1.SetActive (false);
			blackRoom2.SetActive (false);
			blackRoom3.SetActive (false);
			blackRoom4.SetActive (false);
			blackRoom5.SetActive (false);
			blackRoom6.SetActive (false);
			artLight.SetActive(false);
			darkFlg = false;

		}
	}

	/// <summary>
	/// 絵画の光を押すと出る
	/// </summary>
	public void TapJokerArtLight() {
		// The painting breaks only in the dark with the "st21_item_hammer3" key set. The hammer is
		// marked used and artLight hidden, so a second tap in the dark only sends "光絵". While lit,
		// only "絵画" is sent.
		if (darkFlg) {
			if (Session.GetBoolean ("st21_item_hammer3", false)) {
				AudioController.Play ("st21絵画壊す");
				GetItem.ItemUsed ("st21_item_hammer3");
				artBefore.SetActive (false);
				artLight.SetActive (false);
				artAfter.SetActive (true);
			} else {
				AddToStartStageTextSend ("光絵");
			}
		} else {
			AddToStartStageTextSend ("絵画");
		}
	}


	/// <summary>
	/// クリアアイテムタップ
	/// </summary>
	public void TapClearItem() {

		// The clear object is hidden and IStageClear starts without waiting; the text and the
		// clear event follow inside the coroutine.
		AudioController.Play ("アイテムゲット");
		GetUpScreen.OnUpScreen("ClearLightSt21");
		clearLightSt21.SetActive (false);
		//クリアー
		StartCoroutine(IStageClear());

	}

	/// <summary>
	/// 窓ボタン
	/// </summary>
	public void TapWindow() {
		if (!darkFlg) {
			// TapJokerWindow, TapJokerUnderBed, TapJokerShelfLeft and TapJokerShelfRight belong to
			// BaseGameManager and are reached here only while lit.
			TapJokerWindow ();
		} else {
			AddToStartStageTextSend ("暗い");
		}
	}

	/// <summary>
	/// ベッドボタン
	/// </summary>
	public void TapBed() {
		if (!darkFlg) {
			TapJokerUnderBed ();
		} else {
			AddToStartStageTextSend ("暗い");
		}
	}

	/// <summary>
	/// 本棚左
	/// </summary>
	public void TapShelfLeft() {
		if (!darkFlg) {
			TapJokerShelfLeft ();
			// Clearing both flags makes the first opening of each left door on this visit send the
			// "机" text again.
			leftTopFlg = false;
			leftUnderFlg = false;
		} else {
			AddToStartStageTextSend ("暗い");
		}
	}

	/// <summary>
	/// 本棚右
	/// </summary>
	public void TapShelfRight() {
		if (!darkFlg) {
			TapJokerShelfRight ();
			rightTopFlg = false;
			rightUnderFlg = false;
		} else {
			AddToStartStageTextSend ("暗い");
		}

	}

	/// <summary>
	/// 本棚左　上
	/// </summary>
	public void TapShelfLeftTop() {
		// Toggles the door; the text is sent only when opening and only if leftTopFlg is still
		// false.
		if (!leftTopOpen) {
			shelfLeftTopOpen.SetActive (true);
			leftTopOpen = true;
			if (!leftTopFlg) {
				AddToStartCommonTextSend ("机");
				leftTopFlg = true;
			}
		} else {
			shelfLeftTopOpen.SetActive (false);
			leftTopOpen = false;
		}
	}

	/// <summary>
	/// 本棚左　下
	/// </summary>
	public void TapShelfLeftUnder() {
		// Same toggle as TapShelfLeftTop, for the lower-left door.
		if (!leftUnderOpen) {
			shelfLeftUnderOpen.SetActive (true);
			leftUnderOpen = true;
			if (!leftUnderFlg) {
				AddToStartCommonTextSend ("机");
				leftUnderFlg = true;
			}
		} else {
			shelfLeftUnderOpen.SetActive (false);
			leftUnderOpen = false;
		}
	}

	/// <summary>
	/// 本棚右　上
	/// </summary>
	public void TapShelfRightTop() {
		// Same toggle, for the upper-right door.
		if (!rightTopOpen) {
			shelfRightTopOpen.SetActive (true);
			rightTopOpen = true;
			if (!rightTopFlg) {
				AddToStartCommonTextSend ("机");
				rightTopFlg = true;
			}
		} else {
			shelfRightTopOpen.SetActive (false);
			rightTopOpen = false;
		}
	}

	/// <summary>
	/// 本棚右　下
	/// </summary>
	public void TapSheldRightUnder() {
		// Same toggle, for the lower-right door.
		if (!rightUnderOpen) {
			shelfRightUnderOpen.SetActive (true);
			rightUnderOpen = true;
			if (!rightUnderFlg) {
				AddToStartCommonTextSend ("机");
				rightUnderFlg = true;
			}
		} else {
			shelfRightUnderOpen.SetActive (false);
			rightUnderOpen = false;
		}
	}
	
}
