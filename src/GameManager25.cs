/*
 * Runs one puzzle stage. Init caches stage and close-up objects by name. IFade locks the bottom
 * toolbar and object collisions during the fade-in, shows ad banners, and IEventStrat then unlocks
 * them. Public tap handlers wired to scene objects advance the puzzle through Session flags and
 * item pickups: a three-wheel code lock drops the chain, the chain and first key combine into a
 * second key, and placing that key reveals a gate whose goal saves clear data and loads an ending.
 * A shake counter reveals a memo, and four drawers toggle open.
 */
using UnityEngine;
using System.Collections;

public class GameManager25 : BaseGameManager {

    [SerializeField]
    GameObject tutorial_start;

    GameObject chainRockObj;
    GameObject chainFallObj;
    GameObject itemKey;
    GameObject itemChain;
    GameObject keyChain;
    GameObject itemMemo;
    GameObject artDesign;
    GameObject artTrueGate;
    GameObject trueDoorClose;
    GameObject trueDoorOpen;

    UILabel tenkey1;
    UILabel tenkey2;
    UILabel tenkey3;
    GameObject tenkeySt25;

    GameObject shelfLeftTopOpen;
    GameObject shelfLeftUnderOpen;
    GameObject shelfRightTopOpen;
    GameObject shelfRightUnderOpen;

    /// <summary>
    /// Each code wheel cycles through these nine entries; the wheel counters below hold the index,
    /// starting at 0.
    /// </summary>
    string[] tenkey = { "ひ", "し", "ぼ", "か", "じ", "う", "り", "き", "ん" };
    int tenkey1Cnt = 0;
    int tenkey2Cnt = 0;
    int tenkey3Cnt = 0;

    /// <summary>
    /// shakeFlg stops shake reading once the memo has fallen, shaketoggleFlg arms a shake after a
    /// tilt one way, and shakeCnt counts completed shakes.
    /// </summary>
    bool shakeFlg = false;
    bool shaketoggleFlg = false;
    int shakeCnt = 0;

    /// <summary>
    /// Open state of each drawer, flipped on every tap of that drawer.
    /// </summary>
    bool leftTopOpen = false;
    bool leftUnderOpen = false;
    bool rightTopOpen = false;
    bool rightUnderOpen = false;

    /// <summary>
    /// Whether each drawer's message has played since its shelf was last entered; TapShelfLeft and
    /// TapShelfRight clear them.
    /// </summary>
    bool leftTopFlg = false;
    bool leftUnderFlg = false;
    bool rightTopFlg = false;
    bool rightUnderFlg = false;

    /// <summary>
    /// In TapGoddess, true while the second key has been taken back off the placed slot.
    /// </summary>
    bool keyget = false;

	//全クリ
	bool isAllCollected = false;

    [ContextMenu("Cache")]
    void Cache() {
        base.Cache();
    }

    /// <summary>
    /// The tap handlers use the fields filled here, so they are null until this has run.
    /// </summary>
    protected override IEnumerator Init() {

		isAllCollected = CheckCollection ();

        GetStageGroup.SetLocation("ジョーカー部屋");
        GetStageGroup.ActiveStage("ジョーカー1");

        chainRockObj = StageGroup.GetStageObject("鎖");
        chainFallObj = StageGroup.GetStageObject("鎖下");
        itemKey = UpScreenGroup.GetUpObject("St25Key");
        keyChain = StageGroup.GetStageObject("ハッピー鍵St25");
        itemMemo = StageGroup.GetStageObject("トゥルーメモSt25");
        artDesign = StageGroup.GetStageObject("バラの絵");
        artTrueGate = StageGroup.GetStageObject("トゥルーゲート");
        trueDoorClose = StageGroup.GetStageObject("トゥルードア閉");
        trueDoorOpen = StageGroup.GetStageObject("トゥルードア開");

        tenkey1 = UpScreenGroup.GetUpObject("Tenkey1Label").GetComponent<UILabel>();
        tenkey2 = UpScreenGroup.GetUpObject("Tenkey2Label").GetComponent<UILabel>();
        tenkey3 = UpScreenGroup.GetUpObject("Tenkey3Label").GetComponent<UILabel>();
        tenkeySt25 = StageGroup.GetStageObject("テンキーSt25");

        shelfLeftTopOpen = UpScreenGroup.GetUpObject("JokerShelfLeftTopOpen");
        shelfLeftUnderOpen = UpScreenGroup.GetUpObject("JokerShelfLeftUnderOpen");
        shelfRightTopOpen = UpScreenGroup.GetUpObject("JokerShelfRightTopOpen");
        shelfRightUnderOpen = UpScreenGroup.GetUpObject("JokerShelfRightUnderOpen");

        yield return null;
    }

    protected override IEnumerator IFade() {
        // Toolbar and object taps stay off through the base fade and the banner setup, and
        // IEventStrat turns them back on.
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = true;

        yield return StartCoroutine(base.IFade());

        // 広告バナー表示
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.BannerShow("上段バナー");
            Singleton<AdManager>.Instance.BannerShow("下段バナー");
        }

        if (Singleton<AdManager>.Instance != null) {
            Singleton<AdManager>.Instance.IconHide();
        }

        yield return StartCoroutine(IEventStrat());
    }

    IEnumerator IEventStrat() {
        GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = false;

        yield return null;
    }

    IEnumerator IStageClear() {
        // The clear text plays to its end. Then the bottom toolbar and both close buttons are
        // hidden and the clear event starts with no callback.
        yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f));
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
        GetTextWindow.IsCloseButtonActive = false;
        GetUpScreen.IsCloseButton = false;
        GetStageClear.EventStart(null);
    }

    protected override void SetText() {
    }

    public override void OnStageMoveed() {
        base.OnStageMoveed();
    }

    public override void ItemUpScreen(ItemBox itembox) {
        base.ItemUpScreen(itembox);

        // Picking up an item also plays its text; both keys share one message key.
        if (itembox.ItemName == "st25_item_key1") {
            AddToStartStageTextSend("鍵");
        }

        if (itembox.ItemName == "st25_item_chain") {
            AddToStartStageTextSend("鎖");
        }
        if (itembox.ItemName == "st25_item_key2") {
            AddToStartStageTextSend("鍵");
        }
    }

    void Update() {

		// Once the memo has fallen, shakes are no longer read.
		if (shakeFlg) {
			return;
		}

        // A shake is one x tilt below -0.5 followed by one above 0.5. For example, readings -0.7,
        // 0.2, 0.8 count one shake, while 0.8 alone counts none because the toggle is not armed.
        float shake = Input.acceleration.x;
        if (shake < - 0.5) {
            shaketoggleFlg = true;
        }
        else if(shake > 0.5 && shaketoggleFlg){
            shakeCnt++;
            shaketoggleFlg = false;
            BodyShake();
        }
    }

    public void BodyShake() {
		// Shakes counted in any location add up. The memo falls on the first shake in this room
		// once the total is three or more, and only while its session flag is unset.
		if (GetStageGroup.Location == "ジョーカー部屋のジョーカー5" && !Session.GetBoolean("メモ降ってきた")) {
            if (shakeCnt >= 3) {
                itemMemo.SetActive(true);
                itemMemo.GetComponent<TweenPosition>().PlayForward();
                Session.SetBoolean("メモ降ってきた", true);
                shakeFlg = true;
            }
        }
    }

    public void TapDiary() {
        GetUpScreen.OnUpScreen("DiarySt25");
        AddToStartStageTextSend("日記");
    }

    public void TapUpDiary() {
        GetUpScreen.SelectUpScreenClose("ReadDiarySt25");
        GetUpScreen.OnUpScreen("ReadDiarySt25");
    }

    public void TapJulyFirst() {
        GetUpScreen.OnUpScreen("JulyFirstSt25");
    }

    public void TapJulyFifth() {
        GetUpScreen.OnUpScreen("JulyFifthSt25");
    }

    public void TapJulyEighteenth() {
        GetUpScreen.OnUpScreen("JulyEighteenthSt25");
    }

    public void TapAugustFirst() {
        AddToStartStageTextSend("8月1日");
    }

    public void TapAugustTwentySixth() {
        GetUpScreen.OnUpScreen("AugustTwentySixSt25");
    }

    public void TapBed() {
        GetUpScreen.OnUpScreen("JokerUnderBedSt25");
        AddToStartStageTextSend("ベッド下");
    }

    public void TapBedMemo() {
        GetUpScreen.OnUpScreen("AugustFirstSt25");
        AddToStartStageTextSend("ベッド下メモ");
    }

    public void TapTenkey() {
        GetUpScreen.OnUpScreen("TenkeySt25");
        AddToStartStageTextSend("テンキー");
    }

    public void Tenkey1() {
        AudioController.Play("テンキー音");
        // Wraps around: at index 8 the next press returns to 0, so a wheel shows indexes 1, 2, ...
        // 8, 0 in turn.
        if (tenkey1Cnt < 8) {
            tenkey1Cnt = tenkey1Cnt + 1;
            tenkey1.text = tenkey[tenkey1Cnt];
        }
        else {
            tenkey1Cnt = 0;
            tenkey1.text = tenkey[tenkey1Cnt];
        }
    }

    public void Tenkey2() {
        AudioController.Play("テンキー音");
        if (tenkey2Cnt < 8) {
            tenkey2Cnt = tenkey2Cnt + 1;
            tenkey2.text = tenkey[tenkey2Cnt];
        }
        else {
            tenkey2Cnt = 0;
            tenkey2.text = tenkey[tenkey2Cnt];
        }
    }

    public void Tenkey3() {
        AudioController.Play("テンキー音");
        if (tenkey3Cnt < 8) {
            tenkey3Cnt = tenkey3Cnt + 1;
            tenkey3.text = tenkey[tenkey3Cnt];
        }
        else {
            tenkey3Cnt = 0;
            tenkey3.text = tenkey[tenkey3Cnt];
        }
    }

    public void TapOkButton() {
        AudioController.Play("テンキー音");
        // The code is indexes 7, 2 and 5 on the three wheels. Success closes the close-up and text
        // window and swaps the chain objects. It also turns off the code pad's collider and sets
        // the unlock flag that TapWindow checks.
        if (tenkey1Cnt == 7 && tenkey2Cnt == 2 && tenkey3Cnt == 5) {
            GetUpScreen.OnUpScreenClose();
            GetTextWindow.OnTextWindowClose();
            chainRockObj.SetActive(false);
            chainFallObj.SetActive(true);
            tenkeySt25.GetComponent<Collider2D>().enabled = false;
            Session.SetBoolean("ロック解除", true);
        }
        else {
            AddToStartCommonTextSend("テンキー入力間違い");
        }
    }

    public void TapWindow() {
        if (Session.GetBoolean("ロック解除")) {
            GetUpScreen.OnUpScreen("JokerWindowCloseSt25");
        }
        else {
            AddToStartStageTextSend("鎖ロック");
        }
    }

    public void TapUpWindow() {
        GetUpScreen.SelectUpScreenClose("JokerWindowCloseSt25");
        GetUpScreen.OnUpScreen("JokerWindowCloseSt25");
    }

    public void TapUpWindowOpen() {
        GetUpScreen.SelectUpScreenClose("JokerWindowOpenSt25");
        GetUpScreen.OnUpScreen("JokerWindowOpenSt25");
    }

    public void TapKey() {
        // Adds the first key, replaces the close-up with its item view and hides the key in the
        // scene.
        GetItem.OnItemGet("st25_item_key1", "BadKeySt25");
        GetUpScreen.SelectUpScreenClose("BadKeySt25");
        GetUpScreen.OnUpScreen("BadKeySt25");
        itemKey.SetActive(false);
        AddToStartStageTextSend("鍵");
    }

    public void TapPadLock() {
        // Acts only once the first key's session flag is set.
        if (Session.GetBoolean("st25_item_key1")) {
            Singleton<FadeManager>.Instance.LoadLevel("Ending_02", 1.0F, 1.0F);
        }
    }

    public void TapChain() {
        GetItem.OnItemGet("st25_item_chain", "ChainSt25");
        GetUpScreen.OnUpScreen("ChainSt25");
        chainFallObj.SetActive(false);
        AddToStartStageTextSend("鎖");
    }

    public void TapMemo() {
        GetUpScreen.OnUpScreen("MemoSt25");
        AddToStartStageTextSend("メモ");
    }

    public void TapKeyChain() {
        // TapKeyChain and TapChainKey both turn the chain and first key into the second key. Each
        // checks the session flag of the other item, so the combination works from either side.
        if (Session.GetBoolean("st25_item_chain")) {
            GetItem.ItemUsed("st25_item_key1");
            GetItem.ItemUsed("st25_item_chain");
            GetItem.OnItemGet("st25_item_key2", "HappyKeySt25");
            GetUpScreen.SelectUpScreenClose("HappyKeySt25");
            GetUpScreen.OnUpScreen("HappyKeySt25");
            AddToStartStageTextSend("鍵");
        }
    }

    public void TapChainKey() {
        if (Session.GetBoolean("st25_item_key1")) {
            GetItem.ItemUsed("st25_item_key1");
            GetItem.ItemUsed("st25_item_chain");
            GetItem.OnItemGet("st25_item_key2", "HappyKeySt25");
            GetUpScreen.SelectUpScreenClose("HappyKeySt25");
            GetUpScreen.OnUpScreen("HappyKeySt25");
            AddToStartStageTextSend("鍵");
        }
    }

    public void TapGoddess() {
        // Three-step cycle. Holding the second key places it, swaps the painting for the gate and
        // sets the true-end flag. After that, taps alternate between taking the key back (keyget
        // true) and placing it again (keyget false).
        if (Session.GetBoolean("st25_item_key2")) {
            GetItem.ItemUsed("st25_item_key2");
            keyChain.SetActive(true);
            artDesign.SetActive(false);
            artTrueGate.SetActive(true);
            Session.SetBoolean("トゥルーエンドへの道OK", true);
            keyget = false;
        }
        else if (Session.GetBoolean("トゥルーエンドへの道OK") && !keyget) {
            GetItem.OnItemGet("st25_item_key2", "HappyKeySt25");
            GetUpScreen.OnUpScreen("HappyKeySt25");
            keyChain.SetActive(false);
            keyget = true;
        }
        else if (Session.GetBoolean("トゥルーエンドへの道OK") && keyget) {
            GetItem.ItemUsed("st25_item_key2");
            keyChain.SetActive(true);
            keyget = false;
        }
    }

    public void TapTrueGoal() {
        // Saves stage 25's collection and clear flags before loading the ending; SceneLabel reads
        // these keys to mark the stage cleared and hide its collection marker.
        if (Session.GetBoolean("st25_item_key2")) {
            AudioController.Play("st25光に包まれる(トゥルー");
            PlayerPrefs.SetInt("コレクション_25", 1);
            PlayerPrefs.SetInt("ステージ25_クリア", 1);
            Singleton<FadeManager>.Instance.LoadLevel("Ending_03", 1.0F, 1.0F);
        }
    }

    public void TapShelfLeft() {
        // Entering a shelf clears its drawers' message flags, so each drawer's message plays on
        // its first opening per visit; drawer open state is kept.
        TapJokerShelfLeft();
        leftTopFlg = false;
        leftUnderFlg = false;
    }

    public void TapShelfRight() {
        TapJokerShelfRight();
        rightTopFlg = false;
        rightUnderFlg = false;
    }

    public void TapShelfLeftTop() {
        // Toggles the drawer; the message plays only on an opening while that drawer's flag is
        // clear.
        if (!leftTopOpen) {
            shelfLeftTopOpen.SetActive(true);
            leftTopOpen = true;
            if (!leftTopFlg) {
                AddToStartCommonTextSend("机");
                leftTopFlg = true;
            }
        }
        else {
            shelfLeftTopOpen.SetActive(false);
            leftTopOpen = false;
        }
    }

    public void TapShelfLeftUnder() {
        if (!leftUnderOpen) {
            shelfLeftUnderOpen.SetActive(true);
            leftUnderOpen = true;
            if (!leftUnderFlg) {
                AddToStartCommonTextSend("机");
                leftUnderFlg = true;
            }
        }
        else {
            shelfLeftUnderOpen.SetActive(false);
            leftUnderOpen = false;
        }
    }

    public void TapShelfRightTop() {
        if (!rightTopOpen) {
            shelfRightTopOpen.SetActive(true);
            rightTopOpen = true;
            if (!rightTopFlg) {
                AddToStartCommonTextSend("机");
                rightTopFlg = true;
            }
        }
        else {
            shelfRightTopOpen.SetActive(false);
            rightTopOpen = false;
        }
    }

    public void TapSheldRightUnder() {
        if (!rightUnderOpen) {
            shelfRightUnderOpen.SetActive(true);
            rightUnderOpen = true;
            if (!rightUnderFlg) {
                AddToStartCommonTextSend("机");
                rightUnderFlg = true;
            }
        }
        else {
            shelfRightUnderOpen.SetActive(false);
            rightUnderOpen = false;
        }
    }
}
