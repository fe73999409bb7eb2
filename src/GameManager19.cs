/*
 * Runs stage 19 as a BaseGameManager subclass: Init looks up scene and up-screen objects by name,
 * and IFade hides the bottom toolbar and sets IsObjColl during the base fade, then shows ad
 * banners and runs IEventStrat, which plays the opening text and restores both. The public Tap
 * methods then drive the puzzle chain: shelf panels that open and close, a three-slot character
 * dial that unlocks the left diamond shelf, a black note erased by dragging while the pencil is
 * held, and a drum that, once struck with the stick, shows the clear light that starts
 * IStageClear. Progress that must persist is kept in Session booleans such as "けした", "テンキーOK" and
 * item names, while panel state and dial positions live in this object's fields.
 */
using UnityEngine;
using System.Collections;

public class GameManager19 : BaseGameManager
{
    //***  インスペクター設定項目  ******************
    //******************************************* //

    // ここからタッチイベント開始するオブジェクト

    [SerializeField]
    private GameObject tutorial_start;
    /// <summary>
    /// These references are assigned only in Init, so every Tap handler that uses them depends on
    /// Init having run first.
    /// </summary>
    private GameObject heartLight;
    private GameObject swipePencil;
    private GameObject pencilCase;
    private GameObject itemPencil;
    private GameObject itemStick;
    private GameObject clearLight;
    private GameObject diaShelfOpen;
    private GameObject noteBlack;
    /// <summary>
    /// Labels that display the current character of each dial slot, taken from tenkeys by the
    /// matching counter.
    /// </summary>
    private UILabel tenkey1;
    private UILabel tenkey2;
    private UILabel tenkey3;
    private GameObject shelfLeftTopOpen;
    private GameObject shelfLeftUnderOpen;
    private GameObject shelfRightTopOpen;
    private GameObject shelfRightUnderOpen;
    private GameObject diashelfRightTopOpen;
    private GameObject diashelfRightUnderOpen;
    private GameObject elephantStatueLeft;
    private GameObject elephantStatueRight;

    //テンキー

    string[] tenkeys = { "あ", "ろ", "む", "に", "ど", "ん", "ら", "な", "き", };

    //カウント

    int tenkey1Cnt;
    /// <summary>
    /// Each counter is an index into tenkeys and stays within 0..8 (it starts at 0). Tap1Key to
    /// Tap3Key advance it and TapOkKey compares it.
    /// </summary>
    int tenkey2Cnt;
    int tenkey3Cnt;

    /// <summary>
    /// Each xOpen field records whether the matching open-shelf panel is currently shown, so the
    /// next tap on it closes the panel.
    /// </summary>
    bool leftTopOpen;
    bool leftUnderOpen;
    bool rightTopOpen;
    bool rightUnderOpen;
    /// <summary>
    /// Each xFlg field records whether the "机" text has already been sent for that panel.
    /// TapShelfLeft and TapShelfRight clear the club flags, so the text returns on the next visit
    /// to those shelves.
    /// </summary>
    bool leftTopFlg;
    bool leftUnderFlg;
    bool rightTopFlg;
    bool rightUnderFlg;
    bool diaLeftOpenFlg;
    bool diaLeftOpen;
    bool diarightTopOpen;
    bool diarightUnderOpen;
    bool dialeftFlg;
    bool diarightTopFlg;
    bool diarightUnderFlg;
    /// <summary>
    /// Toggle state for the two statues' horizontal flips.
    /// </summary>
    bool elephLeftFlg;
    bool elephRightFlg;


    /// <summary>
    /// start_pos is recorded on press and direction_pos is the drag offset from it, measured in
    /// screen pixels from Input.mousePosition.
    /// </summary>
    Vector3 start_pos;
    Vector3 direction_pos;


    //********************************************** //
    //***  インスペクター設定項目  ****************** //

    [ContextMenu("Cache")]
    void Cache()
    {
        // The ContextMenu attribute lets this be invoked from the Unity inspector; all work is
        // delegated to the base class.
        base.Cache();
    }

    protected override IEnumerator Init()
    {

        GetStageGroup.SetLocation("エントランス");


        //ステージのアクティブ設定

        GetStageGroup.ActiveStage("白い扉");

        //設定開始

        heartLight = StageGroup.GetStageObject("ハート光");
        swipePencil = UpScreenGroup.GetUpObject("BlackPaintSt19");
        // The SwipePencil component starts disabled. Erasing the note in this class goes through
        // pentap, PenDrag and ScrubAction instead.
        swipePencil.GetComponent<SwipePencil>().enabled = false;
        pencilCase = StageGroup.GetStageObject("ペンケースSt19");
        itemPencil = UpScreenGroup.GetUpObject("PencilSt19");
        itemStick = UpScreenGroup.GetUpObject("StickSt19");
        clearLight = StageGroup.GetStageObject("クリア光St19");
        diaShelfOpen = UpScreenGroup.GetUpObject("DiaShelfLeftOpenSt19");
        noteBlack = StageGroup.GetStageObject("ノート黒St19");
        tenkey1 = UpScreenGroup.GetUpObject("Tenkey1Label").GetComponent<UILabel>();
        tenkey2 = UpScreenGroup.GetUpObject("Tenkey2Label").GetComponent<UILabel>();
        tenkey3 = UpScreenGroup.GetUpObject("Tenkey3Label").GetComponent<UILabel>();
        shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
        shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
        shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
        shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");
        diashelfRightTopOpen = UpScreenGroup.GetUpObject("DiaShelfRightTopOpen");
        diashelfRightUnderOpen = UpScreenGroup.GetUpObject("DiaShelfRightUnderOpen");
        elephantStatueLeft = StageGroup.GetStageObject("象の像左");
        elephantStatueRight = StageGroup.GetStageObject("象の像右");
        // A single yield after the lookups, so Init finishes one frame after it starts.
        yield return null;
    }



    protected override IEnumerator IFade()
    {
        

        // The bottom toolbar is hidden and IsObjColl is set for the fade and the opening event.
        // IEventStrat reverses both after the text ends.
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = true;

        // Ads and the opening event wait until the base fade coroutine has finished.
        yield return StartCoroutine(base.IFade());

        // Both ad calls are skipped when no AdManager instance exists, so the stage still runs
        // without it.
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.BannerShow("上段バナー");
            Singleton<AdManager>.Instance.BannerShow("下段バナー");

        }


        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.IconHide();
        }

        // Awaited, so IFade completes only after the opening text and the toolbar restore.
        yield return StartCoroutine(IEventStrat());
    }


    IEnumerator IEventStrat()
    {

        yield return StartCoroutine(GetStageTextSend("ステージ開始イベント"));



        // The toolbar is re-enabled only after the opening text coroutine has finished.
        GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);

        GetStageGroup.IsObjColl = false;


        yield return null;
    }


    IEnumerator IStageClear()
    {
        // The clear text plays to the end first. Then the toolbar and both close buttons are
        // switched off before handing control to the stage-clear sequence.
        yield return StartCoroutine(GetStageTextSend("ステージクリア"));

        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);

        this.GetTextWindow.IsCloseButtonActive = false;
        this.GetUpScreen.IsCloseButton = false;

        GetStageClear.EventStart();
    }


    /// <summary>
    /// Empty: this stage sets no text here.
    /// </summary>
    protected override void SetText()
    { }


    public override void OnStageMoveed()
    {
        base.OnStageMoveed();




    }


    public override void ItemUpScreen(ItemBox itembox)
    {
        // After the base display, the stage's two items get their own description text. Other
        // items get only the base behaviour.
        base.ItemUpScreen(itembox);
        if (itembox.ItemName == "st19_item_pencil")
        {
            AddToStartStageTextSend("鉛筆");
        }
        if (itembox.ItemName == "st19_item_stick")
        {
            AddToStartStageTextSend("バチ");
        }
    }

    public void TapHeartRoom()
    {
        HeartRoomMove();
        heartLight.SetActive(false);
    }

    public void TapClubCussionRight()
    {
        ClubRoomCushionRight();
        // The pencil case reappears with the cushion only while the "ペンケース取った" session flag is
        // unset.
        if (Session.GetBoolean("ペンケース取った", false) == false)
        {
            pencilCase.SetActive(true);
        }

    }

    //ペンケース
    public void TapPencilCase()
    {
        GetUpScreen.OnUpScreen("PenCaseCloseSt19");
        AddToStartStageTextSend("筆箱");

    }

    public void TapPencilCaseOpen()
    {
        GetUpScreen.OnUpScreen("PenCaseOpenSt19");
    }

    //鉛筆

    public void TapPencil()
    {
        // The item is added, its up screen is closed and reopened to show it, and the pickup
        // object is hidden so it cannot be taken again.
        GetItem.OnItemGet("st19_item_pencil", "ItemPencilSt19");
        GetUpScreen.SelectUpScreenClose("ItemPencilSt19");
        GetUpScreen.OnUpScreen("ItemPencilSt19");
        itemPencil.SetActive(false);
        AddToStartStageTextSend("鉛筆");
    }



    //ハートタウンノート

    public void TapHeartNote()
    {
        GetUpScreen.OnUpScreen("HeartNoteCloseSt19");
        // The text depends on "けした", which PencilAfter sets once the black paint is erased.
        if (Session.GetBoolean("けした", false) == false)
        {
            AddToStartStageTextSend("ノート");
        }
        else
        {
            AddToStartStageTextSend("消したあと");
        }
    }

    //ブラックホールノート
    public void pentap()
    {
        //鉛筆持っていたら
        if (Session.GetBoolean("st19_item_pencil", false) == true)
        {
            // The press position is stored only when the pencil is held, and the Session key is
            // the pencil's item name. Without a press from here, start_pos keeps its last value.
            start_pos = Input.mousePosition;
        }
    }

    public void PenDrag()
    {//ドラッグしている間はこの処理を行う


        //鉛筆持っていたら
        if (Session.GetBoolean("st19_item_pencil", false) == true)
        {


            //今の座標から押した時の座標を引いて、ドラッグしている向きと距離を出す
            direction_pos = Input.mousePosition - start_pos;

            // Called on every drag event, so the paint fades step by step while the drag
            // continues.
            ScrubAction();
        }
    }

    public void ScrubAction()
    {
        float currentTime = 0f;   //開始からの経過時間
        currentTime += Time.deltaTime;

        // The first axis whose offset passes 50 px wins, checked in the order +x, -x, +y, -y, so a
        // diagonal drag is scored on x. Inside 50 px nothing fades. The Lerp factor is distance
        // times 0.0002, and Mathf.Lerp clamps it to 0..1. Example: alpha 1.0 at dx 500 gives t 0.1
        // and alpha 0.9. The next event at the same dx gives 0.81. At 5000 px or more the alpha
        // drops straight to 0.
        UI2DSprite blackpaint = swipePencil.GetComponent<UI2DSprite>();

        if (direction_pos.x > 50f)
        {
            //今の透明度から０をドラッグ距離に応じた割合で補間して現在の透明度を返す
            float trans = Mathf.Lerp(blackpaint.color.a, 0, direction_pos.x * 0.0002f);
            //設定した割合で透明度を更新
            blackpaint.SetColor(trans);
        }
        else if (direction_pos.x < -50f)
        {
            //今の透明度から０をドラッグ距離に応じた割合で補間して現在の透明度を返す
            float trans = Mathf.Lerp(blackpaint.color.a, 0, direction_pos.x * -0.0002f);
            //設定した割合で透明度を更新
            blackpaint.SetColor(trans);
        }
        else if (direction_pos.y > 50f)
        {
            //今の透明度から０をドラッグ距離に応じた割合で補間して現在の透明度を返す
            float trans = Mathf.Lerp(blackpaint.color.a, 0, direction_pos.y * 0.0002f);
            //設定した割合で透明度を更新
            blackpaint.SetColor(trans);
        }
        else if (direction_pos.y < -50f)
        {
            //今の透明度から０をドラッグ距離に応じた割合で補間して現在の透明度を返す
            float trans = Mathf.Lerp(blackpaint.color.a, 0, direction_pos.y * -0.0002f);
            //設定した割合で透明度を更新
            blackpaint.SetColor(trans);
        }
        // At alpha below 0.4 the note counts as erased, even though the paint is still partly
        // visible.
        if (blackpaint.color.a < 0.4f)
        {
            PencilAfter();
        }

    }

    public void PencilAfter()
    {
        // Uses up the pencil, hides the black note and sets "けした", which changes what TapHeartNote
        // says afterward.
        GetItem.ItemUsed("st19_item_pencil");
        noteBlack.SetActive(false);
        AddToStartStageTextSend("消したあと");
        Session.SetBoolean("けした", true);
    }
    //ダイアモンドの棚

    public void DiaShelf()
    {
        GetUpScreen.OnUpScreen("DiaShelfLeftCloseSt19");
    }



    //ダイアモンドの棚左
    //テンキー

    public void Tenkey()
    {
        GetUpScreen.OnUpScreen("TenkeySt19");
        AddToStartStageTextSend("テンキー");
    }

    public void Tap1Key()
    {
        // The key sound plays on every tap. The index then advances by one and wraps from 8 back
        // to 0. Example: at 7 a tap shows index 8, and the next tap shows index 0 again.
        AudioController.Play("テンキー音");
        if (tenkey1Cnt < 8)
        {
            tenkey1Cnt++;
            tenkey1.text = tenkeys[tenkey1Cnt];
        }
        else if (tenkey1Cnt == 8)
        {
            tenkey1Cnt = 0;
            tenkey1.text = tenkeys[tenkey1Cnt];
        }
    }

    public void Tap2Key()
    {
        AudioController.Play("テンキー音");
        if (tenkey2Cnt < 8)
        {
            tenkey2Cnt++;
            tenkey2.text = tenkeys[tenkey2Cnt];
        }
        else if(tenkey2Cnt == 8)
        {
            tenkey2Cnt = 0;
            tenkey2.text = tenkeys[tenkey2Cnt];
        }
    }

    public void Tap3Key()
    {
        AudioController.Play("テンキー音");
        if (tenkey3Cnt < 8)
        {
            tenkey3Cnt++;
            tenkey3.text = tenkeys[tenkey3Cnt];
        }
        else if(tenkey3Cnt == 8)
        {
            tenkey3Cnt = 0;
            tenkey3.text = tenkeys[tenkey3Cnt];
        }
    }

    public void TapOkKey()
    {
        AudioController.Play("テンキー音");
        // The code is accepted only when the slots sit at indices 4, 6 and 2. From a fresh start
        // that takes 4, 6 and 2 taps, or those counts plus multiples of 9.
        if (tenkey1Cnt == 4 && tenkey2Cnt == 6 && tenkey3Cnt == 2)
        {
            // The shelf screen is closed and reopened, and its open panel is shown. Both
            // diaLeftOpen and dialeftFlg are set, so the next TapDiaShelfLeft closes the panel
            // without sending text. "テンキーOK" unlocks TapDiaShelfLeft.
            GetUpScreen.SelectUpScreenClose("DiaShelfLeftCloseSt19");
            GetUpScreen.OnUpScreen("DiaShelfLeftCloseSt19");
            diaShelfOpen.SetActive(true);
            diaLeftOpen = true;
            dialeftFlg = true;
            Session.SetBoolean("テンキーOK", true);
        }
        else
        {
            // On a wrong code only a message is sent. The counters keep their values, so the
            // player adjusts from where the dial is.
            AddToStartCommonTextSend("テンキー入力間違い");
        }
    }


    //ドラム
    public void TapDrumStick()
    {
        // Same get, reopen and hide sequence as TapPencil, here for the drum stick.
        GetItem.OnItemGet("st19_item_stick", "ItemStickSt19");
        GetUpScreen.SelectUpScreenClose("ItemStickSt19");
        GetUpScreen.OnUpScreen("ItemStickSt19");
        itemStick.SetActive(false);
        AddToStartStageTextSend("バチ");
    }

    public void TapDrum()
    {
        // Holding the stick plays the drum, uses the stick and fades in the clear light through
        // its TweenAlpha. Without it, only a hint text is shown.
        if (Session.GetBoolean("st19_item_stick", false) == true)
        {
            AudioController.Play("st19ドラム");
            GetItem.ItemUsed("st19_item_stick");
            clearLight.SetActive(true);
            clearLight.GetComponent<TweenAlpha>().PlayForward();
        }
        else
        {
            AddToStartStageTextSend("ドラム");
        }
    }


    public void TapClearLight()
    {
        // IStageClear is started but not awaited, so this handler returns at once.
        AudioController.Play("アイテムゲット");
        GetUpScreen.OnUpScreen("ClearLightSt7");
        StartCoroutine(IStageClear());
    }



    //クラブの棚左

    public void TapShelfLeft()
    {
        // Clearing the first-view flags means the drawer text plays again the next time this shelf
        // is opened.
        ClubRoomShelfLeft();
        leftTopFlg = false;
        leftUnderFlg = false;
    }


    //クラブの棚右

    public void TapShelfRight()
    {
        ClubRoomShelfRight();
        rightTopFlg = false;
        rightUnderFlg = false;
    }

    //ダイアモンドの本棚
    public void TapDiaShelfSt19()
    {
        GetUpScreen.OnUpScreen("DiaShelfSt19");
        AddToStartCommonTextSend("オブジェクトアップ時");
    }

    //左奥
    public void TapShelfLeftTop()
    {
        // This open, close and first-time-text toggle is repeated for each shelf panel below, each
        // with its own pair of fields.
        if (leftTopOpen == false)
        {
            shelfLeftTopOpen.SetActive(true);
            leftTopOpen = true;
            if (leftTopFlg == false)
            {
                AddToStartCommonTextSend("机");
                leftTopFlg = true;
            }
        }
        else
        {
            shelfLeftTopOpen.SetActive(false);
            leftTopOpen = false;
        }
    }


    //左手前

    public void TapShelfLeftUnder()
    {
        if (leftUnderOpen == false)
        {
            shelfLeftUnderOpen.SetActive(true);
            leftUnderOpen = true;
            if (leftUnderFlg == false)
            {
                AddToStartCommonTextSend("机");
                leftUnderFlg = true;
            }
        }
        else
        {
            shelfLeftUnderOpen.SetActive(false);
            leftUnderOpen = false;
        }
    }

    //右奥

    public void TapShelfRightTop()
    {
        if (rightTopOpen == false)
        {
            shelfRightTopOpen.SetActive(true);
            rightTopOpen = true;
            if (rightTopFlg == false)
            {
                AddToStartCommonTextSend("机");
                rightTopFlg = true;
            }
        }
        else
        {
            shelfRightTopOpen.SetActive(false);
            rightTopOpen = false;
        }
    }

    //右手前

    public void TapSheldRightUnder()
    {
        if (rightUnderOpen == false)
        {
            shelfRightUnderOpen.SetActive(true);
            rightUnderOpen = true;
            if (rightUnderFlg == false)
            {
                AddToStartCommonTextSend("机");
                rightUnderFlg = true;
            }
        }
        else
        {
            shelfRightUnderOpen.SetActive(false);
            rightUnderOpen = false;
        }
    }


    public void TapDiaShelfLeft()
    {
        // Taps do nothing until the dial code has been entered correctly, as recorded by "テンキーOK".
        if (Session.GetBoolean("テンキーOK", false) == true)
        {
            if (diaLeftOpen == false)
            {
                diaShelfOpen.SetActive(true);
                diaLeftOpen = true;
                if (dialeftFlg == false)
                {
                    AddToStartCommonTextSend("机");
                    dialeftFlg = true;
                }
            }
            else
            {
                diaShelfOpen.SetActive(false);
                diaLeftOpen = false;
            }
        }
    }

    public void TapDiaShelfRightTop()
    {
        if (diarightTopOpen == false)
        {
            diashelfRightTopOpen.SetActive(true);
            diarightTopOpen = true;
            if (diarightTopFlg == false)
            {
                AddToStartCommonTextSend("机");
                diarightTopFlg = true;
            }
        }
        else
        {
            diashelfRightTopOpen.SetActive(false);
            diarightTopOpen = false;
        }
    }

    //右手前

    public void TapDiaSheldRightUnder()
    {
        if (diarightUnderOpen == false)
        {
            diashelfRightUnderOpen.SetActive(true);
            diarightUnderOpen = true;
            if (diarightUnderFlg == false)
            {
                AddToStartCommonTextSend("机");
                diarightUnderFlg = true;
            }
        }
        else
        {
            diashelfRightUnderOpen.SetActive(false);
            diarightUnderOpen = false;
        }
    }


    //逆を向いている像

    public void TapElephantLeft()
    {
        // The first tap flips this statue (flipX true), and the next tap restores it.
        if (elephLeftFlg == false)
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
        if (elephRightFlg == false)
        {
            // The right statue is toggled in the opposite sense: its first tap sets flipX to
            // false, and its second tap sets flipX to true.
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
