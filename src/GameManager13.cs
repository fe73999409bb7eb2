/*
 * Runs one stage of a room-based puzzle. Init looks up stage and close-up objects by name. IFade
 * locks input during the base fade, shows banners, then IEventStrat hands control back. Public Tap
 * methods then change the cached objects and flags: two picked-up items combine into a punched
 * memo that is used on the poster, four clown figures must be pressed in one order to reveal the
 * clear light, drawers toggle open, and statues flip. The memo combination, pierrot presses and
 * drawer states share flags and counters, so call order matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// エントランス
/// 白い扉
/// ダイヤルの部屋
/// クラブの部屋
/// </summary>
public class GameManager13 : BaseGameManager {

	[SerializeField] private GameObject tutorial_start;
    private GameObject heartLight;
    private GameObject itemPatching;
    private GameObject itemMemo;
    private GameObject memoposter;
    private GameObject patchingMemo;
    private GameObject pierrot1;
    private GameObject pierrot2;
    private GameObject pierrot3;
    private GameObject pierrot4;
    private GameObject clearLight;
    private GameObject shelfLeftTopOpen;
    private GameObject shelfLeftUnderOpen;
    private GameObject shelfRightTopOpen;
    private GameObject shelfRightUnderOpen;
    private GameObject diashelfleftOpen;
    private GameObject diashelfRightTopOpen;
    private GameObject diashelfRightUnderOpen;
    private GameObject elephantStatueLeft;
    private GameObject elephantStatueRight;
    /// <summary>
    /// Presses counted in the current pierrot attempt, 0 to 4; it is also the next write index into
    /// pierrots.
    /// </summary>
    private int pierrotCnt;
    /// <summary>
    /// Each drawer has two flags: the Open flag tracks whether its overlay is shown, and the Flg
    /// flag tracks whether its "机" text was already sent.
    /// </summary>
    private bool leftTopOpen;
    private bool leftUnderOpen;
    private bool rightTopOpen;
    private bool rightUnderOpen;
    private bool leftTopFlg;
    private bool leftUnderFlg;
    private bool rightTopFlg;
    private bool rightUnderFlg;
    private bool diaLeftOpenFlg;
    private bool diaLeftOpen;
    private bool diarightTopOpen;
    private bool diarightUnderOpen;
    private bool dialeftFlg;
    private bool diarightTopFlg;
    private bool diarightUnderFlg;
    private bool elephLeftFlg;
    private bool elephRightFlg;
    /// <summary>
    /// Figure ids in the order pressed. It is not cleared on a wrong attempt; the next attempt
    /// overwrites it from index 0.
    /// </summary>
    private string[] pierrots = new string[4];

    /// <summary>
    /// Unity's ContextMenu attribute lets this be run from the inspector menu entry "Cache" in the
    /// editor.
    /// </summary>
    [ContextMenu("Cache")]
	private void Cache()
	{
		base.Cache();
	}

	/// <summary>
	/// Every field below is resolved by name here, so this must finish before any Tap handler runs,
	/// because the handlers dereference these fields without null checks.
	/// </summary>
	protected override IEnumerator Init()
	{
        GetStageGroup.SetLocation("エントランス");
        GetStageGroup.ActiveStage("白い扉");
        heartLight = StageGroup.GetStageObject("ハート光");
        itemPatching = StageGroup.GetStageObject("パッチンSt13");
        itemMemo = StageGroup.GetStageObject("折り紙St13");
        memoposter = StageGroup.GetStageObject("ポスターメモSt13");
        patchingMemo = UpScreenGroup.GetUpObject("PaperSt13");
        pierrot1 = UpScreenGroup.GetUpObject("Pierrot1St13");
        pierrot2 = UpScreenGroup.GetUpObject("Pierrot2St13");
        pierrot3 = UpScreenGroup.GetUpObject("Pierrot3St13");
        pierrot4 = UpScreenGroup.GetUpObject("Pierrot4St13");
        clearLight = UpScreenGroup.GetUpObject("ClearLightSt13");
        shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
        shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
        shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
        shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");
        diashelfleftOpen = UpScreenGroup.GetUpObject("DiaShelfLeftOpen");
        diashelfRightTopOpen = UpScreenGroup.GetUpObject("DiaShelfRightTopOpen");
        diashelfRightUnderOpen = UpScreenGroup.GetUpObject("DiaShelfRightUnderOpen");
        elephantStatueLeft = StageGroup.GetStageObject("象の像左");
        elephantStatueRight = StageGroup.GetStageObject("象の像右");

        // The memo overlay on the poster stays hidden until TapUpPoster uses the punched memo.
        patchingMemo.SetActive(false);

		yield return null;
	}

	protected override IEnumerator IFade()
	{
		// The bottom toolbar is hidden and IsObjColl set before the base fade; IEventStrat
		// reverses both once the fade is done.
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
		GetStageGroup.IsObjColl = true;

		yield return StartCoroutine(base.IFade());

		// The null checks let the stage run when no AdManager singleton exists.
		if (Singleton<AdManager>.Instance != null) {
			Singleton<AdManager>.Instance.BannerShow("上段バナー");
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
		}

		if (Singleton<AdManager>.Instance != null) {
			Singleton<AdManager>.Instance.IconHide();
		}

		yield return StartCoroutine(IEventStrat());
	}

	/// <summary>
	/// イベント
	/// </summary>
	/// <returns></returns>
	private IEnumerator IEventStrat()
	{
		GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
		GetStageGroup.IsObjColl = false;

		yield return null;
	}

	/// <summary>
	/// The clear text is sent and awaited first; only then are the toolbar and both close buttons
	/// switched off and the clear event started.
	/// </summary>
	private IEnumerator IStageClear()
	{
		yield return StartCoroutine (GetStageTextSend ("ステージクリア"));
		GetUI.GetToolBar.IsToolBarInActive (ToolBar.Type.Bottom);
		GetTextWindow.IsCloseButtonActive = false;
        GetUpScreen.IsCloseButton = false;
        GetStageClear.EventStart ();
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
		// After the base handling, a hint text is queued for the three stage items; any other item
		// name gets only the base behavior.
		base.ItemUpScreen(itembox);

        if(itembox.ItemName == "st13_item_patching")
        {
            AddToStartStageTextSend("パッチン");
        }
        if(itembox.ItemName == "st13_item_memo1")
        {
            AddToStartStageTextSend("折り紙");
        }
        if(itembox.ItemName == "st13_item_memo2")
        {
            AddToStartStageTextSend("折り紙(穴あき)");
        }
    }

    /// <summary>
    /// ハートの部屋へ
    /// </summary>
    public void TapHeartDoor()
    {
        HeartRoomMove();
        heartLight.SetActive(false);
    }

    /// <summary>
    /// The stage pickup is hidden after the item is granted, so it cannot be collected a second
    /// time.
    /// </summary>
    public void TapPatching()
    {
        GetItem.OnItemGet("st13_item_patching","ItemPatchingSt13", true);
        GetUpScreen.OnUpScreen("ItemPatchingSt13", true);
        itemPatching.SetActive(false);
        AddToStartStageTextSend("パッチン");
    }

    public void TapMemo()
    {
        GetItem.OnItemGet("st13_item_memo1", "ItemMemoSt13", true);
        GetUpScreen.OnUpScreen("ItemMemoSt13", true);
        itemMemo.SetActive(false);
        AddToStartStageTextSend("折り紙");
    }

    /// <summary>
    /// The body matches PatchingMemo except for the held item it checks (memo1 here, the punch
    /// there). Either way both items are consumed and memo2 is granted and shown.
    /// </summary>
    public void MemoPatching()
    {
        if (Session.GetBoolean("st13_item_memo1"))
        {
            AudioController.Play("st13パッチン");
            GetItem.ItemUsed("st13_item_memo1");
            GetItem.ItemUsed("st13_item_patching");
            GetItem.OnItemGet("st13_item_memo2", "ItemMemoPatchingSt13", true);
            GetUpScreen.SelectUpScreenClose("ItemMemoPatchingSt13");
            GetUpScreen.OnUpScreen("ItemMemoPatchingSt13", true);
            AddToStartStageTextSend("折り紙(穴あき)");

        }
    }

    /// <summary>
    /// Needs the punch item to be held; the effect is identical to MemoPatching.
    /// </summary>
    public void PatchingMemo()
    {
        if (Session.GetBoolean("st13_item_patching"))
        {
            AudioController.Play("st13パッチン");
            GetItem.ItemUsed("st13_item_memo1");
            GetItem.ItemUsed("st13_item_patching");
            GetItem.OnItemGet("st13_item_memo2", "ItemMemoPatchingSt13", true);
            GetUpScreen.SelectUpScreenClose("ItemMemoPatchingSt13");
            GetUpScreen.OnUpScreen("ItemMemoPatchingSt13", true);
            AddToStartStageTextSend("折り紙(穴あき)");
        }
    }

    public void TapPoster()
    {
        GetUpScreen.OnUpScreen("PosterSt13", true);
    }

    /// <summary>
    /// Acts only while the punched memo is held. It consumes the memo and shows it laid over the
    /// poster.
    /// </summary>
    public void TapUpPoster()
    {
        if (Session.GetBoolean("st13_item_memo2"))
        {
            GetItem.ItemUsed("st13_item_memo2");
            patchingMemo.SetActive(true);
            memoposter.SetActive(true);
            AddToStartStageTextSend("ポスター");
        }
    }

    public void TapPierrot()
    {
        GetUpScreen.OnUpScreen("PierrotSt13", true);
        AddToStartStageTextSend("ピエロ");
    }

    /// <summary>
    /// The sound plays on every tap, even after four presses, when the press itself is ignored. A
    /// counted press writes its id at pierrots[pierrotCnt] and advances the counter: pressing 2, 1,
    /// 3, 4 gives {"2","1","3","4"} and a count of 4. The tween is reversed 0.5 s later.
    /// </summary>
    public void TapPierrot1()
    {
        AudioController.Play("st13ピエロ押す音");
        if (pierrotCnt < 4)
        {
            pierrot1.GetComponent<TweenPosition>().PlayForward();
            pierrots[pierrotCnt] = "1";
            pierrotCnt++;
            Invoke("Pierrot1TweenEnd", 0.5f);
        }
    }
    public void TapPierrot2()
    {
        AudioController.Play("st13ピエロ押す音");
        if (pierrotCnt < 4)
        {
            pierrot2.GetComponent<TweenPosition>().PlayForward();
            pierrots[pierrotCnt] = "2";
            pierrotCnt++;
            Invoke("Pierrot2TweenEnd", 0.5f);
        }
    }
    public void TapPierrot3()
    {
        AudioController.Play("st13ピエロ押す音");
        if (pierrotCnt < 4)
        {
            pierrot3.GetComponent<TweenPosition>().PlayForward();
            pierrots[pierrotCnt] = "3";
        pierrotCnt++;
        Invoke("Pierrot3TweenEnd", 0.5f);
        }
    }
    public void TapPierrot4()
    {
        AudioController.Play("st13ピエロ押す音");
        if (pierrotCnt < 4)
        {
            pierrot4.GetComponent<TweenPosition>().PlayForward();
            pierrots[pierrotCnt] = "4";
            pierrotCnt++;
            Invoke("Pierrot4TweenEnd", 0.5f);
        }
    }

    /// <summary>
    /// Passes only for the order 2, 1, 3, 4. On success the counter stays at 4, so later presses
    /// are ignored. For example, pressing 1, 2, 3, 4 fails on pierrots[0], sends the wrong-input
    /// text and resets the counter to 0.
    /// </summary>
    public void PierrotCheck()
    {
        if(pierrots[0] == "2" && pierrots[1] == "1" && pierrots[2] == "3" && pierrots[3] == "4")
        {
            clearLight.SetActive(true);
            clearLight.GetComponent<TweenAlpha>().PlayForward();
        }
        else
        {
            AddToStartCommonTextSend ("テンキー入力間違い");
            // Only the counter is reset; old array entries are simply overwritten by the next four
            // presses.
            pierrotCnt = 0;
        }
    }

    public void Pierrot1TweenEnd()
    {
        pierrot1.GetComponent<TweenPosition>().PlayReverse();
        // A tween end that sees the counter at 4 schedules the check, replacing one that an
        // earlier tween end scheduled, so it runs once, about 1 s after the fourth tap: 0.5 s for
        // the push and 0.5 s after the figure returns. The counter is read when the tween ends,
        // not when the tap happened.
        if (pierrotCnt == 4)
        {
            CancelInvoke("PierrotCheck");
            Invoke("PierrotCheck", 0.5f);
        }
    }

    /// <summary>
    /// Same as Pierrot1TweenEnd for the second figure, so a pending check is replaced rather than
    /// duplicated.
    /// </summary>
    public void Pierrot2TweenEnd()
    {
        pierrot2.GetComponent<TweenPosition>().PlayReverse();
        if (pierrotCnt == 4)
        {
            CancelInvoke("PierrotCheck");
            Invoke("PierrotCheck", 0.5f);
        }
    }

    public void Pierrot3TweenEnd()
    {
        pierrot3.GetComponent<TweenPosition>().PlayReverse();
        if (pierrotCnt == 4)
        {
            CancelInvoke("PierrotCheck");
            Invoke("PierrotCheck", 0.5f);
        }
    }

    public void Pierrot4TweenEnd()
    {
        pierrot4.GetComponent<TweenPosition>().PlayReverse();
        if (pierrotCnt == 4)
        {
            CancelInvoke("PierrotCheck");
            Invoke("PierrotCheck", 0.5f);
        }
    }

    /// <summary>
    /// ステージクリア
    /// </summary>
    public void TapClearItem()
    {
        AudioController.Play("アイテムゲット");
        GetUpScreen.OnUpScreen("ClearItemSt4", true);
        StartCoroutine (IStageClear ());
    }

    /// <summary>
    /// 左棚部屋移動
    /// </summary>
    public void TapShelfLeft()
    {
        // Moving to the left shelf view clears both first-look flags, so each left drawer sends
        // "机" again on its next opening. The open states are kept, so a drawer left open stays
        // marked open.
        ClubRoomShelfLeft();
        leftTopFlg = false;
        leftUnderFlg = false;
    }

    /// <summary>
    /// 右棚部屋移動
    /// </summary>
    public void TapShelfRight()
    {
        ClubRoomShelfRight();
        rightTopFlg = false;
        rightUnderFlg = false;
    }

    /// <summary>
    /// 左棚
    /// </summary>
    public void TapShelfLeftTop()
    {
        // Toggles the drawer. When closed, it shows the overlay and sends "机" once per flag. When
        // open, it hides the overlay. Two taps return it to closed with the text sent once.
        if(!leftTopOpen)
        {
            shelfLeftTopOpen.SetActive(true);
            leftTopOpen = true;
            if (!leftTopFlg)
            {
                AddToStartCommonTextSend ("机");
                leftTopFlg = true;
            }
        }
        else
        {
            shelfLeftTopOpen.SetActive(false);
            leftTopOpen = false;
        }
    }
    /// <summary>
    /// 左棚
    /// </summary>
    public void TapShelfLeftUnder()
    {
        if (!leftUnderOpen)
        {
            shelfLeftUnderOpen.SetActive(true);
            leftUnderOpen = true;
            if (!leftUnderFlg)
            {
                AddToStartCommonTextSend ("机");
                leftUnderFlg = true;
            }
        }
        else
        {
            shelfLeftUnderOpen.SetActive(false);
            leftUnderOpen = false;
        }
    }
    /// <summary>
    /// 右棚
    /// </summary>
    public void TapShelfRightTop()
    {
        if (!rightTopOpen)
        {
            shelfRightTopOpen.SetActive(true);
            rightTopOpen = true;
            if (!rightTopFlg)
            {
                AddToStartCommonTextSend ("机");
                rightTopFlg = true;
            }
        }
        else
        {
            shelfRightTopOpen.SetActive(false);
            rightTopOpen = false;
        }
    }
    /// <summary>
    /// 右棚
    /// </summary>
    public void TapSheldRightUnder()
    {
        // Same toggle as TapShelfRightTop for the lower right drawer; the rightUnderFlg it sets is
        // cleared by TapShelfRight.
        if (!rightUnderOpen)
        {
            shelfRightUnderOpen.SetActive(true);
            rightUnderOpen = true;
            if (!rightUnderFlg)
            {
                AddToStartCommonTextSend ("机");
                rightUnderFlg = true;
            }
        }
        else
        {
            shelfRightUnderOpen.SetActive(false);
            rightUnderOpen = false;
        }
    }
    /// <summary>
    /// ダイヤルの部屋左
    /// </summary>
    public void TapDiaShelfLeft()
    {
        // The dial-room first-look flags are set once and nothing in this class clears them, so
        // each of these drawers sends "机" only once per instance.
        if(!diaLeftOpen)
        {
            diashelfleftOpen.SetActive(true);
            diaLeftOpen = true;
            if (!dialeftFlg)
            {
                AddToStartCommonTextSend ("机");
                dialeftFlg = true;
            }

        }
        else
        {
            diashelfleftOpen.SetActive(false);
            diaLeftOpen = false;
        }
    }
    /// <summary>
    /// ダイヤルの部屋右
    /// </summary>
    public void TapDiaShelfRightTop()
    {
        if(!diarightTopOpen)
        {
            diashelfRightTopOpen.SetActive(true);
            diarightTopOpen = true;
            if (!diarightTopFlg)
            {
                AddToStartCommonTextSend ("机");
                diarightTopFlg = true;
            }

        }
        else
        {
            diashelfRightTopOpen.SetActive(false);
            diarightTopOpen = false;
        }
    }
    /// <summary>
    /// ダイヤルの部屋右下
    /// </summary>
    public void TapDiaSheldRightUnder()
    {
        // Same toggle pattern for the lower right dial-room drawer.
        if(!diarightUnderOpen)
        {
            diashelfRightUnderOpen.SetActive(true);
            diarightUnderOpen = true;
            if (!diarightUnderFlg)
            {
                AddToStartCommonTextSend ("机");
                diarightUnderFlg = true;
            }
        }
        else
        {
            diashelfRightUnderOpen.SetActive(false);
            diarightUnderOpen = false;
        }
    }

    /// <summary>
    /// The flag alternates on each tap: the first tap sets flipX true, the second sets it false.
    /// </summary>
    public void TapElephantLeft()
    {
        if (!elephLeftFlg)
        {
            elephantStatueLeft.GetComponent<SpriteRenderer>().flipX = true;

            elephLeftFlg = true;
        }
        else
        {
            elephantStatueLeft.GetComponent<SpriteRenderer>().flipX = false;
            elephLeftFlg = false;
        }
    }

    /// <summary>
    /// This mapping is the reverse of the left statue's: the first tap sets flipX false and the
    /// second sets it true, while the flag is still true after every odd tap.
    /// </summary>
    public void TapElephantRight()
    {
        if (!elephRightFlg)
        {
            elephantStatueRight.GetComponent<SpriteRenderer>().flipX = false;

            elephRightFlg = true;
        }
        else
        {
            elephantStatueRight.GetComponent<SpriteRenderer>().flipX = true;
            elephRightFlg = false;
        }
    }
}
