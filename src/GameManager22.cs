/*
 * Runs a second room whose Init, IFade, IEventStrat and IStageClear follow the same sequence as
 * GameManager21. The towel is picked up, wetted at the bath and used on the window, which sets
 * "窓汚れ落とした" and swaps windowDirt for windowEye. Four keys each cycle a counter from 0 to 3 through
 * the arrow strings. TapOk compares the four counters to a fixed combination, and a match sets
 * "テンキーOK", which unlocks the lower-left shelf toggle. ClearItem starts the clear coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager22 : BaseGameManager {

	[SerializeField]
	private GameObject tutorial_start;

	private GameObject itemTowel,
	itemBook,
	windowDirt,
	windowEye,
	shelfLeftOpen,
	clearLight;
	/// <summary>
	/// UILabel components of the four keys; their text is rewritten from tenkeys on each press.
	/// </summary>
	private UILabel tenkey1,tenkey2,tenkey3,tenkey4;//テンキー
	private GameObject shelfLeftTopOpen,shelfRightTopOpen,shelfRightUnderOpen;
	/// <summary>
	/// Counter value i shows tenkeys[i], so 0 is "←" and 3 is "↓".
	/// </summary>
	private string[] tenkeys = { "←", "↑", "→", "↓" };
	/// <summary>
	/// Each counter starts at 0 and only takes values 0 to 3.
	/// </summary>
	private int tenkey1Cnt,
				tenkey2Cnt,
				tenkey3Cnt,
				tenkey4Cnt;
	/// <summary>
	/// Shown-open state of each shelf door; the lower-left one is driven by shelfLeftOpen.
	/// </summary>
	private bool leftTopOpen,leftUnderOpen,rightTopOpen,rightUnderOpen;//棚
	/// <summary>
	/// Whether the "机" text was already sent for that door since the shelf was last entered.
	/// </summary>
	private bool leftTopFlg,leftUnderFlg,rightTopFlg,rightUnderFlg;//机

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


		itemTowel = StageGroup.GetStageObject ("タオルSt22");//タオル
		itemBook = StageGroup.GetStageObject ("本St22");//本
		windowDirt = StageGroup.GetStageObject("窓汚れSt22");
		windowEye = StageGroup.GetStageObject("目玉St22");
		shelfLeftOpen = UpScreenGroup.GetUpObject("JorerShelfOpenUnderLeftSt22");//左棚下皿開いた時
		clearLight = UpScreenGroup.GetUpObject("JorerShelfOpenUnderLeftLightSt22");//左棚下光
		// GetComponent is read once here; a missing object or component fails at this line.
		tenkey1 = UpScreenGroup.GetUpObject ("Tenkey1Label").GetComponent<UILabel>();
		tenkey2 = UpScreenGroup.GetUpObject ("Tenkey2Label").GetComponent<UILabel>();
		tenkey3 = UpScreenGroup.GetUpObject ("Tenkey3Label").GetComponent<UILabel>();
		tenkey4 = UpScreenGroup.GetUpObject ("Tenkey4Label").GetComponent<UILabel>();
		shelfLeftTopOpen = UpScreenGroup.GetUpObject("JokerShelfOpenTopLeftSt22");
		shelfRightTopOpen = UpScreenGroup.GetUpObject("JokerShelfRightTopOpen");
		shelfRightUnderOpen = UpScreenGroup.GetUpObject("JokerShelfRightUnderOpen");

		yield return null;
	}

	/// <summary>
	/// フェードイン
	/// </summary>
	protected override IEnumerator IFade()
	{
		GetUI.GetToolBar.IsToolBarInActive (ToolBar.Type.Bottom);
		GetStageGroup.IsObjColl = true;	

		yield return StartCoroutine( base.IFade() );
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
		if (itembox.ItemName == "st22_item_towel") {
			AddToStartStageTextSend ("タオル");
		}
		if (itembox.ItemName == "st22_item_towel2") {
			AddToStartStageTextSend ("濡れタオル");
		}
		if (itembox.ItemName == "st22_item_book") {
			AddToStartStageTextSend ("本閉じ");
		}
	}

	/// <summary>
	/// タオルタップ
	/// </summary>
	public void TapTowel() {
		GetItem.OnItemGet ("st22_item_towel", "ItemTowelSt22");
		GetUpScreen.OnUpScreen ("ItemTowelSt22");
		itemTowel.SetActive (false);
		AddToStartStageTextSend ("タオル");
	}

	/// <summary>
	/// ベッドの脇にある本タップ
	/// </summary>
	public void TapBook() {
		GetItem.OnItemGet ("st22_item_book", "ItemBookCloseSt22");
		GetUpScreen.OnUpScreen ("ItemBookCloseSt22");
		itemBook.SetActive (false);
		AddToStartStageTextSend ("本閉じ");
	}
	public void TapUpBook() {
		AudioController.Play ("紙をめくる音");
		GetUpScreen.OnUpScreen ("ItemBookOpenSt22");
		AddToStartStageTextSend ("本開き");
	}

	/// <summary>
	/// 風呂タップ
	/// </summary>
	public void TapBath() {
		GetUpScreen.OnUpScreen ("BathSt22");
	}
	public void TapUpBath() {

		// Wetting happens only when the "st22_item_towel" key is set; the dry towel is marked used
		// and replaced by st22_item_towel2, otherwise the tap does nothing.
		if (Session.GetBoolean ("st22_item_towel", false)) {
			AudioController.Play ("水で濡らす音");
			GetItem.ItemUsed ("st22_item_towel");
			GetItem.OnItemGet ("st22_item_towel2", "ItemTowelWetSt22");
			GetUpScreen.SelectUpScreenClose ("ItemTowelWetSt22");//一度閉じてから再度開く
			GetUpScreen.OnUpScreen ("ItemTowelWetSt22");
			AddToStartStageTextSend ("濡れタオル");
		}
	}

	/// <summary>
	/// 窓タップ、見つけたい鍵出てない場合と出てる場合
	/// </summary>
	public void TapWindow() {
		// While "窓汚れ落とした" is unset, a wet towel wipes the window once; that tap does not open the
		// close-up. After the flag is set, every tap opens it.
		if (!Session.GetBoolean("窓汚れ落とした",false)) {
			if (Session.GetBoolean ("st22_item_towel2", false)) {
				AudioController.Play ("st22拭く音");
				GetItem.ItemUsed ("st22_item_towel2");
				windowDirt.SetActive(false);
				windowEye.SetActive(true);
				Session.SetBoolean ("窓汚れ落とした", true);
			} else {
				AddToStartStageTextSend ("汚れ");
			}
		} else {
			GetUpScreen.OnUpScreen ("JokerWindowCloseSt22");
			AddToStartStageTextSend ("目玉");
		}
	}

	/// <summary>
	/// 本棚左タップ
	/// </summary>
	public void TapShelfLeft() {
	GetUpScreen.OnUpScreen ("JokerShelfLeftSt22");
		// Clearing both left flags lets the "机" text be sent again; TapOk sets leftUnderFlg back
		// to true.
		leftTopFlg = false;
		leftUnderFlg = false;
}

	public void TapTenkey() {
	// Closes and reopens the key close-up, then sends its text.
	GetUpScreen.SelectUpScreenClose("TenkeySt22");
	GetUpScreen.OnUpScreen ("TenkeySt22");
		AddToStartStageTextSend ("テンキー");
}
	/// <summary>
	/// テンキー関係
	/// </summary>
	public void Tenkey1() {
		AudioController.Play ("テンキー音");
		// Cycles 0→1→2→3→0: three presses from the start show "↑", "→", "↓", and a fourth wraps to
		// "←".
		if (tenkey1Cnt < 3) {
			tenkey1Cnt += 1;
			tenkey1.text = tenkeys [tenkey1Cnt];
		} else if (tenkey1Cnt == 3) {
			tenkey1Cnt = 0;
			tenkey1.text = tenkeys [tenkey1Cnt];
		}
	}
	/// <summary>
	/// Same cycle as Tenkey1, for the second key.
	/// </summary>
	public void Tenkey2() {
		AudioController.Play ("テンキー音");
		if (tenkey2Cnt < 3) {
			tenkey2Cnt += 1;
			tenkey2.text = tenkeys [tenkey2Cnt];
		} else if (tenkey2Cnt == 3) {
			tenkey2Cnt = 0;
			tenkey2.text = tenkeys [tenkey2Cnt];
		}
	}
	/// <summary>
	/// Same cycle as Tenkey1, for the third key.
	/// </summary>
	public void Tenkey3() {
		AudioController.Play ("テンキー音");
		if (tenkey3Cnt < 3) {
			tenkey3Cnt += 1;
			tenkey3.text = tenkeys [tenkey3Cnt];
		} else if (tenkey3Cnt == 3) {
			tenkey3Cnt = 0;
			tenkey3.text = tenkeys [tenkey3Cnt];
		}
	}
	/// <summary>
	/// Same cycle as Tenkey1, for the fourth key.
	/// </summary>
	public void Tenkey4() {
		AudioController.Play ("テンキー音");
		if (tenkey4Cnt < 3) {
			tenkey4Cnt += 1;
			tenkey4.text = tenkeys [tenkey4Cnt];
		} else if (tenkey4Cnt == 3) {
			tenkey4Cnt = 0;
			tenkey4.text = tenkeys [tenkey4Cnt];
		}
	}
	public void TapOk() {
		AudioController.Play ("テンキー音");
		// Accepts only the counters 0, 2, 1, 2, shown as "←", "→", "↑", "→"; the label text itself
		// is not read.
		if (tenkey1Cnt == 0 && tenkey2Cnt == 2 && tenkey3Cnt == 1 && tenkey4Cnt == 2) {
			GetUpScreen.SelectUpScreenClose("JokerShelfLeftSt22");
			GetUpScreen.OnUpScreen ("JokerShelfLeftSt22");
			// On success the lower-left drawer opens at once with leftUnderFlg set, so no "机" text
			// follows. "テンキーOK" stays set in Session for TapShelfLeftUnder.
			shelfLeftOpen.SetActive (true);
			leftUnderOpen=true;
			leftUnderFlg = true;
			Session.SetBoolean ("テンキーOK", true);

		} else {
			AddToStartCommonTextSend ("テンキー入力間違い");
		}
	}

	/// <summary>
	/// クリアアイテム
	/// </summary>
	public void ClearItem() {
		// Plays the sound, opens the close-up and starts IStageClear without waiting; no room
		// object is hidden here.
		AudioController.Play ("アイテムゲット");
		GetUpScreen.OnUpScreen("ClearLightSt21");
		StartCoroutine(IStageClear());
	}

	/// <summary>
	/// 本棚右タップ
	/// </summary>
	public void TapShelfRight() {
		// Opens the right shelf through the base handler and clears both right flags so each
		// door's first opening sends "机" again.
		TapJokerShelfRight ();
		rightTopFlg = false;
		rightUnderFlg = false;
	}

	/// <summary>
	/// 本棚左　上
	/// </summary>
	public void TapShelfLeftTop() {
		// Toggles the upper-left door; text only on open and only if leftTopFlg is false.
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
		// Without "テンキーOK" the tap does nothing; afterwards it toggles the same shelfLeftOpen
		// object that TapOk shows.
		if (Session.GetBoolean ("テンキーOK", false)) {
			if (!leftUnderOpen) {
				shelfLeftOpen.SetActive (true);
				leftUnderOpen = true;
				if (!leftUnderFlg) {
					AddToStartCommonTextSend ("机");
					leftUnderFlg = true;
				}
			} else {
				shelfLeftOpen.SetActive (false);
				leftUnderOpen = false;
			}
		}
	}

	/// <summary>
	/// 本棚右　上
	/// </summary>
	public void TapShelfRightTop() {
		// Same toggle as TapShelfLeftTop, for the upper-right door.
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
