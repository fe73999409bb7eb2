/*
 * Runs one escape-room stage. Init looks up stage and up-screen objects by name into fields, and
 * every tap handler below uses those fields. IFade holds input off, runs the base fade, shows
 * banners, then plays the opening text before input is restored. Three dial counters each cycle
 * through four visible buttons, and TapOkButton checks them against one combination; a match sets
 * a session flag that unlocks the left dia shelf. The pick item found there, used on the guitar,
 * reveals a clear light, and tapping that light runs the stage-clear sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameManager17 : BaseGameManager
{
    [SerializeField]
    private GameObject tutorial_start;
    private GameObject spadeLight;
    private GameObject shelfOpen;
    private GameObject guitarPick;
    private GameObject tenkey1Phl;
    private GameObject tenkey1Cze;
    private GameObject tenkey1Jpn;
    private GameObject tenkey1Ecu;
    private GameObject tenkey2Phl;
    private GameObject tenkey2Cze;
    private GameObject tenkey2Jpn;
    private GameObject tenkey2Ecu;
    private GameObject tenkey3Phl;
    private GameObject tenkey3Cze;
    private GameObject tenkey3Jpn;
    private GameObject tenkey3Ecu;
    private GameObject clearLight;
    private GameObject shelfLeftTopOpen;
    private GameObject shelfLeftUnderOpen;
    private GameObject shelfRightTopOpen;
    private GameObject shelfRightUnderOpen;
    private GameObject diashelfRightTopOpen;
    private GameObject diashelfRightUnderOpen;
    private GameObject elephantStatueLeft;
    private GameObject elephantStatueRight;
    /// <summary>
    /// Dial positions, one per counter, start at 0 and stay within 0..3. Each value picks which of
    /// that dial's four button objects is shown.
    /// </summary>
    private int tenkey1;
    private int tenkey2;
    private int tenkey3;
    /// <summary>
    /// Open flags hold whether a drawer's open-state object is shown, so the next tap closes it.
    /// The matching Flg fields make the drawer text play only on the first opening, until
    /// TapShelfLeft or TapShelfRight clears them.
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
    /// <summary>
    /// Elephant flags track each statue's flip toggle; they start false.
    /// </summary>
    private bool elephLeftFlg;
    private bool elephRightFlg;

    [ContextMenu("Cache")]
    void Cache()
    {
        // The ContextMenu attribute lets this be run from the inspector, and it only forwards to
        // the base Cache.
        base.Cache();
    }

    protected override IEnumerator Init()
    {
        // Location and active stage are set by name before the object lookups below fill the
        // fields. Every handler dereferences these fields, so it needs Init to have run first.
        GetStageGroup.SetLocation("エントランス");

        GetStageGroup.ActiveStage("白い扉");

        spadeLight = StageGroup.GetStageObject("スペード光");
        shelfOpen = UpScreenGroup.GetUpObject("DiaShelfLeftOpenSt17");
        guitarPick = UpScreenGroup.GetUpObject("PickSt17");
        tenkey1Phl = UpScreenGroup.GetUpObject("Tenkey1Btn1");
        tenkey1Cze = UpScreenGroup.GetUpObject("Tenkey1Btn2");
        tenkey1Jpn = UpScreenGroup.GetUpObject("Tenkey1Btn3");
        tenkey1Ecu = UpScreenGroup.GetUpObject("Tenkey1Btn4");
        tenkey2Phl = UpScreenGroup.GetUpObject("Tenkey2Btn1");
        tenkey2Cze = UpScreenGroup.GetUpObject("Tenkey2Btn2");
        tenkey2Jpn = UpScreenGroup.GetUpObject("Tenkey2Btn3");
        tenkey2Ecu = UpScreenGroup.GetUpObject("Tenkey2Btn4");
        tenkey3Phl = UpScreenGroup.GetUpObject("Tenkey3Btn1");
        tenkey3Cze = UpScreenGroup.GetUpObject("Tenkey3Btn2");
        tenkey3Jpn = UpScreenGroup.GetUpObject("Tenkey3Btn3");
        tenkey3Ecu = UpScreenGroup.GetUpObject("Tenkey3Btn4");
        clearLight = StageGroup.GetStageObject("クリア光St17");
        shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
        shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
        shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
        shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");
        diashelfRightTopOpen = UpScreenGroup.GetUpObject("DiaShelfRightTopOpen");
        diashelfRightUnderOpen = UpScreenGroup.GetUpObject("DiaShelfRightUnderOpen");
        elephantStatueLeft = StageGroup.GetStageObject("象の像左");
        elephantStatueRight = StageGroup.GetStageObject("象の像右");

        // Yields one frame so Init works as a coroutine; it does no other waiting.
        yield return null;
    }

    protected override IEnumerator IFade()
    {
        // The bottom toolbar is hidden and IsObjColl is set to true before the fade. IEventStrat
        // reverses both only after the opening text ends, so the stage stays locked through the
        // fade and the intro.
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = true;

        // Ads and the intro wait until the base fade coroutine has finished.
        yield return StartCoroutine(base.IFade());

        if (AdManager.Instance != null)
        {
            AdManager.Instance.BannerShow("上段バナー");
            AdManager.Instance.BannerShow("下段バナー");
        }

        if (AdManager.Instance != null)
        {
            AdManager.Instance.IconHide();
        }
        // Awaiting IEventStrat keeps IFade running until input is restored.
        yield return StartCoroutine(IEventStrat());
    }

    IEnumerator IEventStrat()
    {
        // The text coroutine is awaited, so the toolbar and IsObjColl change only after the whole
        // opening text has been sent.
        yield return StartCoroutine(GetStageTextSend("ステージ開始イベント", 0.02f, true, true));
        GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = false;

        yield return null;
    }

    IEnumerator IStageClear()
    {
        // After the clear text, the toolbar and both close buttons are disabled before
        // GetStageClear.EventStart, so the player cannot leave the clear screen.
        yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f, true, true));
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

    public override void ItemUpScreen(ItemBox itembox)
    {
        base.ItemUpScreen(itembox);

        // Examining the pick in the item box queues its text after the base up-screen handling.
        if (itembox.ItemName == "st17_item_pick")
        {
            AddToStartStageTextSend("ギターピック", 0.02f, false, true);
        }
    }

    //==================スペード部屋進入==================

    public void TapSpadeRoom()
    {
        SpadeRoomMove();
        // The light object is hidden once the player enters, and nothing here shows it again.
        spadeLight.SetActive(false);
    }

    //==================万国旗ボタン==================

    public void TapChl()
    {
        // Each flag handler calls SelectUpScreenClose and then OnUpScreen with the same screen
        // name, and queues either the front or the back text.
        GetUpScreen.SelectUpScreenClose("ChlSt17");
        GetUpScreen.OnUpScreen("ChlSt17", true);
        AddToStartStageTextSend("万国旗", 0.02f, false, true);
    }

    public void TapUpChl()
    {
        GetUpScreen.SelectUpScreenClose("ChlBackSt17");
        GetUpScreen.OnUpScreen("ChlBackSt17", true);
        AddToStartStageTextSend("万国旗裏", 0.02f, false, true);
    }

    public void TapGrc()
    {
        GetUpScreen.SelectUpScreenClose("GrcSt17");
        GetUpScreen.OnUpScreen("GrcSt17", true);
        AddToStartStageTextSend("万国旗", 0.02f, false, true);
    }

    public void TapUpGrc()
    {
        GetUpScreen.SelectUpScreenClose("GrcBackSt17");
        GetUpScreen.OnUpScreen("GrcBackSt17", true);
        AddToStartStageTextSend("万国旗裏", 0.02f, false, true);
    }

    public void TapAus()
    {
        GetUpScreen.SelectUpScreenClose("AusSt17");
        GetUpScreen.OnUpScreen("AusSt17", true);
        AddToStartStageTextSend("万国旗", 0.02f, false, true);
    }

    public void TapUpAus()
    {
        GetUpScreen.SelectUpScreenClose("AusBackSt17");
        GetUpScreen.OnUpScreen("AusBackSt17", true);
        AddToStartStageTextSend("万国旗裏", 0.02f, false, true);
    }

    public void TapWhite()
    {
        GetUpScreen.SelectUpScreenClose("WhiteSt17");
        GetUpScreen.OnUpScreen("WhiteSt17", true);
        AddToStartStageTextSend("白旗", 0.02f, false, true);
    }

    public void TapUpWhite()
    {
        GetUpScreen.SelectUpScreenClose("WhiteBackSt17");
        GetUpScreen.OnUpScreen("WhiteBackSt17", true);
        AddToStartStageTextSend("万国旗裏", 0.02f, false, true);
    }

    //==================テンキー==================

    public void TapDiaShelfLeftSt17()
    {
        // Only opens the closed-shelf screen that holds the dials and OK button; unlocking happens
        // in TapOkButton.
        GetUpScreen.OnUpScreen("DiaShelfLeftCloseSt17", true);
    }

    public void TapTenkey()
    {
        GetUpScreen.OnUpScreen("TenkeySt17", true);
        AddToStartStageTextSend("テンキー", 0.02f, false, true);
    }

    /// <summary>
    /// Each tap hides the current button and shows the next, in the order Phl, Cze, Jpn, Ecu, then
    /// back to Phl. The counter counts taps modulo 4; for example, five taps from 0 leave it at 1,
    /// showing Cze.
    /// </summary>
    public void TapTenkey1()
    {
        AudioController.Play("テンキー音");
        switch (tenkey1)
        {
            case 0:
                tenkey1Phl.SetActive(false);
                tenkey1Cze.SetActive(true);
                tenkey1++;
                break;
            case 1:
                tenkey1Cze.SetActive(false);
                tenkey1Jpn.SetActive(true);
                tenkey1++;
                break;
            case 2:
                tenkey1Jpn.SetActive(false);
                tenkey1Ecu.SetActive(true);
                tenkey1++;
                break;
            case 3:
                tenkey1Ecu.SetActive(false);
                tenkey1Phl.SetActive(true);
                tenkey1 = 0;
                break;
            // Only 0..3 are ever written to the counter, so this branch does nothing in practice.
            default:
                break;
        }
    }

    /// <summary>
    /// Works the same as TapTenkey1 for the second dial.
    /// </summary>
    public void TapTenkey2()
    {
        AudioController.Play("テンキー音");
        switch (tenkey2)
        {
            case 0:
                tenkey2Phl.SetActive(false);
                tenkey2Cze.SetActive(true);
                tenkey2++;
                break;
            case 1:
                tenkey2Cze.SetActive(false);
                tenkey2Jpn.SetActive(true);
                tenkey2++;
                break;
            case 2:
                tenkey2Jpn.SetActive(false);
                tenkey2Ecu.SetActive(true);
                tenkey2++;
                break;
            case 3:
                tenkey2Ecu.SetActive(false);
                tenkey2Phl.SetActive(true);
                tenkey2 = 0;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Works the same as TapTenkey1 for the third dial.
    /// </summary>
    public void TapTenkey3()
    {
        AudioController.Play("テンキー音");
        switch (tenkey3)
        {
            case 0:
                tenkey3Phl.SetActive(false);
                tenkey3Cze.SetActive(true);
                tenkey3++;
                break;
            case 1:
                tenkey3Cze.SetActive(false);
                tenkey3Jpn.SetActive(true);
                tenkey3++;
                break;
            case 2:
                tenkey3Jpn.SetActive(false);
                tenkey3Ecu.SetActive(true);
                tenkey3++;
                break;
            case 3:
                tenkey3Ecu.SetActive(false);
                tenkey3Phl.SetActive(true);
                tenkey3 = 0;
                break;
            default:
                break;
        }
    }

    public void TapOkButton()
    {
        AudioController.Play("テンキー音");
        // The combination is dial one at 2, dial two at 0 and dial three at 1. From the starting
        // zeros, that takes two taps on dial one, none on dial two and one on dial three. Any
        // other state only plays the wrong-input text.
        if (((tenkey1 == 2) && (tenkey2 == 0) && (tenkey3 == 1)))
        {
            GetUpScreen.SelectUpScreenClose("DiaShelfLeftCloseSt17");
            GetUpScreen.OnUpScreen("DiaShelfLeftCloseSt17", true);
            // The drawer is shown open right away and diaLeftOpen is set, so the next
            // TapDiaShelfLeft closes it instead of opening it again.
            shelfOpen.SetActive(true);
            diaLeftOpen = true;
            // The session flag is what unlocks TapDiaShelfLeft; diaLeftOpen alone does not.
            Session.SetBoolean("テンキーOK", true);
        }
        else
        {
            AddToStartCommonTextSend("テンキー入力間違い", 0.02f, false, true);
        }
    }

    //==================ギターピック==================

    public void TapGuitarPick()
    {
        // The item key given here is the same one TapGuitar checks through Session.GetBoolean.
        GetItem.OnItemGet("st17_item_pick", "ItemPickSt17", true);
        GetUpScreen.SelectUpScreenClose("ItemPickSt17");
        GetUpScreen.OnUpScreen("ItemPickSt17", true);
        guitarPick.SetActive(false);
        // Setting dialeftFlg here means that reopening the left dia drawer after taking the pick
        // never plays the drawer text.
        dialeftFlg = true;
        AddToStartStageTextSend("ギターピック", 0.02f, false, true);
    }

    //==================ギター==================

    public void TapGuitar()
    {
        // Tapping the guitar without the pick does nothing, with no sound or text.
        if (Session.GetBoolean("st17_item_pick"))
        {
            AudioController.Play("st17ギターの音");
            GetItem.ItemUsed("st17_item_pick");
            clearLight.SetActive(true);
            // The light is activated before its TweenAlpha plays, so the fade-in runs on a visible
            // object.
            clearLight.GetComponent<TweenAlpha>().PlayForward();
        }
    }

    //==================クリア光==================

    public void TapClearLight()
    {
        AudioController.Play("アイテムゲット");
        GetUpScreen.OnUpScreen("ClearItemSt4", true);
        // The clear sequence runs as a coroutine, so this handler returns at once.
        StartCoroutine(IStageClear());
    }

    //==================棚==================

    public void TapShelfLeft()
    {
        // Only the one-shot text flags are cleared, not the open flags. Drawers already open stay
        // open, and the next opening plays the text again.
        ClubRoomShelfLeft();
        leftTopFlg = false;
        leftUnderFlg = false;
    }

    public void TapShelfRight()
    {
        ClubRoomShelfRight();
        rightTopFlg = false;
        rightUnderFlg = false;
    }

    public void TapDiaShelfSt17()
    {
        GetUpScreen.OnUpScreen("DiaShelfSt17", true);
        AddToStartCommonTextSend("オブジェクトアップ時", 0.02f, false, true);
    }

    public void TapShelfLeftTop()
    {
        // The drawer toggles on each tap, and the text plays only when it opens while its Flg is
        // still false.
        if (!leftTopOpen)
        {
            shelfLeftTopOpen.SetActive(true);
            leftTopOpen = true;
            if (!leftTopFlg)
            {
                AddToStartCommonTextSend("机", 0.02f, false, true);
                leftTopFlg = true;
            }
        }
        else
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
                AddToStartCommonTextSend("机", 0.02f, false, true);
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
                AddToStartCommonTextSend("机", 0.02f, false, true);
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
    /// Same toggle as TapShelfLeftTop, for the right lower drawer.
    /// </summary>
    public void TapSheldRightUnder()
    {
        if (!rightUnderOpen)
        {
            shelfRightUnderOpen.SetActive(true);
            rightUnderOpen = true;
            if (!rightUnderFlg)
            {
                AddToStartCommonTextSend("机", 0.02f, false, true);
                rightUnderFlg = true;
            }
        }
        else
        {
            shelfRightUnderOpen.SetActive(false);
            rightUnderOpen = false;
        }
    }

    //==================ダイヤシェルフ==================

    public void TapDiaShelfLeft()
    {
        // Until TapOkButton has stored the session flag, taps on the left dia shelf are ignored.
        if (Session.GetBoolean("テンキーOK"))
        {
            if (!diaLeftOpen)
            {
                shelfOpen.SetActive(true);
                diaLeftOpen = true;
                if (!dialeftFlg)
                {
                    AddToStartCommonTextSend("机", 0.02f, false, true);
                    dialeftFlg = true;
                }
            }
            else
            {
                shelfOpen.SetActive(false);
                diaLeftOpen = false;
            }
        }
    }

    /// <summary>
    /// Same toggle pattern, for the right upper dia drawer.
    /// </summary>
    public void TapDiaShelfRightTop()
    {
        if (!diarightTopOpen)
        {    diashelfRightTopOpen.SetActive(true);
            diarightTopOpen = true;
            if (!diarightTopFlg)
            {
                AddToStartCommonTextSend("机", 0.02f, false, true);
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
    /// Same toggle pattern, for the right lower dia drawer.
    /// </summary>
    public void TapDiaSheldRightUnder()
    {
        if (!diarightUnderOpen)
        {
            diashelfRightUnderOpen.SetActive(true);
            diarightUnderOpen = true;
            if (!diarightUnderFlg)
            {
                AddToStartCommonTextSend("机", 0.02f, false, true);
                diarightUnderFlg = true;
            }
        }
        else
        {
            diashelfRightUnderOpen.SetActive(false);
            diarightUnderOpen = false;
        }
    }
    //==================象==================

    public void TapElephantLeft()
    {
        // The first tap sets flipX to true, and later taps alternate it.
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

    public void TapElephantRight()
    {
        // The first tap sets flipX to false, the opposite of the left statue, and later taps
        // alternate it.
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
