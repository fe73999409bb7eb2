/*
 * Runs one puzzle stage. Init looks up scene objects and close-up objects by name. IFade keeps the
 * bottom toolbar hidden and IsObjColl true during the base fade, then shows banners and restores
 * both through IEventStrat. Public Tap methods advance the puzzle: they collect two driver parts,
 * join them into a third item, use it to remove a plate that gates the window close-up, and read a
 * three-digit keypad that unlocks one shelf drawer. Progress that later steps check is stored as
 * Session booleans, while drawer open states and first-open message flags are plain fields on this
 * instance.
 */
using UnityEngine;
using System.Collections;

public class GameManager14 : BaseGameManager
{
    [SerializeField] GameObject tutorial_start;

    /// <summary>
    /// Only ClubDoor uses this, to switch the light off when entering the room.
    /// </summary>
    GameObject clubLight = null;
    GameObject itemDriverTop;
    GameObject itemDriverUnder;
    GameObject woodPlate;
    GameObject clearLight;
    GameObject tenkey1;
    GameObject tenkey2;
    GameObject tenkey3;
    GameObject shelfUnderOpen;
    TweenScale curtain;
    TweenPosition curtainLever;
    GameObject shelfLeftTopOpen;
    GameObject shelfLeftUnderOpen;
    GameObject shelfRightTopOpen;
    GameObject diashelfleftOpen;
    GameObject diashelfRightTopOpen;
    GameObject diashelfRightUnderOpen;
    GameObject elephantStatueLeft;
    GameObject elephantStatueRight;
    TweenScale curtainObj;
    /// <summary>
    /// Current open state of each left and right club-shelf drawer, flipped by the matching Tap
    /// method on every tap.
    /// </summary>
    bool leftTopOpen;
    bool leftUnderOpen;
    bool rightTopOpen;
    bool rightUnderOpen;
    /// <summary>
    /// Each is true once the opening message has been shown for that drawer; TapShelfLeft and
    /// TapClubShelf clear them, so the message returns on the first opening after the shelf view is
    /// entered again.
    /// </summary>
    bool leftTopFlg;
    bool leftUnderFlg;
    bool rightTopFlg;
    bool rightUnderFlg;
    bool diaLeftOpenFlg;
    /// <summary>
    /// Open state and first-message flag for the three drawers of the diamond shelf, which no
    /// method resets.
    /// </summary>
    bool diaLeftOpen;
    bool diarightTopOpen;
    bool diarightUnderOpen;
    bool dialeftFlg;
    bool diarightTopFlg;
    bool diarightUnderFlg;
    /// <summary>
    /// Each toggles on every tap of its statue and sets that sprite's flipX.
    /// </summary>
    bool elephLeftFlg;
    bool elephRightFlg;
    /// <summary>
    /// Keypad digits start at 1 and cycle 1→2…→9→0→1 through TapButton1..3, so they always stay in
    /// 0..9.
    /// </summary>
    int tenkey1Cnt = 1;
    int tenkey2Cnt = 1;
    int tenkey3Cnt = 1;

    [ContextMenu("Cache")]
    private void Cache()
    {
        base.Cache();
    }

    /// <summary>
    /// All lookups run once before the first frame's yield. The curtain, lever and curtain-object
    /// results are used directly for GetComponent, so those names must resolve.
    /// </summary>
    protected override IEnumerator Init()
    {
        GetStageGroup.SetLocation("エントランス");
        GetStageGroup.ActiveStage("白い扉");
        clubLight = StageGroup.GetStageObject("クラブ光");
        itemDriverTop = StageGroup.GetStageObject("ドライバーの芯St14");
        itemDriverUnder = UpScreenGroup.GetUpObject("DriverUnderSt14");
        woodPlate = StageGroup.GetStageObject("板St14");
        clearLight = UpScreenGroup.GetUpObject("ClearLightSt14");
        tenkey1 = UpScreenGroup.GetUpObject("Tenkey1Label");
        tenkey2 = UpScreenGroup.GetUpObject("Tenkey2Label");
        tenkey3 = UpScreenGroup.GetUpObject("Tenkey3Label");
        shelfUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRightSt14");
        curtain = UpScreenGroup.GetUpObject("CurtainSt14").GetComponent<TweenScale>();
        curtainLever = UpScreenGroup.GetUpObject("CurtainLeverSt14").GetComponent<TweenPosition>();
        shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
        shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
        shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRightSt14");
        diashelfleftOpen = UpScreenGroup.GetUpObject("DiaShelfLeftOpen");
        diashelfRightTopOpen = UpScreenGroup.GetUpObject("DiaShelfRightTopOpen");
        diashelfRightUnderOpen = UpScreenGroup.GetUpObject("DiaShelfRightUnderOpen");
        elephantStatueLeft = StageGroup.GetStageObject("象の像左");
        elephantStatueRight = StageGroup.GetStageObject("象の像右");
        curtainObj = StageGroup.GetStageObject("カーテンSt14").GetComponent<TweenScale>();

        yield return null;
    }

    protected override IEnumerator IFade()
    {
        // Input stays disabled while the base fade runs, and IEventStrat re-enables it only after
        // the fade coroutine has finished.
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = true;

        yield return StartCoroutine(base.IFade());

        // Banner display and icon hiding are skipped when no AdManager instance exists.
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.BannerShow("上段バナー");
            Singleton<AdManager>.Instance.BannerShow("下段バナー");
        }
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.IconHide();
        }

        yield return StartCoroutine(IEventStrat());
    }

    IEnumerator IEventStrat()
    {
        GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = false;

        yield return null;
    }

    /// <summary>
    /// The clear text is awaited first, so the toolbar and close buttons are removed only after it
    /// finishes, just before the clear event starts.
    /// </summary>
    IEnumerator IStageClear()
    {
        yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f, true));
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
        GetTextWindow.IsCloseButtonActive = false;
        GetUpScreen.IsCloseButton = false;
        GetStageClear.EventStart();
    }

    protected override void SetText()
    {
    }

    public override void OnStageMoveed()
    {
        base.OnStageMoveed();
    }

    /// <summary>
    /// After the base close-up, each of the three driver items shows its own description again.
    /// Other item names get only the base behaviour.
    /// </summary>
    public override void ItemUpScreen(ItemBox itembox)
    {
        base.ItemUpScreen(itembox);
        if (itembox.ItemName == "st14_item_driver1")
        {
            AddToStartStageTextSend("ドライバー先", 0.02f, false);
        }
        if (itembox.ItemName == "st14_item_driver2")
        {
            AddToStartStageTextSend("ドライバー取っ手", 0.02f, false);
        }
        if (itembox.ItemName == "st14_item_driver3")
        {
            AddToStartStageTextSend("ドライバー", 0.02f, false);
        }
    }

    public void ClubDoor()
    {
        ClubRoomMove();
        clubLight.SetActive(false);
    }

    public void CussionLeft()
    {
        ClubRoomCushionLeft();
        // The session flag is set in TapDriverTop, so after the pickup the item stays hidden on
        // later visits.
        if (!Session.GetBoolean("ドライバー取得"))
        {
            itemDriverTop.SetActive(true);
        }
    }

    public void TapDriverTop()
    {
        GetItem.OnItemGet("st14_item_driver1", "ItemDriverTopSt14");
        GetUpScreen.OnUpScreen("ItemDriverTopSt14");
        Session.SetBoolean("ドライバー取得", true);
        itemDriverTop.SetActive(false);
        AddToStartStageTextSend("ドライバー先", 0.02f, false);
    }
   
    /// <summary>
    /// The close-up opens either way. The message depends on whether TapUpCurtainRope has already
    /// run.
    /// </summary>
    public void TapCurtain()
    {
        GetUpScreen.OnUpScreen("SpadeWallSt14");
        if (Session.GetBoolean("カーテン開けた"))
        {
            AddToStartStageTextSend("壁のmark", 0.02f, false);
        } else
        {
            AddToStartStageTextSend("カーテン", 0.02f, false);
        }
        
    }
    /// <summary>
    /// Lever, close-up curtain and stage curtain tweens start together, and the session flag makes
    /// TapCurtain switch its message from then on.
    /// </summary>
    public void TapUpCurtainRope()
    {
        AudioController.Play("st14カーテン");
        curtainLever.PlayForward();
        curtain.PlayForward();
        curtainObj.PlayForward();
        Session.SetBoolean("カーテン開けた", true);
    }
    /// <summary>
    /// Clears the right-drawer message flags so their first-open messages show again in this view.
    /// </summary>
    public void TapClubShelf()
    {
        GetUpScreen.OnUpScreen("ClubShelfRightSt14");
        rightTopFlg = false;
        rightUnderFlg = false;
    }
    public void TapTenkey()
    {
        GetUpScreen.OnUpScreen("TenkeySt14");
        AddToStartStageTextSend("テンキー", 0.02f, false);
    }
    /// <summary>
    /// Example: from the start value 1, four taps give 5. At 9 the next tap wraps to 0, and the
    /// else-if is the only other case because the value never leaves 0..9.
    /// </summary>
    public void TapButton1()
    {
        AudioController.Play("テンキー音");
        if (tenkey1Cnt < 9)
        {
            tenkey1Cnt++;
            tenkey1.GetComponent<UILabel>().text = tenkey1Cnt.ToString();
        }
        else if (tenkey1Cnt == 9)
        {
            tenkey1Cnt = 0;
            tenkey1.GetComponent<UILabel>().text = tenkey1Cnt.ToString();
        }
    }
    public void TapButton2()
    {
        AudioController.Play("テンキー音");
        if (tenkey2Cnt < 9)
        {
            tenkey2Cnt++;
            tenkey2.GetComponent<UILabel>().text = tenkey2Cnt.ToString();
        }
        else if (tenkey2Cnt == 9)
        {
            tenkey2Cnt = 0;
            tenkey2.GetComponent<UILabel>().text = tenkey2Cnt.ToString();
        }
    }
    public void TapButton3()
    {
        AudioController.Play("テンキー音");
        if (tenkey3Cnt < 9)
        {
            tenkey3Cnt++;
            tenkey3.GetComponent<UILabel>().text = tenkey3Cnt.ToString();
        }
        else if (tenkey3Cnt == 9)
        {
            tenkey3Cnt = 0;
            tenkey3.GetComponent<UILabel>().text = tenkey3Cnt.ToString();
        }
    }
    /// <summary>
    /// Only the combination 5, 1, 3 is accepted. From the start value 1, that is four taps of
    /// button 1, none (or ten) of button 2 and two of button 3.
    /// </summary>
    public void TapOkButton()
    {
        AudioController.Play("テンキー音");
        if (tenkey1Cnt == 5 && tenkey2Cnt == 1 && tenkey3Cnt == 3)
        {
            // The close-up is closed and reopened so the shelf view shows the lower drawer already
            // open.
            GetUpScreen.SelectUpScreenClose("ClubShelfRightSt14");
            GetUpScreen.OnUpScreen("ClubShelfRightSt14");
            shelfUnderOpen.SetActive(true);
            // rightUnderFlg is set so this unlock does not trigger the opening message, and
            // rightUnderOpen is set so the next TapSheldRightUnder closes the drawer.
            rightUnderFlg = true;
            rightUnderOpen = true;
            Session.SetBoolean("テンキーOK", true);
        } else
        {
            AddToStartCommonTextSend( "テンキー入力間違い", 0.02f, false);
        }
    }
    /// <summary>
    /// The close-up is closed before reopening, so the item view is shown fresh even if it is
    /// already open.
    /// </summary>
    public void TapDriverUnder()
    {
        Debug.Log("当たって");
        GetItem.OnItemGet("st14_item_driver2", "ItemDriverUnderSt14");
        GetUpScreen.SelectUpScreenClose("ItemDriverUnderSt14");
        GetUpScreen.OnUpScreen("ItemDriverUnderSt14");
        itemDriverUnder.SetActive(false);
        AddToStartStageTextSend("ドライバー取っ手", 0.02f, false);
    }
    /// <summary>
    /// Tapping the top part in its close-up joins the parts only if the session flag named after
    /// the other part is set. Both parts are then marked used and replaced by the combined item.
    /// </summary>
    public void TapDriverJointTop()
    {
        if (Session.GetBoolean("st14_item_driver2"))
        {
            GetItem.ItemUsed("st14_item_driver1");
            GetItem.ItemUsed("st14_item_driver2");
            GetItem.OnItemGet("st14_item_driver3", "ItemDriverDoubleSt14");
            GetUpScreen.SelectUpScreenClose("ItemDriverDoubleSt14");
            GetUpScreen.OnUpScreen("ItemDriverDoubleSt14");
            AddToStartStageTextSend("ドライバー", 0.02f, false);
        }
    }
    /// <summary>
    /// This mirrors TapDriverJointTop from the other part's side, checking the flag named after the
    /// top part.
    /// </summary>
    public void TapDriverJointUnder()
    {
        if (Session.GetBoolean("st14_item_driver1"))
        {
            GetItem.ItemUsed("st14_item_driver1");
            GetItem.ItemUsed("st14_item_driver2");
            GetItem.OnItemGet("st14_item_driver3", "ItemDriverDoubleSt14");
            GetUpScreen.SelectUpScreenClose("ItemDriverDoubleSt14");
            GetUpScreen.OnUpScreen("ItemDriverDoubleSt14");
            AddToStartStageTextSend("ドライバー", 0.02f, false);
        }
    }
    /// <summary>
    /// The combined driver is used up to remove the plate. The session flag set here is the only
    /// gate on TapDiaWindow.
    /// </summary>
    public void TapWoodPlate()
    {
        if (Session.GetBoolean("st14_item_driver3"))
        {
            GetItem.ItemUsed("st14_item_driver3");
            woodPlate.SetActive(false);
            Session.SetBoolean("木の板取れた", true);
        } else
        {
            AddToStartStageTextSend("板", 0.02f, false);
        }
    }
    /// <summary>
    /// Taps before the plate is removed do nothing.
    /// </summary>
    public void TapDiaWindow()
    {
        if (Session.GetBoolean("木の板取れた"))
        {
            GetUpScreen.SelectUpScreenClose("DiaWindowCloseSt14");
            GetUpScreen.OnUpScreen("DiaWindowCloseSt14");
        }
    }
    public void TapDiaWindowOpen()
    {
        GetUpScreen.SelectUpScreenClose("DiaWindowOpenSt14");
        GetUpScreen.OnUpScreen("DiaWindowOpenSt14");
    }
    /// <summary>
    /// IStageClear is started without being awaited, so the sound and close-up happen at once and
    /// the clear sequence plays afterward.
    /// </summary>
    public void TapClearLight()
    {
        AudioController.Play("アイテムゲット");
        GetUpScreen.OnUpScreen("ClearLightSt7");
        StartCoroutine(IStageClear());
    }
    /// <summary>
    /// Entering the left shelf view re-arms both left-drawer messages. Their open states are kept.
    /// </summary>
    public void TapShelfLeft()
    {
        ClubRoomShelfLeft();
        leftTopFlg = false;
        leftUnderFlg = false;
    }
    /// <summary>
    /// Each tap toggles the drawer. The message appears only when the drawer opens with its flag
    /// still false, then the flag blocks it until TapShelfLeft clears it.
    /// </summary>
    public void TapShelfLeftTop()
    {
        if (!leftTopOpen)
        {
            shelfLeftTopOpen.SetActive(true);
            leftTopOpen = true;
            if (!leftTopFlg)
            {
                AddToStartCommonTextSend( "机", 0.02f, false);
                leftTopFlg = true;
            }
        } else
        {
            shelfLeftTopOpen.SetActive(false);
            leftTopOpen = false;
        }
    }
    public void TapShelfLeftUnder()
    {
        if (!leftUnderOpen)
        {
            shelfLeftUnderOpen.SetActive(true);
            leftUnderOpen = true;
            if (!leftUnderFlg)
            {
                AddToStartCommonTextSend( "机", 0.02f, false);
                leftUnderFlg = true;
            }
        }
        else
        {
            shelfLeftUnderOpen.SetActive(false);
            leftUnderOpen = false;
        }
    }
    public void TapShelfRightTop()
    {
        if (!rightTopOpen)
        {
            shelfRightTopOpen.SetActive(true);
            rightTopOpen = true;
            if (!rightTopFlg)
            {
                AddToStartCommonTextSend( "机", 0.02f, false);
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
    /// Taps are ignored until the keypad has been solved, and after that the drawer toggles like
    /// the other drawers.
    /// </summary>
    public void TapSheldRightUnder()
    {
        if (Session.GetBoolean("テンキーOK"))
        {
            if (!rightUnderOpen)
            {
                shelfUnderOpen.SetActive(true);
                rightUnderOpen = true;
                if (!rightUnderFlg)
                {
                    AddToStartCommonTextSend( "机", 0.02f, false);
                    rightUnderFlg = true;
                }
            }
            else
            {
                shelfUnderOpen.SetActive(false);
                rightUnderOpen = false;
            }
        }
    }
    /// <summary>
    /// The diamond-shelf drawers use the same toggle pattern, but their message flags are never
    /// cleared, so each message appears once for this instance.
    /// </summary>
    public void TapDiaShelfLeft()
    {
        if (!diaLeftOpen)
        {
            diashelfleftOpen.SetActive(true);
            diaLeftOpen = true;
            if (!dialeftFlg)
            {
                AddToStartCommonTextSend( "机", 0.02f, false);
                dialeftFlg = true;
            }
        }
        else
        {
            diashelfleftOpen.SetActive(false);
            diaLeftOpen = false;
        }
    }
    public void TapDiaShelfRightTop()
    {
        if (!diarightTopOpen)
        {
            diashelfRightTopOpen.SetActive(true);
            diarightTopOpen = true;
            if (!diarightTopFlg)
            {
                AddToStartCommonTextSend( "机", 0.02f, false);
                diarightTopFlg = true;
            }
        }
        else
        {
            diashelfRightTopOpen.SetActive(false);
            diarightTopOpen = false;
        }
    }
    public void TapDiaSheldRightUnder()
    {
        if (!diarightUnderOpen)
        {
            diashelfRightUnderOpen.SetActive(true);
            diarightUnderOpen = true;
            if (!diarightUnderFlg)
            {
                AddToStartCommonTextSend( "机", 0.02f, false);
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
    /// The first tap sets flipX true and the next sets it back to false.
    /// </summary>
    public void TapElephantLeft()
    {
        if (!elephLeftFlg)
        {
            elephantStatueLeft.GetComponent<SpriteRenderer>().flipX = true;
            elephLeftFlg = true;
        } else
        {
            elephantStatueLeft.GetComponent<SpriteRenderer>().flipX = false;
            elephLeftFlg = false;
        }
    }
    /// <summary>
    /// This statue gets the opposite values to the left one: the first tap sets flipX false and the
    /// next sets it true.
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
