/*
 * Runs the second stage: the player clears bath bubbles to reach a heart jewel, collects it, fits
 * it into a box and opens the box. Progress is kept in Session flags, and the same flags decide
 * which text and close-up each tap shows. Init disables the jewel's collider, and BubbleAfter
 * later moves tapability from the bubbles to the jewel. IFade calls IEventStrat right after the
 * fade, because this stage has no tutorial step.
 */
using UnityEngine;
using System;
using System.Collections;

public class GameManager02 : BaseGameManager
{
    //黒い扉前の宝石
    private GameObject heartLight;
    private GameObject heartJewel;
    //箱の中の宝石
    private GameObject boxJewel;
    //お風呂の泡
    private GameObject bathBubble;
    //画面内の表示
    //チュートリアルコントローラー当たり判定のオンオフ
    [SerializeField]
    private GameObject tutorial_start;

    [ContextMenu("Cache")]
    private new void Cache()
    {
        base.Cache();
    }

    protected override IEnumerator Init()
    {
        GetStageGroup.SetLocation("エントランス");
        GetStageGroup.ActiveStage("白い扉");
        heartLight = StageGroup.GetStageObject("ハート光");
        // The jewel's collider is turned off below, so it cannot be tapped until BubbleAfter
        // enables it.
        heartJewel = StageGroup.GetStageObject("ステージ2宝石");
        //宝石をはめるオブジェクトを取ってきてくる
        boxJewel = UpScreenGroup.GetUpObject("HeartJewel");
        //お風呂の泡
        bathBubble = StageGroup.GetStageObject("風呂泡上");

        //宝石の当たり判定オフ
        heartJewel.GetComponent<Collider2D>().enabled = false;

        //宝石をはめるオブジェクトを非アクティブに
        boxJewel.SetActive(false);

        yield return null;
    }

    protected override IEnumerator IFade()
    {
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = true;
        yield return base.StartCoroutine(base.IFade());
        // アドマネージャの生成が遅延されている場合があるので、ここで
        if (AdManager.Instance != null)
        {
            AdManager.Instance.BannerShow("上段バナー");
            AdManager.Instance.BannerShow("下段バナー");
        }

        if (AdManager.Instance != null)
        {
            AdManager.Instance.IconHide();
        }
        // Without a tutorial, the toolbar and IsObjColl are restored as soon as the fade ends.
        yield return StartCoroutine(IEventStrat());
    }
    
    private IEnumerator IEventStrat()
    {
        GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = false;
        yield return null;
    }
    
    private IEnumerator IStageClear()
    {
        yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f, true, true));
        this.GetTextWindow.IsCloseButtonActive = false;
        this.GetUpScreen.IsCloseButton = false;
        this.GetStageClear.EventStart();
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
        // The base handling runs first, and viewing the jewel item then also queues its stage
        // text.
        base.ItemUpScreen(itembox);

        if (itembox.ItemName == "st2_item_heart_jewel")
        {
            AddToStartStageTextSend("ハートの宝石", 0.02f, false, true);
        }
    }

    public void EntranceHeartDoor()
    {
        HeartRoomMove();
        heartLight.SetActive(false);
    }

    public void TapBath()
    {
        // TapItemJewel sets this flag. Before that the bath shows stage-specific text, and after
        // it the common text.
        if (!Session.GetBoolean("宝石ゲット", false))
        {
            AddToStartStageTextSend("お風呂", 0.02f, false, true);
        }
        else
        {
            AddToStartCommonTextSend("お風呂", 0.02f, false, true);
        }
    }

    public void TapJewlBox()
    {
        // TapUpJewelBox sets this flag. Until then the closed box and its hint are shown, and
        // afterwards the open box.
        if ( !Session.GetBoolean("ジュエルはめた", false) )
        {
            GetUpScreen.OnUpScreen("St2Box");
            AddToStartStageTextSend("ハートボックス(締め)", 0.02f, false, true);
        }
        else
        {
            GetUpScreen.OnUpScreen("St2Box_Open");
        }
    }

    public void TapUpJewelBox()
    {
        if (!Session.GetBoolean("ジュエルはめた", false))
        {
            // A Session flag named after the item gates this step. If it is false, the tap does
            // nothing and the box stays unfilled.
            if ( Session.GetBoolean("st2_item_heart_jewel", false) )
            {
                GetItem.ItemUsed("st2_item_heart_jewel");
                boxJewel.SetActive(true);
                // The next tap takes the else branch and opens the box, so fitting the jewel and
                // opening the box are two separate taps.
                Session.SetBoolean("ジュエルはめた", true);
            }
        }
        else
        {
            AudioController.Play("箱が開く音"); 
            // Hides the other stacked close-ups before putting St2Box_Open on top, the same
            // pattern GameManager01 uses for its clear item.
            GetUpScreen.SelectUpScreenClose("St2Box_Open");
            GetUpScreen.OnUpScreen("St2Box_Open");
            AddToStartStageTextSend("ハートボックス(開ける)", 0.02f, false, true);
        }
    }




    public void TapItemJewel()
    {
        GetItem.OnItemGet("st2_item_heart_jewel", "ItemJewelSt2");
        GetUpScreen.OnUpScreen("ItemJewelSt2");
        // Hiding the stage jewel keeps it from being collected a second time.
        heartJewel.SetActive(false);
        AddToStartStageTextSend("ハートの宝石", 0.02f, false, true);
        // Switches TapBath to the common text from now on.
        Session.SetBoolean("宝石ゲット", true);
    }

    public void BubbleAfter()
    {
        // Swaps the tap targets: the bubbles stop responding and the jewel hidden under them
        // becomes tappable.
        bathBubble.GetComponent<Collider2D>().enabled = false;
        heartJewel.GetComponent<Collider2D>().enabled = true;
    }

    public void TapClearItem()
    { 
        AudioController.Play("アイテムゲット");
        GetUpScreen.OnUpScreen("ClearItemSt1");
        //ステージクリア　光をゲットしたら終了。現在は1ステージのため。
        StartCoroutine( IStageClear() );
    }
}
