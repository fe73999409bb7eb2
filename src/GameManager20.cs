/*
 * Runs one puzzle stage that spans an entrance and a club room. It looks up its scene objects by
 * name at start, plays the opening text, and then answers tap handlers that toggle drawers, cycle
 * a three-symbol lock, place items on three coloured pedestals and flip two statues. Progress is
 * shared through Session booleans and PlayerPrefs keys. A correct lock entry sets テンキーOK, which
 * unlocks one drawer. The collection keys checked in Init and TrueEndCheck decide whether the
 * white door clears the stage or loads the ending scene. Init must run before the handlers,
 * because they read the object references it fills in.
 */
using UnityEngine;
using System.Collections;


public class GameManager20 : BaseGameManager {

	// エントランス
	[SerializeField]
	private GameObject tutorial_start;
	private GameObject spadeLight;					//スペード指差し
	private GameObject itemBall;					//アイテム用ボール（机の下）
	private GameObject itemStick;					//アイテム用ステッキ
	private GameObject itemWheeler;					//アイテム用一輪車
	private GameObject ballGreen;					//アイテム用ボール（緑）
	private GameObject stickGreen;					//アイテム用ステッキ（緑）
	private GameObject wheelerGreen;				//アイテム用一輪車（緑）
	private GameObject ballOrange;					//アイテム用ボール（オレンジ）
	private GameObject stickOrange;					//アイテム用ステッキ（オレンジ）
	private GameObject wheelerOrange;				//アイテム用一輪車（オレンジ）
	private GameObject ballPink;					//アイテム用ボール（ピンク）
	private GameObject stickPink;					//アイテム用ステッキ（ピンク）
	private GameObject wheelerPink;					//アイテム用一輪車（ピンク）
	private GameObject whiteDoorClose;				//白い扉閉じる
	private GameObject whiteDoorOpen;				//白い扉開く
	private GameObject whiteFrame;					//白い扉枠
	private GameObject redMarkLeft;					//赤マーク左
	private GameObject redMarkCenter;				//赤マーク中
	private GameObject redMarkRight;				//赤マーク右
	private GameObject collection;					//コレクション隠し
	// クラブルーム
	private UILabel tenkey1;						//テンキー1
	private UILabel tenkey2;						//テンキー2
	private UILabel tenkey3;						//テンキー3
	private GameObject shelfLeftTopOpen;			//机左上
	private GameObject shelfLeftUnderOpen;			//机左下
	private GameObject shelfRightTopOpen;			//机右上
	private GameObject shelfRightUnderOpen;			//机右下
	private GameObject diashelfleftOpen;			//机左
	private GameObject diashelfRightTopOpen;		//机上
	private GameObject diashelfRightUnderOpen;		//机下
	private GameObject elephantStatueLeft;			//象の像左
	private GameObject elephantStatueRight;			//象の像右
	/// <summary>
	/// Counts calls to CussionRight. Nothing here resets it, so once it reaches 5 every further
	/// call shows the collection object again until コレクション_20 has been saved.
	/// </summary>
	private int cussionCnt;

	/// <summary>
	/// Index into tenkeys for each lock dial, starting at 0. Each tap advances it and wraps from 8
	/// back to 0. TapOkKey accepts only 4, 7 and 2.
	/// </summary>
	private int tenkey1Cnt;
	private int tenkey2Cnt;
	private int tenkey3Cnt;
	/// <summary>
	/// Nine symbols for the dials. A dial's label shows tenkeys[count], so valid indexes run 0 to
	/// 8.
	/// </summary>
	string[] tenkeys = new string[9]{"シ","キ","ル","ボ","ス","ン","テ","リ","イ"};
	/// <summary>
	/// True while that pedestal holds any item. The per-item flags below record which item it is,
	/// so that a second tap knows what to hand back.
	/// </summary>
	private bool greenFlg;
	private bool orangeFlg;
	private bool pinkFlg;
	private bool greenBallFlg;		//緑色設置済み
	private bool greenStickFlg;		//緑色設置済み
	private bool greenWheelerFlg;	//緑色設置済み
	private bool orangeBallFlg;		//橙色設置済み
	private bool orangeStickFlg;	//橙色設置済み
	private bool orangeWheelerFlg;	//橙色設置済み
	private bool pinkBallFlg;		//桃色設置済み
	private bool pinkStickFlg;		//桃色設置済み
	private bool pinkWheelerFlg;	//桃色設置済み

	/// <summary>
	/// Whether each club-room drawer is currently shown open. Each tap on the drawer toggles it.
	/// </summary>
	private bool leftTopOpen;		// 机左上
	private bool leftUnderOpen;		// 机左下
	private bool rightTopOpen;		// 机右上
	private bool rightUnderOpen;	// 机右下
	/// <summary>
	/// Whether the drawer text has already played. TapShelfLeft and TapShelfRight clear these, so
	/// the text plays again the next time that drawer is opened.
	/// </summary>
	private bool leftTopFlg;
	private bool leftUnderFlg;
	private bool rightTopFlg;
	private bool rightUnderFlg;

	private bool diaLeftOpenFlg;
	/// <summary>
	/// Open state and text-played flags for the drawers of the other desk. Unlike the club-room
	/// flags, nothing here resets the text-played ones.
	/// </summary>
	private bool diaLeftOpen;
	private bool diarightTopOpen;
	private bool diarightUnderOpen;
	private bool dialeftFlg;
	private bool diarightTopFlg;
	private bool diarightUnderFlg;

	/// <summary>
	/// Toggle state for each elephant statue. TapElephantLeft and TapElephantRight set the sprite's
	/// flipX from it.
	/// </summary>
	private bool elephLeftFlg;
	private bool elephRightFlg;

	[ContextMenu("Cache")]
	void Cache() {
		base.Cache();
	}

	#region Init
	/// <summary>
	/// Sets the current location and active stage, then resolves each object once by its scene
	/// name. The ball and most drawer objects come from the up-screen group; the rest come from the
	/// stage group.
	/// </summary>
	protected override IEnumerator Init() {
		GetStageGroup.SetLocation("エントランス");

		GetStageGroup.ActiveStage("白い扉");

		// ステージ
		// エントランス
		spadeLight = StageGroup.GetStageObject("スペード光");
		itemBall = UpScreenGroup.GetUpObject("BallSt20");
		itemStick = StageGroup.GetStageObject("ステッキSt20");
		itemWheeler = StageGroup.GetStageObject("一輪車St20");
		ballGreen = StageGroup.GetStageObject("台座緑ボールSt20");
		stickGreen = StageGroup.GetStageObject("台座緑ステッキSt20");
		wheelerGreen = StageGroup.GetStageObject("台座緑一輪車St20");
		ballOrange = StageGroup.GetStageObject("台座橙ボールSt20");
		stickOrange = StageGroup.GetStageObject("台座橙ステッキSt20");
		wheelerOrange = StageGroup.GetStageObject("台座橙一輪車St20");
		ballPink = StageGroup.GetStageObject("台座桃ボールSt20");
		stickPink = StageGroup.GetStageObject("台座桃ステッキSt20");
		wheelerPink = StageGroup.GetStageObject("台座桃一輪車St20");
		diashelfRightUnderOpen=UpScreenGroup.GetUpObject("DiaShelfRightUnderOpenSt20");
		whiteDoorClose = StageGroup.GetStageObject("白い扉ドア");
		whiteDoorOpen = StageGroup.GetStageObject("白い扉ドア開");
		whiteFrame = StageGroup.GetStageObject("白い扉シャッター");
		redMarkLeft = StageGroup.GetStageObject("赤マーク左St20");
		redMarkCenter = StageGroup.GetStageObject("赤マーク中St20");
		redMarkRight = StageGroup.GetStageObject("赤マーク右St20");
		collection = StageGroup.GetStageObject("コレクションSt20");
		// クラブルーム
		tenkey1 = UpScreenGroup.GetUpObject("Tenkey1Label").GetComponent<UILabel>();
		tenkey2 = UpScreenGroup.GetUpObject("Tenkey2Label").GetComponent<UILabel>();
		tenkey3 = UpScreenGroup.GetUpObject("Tenkey3Label").GetComponent<UILabel>();
		shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
		shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
		shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
		shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");
		diashelfleftOpen = UpScreenGroup.GetUpObject("DiaShelfLeftOpen");
		diashelfRightTopOpen = UpScreenGroup.GetUpObject("DiaShelfRightTopOpenSt20");
		elephantStatueLeft = StageGroup.GetStageObject("象の像左");
		elephantStatueRight = StageGroup.GetStageObject("象の像右");

		// TrueEndCheck needs GetInt to equal 1 for stages 5, 10 and 15. The check below only needs
		// all four keys, including 20, to exist.
		TrueEndCheck();

		// ステージ20コレクションOK is set here only when collections 5, 10, 15 and 20 are all saved.
		// TapCollectionItem can set it later in the same session.
		if (PlayerPrefs.HasKey("コレクション_5") && PlayerPrefs.HasKey("コレクション_10") && PlayerPrefs.HasKey("コレクション_15") && PlayerPrefs.HasKey("コレクション_20")) {
			Session.SetBoolean("ステージ20コレクションOK", true);
		}

		yield return null;
	}

	/// <summary>
	/// Keeps the bottom toolbar hidden and IsObjColl true through the base fade and the opening
	/// text. IEventStrat reverses both once that text has finished.
	/// </summary>
	protected override IEnumerator IFade () {
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
		GetStageGroup.IsObjColl = true;

		yield return StartCoroutine(base.IFade());

		// 広告表示
		if (Singleton<AdManager>.Instance != null) {
			Singleton<AdManager>.Instance.BannerShow("上段バナー");
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
		}
		//アイコンリスト非表示
		if(Singleton<AdManager>.Instance != null){
			Singleton<AdManager>.Instance.IconHide();
		}
		// イベントスタート
		yield return StartCoroutine(IEventStrat());
	}

	/// <summary>
	/// Waits for the opening text to finish sending before it re-enables the toolbar and clears
	/// IsObjColl.
	/// </summary>
	IEnumerator IEventStrat() {
		yield return StartCoroutine(GetStageTextSend("ステージ開始イベント", 0.02f, true, true));
		GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
		GetStageGroup.IsObjColl = false;
		
		yield return null;
	}

	/// <summary>
	/// Plays the clear text, then turns off the toolbar and both close buttons so that they are off
	/// when EventStart begins the clear sequence.
	/// </summary>
	IEnumerator IStageClear() {
		yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f, false, true));
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
		GetTextWindow.IsCloseButtonActive = false;
		GetUpScreen.IsCloseButton = false;
		GetStageClear.EventStart();
	}
	#endregion

	protected override void SetText() {

	}

	#region Call
	public override void OnStageMoveed() {
		base.OnStageMoveed();
	}

	/// <summary>
	/// After the base handling, plays the matching description text when one of the three stage
	/// items is opened on the up screen. Other item names get only the base behaviour.
	/// </summary>
	public override void ItemUpScreen( ItemBox itembox ) {
		base.ItemUpScreen(itembox);
		if (itembox.ItemName == "st20_item_ball") {
			AddToStartStageTextSend("ボール", 0.02f, false, true);
		}
		if (itembox.ItemName == "st20_item_wheeler") {
			AddToStartStageTextSend("一輪車", 0.02f, false, true);
		}
		if (itembox.ItemName == "st20_item_stick") {
			AddToStartStageTextSend("ステッキ", 0.02f, false, true);
		}
	}
	#endregion

	#region Method
	public void TapSpadeRoom() {
		SpadeRoomMove();
		spadeLight.SetActive(false);
	}

	/// <summary>
	/// Each call advances the cushion counter. From the fifth call on, the collection object is
	/// shown unless コレクション_20 is already saved.
	/// </summary>
	public void CussionRight() {
		ClubRoomCushionRight();
		cussionCnt++;
		if (cussionCnt >= 5) {
			if (!PlayerPrefs.HasKey("コレクション_20")) {
				collection.SetActive(true);
			}
		}
	}

	public void TapHeartWindow() {
		GetUpScreen.SelectUpScreenClose("HeartWindowCloseSt20");
		GetUpScreen.OnUpScreen("HeartWindowCloseSt20");
	}

	public void TapHeartWindowOpen() {
		GetUpScreen.OnUpScreen("HeartWindowOpenSt20");
	}

	/// <summary>
	/// Adds the ball to the inventory, shows its up screen and hides the ball object. TapWheeler
	/// and TapStick do the same but skip the SelectUpScreenClose step.
	/// </summary>
	public void TapBall() {
		GetItem.OnItemGet("st20_item_ball", "ItemBallSt20", true);
		GetUpScreen.SelectUpScreenClose("ItemBallSt20");
		GetUpScreen.OnUpScreen("ItemBallSt20");
		itemBall.SetActive(false);
		AddToStartStageTextSend("ボール", 0.02f, false, true);
	}

	public void TapWheeler() {
		GetItem.OnItemGet("st20_item_wheeler", "ItemWheelerSt20", true);
		GetUpScreen.OnUpScreen("ItemWheelerSt20");
		itemWheeler.SetActive(false);
		AddToStartStageTextSend("一輪車", 0.02f, false, true);
	}

	public void TapStick() {
		GetItem.OnItemGet("st20_item_stick", "ItemStickSt20", true);
		GetUpScreen.OnUpScreen("ItemStickSt20");
		itemStick.SetActive(false);
		AddToStartStageTextSend("ステッキ", 0.02f, false, true);
	}

	/// <summary>
	/// A tap on an empty pedestal places one held item, trying the stick, then the wheeler, then
	/// the ball, so holding several places the stick first. With no item held it plays the pedestal
	/// text. A tap on a filled pedestal returns its item to the inventory and clears both flags.
	/// For example, holding the wheeler and the ball, the first tap places the wheeler and the
	/// second gives it back. On this pedestal the left red mark appears only for the stick.
	/// </summary>
	public void TapGreenPedestal() {
		if (greenFlg == false) {
			if (Session.GetBoolean("st20_item_stick")) {
				GetItem.ItemUsed("st20_item_stick");
				stickGreen.SetActive(true);
				redMarkLeft.SetActive(true);
				greenFlg = true;
				greenStickFlg = true;
			}
			else if (Session.GetBoolean("st20_item_wheeler")) {
				GetItem.ItemUsed("st20_item_wheeler");
				wheelerGreen.SetActive(true);
				greenFlg = true;
				greenWheelerFlg = true;
			}
			else if (Session.GetBoolean("st20_item_ball")) {
				GetItem.ItemUsed("st20_item_ball");
				ballGreen.SetActive(true);
				greenFlg = true;
				greenBallFlg = true;
			}
			else {
				AddToStartStageTextSend("台", 0.02f, false, true);
			}
		} else if (greenStickFlg == true) {
			GetItem.OnItemGet("st20_item_stick", "ItemStickSt20", true);
			GetUpScreen.OnUpScreen("ItemStickSt20");
			stickGreen.SetActive(false);
			redMarkLeft.SetActive(false);
			greenFlg = false;
			greenStickFlg = false;
		} else if (greenWheelerFlg == true) {
			GetItem.OnItemGet("st20_item_wheeler", "ItemWheelerSt20", true);
			GetUpScreen.OnUpScreen("ItemWheelerSt20");
			wheelerGreen.SetActive(false);
			greenFlg = false;
			greenWheelerFlg = false;
		} else if (greenBallFlg == true) {
			GetItem.OnItemGet("st20_item_ball", "ItemBallSt20", true);
			GetUpScreen.OnUpScreen("ItemBallSt20");
			ballGreen.SetActive(false);
			greenFlg = false;
			greenBallFlg = false;
		}
	}

	/// <summary>
	/// Same place-or-take-back cycle as the green pedestal, in the same stick, wheeler, ball order.
	/// Here the centre red mark is tied to the wheeler.
	/// </summary>
	public void TapOrangePedestal() {
		if (orangeFlg == false) {
			if (Session.GetBoolean("st20_item_stick")) {
				GetItem.ItemUsed("st20_item_stick");
				stickOrange.SetActive(true);
				orangeFlg = true;
				orangeStickFlg = true;
			}
			else if (Session.GetBoolean("st20_item_wheeler")) {
				GetItem.ItemUsed("st20_item_wheeler");
				wheelerOrange.SetActive(true);
				redMarkCenter.SetActive(true);
				orangeFlg = true;
				orangeWheelerFlg = true;
			}
			else if (Session.GetBoolean("st20_item_ball")) {
				GetItem.ItemUsed("st20_item_ball");
				ballOrange.SetActive(true);
				orangeFlg = true;
				orangeBallFlg = true;
			}
			else {
				AddToStartStageTextSend("台", 0.02f, false, true);
			}
		} else if (orangeStickFlg == true) {
			GetItem.OnItemGet("st20_item_stick", "ItemStickSt20", true);
			GetUpScreen.OnUpScreen("ItemStickSt20");
			stickOrange.SetActive(false);
			orangeFlg = false;
			orangeStickFlg = false;
		} else if (orangeWheelerFlg == true) {
			GetItem.OnItemGet("st20_item_wheeler", "ItemWheelerSt20", true);
			GetUpScreen.OnUpScreen("ItemWheelerSt20");
			wheelerOrange.SetActive(false);
			redMarkCenter.SetActive(false);
			orangeFlg = false;
			orangeWheelerFlg = false;
		} else if (orangeBallFlg == true) {
			GetItem.OnItemGet("st20_item_ball", "ItemBallSt20", true);
			GetUpScreen.OnUpScreen("ItemBallSt20");
			ballOrange.SetActive(false);
			orangeFlg = false;
			orangeBallFlg = false;
		}
	}

	/// <summary>
	/// Same cycle again, with the right red mark tied to the ball. So all three marks show together
	/// only with the stick on green, the wheeler on orange and the ball on pink.
	/// </summary>
	public void TapPinkPedestal() {
		if (pinkFlg == false) {
			if (Session.GetBoolean("st20_item_stick")) {
				GetItem.ItemUsed("st20_item_stick");
				stickPink.SetActive(true);
				pinkFlg = true;
				pinkStickFlg= true;
			}
			else if (Session.GetBoolean("st20_item_wheeler")) {
				GetItem.ItemUsed("st20_item_wheeler");
				wheelerPink.SetActive(true);
				pinkFlg = true;
				pinkWheelerFlg = true;
			}
			else if (Session.GetBoolean("st20_item_ball")) {
				GetItem.ItemUsed("st20_item_ball");
				ballPink.SetActive(true);
				redMarkRight.SetActive(true);
				pinkFlg = true;
				pinkBallFlg = true;
			}
			else {
				AddToStartStageTextSend("台", 0.02f, false, true);
			}
		} else if (pinkStickFlg == true) {
			GetItem.OnItemGet("st20_item_stick", "ItemStickSt20", true);
			GetUpScreen.OnUpScreen("ItemStickSt20");
			stickPink.SetActive(false);
			pinkFlg = false;
			pinkStickFlg = false;
		} else if (pinkWheelerFlg == true) {
			GetItem.OnItemGet("st20_item_wheeler", "ItemWheelerSt20", true);
			GetUpScreen.OnUpScreen("ItemWheelerSt20");
			wheelerPink.SetActive(false);
			pinkFlg = false;
			pinkWheelerFlg = false;
		} else if (pinkBallFlg == true) {
			GetItem.OnItemGet("st20_item_ball", "ItemBallSt20", true);
			GetUpScreen.OnUpScreen("ItemBallSt20");
			ballPink.SetActive(false);
			redMarkRight.SetActive(false);
			pinkFlg = false;
			pinkBallFlg = false;
		}
	}

	public void TapDiaRightShelf() {
		GetUpScreen.OnUpScreen("DiaShelfRightSt20");
	}

	public void TapTenkey() {
		GetUpScreen.SelectUpScreenClose("TenkeySt20");
		GetUpScreen.OnUpScreen("TenkeySt20");
		AddToStartStageTextSend("テンキー", 0.02f, false, true);

	}

	/// <summary>
	/// Advances dial 1 before showing it, so the first tap shows tenkeys[1], and after index 8 it
	/// wraps to 0. Reaching 4 from a fresh stage takes four taps; thirteen taps also land on 4.
	/// </summary>
	public void TapTenkey1() {
		AudioController.Play("テンキー音");
		if (tenkey1Cnt < 8) {
			tenkey1Cnt ++;
			tenkey1.text = tenkeys[tenkey1Cnt];
		} else {
			tenkey1Cnt = 0;
			tenkey1.text = tenkeys[tenkey1Cnt];
		}
	}

	/// <summary>
	/// Same cycle as TapTenkey1, for dial 2.
	/// </summary>
	public void TapTenkey2() {
		AudioController.Play("テンキー音");
		if (tenkey2Cnt < 8) {
			tenkey2Cnt ++;
			tenkey2.text = tenkeys[tenkey2Cnt];
		} else {
			tenkey2Cnt = 0;
			tenkey2.text = tenkeys[tenkey2Cnt];
		}
	}

	/// <summary>
	/// Same cycle as TapTenkey1, for dial 3.
	/// </summary>
	public void TapTenkey3() {
		AudioController.Play("テンキー音");
		if (tenkey3Cnt < 8) {
			tenkey3Cnt ++;
			tenkey3.text = tenkeys[tenkey3Cnt];
		} else {
			tenkey3Cnt = 0;
			tenkey3.text = tenkeys[tenkey3Cnt];
		}
	}

	/// <summary>
	/// On the right combination it blacks out the closed door sprite, swaps the shutter for the
	/// open door and sets テンキーOK, which TapDiaSheldRightUnder requires. A wrong entry plays the
	/// common error text and leaves the dial counters as they are.
	/// </summary>
	public void TapOkKey() {
		AudioController.Play("テンキー音");
		if (tenkey1Cnt == 4 && tenkey2Cnt == 7 && tenkey3Cnt == 2) {
			whiteDoorClose.GetComponent<SpriteRenderer>().color = new Color (0,0,0);
			whiteFrame.SetActive(false);
			whiteDoorOpen.SetActive(true);
			AddToStartStageTextSend("テンキー入力後", 0.02f, false, true);
			Session.SetBoolean("テンキーOK", true);
		} else {
			AddToStartCommonTextSend("テンキー入力間違い", 0.02f, false, true);
		}
	}

	/// <summary>
	/// The stage clears and ステージ21進行可 is saved only when both 次に進んでよし from TrueEndCheck and
	/// ステージ20コレクションOK are set. Otherwise the door loads the Ending_01 scene with both fade times at
	/// 1.
	/// </summary>
	public void WhiteDoor() {
		if (Session.GetBoolean("次に進んでよし") && Session.GetBoolean("ステージ20コレクションOK")) {
			PlayerPrefs.SetInt("ステージ21進行可", 1);
			StartCoroutine(IStageClear());
		} else {
			Singleton<FadeManager>.Instance.LoadLevel("Ending_01", 1f, 1f);
		}
	}

	/// <summary>
	/// Saves コレクション_20 and sets the session flag at once, so WhiteDoor can clear the stage in this
	/// session without a reload. The saved key also stops CussionRight from showing the item again.
	/// </summary>
	public void TapCollectionItem() {
		PlayerPrefs.SetInt("コレクション_20", 1);
		Session.SetBoolean("ステージ20コレクションOK", true);
		AudioController.Play("アイテムゲット");
		GetUpScreen.SelectUpScreenClose("CollectionSt20");
		GetUpScreen.OnUpScreen("CollectionSt20");
		collection.SetActive(false);
		AddToStartStageTextSend("コレクション", 0.02f, false, true);
	}

	/// <summary>
	/// The counter can only reach 1, and only when collections 5, 10 and 15 each hold the value 1;
	/// then 次に進んでよし is set. Otherwise the session flag is left as it was.
	/// </summary>
	private void TrueEndCheck() {
		int collectionCnt=0;
		if (PlayerPrefs.GetInt("コレクション_5", 0) == 1 && PlayerPrefs.GetInt("コレクション_10", 0) == 1 && PlayerPrefs.GetInt("コレクション_15", 0) == 1) {
			collectionCnt++;
		}
		if (collectionCnt == 1) {
			Session.SetBoolean("次に進んでよし", true);
		}
	}

	/// <summary>
	/// Moves to the shelf view and clears the text-played flags for its two drawers. TapShelfRight
	/// does the same for the right-hand pair.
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

	public void TapDiaShelfSt20() {
		GetUpScreen.OnUpScreen("DiaShelfSt20");
		AddToStartCommonTextSend("オブジェクトアップ時", 0.02f, false, true);
	}

	/// <summary>
	/// Toggles the drawer's open sprite. The drawer text plays only on an opening while leftTopFlg
	/// is still false. The other drawer handlers below follow the same pattern.
	/// </summary>
	public void TapShelfLeftTop() {
		if (leftTopOpen == false) {
			shelfLeftTopOpen.SetActive(true);
			leftTopOpen = true;
			if (leftTopFlg == false) {
				AddToStartCommonTextSend("机", 0.02f, false, true);
				leftTopFlg = true;
			}
		} else if (leftTopOpen == true) {
			shelfLeftTopOpen.SetActive(false);
			leftTopOpen = false;
		}
	}

	public void TapShelfLeftUnder() {
		if (leftUnderOpen == false) {
			shelfLeftUnderOpen.SetActive(true);
			leftUnderOpen = true;
			if (leftUnderFlg == false) {
				AddToStartCommonTextSend("机", 0.02f, false, true);
				leftUnderFlg = true;
			}
		} else if (leftUnderOpen == true) {
			shelfLeftUnderOpen.SetActive(false);
			leftUnderOpen = false;
		}
	}

	public void TapShelfRightTop() {
		if (rightTopOpen == false) {
			shelfRightTopOpen.SetActive(true);
			rightTopOpen = true;
			if (rightTopFlg == false) {
				AddToStartCommonTextSend("机", 0.02f, false, true);
				rightTopFlg = true;
			}
		} else if (rightTopOpen == true) {
			shelfRightTopOpen.SetActive(false);
			rightTopOpen = false;
		}
	}

	public void TapSheldRightUnder() {
		if (rightUnderOpen == false) {
			shelfRightUnderOpen.SetActive(true);
			rightUnderOpen = true;
			if (rightUnderFlg == false) {
				AddToStartCommonTextSend("机", 0.02f, false, true);
				rightUnderFlg = true;
			}
		} else if (rightUnderOpen == true) {
			shelfRightUnderOpen.SetActive(false);
			rightUnderOpen = false;
		}
	}

	public void TapDiaShelfLeft() {
		if (diaLeftOpen == false) {
			diashelfleftOpen.SetActive(true);
			diaLeftOpen = true;
			if (dialeftFlg == false) {
				AddToStartCommonTextSend("机", 0.02f, false, true);
				dialeftFlg = true;
			}
		} else if (diaLeftOpen == true) {
			diashelfleftOpen.SetActive(false);
			diaLeftOpen = false;
		}
	}

	public void TapDiaShelfRightTop() {
		if (diarightTopOpen == false) {
			diashelfRightTopOpen.SetActive(true);
			diarightTopOpen = true;
			if (diarightTopFlg == false) {
				AddToStartCommonTextSend("机", 0.02f, false, true);
				diarightTopFlg = true;
			}
		} else if (diarightTopOpen == true) {
			diashelfRightTopOpen.SetActive(false);
			diarightTopOpen = false;
		}
	}

	/// <summary>
	/// Does nothing until テンキーOK has been set by a correct lock entry. After that it toggles like
	/// the other drawers.
	/// </summary>
	public void TapDiaSheldRightUnder() {
		if (Session.GetBoolean("テンキーOK")) {
			if (diarightUnderOpen == false) {
				diashelfRightUnderOpen.SetActive(true);
				diarightUnderOpen = true;
				if (diarightUnderFlg == false) {
					AddToStartCommonTextSend("机", 0.02f, false, true);
					diarightUnderFlg = true;
				}
			} else if (diarightUnderOpen == true) {
				diashelfRightUnderOpen.SetActive(false);
				diarightUnderOpen = false;
			}
		}
	}

	/// <summary>
	/// The two statues read their flag in opposite ways. The left one sets flipX true on its first
	/// tap, the right one sets it false, and each later tap swaps it back.
	/// </summary>
	public void TapElephantLeft() {
		if (elephLeftFlg == false) {
			elephantStatueLeft.GetComponent<SpriteRenderer>().flipX = true;
			elephLeftFlg = true;
		} else {
			elephantStatueLeft.GetComponent<SpriteRenderer>().flipX = false;
			elephLeftFlg = false;
		}
	}

	public void TapElephantRight() {
		if (elephRightFlg == false) {
			elephantStatueRight.GetComponent<SpriteRenderer>().flipX = false;
			elephRightFlg = true;
		} else {
			elephantStatueRight.GetComponent<SpriteRenderer>().flipX = true;
			elephRightFlg = false;
		}
	}
	#endregion
}
