/*
 * Runs one stage of a tap-driven puzzle scene. Init looks up scene and up-screen objects by name
 * into fields, and IFade brackets the base fade with toolbar and collision changes, shows ad
 * banners, then hands control back through IEventStrat. The public Tap handlers are the puzzle
 * steps: collect two shear parts, combine them, cut the rope so the box drops, then tapping the
 * light runs IStageClear. The shelf and statue handlers are independent toggles, each keeping its
 * own bool state in this instance. The object fields stay null until Init has run, so Tap handlers
 * that use them depend on Init finishing first.
 */
using System.Collections;
using UnityEngine;
public class GameManager11 : BaseGameManager{
	
	[SerializeField]
	GameObject tutorial_start;

	/// <summary>
	/// Object references below are assigned only in Init, by name lookup; until then they are null
	/// and the Tap handlers that use them would throw.
	/// </summary>
	GameObject spadeLight = null;

	GameObject shearsUnder = null;

	GameObject shearsTop = null;

	GameObject ropeLeft = null;

	GameObject ropeRight = null;

	GameObject ropeUnder = null;

	GameObject itemBoxTop = null;

	GameObject itemBoxUnder = null;

	GameObject clearLight = null;

	GameObject ropeanima = null;

	GameObject shelfLeftTopOpen = null;

	GameObject shelfLeftUnderOpen = null;

	GameObject shelfRightTopOpen = null;

	GameObject shelfRightUnderOpen = null;

	GameObject diashelfleftOpen = null;

	GameObject diashelfRightTopOpen = null;

	GameObject diashelfRightUnderOpen = null;

	GameObject elephantStatueLeft = null;

	GameObject elephantStatueRight = null;

	/// <summary>
	/// Each *Open bool tracks whether that shelf's up-screen panel is currently shown; each
	/// matching *Flg bool records that its description text has already been queued.
	/// </summary>
	bool leftTopOpen = false;

	bool leftUnderOpen = false;

	bool rightTopOpen = false;

	bool rightUnderOpen = false;

	bool leftTopFlg = false;

	bool leftUnderFlg = false;

	bool rightTopFlg = false;

	bool rightUnderFlg = false;

	bool diaLeftOpenFlg = false;

	bool diaLeftOpen = false;

	bool diarightTopOpen = false;

	bool diarightUnderOpen = false;

	/// <summary>
	/// These three flags are set once and never cleared by any code here, so each of these shelves'
	/// texts is queued at most once per instance.
	/// </summary>
	bool dialeftFlg = false;

	bool diarightTopFlg = false;

	bool diarightUnderFlg = false;

	/// <summary>
	/// Toggle state for the two statues' sprite flips; each starts false.
	/// </summary>
	bool elephLeftFlg = false;

	bool elephRightFlg = false;

	/// <summary>
	/// ContextMenu exposes this in the Inspector's component menu so the base cache can be rebuilt
	/// in the editor.
	/// </summary>
	[ContextMenu("Cache")]
	private void Cache(){
		base.Cache();
	}
	
	/// <summary>
	/// Lookup strings must match the scene object names exactly; a mismatch leaves that field null
	/// and only fails later, when the handler using it runs. The final yield lets the coroutine
	/// finish on the next frame.
	/// </summary>
	protected override IEnumerator Init() {
		GetStageGroup.SetLocation("エントランス");
		GetStageGroup.ActiveStage("白い扉");
		spadeLight = StageGroup.GetStageObject("スペード光");
		shearsUnder = StageGroup.GetStageObject("枝切りばさみ取手St11");
		shearsTop = UpScreenGroup.GetUpObject("DiaWindowOpenShearsSt11");
		ropeLeft = StageGroup.GetStageObject("ロープ");
		ropeRight = StageGroup.GetStageObject("綱St11");
		ropeUnder = StageGroup.GetStageObject("綱St11切れた後");
		itemBoxTop =  StageGroup.GetStageObject("箱St11");
		itemBoxUnder = StageGroup.GetStageObject("綱St11切れた後箱");
		clearLight = UpScreenGroup.GetUpObject("ClearLightSt11");
		ropeanima = StageGroup.GetStageObject("綱St11切れた後アニメ用");
		shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
		shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
		shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
		shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");
		diashelfleftOpen = UpScreenGroup.GetUpObject("DiaShelfLeftOpen");
		diashelfRightTopOpen = UpScreenGroup.GetUpObject("DiaShelfRightTopOpen");
		diashelfRightUnderOpen = UpScreenGroup.GetUpObject("DiaShelfRightUnderOpen");
		elephantStatueLeft = StageGroup.GetStageObject("象の像左");
		elephantStatueRight = StageGroup.GetStageObject("象の像右");
		yield return null;
	}

	/// <summary>
	/// The bottom toolbar is hidden and IsObjColl set true before the base fade and only undone in
	/// IEventStrat after it, so both stay that way for the whole fade. Banner and icon calls are
	/// skipped when no AdManager instance exists.
	/// </summary>
	protected override IEnumerator IFade() {
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
		GetStageGroup.IsObjColl = true;
		
		yield return StartCoroutine(base.IFade());

		if(Singleton<AdManager>.Instance != null)
		{
			Singleton<AdManager>.Instance.BannerShow("上段バナー");
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
		}

		if(Singleton<AdManager>.Instance != null)
		{
			Singleton<AdManager>.Instance.IconHide();
		}

		yield return StartCoroutine(IEventStrat());
	}

	/// <summary>
	/// Reverses the two changes IFade made before fading: toolbar shown again, IsObjColl false.
	/// </summary>
	IEnumerator IEventStrat(){
		GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
		GetStageGroup.IsObjColl = false;
		yield return null;
	}

	/// <summary>
	/// Waits for the clear text coroutine to complete, then hides the toolbar and both close
	/// buttons before EventStart, so the player cannot leave the up screen while the clear event
	/// runs.
	/// </summary>
	IEnumerator IStageClear() {
		yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f, true, true, null, null));
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
		GetTextWindow.IsCloseButtonActive = false;
		GetUpScreen.IsCloseButton = false;
		GetStageClear.EventStart(null);
	}

	/// <summary>
	/// Empty override: this stage adds no text setup of its own.
	/// </summary>
	protected override void SetText (){
	}

	public override void OnStageMoveed(){
		base.OnStageMoveed();
	}

	/// <summary>
	/// After the base up-screen handling, queues the description matching one of the three shear
	/// item names; any other item gets no extra text here.
	/// </summary>
	public override void ItemUpScreen(ItemBox itembox){
		base.ItemUpScreen(itembox);
		if(itembox.ItemName == "st11_item_pruning-shears1"){
			AddToStartStageTextSend ("枝切り", 0.02f, false, true, null, null);
		}
		if(itembox.ItemName == "st11_item_shears"){
			AddToStartStageTextSend ("枝切り(鋏)", 0.02f, false, true, null, null);
		}
		if(itembox.ItemName == "st11_item_pruning-shears2"){
			AddToStartStageTextSend ("枝切りハサミ", 0.02f, false, true, null, null);
		}
	}

	/// <summary>
	/// Moves via the base spade-room transition and hides the spade light object.
	/// </summary>
	public void TapSpadeDoor(){
		SpadeRoomMove();
		spadeLight.SetActive(false);
	}

	/// <summary>
	/// Grants the item, opens its up screen and deactivates the scene object, so it can no longer
	/// be tapped for a second pickup.
	/// </summary>
	public void TapShearsUnder(){
		GetItem.OnItemGet("st11_item_pruning-shears1","ItemShearsSt11",true);
		GetUpScreen.OnUpScreen("ItemShearsSt11",true);
		shearsUnder.SetActive(false);
		AddToStartStageTextSend ("枝切り", 0.02f, false, true, null, null);
	}

	public void TapDiaWindow(){
		GetUpScreen.SelectUpScreenClose("DiaWindowCloseSt11");
		GetUpScreen.OnUpScreen("DiaWindowCloseSt11",true);
		AddToStartCommonTextSend ("窓アップ画面", 0.02f, false, true, null, null);
	}

	public void TapDiaWindowOpen(){
		GetUpScreen.SelectUpScreenClose("DiaWindowOpenSt11");
		GetUpScreen.OnUpScreen("DiaWindowOpenSt11",true);
	}

	/// <summary>
	/// Same pickup pattern as TapShearsUnder, for the piece found through the opened window.
	/// </summary>
	public void TapShearsTop(){
		GetItem.OnItemGet("st11_item_shears","ItemShearsTopSt11",true);
		GetUpScreen.SelectUpScreenClose("ItemShearsTopSt11");
		GetUpScreen.OnUpScreen("ItemShearsTopSt11",true);
		shearsTop.SetActive(false);
		AddToStartStageTextSend ("枝切り(鋏)", 0.02f, false, true, null, null);
	}
	
	/// <summary>
	/// Combination runs when Session reports either piece held; both branches mark both pieces used
	/// and grant the completed shears. Example: with only st11_item_shears true, the first test
	/// fails, the else-if passes, and the same five steps run. With neither true, nothing happens.
	/// </summary>
	public void TapShearsDouble(){
		if(Session.GetBoolean("st11_item_pruning-shears1",false) == true){
			GetItem.ItemUsed("st11_item_pruning-shears1");
			GetItem.ItemUsed("st11_item_shears");
			GetItem.OnItemGet("st11_item_pruning-shears2","ItemShearsCompletionSt11",true);
			GetUpScreen.SelectUpScreenClose("ItemShearsCompletionSt11");
			GetUpScreen.OnUpScreen("ItemShearsCompletionSt11",true);
			AddToStartStageTextSend ("枝切りハサミ", 0.02f, false, true, null, null);
		}else if(Session.GetBoolean("st11_item_shears",false) == true){
			GetItem.ItemUsed("st11_item_pruning-shears1");
			GetItem.ItemUsed("st11_item_shears");
			GetItem.OnItemGet("st11_item_pruning-shears2","ItemShearsCompletionSt11",true);
			GetUpScreen.SelectUpScreenClose("ItemShearsCompletionSt11");
			GetUpScreen.OnUpScreen("ItemShearsCompletionSt11",true);
			AddToStartStageTextSend ("枝切りハサミ", 0.02f, false, true, null, null);
		}
	}

	/// <summary>
	/// With the completed shears, consumes them and swaps the intact rope and box objects for their
	/// cut and dropped versions. ropeanima is activated before its TweenRotation plays. Without the
	/// shears, only the rope text is queued.
	/// </summary>
	public void TapRope(){
		if(Session.GetBoolean("st11_item_pruning-shears2",false) == true){
			AudioController.Play("st11箱が落ちる");
			GetItem.ItemUsed("st11_item_pruning-shears2");
			ropeLeft.SetActive(false);
			ropeanima.SetActive(true);
			ropeanima.GetComponent<TweenRotation>().PlayForward();
			ropeRight.SetActive(false);
			ropeUnder.SetActive(true);
			itemBoxTop.SetActive(false);
			itemBoxUnder.SetActive(true);
		}else{
			AddToStartStageTextSend ("縄", 0.02f, false, true, null, null);
		}
	}

	/// <summary>
	/// Opens the closed-box up screen; TapUpBox then switches it to the open one.
	/// </summary>
	public void TapBox(){
		GetUpScreen.OnUpScreen("ItemBoxCloseSt11",true);
		AddToStartStageTextSend ("箱", 0.02f, false, true, null, null);
	}
		
	public void TapUpBox(){
		GetUpScreen.SelectUpScreenClose("ItemBoxOpenSt11");
		GetUpScreen.OnUpScreen("ItemBoxOpenSt11",true);
	}

	/// <summary>
	/// Plays the pickup sound, opens the up screen and starts the clear coroutine without waiting
	/// for it.
	/// </summary>
	public void TapClearLight(){
		AudioController.Play("アイテムゲット");
		GetUpScreen.OnUpScreen("ClearLightSt10",true);
		StartCoroutine(IStageClear());
	}

	/// <summary>
	/// Clears both left first-open flags, so the desk text is queued again the next time a left
	/// panel opens after this tap.
	/// </summary>
	public void TapShelfLeft(){
		ClubRoomShelfLeft();
		leftTopFlg = false;
		leftUnderFlg = false;
	}

	public void TapShelfRight(){
		ClubRoomShelfRight();
		rightTopFlg = false;
		rightUnderFlg = false; 
	}

	/// <summary>
	/// Toggle: closed → opens the panel and queues text only if the flag is unset; open → closes
	/// it. Example: open (text), close, open (no text) until TapShelfLeft clears the flag.
	/// </summary>
	public void TapShelfLeftTop(){
		if(leftTopOpen == false){
			shelfLeftTopOpen.SetActive(true);
			leftTopOpen = true;
			if(leftTopFlg == false){
				AddToStartCommonTextSend ("机", 0.02f, false, true, null, null);
				leftTopFlg = true;
			}
		}else{
			shelfLeftTopOpen.SetActive(false);
			leftTopOpen = false;
		}
	}

	public void TapShelfLeftUnder(){
		if(leftUnderOpen == false){
			shelfLeftUnderOpen.SetActive(true);
			leftUnderOpen = true;
			if(leftUnderFlg == false){
				AddToStartCommonTextSend ("机", 0.02f, false, true, null, null);
				leftUnderFlg = true;
			}
		}else{
			shelfLeftUnderOpen.SetActive(false);
			leftUnderOpen = false;
		}
	}

	/// <summary>
	/// Same toggle as TapShelfLeftTop; its flag is cleared by TapShelfRight.
	/// </summary>
	public void TapShelfRightTop(){
		if(rightTopOpen == false){
			shelfRightTopOpen.SetActive(true);
			rightTopOpen = true;
			if(rightTopFlg == false){
				AddToStartCommonTextSend ("机", 0.02f, false, true, null, null);
				rightTopFlg = true;
			}
		}else{
			shelfRightTopOpen.SetActive(false);
			rightTopOpen = false;
		}
	}

	public void TapSheldRightUnder(){
		if(rightUnderOpen == false){
			shelfRightUnderOpen.SetActive(true);
			rightUnderOpen = true;
			if(rightUnderFlg == false){
				AddToStartCommonTextSend ("机", 0.02f, false, true, null, null);
				rightUnderFlg = true;
			}
		}else{
			shelfRightUnderOpen.SetActive(false);
			rightUnderOpen = false;
		}
	}

	/// <summary>
	/// Same toggle pattern as the club shelves, but nothing here clears dialeftFlg.
	/// </summary>
	public void TapDiaShelfLeft(){
		if(diaLeftOpen == false){
			diashelfleftOpen.SetActive(true);
			diaLeftOpen = true;
			if(dialeftFlg == false){
				AddToStartCommonTextSend ("机", 0.02f, false, true, null, null);
				dialeftFlg = true;
			}
		}else{
			diashelfleftOpen.SetActive(false);
			diaLeftOpen = false;
		}
	}

	public void TapDiaShelfRightTop(){
		if(diarightTopOpen == false){
			diashelfRightTopOpen.SetActive(true);
			diarightTopOpen = true;
			if(diarightTopFlg == false){
				AddToStartCommonTextSend ("机", 0.02f, false, true, null, null);
				diarightTopFlg = true;
			}
		}else{
			diashelfRightTopOpen.SetActive(false);
			diarightTopOpen = false;
		}
	}
		
	public void TapDiaSheldRightUnder(){
		if(diarightUnderOpen == false){
			diashelfRightUnderOpen.SetActive(true);
			diarightUnderOpen = true;
			if(diarightUnderFlg == false){
				AddToStartCommonTextSend ("机", 0.02f, false, true, null, null);
				diarightUnderFlg = true;
			}
		}else{
			diashelfRightUnderOpen.SetActive(false);
			diarightUnderOpen = false;
		}
	}

	/// <summary>
	/// Flips the sprite on odd taps and restores it on even taps: tap 1 sets flipX true, tap 2 sets
	/// it false.
	/// </summary>
	public void TapElephantLeft(){
		if(elephLeftFlg == false){
			elephantStatueLeft.GetComponent<SpriteRenderer>().flipX = true;
			elephLeftFlg = true;
		}else{
			elephantStatueLeft.GetComponent<SpriteRenderer>().flipX = false;
			elephLeftFlg = false;
		}
	}

	/// <summary>
	/// Opposite mapping to the left statue: tap 1 sets flipX false, tap 2 sets it true, and so on.
	/// </summary>
	public void TapElephantRight(){
		if(elephRightFlg == false){
			elephantStatueRight.GetComponent<SpriteRenderer>().flipX = false;
			elephRightFlg = true;
		}else{
			elephantStatueRight.GetComponent<SpriteRenderer>().flipX = true;
			elephRightFlg = false;
		}
	}
}
