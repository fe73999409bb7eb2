/*
 * Runs one stage of a tap-driven room puzzle on top of BaseGameManager. Init looks up scene and
 * up-screen objects by name. IFade blocks input while the base fade plays, shows ads, then
 * restores input through IEventStrat. The tap handlers chain the puzzle through Session flags: the
 * window bulb goes into the lamp, and the lit lamp changes what the note shows. Three clock
 * needles must be stepped to one combination to set "時計開いた". The "st3_item_key" flag opens the
 * club door, which starts IStageClear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager03 : BaseGameManager {
	#region SerializeField
	//--- 以下、インスペクタ設定 ---
	[SerializeField] private GameObject tutorial_start;		//イベントに入った際のタップを防ぐためのuiパネル
	#endregion
	#region PrivateField
	//--- 以下、private フィールド ---
	//ステージオブジェクト
	private GameObject heartLight;
	//アイテムオブジェクト
	private GameObject itemLight;		//電球
	private GameObject itemKey;			//鍵
	//アップ針
	private GameObject diaNeedle;
	private GameObject heartNeedle;
	private GameObject spadeNeedle;
	private GameObject heartButton;
	private GameObject spadeButton;
	private GameObject diaButton;
	private GameObject clubKeyChain;
	private GameObject clubKeyRock;
	/// <summary>
	/// Step counters for the three needles, each 0 to 11. A tap plays the Animator state named
	/// count plus one, then increments. The tap that plays "12" resets the count to 0, so from a
	/// fresh start the value is the number of taps modulo 12.
	/// </summary>
	private int diaCnt;
	private int heartCnt;
	private int spadeCnt;
	#endregion

	#region BaseRegion
	// ベースリージョン
	[ContextMenu("Cache")]
	void Cache() {
		base.Cache();   // 継承元のメソッド
	}
	/// <summary>
	/// Every tap handler below dereferences the objects cached here, so this lookup has to run
	/// before any of them.
	/// </summary>
	protected override IEnumerator Init() {
		GetStageGroup.SetLocation("エントランス");   // 画面下に表示される文字、 string字、戻り値 void
		GetStageGroup.ActiveStage("白い扉");
		heartLight = StageGroup.GetStageObject("ハート光");
		itemLight = UpScreenGroup.GetUpObject("LightSt3");
		itemKey = UpScreenGroup.GetUpObject("St3ClockOpenKey");
		//アップ目覚まし時計
		diaNeedle = UpScreenGroup.GetUpObject("WatchDiaNeedleSt3Rotation");
		// NeedleAnimaEnd is handed to each needle's AddEventDelegate. It is the only code in this
		// class that turns the three button colliders back on after a needle tap.
		diaNeedle.GetComponent<AddEventDelegate>().AddEvent(NeedleAnimaEnd);
		heartNeedle = UpScreenGroup.GetUpObject("WatchHeartNeedleSt3Rotation");
		heartNeedle.GetComponent<AddEventDelegate>().AddEvent(NeedleAnimaEnd);
		spadeNeedle = UpScreenGroup.GetUpObject("WatchSpadeNeedleSt3Rotation");
		spadeNeedle.GetComponent<AddEventDelegate>().AddEvent(NeedleAnimaEnd);
		spadeButton = UpScreenGroup.GetUpObject("SpadeButtonSt3");
		heartButton = UpScreenGroup.GetUpObject("HeartButtonSt3");
		diaButton = UpScreenGroup.GetUpObject("DiaButtonSt3");
		clubKeyChain = StageGroup.GetStageObject("クラブロックチェーン");
		clubKeyRock = StageGroup.GetStageObject("クラブロックキー");
		
		yield return null;
	}
	// 画面フェードアウト時に行いたい処理
	protected override IEnumerator IFade() {
		// ツールバー1を非アクティブにする
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);

		// UIだけではなく、現在見ているステージの当たり判定も止める
		GetStageGroup.IsObjColl = true;

		// Input is shut off before the base fade (toolbar hidden, IsObjColl set) and restored only
		// in IEventStrat afterwards, so no tap lands while the stage fades in.
		yield return StartCoroutine(base.IFade());  // 前処理、ステージフェードインさせる演出


		//広告表示
		if (Singleton<AdManager>.Instance != null) {
			Singleton<AdManager>.Instance.BannerShow("上段バナー");
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
		}
		if (Singleton<AdManager>.Instance != null) {
			Singleton<AdManager>.Instance.IconHide(); // 全話面に非表示の定義をしない限り消えない
		}
	
		yield return StartCoroutine(IEventStrat()); // ステージの開始のイベント
	}
	// イベント開始
	IEnumerator IEventStrat() {
		// ツールバー1をアクティブにする
		GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);

		// Undoes the IsObjColl block set at the top of IFade. The two must stay paired, or stage
		// taps remain off.
		GetStageGroup.IsObjColl = false;

		yield return null;
	}

	// ステージクリア
	IEnumerator	IStageClear() {
		// Waits for the clear text to finish before turning off both close buttons, so neither
		// window can be closed once GetStageClear.EventStart runs.
		yield return StartCoroutine(GetStageTextSend("ステージクリア"));
		GetTextWindow.IsCloseButtonActive = false;
		// アップ画面の閉じるを非アクティブにする
		GetUpScreen.IsCloseButton = false;
		GetStageClear.EventStart();
	}

	// テキストセット
	protected override void SetText() {
	}

	// ステージ移動後に行いたい処理
	public override void OnStageMoveed() {
		base.OnStageMoveed();
	}

	// 入手したアイテムごとのアップ画面の処理
	public override void ItemUpScreen(ItemBox itembox) {
		// Base handling runs first. Extra text is picked by exact ItemName match, so other items
		// add nothing here.
		base.ItemUpScreen(itembox);

		// アイテムに応じた、アイテムを獲得したときのテキスト表示

		if (itembox.ItemName == "st3_item_light_bulb") {
			AddToStartStageTextSend("電球");
		}
		if (itembox.ItemName == "st3_item_key") {
			AddToStartStageTextSend("鍵");
		}
	}
	#endregion

	#region Event
	// エントランスのハートの扉をタップ
	public void EntranceHeartDoor() {
		HeartRoomMove();
		heartLight.SetActive(false);
	}
	// 「タップした」
	public void TapHeartWindow() {
		GetUpScreen.SelectUpScreenClose("HeartWindowCloseSt3");
		GetUpScreen.OnUpScreen("HeartWindowCloseSt3");
		AddToStartCommonTextSend("窓アップ画面");
	}
	// 「タップした」
	public void TapUpWindowClose() {
		// Same screen switch as TapHeartWindow, without the text.
		GetUpScreen.SelectUpScreenClose("HeartWindowCloseSt3");
		GetUpScreen.OnUpScreen("HeartWindowCloseSt3");
	}
	public void TapUpWindow() {
		GetUpScreen.SelectUpScreenClose("HeartWindowOpenSt3");
		GetUpScreen.OnUpScreen("HeartWindowOpenSt3");
	}
	// 「タップしたら電球を入手」
	public void TapUpWindowLight() {
		// "st3_item_light_bulb" is the same string that TapLight reads as a Session flag and
		// ItemUpScreen matches on.
		GetItem.OnItemGet("st3_item_light_bulb", "ItemLightSt3");
		GetUpScreen.SelectUpScreenClose("ItemLightSt3");
		GetUpScreen.OnUpScreen("ItemLightSt3");
		// Deactivating the scene copy stops it from being tapped again.
		itemLight.SetActive(false);
		AddToStartStageTextSend("電球");
	}
	// 「タップした」
	public void TapNote() {
		// "電球つけた" is set only by TapLight after the bulb is used, so the symbol version of the
		// note appears only after that.
		if (!Session.GetBoolean("電球つけた")) {
			GetUpScreen.OnUpScreen("HeartNoteSt3");
			AddToStartStageTextSend("ノート(文字だけ)");
		} else {
			GetUpScreen.OnUpScreen("LightUpSt3");
			AddToStartStageTextSend("ノート(記号込)");
		}
	}

	// 「タップした」
	public void TapLight() {
		// There are three outcomes. Without "電球つけた" and without the bulb flag, only text is shown.
		// With the bulb, it is consumed and "電球つけた" is set. Once that flag is set, a later tap
		// shows LightUpSt3 and sets "電気ON". The lit screen therefore needs a second tap after the
		// bulb goes in.
		if (!Session.GetBoolean("電球つけた")) {
			if (Session.GetBoolean("st3_item_light_bulb")) {
				GetItem.ItemUsed("st3_item_light_bulb");
				AddToStartStageTextSend("ランプ(電球あり)");
				Session.SetBoolean("電球つけた", true);
			} else {
				AddToStartStageTextSend("ランプ(電球なし)");
			}
		} else {
			GetUpScreen.SelectUpScreenClose("LightUpSt3");
			GetUpScreen.OnUpScreen("LightUpSt3");
			AddToStartStageTextSend("ランプ(つける)");
			Session.SetBoolean("電気ON", true);
		}
	}

	// 「タップした」
	public void TapWatch() {
		// "時計開いた" is written only by NeedleAnimaEnd when the combination matches.
		if(!Session.GetBoolean("時計開いた")) {
			GetUpScreen.OnUpScreen("WatchSt3");
			AddToStartStageTextSend("時計");
		} else {
			GetUpScreen.OnUpScreen("ClockOpenSt3");
			AddToStartStageTextSend("時計開いたら");
		}
	}
	/// <summary>
	/// All three button colliders go off before the animation starts, so only one needle moves
	/// until NeedleAnimaEnd re-enables them.
	/// </summary>
	public void TapHeartNeedle() {
		diaButton.GetComponent<Collider2D>().enabled = false;
		heartButton.GetComponent<Collider2D>().enabled = false;
		spadeButton.GetComponent<Collider2D>().enabled = false;
		switch (heartCnt) {
		case 0:
			heartNeedle.GetComponent<Animator>().Play("1");
			heartCnt++;
			break;		
		case 1:
			heartNeedle.GetComponent<Animator>().Play("2");
			heartCnt++;
			break;		
		case 2:
			heartNeedle.GetComponent<Animator>().Play("3");
			heartCnt++;
			break;		
		case 3:
			heartNeedle.GetComponent<Animator>().Play("4");
			heartCnt++;
			break;		
		case 4:
			heartNeedle.GetComponent<Animator>().Play("5");
			heartCnt++;
			break;	
		case 5:
			heartNeedle.GetComponent<Animator>().Play("6");
			heartCnt++;
			break;
		case 6:
			heartNeedle.GetComponent<Animator>().Play("7");
			heartCnt++;
			break;
		case 7:
			heartNeedle.GetComponent<Animator>().Play("8");
			heartCnt++;
			break;
		case 8:
			heartNeedle.GetComponent<Animator>().Play("9");
			heartCnt++;
			break;
		case 9:
			heartNeedle.GetComponent<Animator>().Play("10");
			heartCnt++;
			break;
		case 10:
			heartNeedle.GetComponent<Animator>().Play("11");
			heartCnt++;
			break;
		case 11:
			heartNeedle.GetComponent<Animator>().Play("12");
			heartCnt = 0;
			break;
		}
	}
	/// <summary>
	/// Same stepping as TapHeartNeedle, applied to diaNeedle and diaCnt.
	/// </summary>
	public void TapDiaNeedle() {
		diaButton.GetComponent<Collider2D>().enabled = false;
		heartButton.GetComponent<Collider2D>().enabled = false;
		spadeButton.GetComponent<Collider2D>().enabled = false;
		switch (diaCnt) {
		case 0:
			diaNeedle.GetComponent<Animator>().Play("1");
			diaCnt++;
			break;		
		case 1:
			diaNeedle.GetComponent<Animator>().Play("2");
			diaCnt++;
			break;		
		case 2:
			diaNeedle.GetComponent<Animator>().Play("3");
			diaCnt++;
			break;		
		case 3:
			diaNeedle.GetComponent<Animator>().Play("4");
			diaCnt++;
			break;		
		case 4:
			diaNeedle.GetComponent<Animator>().Play("5");
			diaCnt++;
			break;	
		case 5:
			diaNeedle.GetComponent<Animator>().Play("6");
			diaCnt++;
			break;
		case 6:
			diaNeedle.GetComponent<Animator>().Play("7");
			diaCnt++;
			break;
		case 7:
			diaNeedle.GetComponent<Animator>().Play("8");
			diaCnt++;
			break;
		case 8:
			diaNeedle.GetComponent<Animator>().Play("9");
			diaCnt++;
			break;
		case 9:
			diaNeedle.GetComponent<Animator>().Play("10");
			diaCnt++;
			break;
		case 10:
			diaNeedle.GetComponent<Animator>().Play("11");
			diaCnt++;
			break;
		case 11:
			diaNeedle.GetComponent<Animator>().Play("12");
			diaCnt = 0;
			break;
		}
	}
	/// <summary>
	/// Same stepping again, applied to spadeNeedle and spadeCnt.
	/// </summary>
	public void TapSpadeNeedle() {
		diaButton.GetComponent<Collider2D>().enabled = false;
		heartButton.GetComponent<Collider2D>().enabled = false;
		spadeButton.GetComponent<Collider2D>().enabled = false;
		switch (spadeCnt) {
		case 0:
			spadeNeedle.GetComponent<Animator>().Play("1");
			spadeCnt++;
			break;		
		case 1:
			spadeNeedle.GetComponent<Animator>().Play("2");
			spadeCnt++;
			break;		
		case 2:
			spadeNeedle.GetComponent<Animator>().Play("3");
			spadeCnt++;
			break;		
		case 3:
			spadeNeedle.GetComponent<Animator>().Play("4");
			spadeCnt++;
			break;		
		case 4:
			spadeNeedle.GetComponent<Animator>().Play("5");
			spadeCnt++;
			break;	
		case 5:
			spadeNeedle.GetComponent<Animator>().Play("6");
			spadeCnt++;
			break;
		case 6:
			spadeNeedle.GetComponent<Animator>().Play("7");
			spadeCnt++;
			break;
		case 7:
			spadeNeedle.GetComponent<Animator>().Play("8");
			spadeCnt++;
			break;
		case 8:
			spadeNeedle.GetComponent<Animator>().Play("9");
			spadeCnt++;
			break;
		case 9:
			spadeNeedle.GetComponent<Animator>().Play("10");
			spadeCnt++;
			break;
		case 10:
			spadeNeedle.GetComponent<Animator>().Play("11");
			spadeCnt++;
			break;
		case 11:
			spadeNeedle.GetComponent<Animator>().Play("12");
			spadeCnt = 0;
			break;
		}
	}
	/// <summary>
	/// Re-enables the buttons, then tests heartCnt 1, diaCnt 6, spadeCnt 5. From a fresh start that
	/// means one heart tap, six diamond taps and five spade taps in any order; adding 12 taps to
	/// any needle lands on the same value. Whichever callback runs with the counts matching opens
	/// the clock.
	/// </summary>
	public void NeedleAnimaEnd() {
		diaButton.GetComponent<Collider2D>().enabled = true;
		heartButton.GetComponent<Collider2D>().enabled = true;
		spadeButton.GetComponent<Collider2D>().enabled = true;
		if (heartCnt == 1 && diaCnt == 6 && spadeCnt == 5) {
			AudioController.Play("箱が開く音");
			GetUpScreen.SelectUpScreenClose("ClockOpenSt3");
			GetUpScreen.OnUpScreen("ClockOpenSt3");
			AddToStartStageTextSend("時計開いたら");
			Session.SetBoolean("時計開いた", true);
		}
	}
	/// <summary>
	/// Mirrors the bulb pickup: grants "st3_item_key", shows its up screen and hides the scene
	/// object.
	/// </summary>
	public void TapClubKey() {
		GetItem.OnItemGet("st3_item_key", "ItemClubKeySt3");
		GetUpScreen.SelectUpScreenClose("ItemClubKeySt3");
		GetUpScreen.OnUpScreen("ItemClubKeySt3");
		itemKey.SetActive(false);
		AddToStartStageTextSend("鍵");
	}
	public void ClubDoor() {
		// The key's Session flag gates the door. On success the key is consumed, the chain and
		// lock fade through TweenAlpha, and IStageClear starts as a separate coroutine. Without
		// the key only the padlock text appears.
		if (Session.GetBoolean("st3_item_key")) {
			AudioController.Play("鍵を開ける音");
			GetItem.ItemUsed("st3_item_key");
			clubKeyChain.GetComponent<TweenAlpha>().PlayForward();
			clubKeyRock.GetComponent<TweenAlpha>().PlayForward();
			StartCoroutine(IStageClear());
		} else {
			AddToStartCommonTextSend("南京錠が付いてる部屋");
		}
	}
	#endregion
}
