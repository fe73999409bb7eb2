/*
 * Runs one room puzzle stage. Init looks up the stage and close-up objects by name. IFade hides
 * the bottom toolbar and blocks object taps while the base fade runs, then restores both. The
 * candle can be picked up once, and using it on the shadow under the bed reveals the doll item.
 * Four doll heads each turn through four facings, and when the target arrangement is reached
 * DollCheck locks the dolls and fades in a clear light whose tap runs IStageClear. Shelf drawers
 * toggle open and shut, showing a text on the first opening of each shelf visit.
 */
using UnityEngine;
using System.Collections;

public class GameManager23 : BaseGameManager
{
	[SerializeField] private GameObject tutorial_start;
	
	/// <summary>
	/// 物宣言
	/// </summary>

	private GameObject itemCandle = null;
	/// <summary>
	/// Made visible by TapUpBedShadow once the candle is used, and hidden again by TapItemDoll.
	/// </summary>
	private GameObject itemdoll = null;

	private GameObject bedUnderLight = null;	//ベッド下光
	private GameObject bedShadow = null;		//ベッド下シャドウ

	/// <summary>
	/// Tappable doll bases; DollCheck disables their Collider2D components once the puzzle is
	/// solved, so later taps no longer turn the heads.
	/// </summary>
	private GameObject doll1 = null;
	private GameObject doll2 = null;
	private GameObject doll3 = null;
	private GameObject doll4 = null;

	/// <summary>
	/// Each doll has four head objects, one per facing; the matching TapUpDoll handler hides the
	/// current one and shows the next.
	/// </summary>
	private GameObject dollHeadFront1 = null;
	private GameObject dollHeadLeft1 = null;
	private GameObject dollHeadBack1 = null;
	private GameObject dollHeadRight1 = null;

	private GameObject dollHeadFront2 = null;
	private GameObject dollHeadLeft2 = null;
	private GameObject dollHeadBack2 = null;
	private GameObject dollHeadRight2 = null;

	private GameObject dollHeadFront3 = null;
	private GameObject dollHeadLeft3 = null;
	private GameObject dollHeadBack3 = null;
	private GameObject dollHeadRight3 = null;

	private GameObject dollHeadFront4 = null;
	private GameObject dollHeadLeft4 = null;
	private GameObject dollHeadBack4 = null;
	private GameObject dollHeadRight4 = null;

	/// <summary>
	/// Activated and faded in by DollCheck; tapping it reaches TapClearLight.
	/// </summary>
	private GameObject clearLightSt23 = null;

	private GameObject shelfLeftTopOpen = null;
	private GameObject shelfLeftUnderOpen = null;
	private GameObject shelfRightTopOpen = null;
	private GameObject shelfRightUnderOpen = null;

	/// <summary>
	/// 変数宣言（int）
	/// </summary>
	private int doll1Cnt = 0;
	/// <summary>
	/// Like doll1Cnt, each counter holds a head facing in 0..3 (0 front, 1 left, 2 back, 3 right)
	/// and wraps from 3 back to 0.
	/// </summary>
	private int doll2Cnt = 0;
	private int doll3Cnt = 0;
	private int doll4Cnt = 0;

	/// <summary>
	/// 変数宣言（bool）
	/// </summary>
	bool leftTopOpen = false;
	/// <summary>
	/// Like leftTopOpen, these record whether each drawer's open sprite is showing, so the next tap
	/// on that drawer closes it.
	/// </summary>
	bool leftUnderOpen = false;
	bool rightTopOpen = false;
	bool rightUnderOpen = false;
	
	/// <summary>
	/// Set once the drawer text has been shown; TapShelfLeft and TapShelfRight clear their side's
	/// pair so the text plays again on the next visit.
	/// </summary>
	bool leftTopFlg = false;
	bool leftUnderFlg = false;
	bool rightTopFlg = false;
	bool rightUnderFlg = false;
	

	/// <summary>
	/// Makes Cache runnable from the component's context menu in the Unity editor; it only forwards
	/// to the base class.
	/// </summary>
	[ContextMenu("Cache")]
	private void Cache()
	{
		base.Cache();
	}
	
	/// <summary>
	/// Sets the location and active stage, then resolves each object by name: the candle from the
	/// stage group and the rest from the close-up group. The tap handlers below dereference these
	/// fields, so they need Init to have run and each name to exist.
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
		itemCandle = StageGroup.GetStageObject ("ろうそく1St21");
		
		itemdoll = UpScreenGroup.GetUpObject ("DollItemSt23");

		bedUnderLight = UpScreenGroup.GetUpObject ("Itemkirakira");	//ベッド下光
		bedShadow = UpScreenGroup.GetUpObject ("ShadowSt23");	//ベッド下シャドウ

		doll1 = UpScreenGroup.GetUpObject ("DollBase01");
		doll2 = UpScreenGroup.GetUpObject ("DollBase02");
		doll3 = UpScreenGroup.GetUpObject ("DollBase03");
		doll4 = UpScreenGroup.GetUpObject ("DollBase04");

		dollHeadFront1 = UpScreenGroup.GetUpObject ("DollBase01Front");
		dollHeadLeft1 = UpScreenGroup.GetUpObject ("DollBase01Left");
		dollHeadBack1 = UpScreenGroup.GetUpObject ("DollBase01Back");
		dollHeadRight1 = UpScreenGroup.GetUpObject ("DollBase01Right");

		dollHeadFront2 = UpScreenGroup.GetUpObject ("DollBase02Front");
		dollHeadLeft2 = UpScreenGroup.GetUpObject ("DollBase02Left");
		dollHeadBack2 = UpScreenGroup.GetUpObject ("DollBase02Back");
		dollHeadRight2 = UpScreenGroup.GetUpObject ("DollBase02Right");

		dollHeadFront3 = UpScreenGroup.GetUpObject ("DollBase03Front");
		dollHeadLeft3 = UpScreenGroup.GetUpObject ("DollBase03Left");
		dollHeadBack3 = UpScreenGroup.GetUpObject ("DollBase03Back");
		dollHeadRight3 = UpScreenGroup.GetUpObject ("DollBase03Right");

		dollHeadFront4 = UpScreenGroup.GetUpObject ("DollBase04Front");
		dollHeadLeft4 = UpScreenGroup.GetUpObject ("DollBase04Left");
		dollHeadBack4 = UpScreenGroup.GetUpObject ("DollBase04Back");
		dollHeadRight4 = UpScreenGroup.GetUpObject ("DollBase04Right");

		clearLightSt23 = UpScreenGroup.GetUpObject ("ClearItemSt23");

		shelfLeftTopOpen = UpScreenGroup.GetUpObject ("JokerShelfLeftTopOpen");
		shelfLeftUnderOpen = UpScreenGroup.GetUpObject ("JokerShelfLeftUnderOpen");
		shelfRightTopOpen = UpScreenGroup.GetUpObject ("JokerShelfRightTopOpen");
		shelfRightUnderOpen = UpScreenGroup.GetUpObject ("JokerShelfRightUnderOpen");

		yield return null;
	}
	
	
	
	protected override IEnumerator IFade()
	{
		//ボトムツールバー非表示
		GetUI.GetToolBar.IsToolBarInActive (ToolBar.Type.Bottom);
		
		//オブジェクトとの当たり判定を切る
		GetStageGroup.IsObjColl = true;
		
		// Waits for the base fade to finish before the banners are shown and input is restored in
		// IEventStrat, so taps cannot land mid-fade.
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
	/// Reverses the two steps at the start of IFade: it shows the bottom toolbar again and turns
	/// object collision back on.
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
	/// Waits until the clear text has finished, then hides the toolbar and both close buttons so
	/// the player cannot leave before the clear handler starts with a null argument.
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
	/// After the base handling, shows a description when the candle or doll item box is opened; any
	/// other item name gets only the base behaviour.
	/// </summary>
	public override void ItemUpScreen(ItemBox itembox)
	{
		base.ItemUpScreen(itembox);
		
		/// <summary>
		/// 使用不可視のアイテムの画面起動
		/// </summary>
		
		if(itembox.ItemName == "st24_item_candle"){
			AddToStartStageTextSend("ロウソク",0.02f,false,true);
		}
		
		if(itembox.ItemName == "st23_item_doll"){
			AddToStartStageTextSend("人形",0.02f,false,true);
		}
	}

/// <summary>
/// ステージ用の処理
/// </summary>
	public void TapCandle() {

		// The session flag makes the pickup one-time; once it is set, later taps do nothing.
		if (Session.GetBoolean ("ロウソクゲット", false) == false) {
			GetItem.OnItemGet("st24_item_candle","ItemCandleSt23",true);
			GetUpScreen.SelectUpScreenClose("ItemCandleSt23");
			GetUpScreen.OnUpScreen("ItemCandleSt23",true);
			itemCandle.SetActive(false);

			AddToStartStageTextSend("ロウソク",0.02f,false,true);

			Session.SetBoolean("ロウソクゲット", true);
		}
	}

	public void TapBed()
	{
		GetUpScreen.OnUpScreen ("JokerUnderBedSt23", true);
	}

	public void TapUpBedShadow()
	{
		// Checks the session flag keyed by the candle's item name. With it, the candle is
		// consumed, the shadow and glow are hidden and the doll appears. Without it, only the
		// shadow text is shown.
		if (Session.GetBoolean ("st24_item_candle", false)) {
			GetItem.ItemUsed("st24_item_candle");
			bedShadow.SetActive (false);
			bedUnderLight.SetActive (false);
			itemdoll.SetActive (true);

		} else
			AddToStartStageTextSend("ベッド下影",0.02f,false,true);
	}

	/// <summary>
	/// No session flag is checked here, unlike TapCandle.
	/// </summary>
	public void TapItemDoll()
	{
		GetItem.OnItemGet("st23_item_doll","ItemDollUnderSt23",true);
		GetUpScreen.SelectUpScreenClose("ItemDollUnderSt23");
		GetUpScreen.OnUpScreen("ItemDollUnderSt23",true);
		itemdoll.SetActive (false);

		AddToStartStageTextSend ("人形",0.02f,false,true);
	}

	public void TapDollHead()
	{
		GetUpScreen.OnUpScreen ("DollSt23", true);
		AddToStartStageTextSend ("置物",0.02f,false,true);
	}

	/// <summary>
	/// Each tap turns doll 1's head one facing: front, left, back, right, then front again.
	/// DollCheck runs only on the step into left (count 1), which is the facing DollCheck wants for
	/// doll 1.
	/// </summary>
	public void TapUpDoll1()
	{
		switch (doll1Cnt) {

		case 0:
			dollHeadFront1.SetActive (false);
			dollHeadLeft1.SetActive (true);
			doll1Cnt++;
			DollCheck();

			break;

		case 1:
			dollHeadLeft1.SetActive (false);
			dollHeadBack1.SetActive (true);
			doll1Cnt++;
			break;

		case 2:
			dollHeadBack1.SetActive (false);
			dollHeadRight1.SetActive (true);
			doll1Cnt++;
			break;

		case 3:
			dollHeadRight1.SetActive (false);
			dollHeadFront1.SetActive (true);
			// Resets to 0 instead of incrementing, which keeps the counter in 0..3.
			doll1Cnt = 0;
			break;

		// Not reached while the counter stays in 0..3, and only these handlers change it.
		default:
		break;
		}
	}

	/// <summary>
	/// Same rotation as doll 1; DollCheck runs on entering left (count 1).
	/// </summary>
	public void TapUpDoll2()
	{
		switch (doll2Cnt) {

		case 0:
			dollHeadFront2.SetActive (false);
			dollHeadLeft2.SetActive (true);
			doll2Cnt++;
			DollCheck ();
			break;

		case 1:
			dollHeadLeft2.SetActive (false);
			dollHeadBack2.SetActive (true);
			doll2Cnt++;
			break;

		case 2:
			dollHeadBack2.SetActive (false);
			dollHeadRight2.SetActive (true);
			doll2Cnt++;
			break;

		case 3:
			dollHeadRight2.SetActive (false);
			dollHeadFront2.SetActive (true);
			doll2Cnt = 0;
			break;

		default:
			break;
		}
	}


	/// <summary>
	/// Same rotation as doll 1; DollCheck runs on entering left (count 1).
	/// </summary>
	public void TapUpDoll3()
	{
		switch (doll3Cnt) {

		case 0:
			dollHeadFront3.SetActive (false);
			dollHeadLeft3.SetActive (true);
			doll3Cnt++;
			DollCheck();

			break;

		case 1:
			dollHeadLeft3.SetActive (false);
			dollHeadBack3.SetActive (true);
			doll3Cnt++;
			break;

		case 2:
			dollHeadBack3.SetActive (false);
			dollHeadRight3.SetActive (true);
			doll3Cnt++;
			break;

		case 3:
			dollHeadRight3.SetActive (false);
			dollHeadFront3.SetActive (true);
			doll3Cnt = 0;
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// Same rotation, but DollCheck runs on the step into right (count 3), which is doll 4's target
	/// facing.
	/// </summary>
	public void TapUpDoll4()
	{
		switch (doll4Cnt) {

		case 0:
			dollHeadFront4.SetActive (false);
			dollHeadLeft4.SetActive (true);
			doll4Cnt++;

			break;

		case 1:
			dollHeadLeft4.SetActive (false);
			dollHeadBack4.SetActive (true);
			doll4Cnt++;
			break;

		case 2:
			dollHeadBack4.SetActive (false);
			dollHeadRight4.SetActive (true);
			doll4Cnt++;
			DollCheck();

			break;

		case 3:
			dollHeadRight4.SetActive (false);
			dollHeadFront4.SetActive (true);
			doll4Cnt = 0;

			break;

		default:
			break;
		}
	}

	/// <summary>
	/// Solved when dolls 1 to 3 face left and doll 4 faces right. Each handler checks only when its
	/// own doll enters its target facing, so completion happens on whichever doll gets there last.
	/// For example, with dolls 1 to 3 on left and doll 4 on back (2), one tap on doll 4 moves it to
	/// 3 and triggers the clear.
	/// </summary>
	public void DollCheck()
	{
		if (doll1Cnt == 1 && doll2Cnt == 1 && doll3Cnt == 1 && doll4Cnt == 3) {

			// Disabling the colliders freezes the solved arrangement, so the counters can no
			// longer move away from it.
			doll1.GetComponent<Collider2D>().enabled = false;
			doll2.GetComponent<Collider2D>().enabled = false;
			doll3.GetComponent<Collider2D>().enabled = false;
			doll4.GetComponent<Collider2D>().enabled = false;

			// Activated before the alpha tween starts so the fade-in is visible.
			clearLightSt23.SetActive (true);
			clearLightSt23.GetComponent<TweenAlpha> ().PlayForward ();

		}
	}

	/// <summary>
	/// Plays the pickup sound, opens the clear close-up and starts IStageClear without waiting for
	/// it.
	/// </summary>
	public void TapClearLight()
	{
		AudioController.Play("アイテムゲット");
		GetUpScreen.OnUpScreen ("ClearLightSt21", true);
		StartCoroutine(IStageClear());
	}

	/// <summary>
	/// Opens the left shelf view through the base class, then clears both left text flags. Each
	/// left drawer shows its text again on its first opening during this visit, but the drawer open
	/// states are kept.
	/// </summary>
	public void TapShelfLeft() {
		TapJokerShelfLeft ();
		leftTopFlg =false;
		leftUnderFlg=false;
	}
	
	/// <summary>
	/// Right-side counterpart of TapShelfLeft.
	/// </summary>
	public void TapShelfRight() {
		TapJokerShelfRight ();
		rightTopFlg =false;
		rightUnderFlg=false;
	}
	
	/// <summary>
	/// Toggles the drawer sprite. Text appears only when opening, and only if it has not already
	/// been shown since the last TapShelfLeft.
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
	
	/// <summary>
	/// Same toggle for the lower right drawer; nothing gates it here, unlike the keypad-gated
	/// version in GameManager24.
	/// </summary>
	public void TapSheldRightUnder()
	{
			if (rightUnderOpen == false) {
				shelfRightUnderOpen.SetActive (true);
				rightUnderOpen = true;
				if(rightUnderFlg == false) {
					AddToStartCommonTextSend("机",0.02f,false,true);
					rightUnderFlg = true;
				}
			} else {
				shelfRightUnderOpen.SetActive (false);
				rightUnderOpen =false;
			}
		}

}
