/*
 * Runs another stage on BaseGameManager. Init caches objects, shows the book and jam, and leaves
 * the clear item untappable. IFade and IEventStrat block and then restore input around the fade.
 * The main puzzle is four dolls on the doll up screen, each stepping through four facings per tap.
 * Reaching one target pattern locks the dolls and fades in the clear item, which becomes tappable
 * one second later; tapping it starts IStageClear. Four shelf compartments toggle open on their
 * own, each showing the "机" text on its first opening per shelf visit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager04 : BaseGameManager {
	#region SerializeField
	//--- 以下、インスペクタ設定 ---
	[SerializeField] private GameObject tutorial_start;		//イベントに入った際のタップを防ぐためのuiパネル
	#endregion
	#region PrivateField
	//--- 以下、private フィールド ---
	//ステージオブジェクト
	private GameObject clubLight;
	//アイテムオブジェクト
	private GameObject itemBook;		//本
	private GameObject itemJam;		//ジャム
	//人形
	private GameObject dollFront1;
	private GameObject dollLeft1;
	private GameObject dollBack1;
	private GameObject dollRight1;
	private GameObject dollFront2;
	private GameObject dollLeft2;
	private GameObject dollBack2;
	private GameObject dollRight2;
	private GameObject dollFront3;
	private GameObject dollLeft3;
	private GameObject dollBack3;
	private GameObject dollRight3;
	private GameObject dollFront4;
	private GameObject dollLeft4;
	private GameObject dollBack4;
	private GameObject dollRight4;
	private TweenAlpha clearItem;			//クリアアイテムの透明度
	private Collider2D clearItemCol;		//クリアアイテムのColオブジェクト
	//本棚
	private GameObject shelfLeftTopOpen;		//左本棚を開ける
	private GameObject shelfLeftUnderOpen;		//左本棚を開ける
	private GameObject shelfRightTopOpen;     //右手前の本棚を開ける
	private GameObject shelfRightUnderOpen;     //右の奥の本棚を開ける
	//人形col
	private Collider2D doll1;
	private Collider2D doll2;
	private Collider2D doll3;
	private Collider2D doll4;
	//人形の状態
	private int doll1Cnt;
	private int doll2Cnt;
	private int doll3Cnt;
	private int doll4Cnt;
	//フラグ管理
	private bool clubMove;			//クラブの扉に入ったことがあるか
	/// <summary>
	/// Open state of each shelf compartment, flipped by its tap handler.
	/// </summary>
	private bool leftTopOpen;
	private bool leftUnderOpen;
	private bool rightTopOpen;
	private bool rightUnderOpen;
	/// <summary>
	/// Whether the compartment's "机" text has already been shown during the current shelf visit;
	/// reset on entering the shelf screen.
	/// </summary>
	private bool leftTopFlg;
	private bool leftUnderFlg;
	private bool rightTopFlg;
	private bool rightUnderFlg;
	#endregion

	#region BaseRegion
	// ベースリージョン
	[ContextMenu("Cache")]
	void Cache() {
		base.Cache();   // 継承元のメソッド
	}
	protected override IEnumerator Init() {
		GetStageGroup.SetLocation("エントランス");   // 画面下に表示される文字、 string字、戻り値 void
		GetStageGroup.ActiveStage("白い扉");
		clubLight = StageGroup.GetStageObject("クラブ光");
		itemBook = StageGroup.GetStageObject("本St4");
		itemJam = StageGroup.GetStageObject("ジャムSt4");
		//識別持たせたね
		dollFront1 = UpScreenGroup.GetUpObject("DollBase01Front");
		dollLeft1 = UpScreenGroup.GetUpObject("DollBase01Left");
		dollBack1 = UpScreenGroup.GetUpObject("DollBase01Back");
		dollRight1 = UpScreenGroup.GetUpObject("DollBase01Right");
		dollFront2 = UpScreenGroup.GetUpObject("DollBase02Front");
		dollLeft2 = UpScreenGroup.GetUpObject("DollBase02Left");
		dollBack2 = UpScreenGroup.GetUpObject("DollBase02Back");
		dollRight2 = UpScreenGroup.GetUpObject("DollBase02Right");
		dollFront3 = UpScreenGroup.GetUpObject("DollBase03Front");
		dollLeft3 = UpScreenGroup.GetUpObject("DollBase03Left");
		dollBack3 = UpScreenGroup.GetUpObject("DollBase03Back");
		dollRight3 = UpScreenGroup.GetUpObject("DollBase03Right");
		dollFront4 = UpScreenGroup.GetUpObject("DollBase04Front");
		dollLeft4 = UpScreenGroup.GetUpObject("DollBase04Left");
		dollBack4 = UpScreenGroup.GetUpObject("DollBase04Back");
		dollRight4 = UpScreenGroup.GetUpObject("DollBase04Right");
		// clearItem and clearItemCol come from the same up-screen object.
		clearItem = UpScreenGroup.GetUpObject("ClearItemSt4").GetComponent<TweenAlpha>();
		clearItemCol = UpScreenGroup.GetUpObject("ClearItemSt4").GetComponent<Collider2D>();
		shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
		shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
		shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
		shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");
		doll1 = UpScreenGroup.GetUpObject("DollBase01").GetComponent<Collider2D>();
		doll2 = UpScreenGroup.GetUpObject("DollBase02").GetComponent<Collider2D>();
		doll3 = UpScreenGroup.GetUpObject("DollBase03").GetComponent<Collider2D>();
		doll4 = UpScreenGroup.GetUpObject("DollBase04").GetComponent<Collider2D>();
	
		//処理
		itemBook.SetActive(true);
		itemJam.SetActive(true);
		// The clear item stays untappable from here until ClearItemTweenEnd runs after the doll
		// puzzle is solved.
		clearItemCol.enabled = false;
		yield return null;
	}

	// 画面フェードアウト時に行いたい処理
	protected override IEnumerator IFade() {
		// ツールバー1を非アクティブにする
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);

		// UIだけではなく、現在見ているステージの当たり判定も止める
		GetStageGroup.IsObjColl = true;

		// Input stays blocked through the base fade and is restored in IEventStrat after it.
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

		GetStageGroup.IsObjColl = false;

		yield return null;
	}

	// ステージクリア
	IEnumerator	IStageClear() {
		// Waits for the clear text, then hides the bottom toolbar and both close buttons before
		// GetStageClear.EventStart.
		yield return StartCoroutine(GetStageTextSend("ステージクリア"));
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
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
		base.ItemUpScreen(itembox);

		// アイテムに応じた、アイテムを獲得したときのテキスト表示
		if (itembox.ItemName == "st4_item_bottle") {
			AddToStartStageTextSend("瓶");
		}
	}
	#endregion

	#region Event
	// 「タップした」
	public void TapClubDoor() {
		ClubRoomMove();
		clubLight.SetActive(false);
		// clubMove is written nowhere else, so the start text shows only on the first entry during
		// this component's lifetime.
		if (!clubMove) {
			//ここにステージが始まった演出
			AddToStartStageTextSend("ステージ開始イベント");
			clubMove = true;
		}
	}
	public void TapClubBook() {
		GetItem.OnItemGet("st4_item_book1", "ItemBookSt4");
		GetUpScreen.OnUpScreen("ItemBookSt4");
		itemBook.SetActive(false);
		AddToStartStageTextSend("本表紙");
	}
	public void TapUpBook() {
		AudioController.Play("紙をめくる音");
		GetUpScreen.SelectUpScreenClose("ItemBookOpenSt4");
		GetUpScreen.OnUpScreen("ItemBookOpenSt4");
		AddToStartStageTextSend("中身");
	}
	public void HeartRoomJam() {
		GetItem.OnItemGet("st4_item_bottle", "ItemJamSt4");
		GetUpScreen.OnUpScreen("ItemJamSt4");
		itemJam.SetActive(false);
		AddToStartStageTextSend("瓶");
	}
	//人形オブジェクトを正面向きに戻す
	public void ClubRoomDoll() {
		// Each opening of the doll screen returns every doll to Front and zeroes all counters, so
		// the pattern must be entered within a single visit.
		GetUpScreen.OnUpScreen("DollSt4");
		dollFront1.SetActive(true);
		dollFront2.SetActive(true);
		dollFront3.SetActive(true);
		dollFront4.SetActive(true);
		dollLeft1.SetActive(false);
		dollLeft2.SetActive(false);
		dollLeft3.SetActive(false);
		dollLeft4.SetActive(false);
		dollBack1.SetActive(false);
		dollBack2.SetActive(false);
		dollBack3.SetActive(false);
		dollBack4.SetActive(false);
		dollRight1.SetActive(false);
		dollRight2.SetActive(false);
		dollRight3.SetActive(false);
		dollRight4.SetActive(false);
		//初期化
		doll1Cnt = 0;
		doll2Cnt = 0;
		doll3Cnt = 0;
		doll4Cnt = 0;
		AddToStartStageTextSend("ブリキの兵隊");
	}
	/// <summary>
	/// Cycles Front, Left, Back, Right, Front. DollCheck runs only on the step into index 1, which
	/// is doll 1's target.
	/// </summary>
	public void DollUp1() {
		switch (doll1Cnt) {
		case 0:
			dollFront1.SetActive(false);
			dollLeft1.SetActive(true);
			doll1Cnt++;
			DollCheck();
			break;		
		case 1:
			dollLeft1.SetActive(false);
			dollBack1.SetActive(true);
			doll1Cnt++;
			break;		
		case 2:
			dollBack1.SetActive(false);
			dollRight1.SetActive(true);
			doll1Cnt++;
			break;		
		case 3:
			dollRight1.SetActive(false);
			dollFront1.SetActive(true);
			doll1Cnt = 0;
			break;
		}
	}
	/// <summary>
	/// Same cycle for doll 2, checking on entry to index 1, its target.
	/// </summary>
	public void DollUp2() {
		switch (doll2Cnt) {
		case 0:
			dollFront2.SetActive(false);
			dollLeft2.SetActive(true);
			doll2Cnt++;
			DollCheck();
			break;		
		case 1:
			dollLeft2.SetActive(false);
			dollBack2.SetActive(true);
			doll2Cnt++;
			break;		
		case 2:
			dollBack2.SetActive(false);
			dollRight2.SetActive(true);
			doll2Cnt++;
			break;		
		case 3:
			dollRight2.SetActive(false);
			dollFront2.SetActive(true);
			doll2Cnt = 0;
			break;
		}
	}
	/// <summary>
	/// Doll 3's target is index 3 (Right), so DollCheck runs on that step instead of on index 1.
	/// </summary>
	public void DollUp3() {
		switch (doll3Cnt) {
		case 0:
			dollFront3.SetActive(false);
			dollLeft3.SetActive(true);
			doll3Cnt++;
			break;		
		case 1:
			dollLeft3.SetActive(false);
			dollBack3.SetActive(true);
			doll3Cnt++;
			break;		
		case 2:
			dollBack3.SetActive(false);
			dollRight3.SetActive(true);
			doll3Cnt++;
			DollCheck();
			break;		
		case 3:
			dollRight3.SetActive(false);
			dollFront3.SetActive(true);
			doll3Cnt = 0;
			break;
		}
	}
	/// <summary>
	/// Same cycle for doll 4, checking on entry to index 1.
	/// </summary>
	public void DollUp4() {
		switch (doll4Cnt) {
		case 0:
			dollFront4.SetActive(false);
			dollLeft4.SetActive(true);
			doll4Cnt++;
			DollCheck();
			break;		
		case 1:
			dollLeft4.SetActive(false);
			dollBack4.SetActive(true);
			doll4Cnt++;
			break;		
		case 2:
			dollBack4.SetActive(false);
			dollRight4.SetActive(true);
			doll4Cnt++;
			break;		
		case 3:
			dollRight4.SetActive(false);
			dollFront4.SetActive(true);
			doll4Cnt = 0;
			break;
		}
	}
	public void DollCheck() {
		// Target pattern is Left, Left, Right, Left. From the reset state: one tap on dolls 1, 2
		// and 4 and three taps on doll 3, in any order. Each DollUp checks only on entering its
		// own target, so the last doll to arrive triggers the match. A doll tapped past its
		// target, such as doll 1 going 1 to 2, needs three more taps (2, 3, 0, 1) to return.
		if (doll1Cnt == 1 && doll2Cnt == 1 && doll3Cnt == 3 && doll4Cnt == 1) {
			doll1.enabled = false;
			doll2.enabled = false;
			doll3.enabled = false;
			doll4.enabled = false;
			clearItem.PlayForward();
			// Invoke finds ClearItemTweenEnd by its name string, so renaming that method breaks
			// this call without a compile error. The collider stays off for one second after the
			// fade starts.
			Invoke("ClearItemTweenEnd", 1f);
		}
	}
	public void ClearItemTweenEnd() {
		clearItemCol.enabled = true;
	}
	public void TapClearItem() {
		AudioController.Play("アイテムゲット");
		GetUpScreen.SelectUpScreenClose("ClearItemSt4");
		GetUpScreen.OnUpScreen("ClearItemSt4");
		StartCoroutine(IStageClear());
	}
	/// <summary>
	/// Entering a shelf screen resets only the text flags. Open states persist, so a compartment
	/// left open is still open on the next visit.
	/// </summary>
	public void TapShelfLeft() {
		ClubRoomShelfLeft();
		leftTopFlg = false;
		leftUnderFlg = false;
	}
	public void TapShelfRight() {
		ClubRoomShelfRight();
		rightTopFlg = false;
		rightUnderFlg = false;
	}
	/// <summary>
	/// Toggles the compartment. The text shows only on the first opening since the last
	/// TapShelfLeft.
	/// </summary>
	public void TapShelfLeftTop() {
		if (!leftTopOpen) {
			shelfLeftTopOpen.SetActive(true);
			leftTopOpen = true;
			if (!leftTopFlg) {
				AddToStartCommonTextSend("机");
				leftTopFlg = true;
			}
		} else {
			shelfLeftTopOpen.SetActive(false);
			leftTopOpen = false;
		}
	}
	/// <summary>
	/// Same toggle and one-time text for the left lower compartment.
	/// </summary>
	public void TapShelfLeftUnder() {
		if (!leftUnderOpen) {
			shelfLeftUnderOpen.SetActive(true);
			leftUnderOpen = true;
			if (!leftUnderFlg) {
				AddToStartCommonTextSend("机");
				leftUnderFlg = true;
			}
		} else {
			shelfLeftUnderOpen.SetActive(false);
			leftUnderOpen = false;
		}
	}
	/// <summary>
	/// Same pattern for the right upper compartment, reset by TapShelfRight.
	/// </summary>
	public void TapShelfRightTop() {
		if (!rightTopOpen) {
			shelfRightTopOpen.SetActive(true);
			rightTopOpen = true;
			if (!rightTopFlg) {
				AddToStartCommonTextSend("机");
				rightTopFlg = true;
			}
		} else {
			shelfRightTopOpen.SetActive(false);
			rightTopOpen = false;
		}
	}
	/// <summary>
	/// Same pattern for the right lower compartment, also reset by TapShelfRight.
	/// </summary>
	public void TapSheldRightUnder() {
		if (!rightUnderOpen) {
			shelfRightUnderOpen.SetActive(true);
			rightUnderOpen = true;
			if (!rightUnderFlg) {
				AddToStartCommonTextSend("机");
				rightUnderFlg = true;
			}
		} else {
			shelfRightUnderOpen.SetActive(false);
			rightUnderOpen = false;
		}
	}
	#endregion
}
