/*
 * Runs one escape-room stage. Init looks up stage and close-up ("up screen") objects by name into
 * fields, and the public Tap methods, wired to those objects, change what is visible, give or use
 * up inventory items and queue text lines. The main chain goes: take the holed bucket, solve the
 * four-symbol keypad to open the drawer holding the tape, repair the bucket, fill it at the bath,
 * put out the fire, then tap the clear light to start the stage-clear coroutine. Steps pass
 * progress through Session booleans, the keypad flag, the fire flag and item ids. Drawer open
 * states and once-only text flags are kept in bool fields. The Tap methods use the fields Init
 * fills, so they assume Init has already run.
 */
using UnityEngine;
using System.Collections;

public class GameManager10 : BaseGameManager
{
    /// <summary>
    /// The attribute covers only tutorial_start; every field after it is private, not serialized,
    /// and is assigned in Init.
    /// </summary>
    [SerializeField]
    GameObject tutorial_start;
    GameObject itemBucket;
    GameObject itemBook;
    GameObject spadeLight;
    GameObject clearLight;
    GameObject fire;
    GameObject itemTape;
    GameObject key1Heart;
    GameObject key1Club;
    GameObject key1Dia;
    GameObject key1Spade;
    GameObject key2Heart;
    GameObject key2Club;
    GameObject key2Dia;
    GameObject key2Spade;
    GameObject key3Heart;
    GameObject key3Club;
    GameObject key3Dia;
    GameObject key3Spade;
    GameObject key4Heart;
    GameObject key4Club;
    GameObject key4Dia;
    GameObject key4Spade;
    GameObject clubShelf;
    GameObject bookPage1;
    GameObject bookPage2;
    GameObject collectionItem;
    GameObject shelfLeftTopOpen;
    GameObject shelfLeftUnderOpen;
    GameObject shelfRightTopOpen;
    GameObject shelfRightUnderOpen;
    GameObject diashelfleftOpen;
    GameObject diashelfRightTopOpen;
    GameObject diashelfRightUnderOpen;
    GameObject elephantStatueLeft;
    GameObject elephantStatueRight;

    /// <summary>
    /// Each count is the symbol shown on keypad wheel N: 0 Heart, 1 Club, 2 Dia, 3 Spade, then back
    /// to 0. The Tap methods keep the visible object in step with the count only if Heart is the
    /// object showing while the count is 0.
    /// </summary>
    int key1Cnt;
    int key2Cnt;
    int key3Cnt;
    int key4Cnt;

    /// <summary>
    /// Set on the first spade-door tap and never cleared, so the stage-start line plays once per
    /// instance.
    /// </summary>
    bool spadeFlg;
    /// <summary>
    /// False while page 1 is shown and true while page 2 is shown; TapUpBook resets it whenever the
    /// book view opens.
    /// </summary>
    bool pageFlg;
    /// <summary>
    /// The "Open" bools record whether a drawer's open sprite is showing. The matching "Flg" bools
    /// record whether the desk line was already queued for it.
    /// </summary>
    bool leftTopOpen;
    bool leftUnderOpen;
    bool rightTopOpen;
    bool rightUnderOpen;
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
    /// Toggle state for each statue's horizontal flip; these flags only drive the flip and nothing
    /// else reads them.
    /// </summary>
    bool elephLeftFlg;
    bool elephRightFlg;



    /* 
	====================================================================================================
	タイトルバーの「Cache」メソッド
	====================================================================================================
	※タイトルの「Cache」をクリックすると一番最初に行う処理
　==================================================================================================== 
　*/
    [ContextMenu("Cache")]
    void Cache()
    {
        // Only delegates to the base cache step. The ContextMenu attribute lets it be run from the
        // component's menu in the editor.
        base.Cache();
    }



    /* 
	====================================================================================================
	初期化関数
	====================================================================================================
	※すべてのステージの中で一番最初に行う処理
　==================================================================================================== 
　*/
    protected override IEnumerator Init()
    {
        // Sets the starting location label and active stage before any object is looked up.
        GetStageGroup.SetLocation("エントランス");
        GetStageGroup.ActiveStage("白い扉");

        // Every lookup uses an exact object name, so a renamed scene object needs its string
        // changed here as well. StageGroup supplies objects in the room, and UpScreenGroup
        // supplies objects inside the close-up panels.
        itemBucket = StageGroup.GetStageObject("アイテムバケツSt10");
        itemBook = StageGroup.GetStageObject("本St10");
        spadeLight = StageGroup.GetStageObject("スペード光");
        clearLight = StageGroup.GetStageObject("クリア光St10");
        fire = StageGroup.GetStageObject("炎");
        itemTape = UpScreenGroup.GetUpObject("ClubShelfOpenTapeSt10");
        // Four wheels with four symbol objects each; the TapTenkeyNButton methods show one of them
        // at a time.
        key1Heart = UpScreenGroup.GetUpObject("Tenkey1BtnHeart");
        key1Club = UpScreenGroup.GetUpObject("Tenkey1BtnClub");
        key1Dia = UpScreenGroup.GetUpObject("Tenkey1BtnDia");
        key1Spade = UpScreenGroup.GetUpObject("Tenkey1BtnSpade");

        key2Heart = UpScreenGroup.GetUpObject("Tenkey2BtnHeart");
        key2Club = UpScreenGroup.GetUpObject("Tenkey2BtnClub");
        key2Dia = UpScreenGroup.GetUpObject("Tenkey2BtnDia");
        key2Spade = UpScreenGroup.GetUpObject("Tenkey2BtnSpade");

        key3Heart = UpScreenGroup.GetUpObject("Tenkey3BtnHeart");
        key3Club = UpScreenGroup.GetUpObject("Tenkey3BtnClub");
        key3Dia = UpScreenGroup.GetUpObject("Tenkey3BtnDia");
        key3Spade = UpScreenGroup.GetUpObject("Tenkey3BtnSpade");

        key4Heart = UpScreenGroup.GetUpObject("Tenkey4BtnHeart");
        key4Club = UpScreenGroup.GetUpObject("Tenkey4BtnClub");
        key4Dia = UpScreenGroup.GetUpObject("Tenkey4BtnDia");
        key4Spade = UpScreenGroup.GetUpObject("Tenkey4BtnSpade");

        // clubShelf is the open sprite of the left club shelf's lower drawer. It holds the tape
        // and is toggled by TapOkButton and TapShelfLeftUnder.
        clubShelf = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeftSt10");
        bookPage1 = UpScreenGroup.GetUpObject("ItemBookPage1St10");
        bookPage2 = UpScreenGroup.GetUpObject("ItemBookPage2St10");
        collectionItem = StageGroup.GetStageObject("コレクションSt10");
        shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeftSt10");
        shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
        shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");
        diashelfleftOpen = UpScreenGroup.GetUpObject("DiaShelfLeftOpen");
        diashelfRightTopOpen = UpScreenGroup.GetUpObject("DiaShelfRightTopOpen");
        diashelfRightUnderOpen = UpScreenGroup.GetUpObject("DiaShelfRightUnderOpen");
        elephantStatueLeft = StageGroup.GetStageObject("象の像左");
        elephantStatueRight = StageGroup.GetStageObject("象の像右");

        //図鑑の関数を呼ぶ
        if (!PlayerPrefs.HasKey("コレクション_10"))
        {
            // PlayerPrefs persists across runs, and TapCollectionItem writes this key. Once the
            // collection item is collected, it stays hidden every later time the stage loads.
            collectionItem.SetActive(true);
        }
        // Yields once so the base class can wait on Init as a coroutine.
        yield return null;
    }



    /* 
	====================================================================================================
	フェード関数
	====================================================================================================
	※フェード中に行う処理
　==================================================================================================== 
　*/
    protected override IEnumerator IFade()
    {
        // The bottom toolbar is hidden and IsObjColl is set while the base fade runs. IEventStrat
        // reverses both once the fade has finished.
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);

        GetStageGroup.IsObjColl = true;

        yield return StartCoroutine(base.IFade());

        // Both ad calls are guarded by a null check, so the stage still runs when no AdManager
        // instance exists.
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.BannerShow("上段バナー");
            Singleton<AdManager>.Instance.BannerShow("下段バナー");
        }
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.IconHide();
        }

        // Waited on, so IFade ends only after the toolbar and IsObjColl are restored.
        yield return StartCoroutine(IEventStrat());
    }


    IEnumerator IEventStrat()
    {
        GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);

        GetStageGroup.IsObjColl = false;

        yield return null;
    }

    IEnumerator IStageClear()
    {
        // The clear line is sent and its coroutine awaited first. Only then are the toolbar, the
        // text close button and the up-screen close button locked, and the clear event started.
        // Reordering this would lock the controls while the line is still showing.
        yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f, true, true, null, null));
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
        GetTextWindow.IsCloseButtonActive = false;

        GetUpScreen.IsCloseButton = false;

        GetStageClear.EventStart(null);
    }

    /* 
	====================================================================================================
	セットテキスト関数
	====================================================================================================
	※ゲーム状態に合わせてセリフを変える処理
　==================================================================================================== 
　*/
    protected override void SetText()
    {
    }



    /* 
	====================================================================================================
	オーバーライド関数
	====================================================================================================
	※ステージを移動または調べた時に呼ばれ、GameManagerを初期化させるもの
　==================================================================================================== 
　*/
    public override void OnStageMoveed()
    {
        base.OnStageMoveed();
    }




    /* 
	====================================================================================================
	ItemUpScreenボタン関数
	====================================================================================================
	※ステージに配置しているアイテムをタッチすると呼ばれる処理
　==================================================================================================== 
　*/
    public override void ItemUpScreen(ItemBox itembox)
    {
        // The base handling runs first. The three bucket ids are the bucket's stages (holed,
        // repaired, filled), and each maps to its own line; any other item name gets only the base
        // behaviour.
        base.ItemUpScreen(itembox);
        if (itembox.ItemName == "st10_item_bucket1")
        {
            AddToStartStageTextSend("バケツ(穴あき)", 0.02f, false, true, null, null);
        }
        if (itembox.ItemName == "st10_item_bucket2")
        {
            AddToStartStageTextSend("バケツ", 0.02f, false, true, null, null);
        }
        if (itembox.ItemName == "st10_item_bucket3")
        {
            AddToStartStageTextSend("バケツ水", 0.02f, false, true, null, null);
        }
        if (itembox.ItemName == "st10_item_tape")
        {
            AddToStartStageTextSend("ガムテープ", 0.02f, false, true, null, null);
        }
    }



    /* 
	====================================================================================================
	ステージオブジェクトボタン関数
	====================================================================================================
	※ステージに配置しているオブジェクトをタッチすると呼ばれる処理
　==================================================================================================== 
　*/

    public void TapSpadeDoor()
    {
        // The move and hiding the spade light happen on every tap. The start-event line is gated
        // by spadeFlg.
        SpadeRoomMove();
        spadeLight.SetActive(false);
        if (!spadeFlg)
        {
            AddToStartStageTextSend("ステージ開始イベント", 0.02f, false, true, null, null);
            spadeFlg = true;
        }
    }


    public void TapBucket()
    {
        // Gives the holed bucket, opens its close-up and hides the stage object, so the bucket
        // cannot be picked up twice.
        GetItem.OnItemGet("st10_item_bucket1", "ItemBucketSt10",true);
        GetUpScreen.OnUpScreen("ItemBucketSt10",true);
        itemBucket.SetActive(false);
        AddToStartStageTextSend("バケツ(穴あき)", 0.02f, false, true, null, null);
    }

    public void TapClubBook()
    {
        // No text is queued here; the book's line comes when its close-up is tapped, in TapUpBook.
        GetItem.OnItemGet("st10_item_book", "ItemBookCloseSt10", true);
        GetUpScreen.OnUpScreen("ItemBookCloseSt10",true);
        itemBook.SetActive(false);
    }

    public void TapUpBook()
    {
        // Closes and reopens the same panel so it restarts cleanly. The book always reopens on
        // page 1 with pageFlg cleared, which keeps TapUpBookPage's toggle matched to the visible
        // page.
        GetUpScreen.SelectUpScreenClose("ItemBookSt10");
        GetUpScreen.OnUpScreen("ItemBookSt10",true);
        bookPage1.SetActive(true);
        bookPage2.SetActive(false);
        pageFlg = false;
        AddToStartStageTextSend("本", 0.02f, false, true, null, null);
    }

    public void TapUpBookPage()
    {
        // Every tap plays the sound and swaps the two page objects. Example: on open, page 1
        // shows; tap 1 shows page 2, and tap 2 shows page 1 again.
        AudioController.Play("紙をめくる音");
        if (!pageFlg)
        {

            bookPage1.SetActive(false);
            bookPage2.SetActive(true);
            pageFlg = true;

        }
        else
        {
            bookPage1.SetActive(true);
            bookPage2.SetActive(false);
            pageFlg = false;

        }
    }

    public void TapClubShelfLeft()
    {
        // Clearing both flags makes each drawer's desk line play again the first time it is opened
        // after re-entering this view.
        GetUpScreen.OnUpScreen("ClubShelfLeftSt10",true);
        leftTopFlg = false;
        leftUnderFlg = false;
    }

    public void TapTenkey()
    {
        // Same close-then-open pattern as the book, so the keypad panel is reset to the front.
        GetUpScreen.SelectUpScreenClose("TenkeySt10");
        GetUpScreen.OnUpScreen("TenkeySt10",true);
        AddToStartStageTextSend("テンキー", 0.02f, false, true, null, null);
    }


    public void TapTenkey1Button()
    {
        // Each tap hides the current symbol, shows the next one and advances the count. Example
        // from 0: taps give 1, 2, 3, then case 3 shows Heart again and resets to 0. Only 0 to 3
        // ever occur, so the default case does nothing.
        AudioController.Play("テンキー音");
        switch (key1Cnt)
        {
            case 0:
                key1Heart.SetActive(false);
                key1Club.SetActive(true);
                key1Cnt++;
                break;

            case 1:
                key1Club.SetActive(false);
                key1Dia.SetActive(true);
                key1Cnt++;
                break;

            case 2:
                key1Dia.SetActive(false);
                key1Spade.SetActive(true);
                key1Cnt++;
                break;

            case 3:
                key1Spade.SetActive(false);
                key1Heart.SetActive(true);
                key1Cnt = 0;
                break;

            default:
                break;
        }

    }

    public void TapTenkey2Button()
    {
        // Same four-step cycle as wheel 1, using wheel 2's objects and count.
        AudioController.Play("テンキー音");
        switch (key2Cnt)
        {
            case 0:
                key2Heart.SetActive(false);
                key2Club.SetActive(true);
                key2Cnt++;
                break;

            case 1:
                key2Club.SetActive(false);
                key2Dia.SetActive(true);
                key2Cnt++;
                break;

            case 2:
                key2Dia.SetActive(false);
                key2Spade.SetActive(true);
                key2Cnt++;
                break;

            case 3:
                key2Spade.SetActive(false);
                key2Heart.SetActive(true);
                key2Cnt = 0;
                break;

            default:
                break;
        }

    }

    public void TapTenkey3Button()
    {
        // Same four-step cycle as wheel 1, using wheel 3's objects and count.
        AudioController.Play("テンキー音");
        switch (key3Cnt)
        {
            case 0:
                key3Heart.SetActive(false);
                key3Club.SetActive(true);
                key3Cnt++;
                break;

            case 1:
                key3Club.SetActive(false);
                key3Dia.SetActive(true);
                key3Cnt++;
                break;

            case 2:
                key3Dia.SetActive(false);
                key3Spade.SetActive(true);
                key3Cnt++;
                break;

            case 3:
                key3Spade.SetActive(false);
                key3Heart.SetActive(true);
                key3Cnt = 0;
                break;

            default:
                break;
        }

    }

    public void TapTenkey4Button()
    {
        // Same four-step cycle as wheel 1, using wheel 4's objects and count.
        AudioController.Play("テンキー音");
        switch (key4Cnt)
        {
            case 0:
                key4Heart.SetActive(false);
                key4Club.SetActive(true);
                key4Cnt++;
                break;

            case 1:
                key4Club.SetActive(false);
                key4Dia.SetActive(true);
                key4Cnt++;
                break;

            case 2:
                key4Dia.SetActive(false);
                key4Spade.SetActive(true);
                key4Cnt++;
                break;

            case 3:
                key4Spade.SetActive(false);
                key4Heart.SetActive(true);
                key4Cnt = 0;
                break;

            default:
                break;
        }
    }

    public void TapOkButton()
    {
        AudioController.Play("テンキー音");
        // The accepted combination is Club, Heart, Heart, Dia (counts 1, 0, 0, 2). Example: tap
        // wheel 1 once and wheel 4 twice, and leave wheels 2 and 3 untouched or tap them a
        // multiple of four times.
        if (key1Cnt == 1 && key2Cnt == 0 && key3Cnt == 0 && key4Cnt == 2)
        {
            // Reopens the shelf view with the lower drawer already showing. leftUnderFlg is set so
            // no desk line is queued for it. The Session flag is what TapShelfLeftUnder checks
            // before it responds.
            GetUpScreen.SelectUpScreenClose("ClubShelfLeftSt10");
            GetUpScreen.OnUpScreen("ClubShelfLeftSt10",true);
            clubShelf.SetActive(true);
            leftUnderFlg = true;
            leftUnderOpen = true;
            Session.SetBoolean("テンキーOK", true);
        }
        else
        {
            // A wrong code leaves every count as it is, so the player can keep adjusting from the
            // current symbols.
            AddToStartCommonTextSend("テンキー入力間違い", 0.02f, false, true, null, null);

        }
    }

    public void TapTape()
    {
        // Gives the tape, reopens the tape close-up and hides the tape in the drawer, so it cannot
        // be taken twice.
        GetItem.OnItemGet("st10_item_tape", "ItemTapeSt10",true);
        GetUpScreen.SelectUpScreenClose("ItemTapeSt10");
        GetUpScreen.OnUpScreen("ItemTapeSt10",true);
        itemTape.SetActive(false);
        AddToStartStageTextSend("ガムテープ", 0.02f, false, true, null, null);
    }

    public void TapBucketRepare()
    {
        // Depends on the Session boolean keyed by the tape's item id. Without it the tap does
        // nothing and shows no message. With it, the tape and holed bucket are used up and the
        // repaired bucket is given in their place.
        if (Session.GetBoolean("st10_item_tape", false))
        {
            GetItem.ItemUsed("st10_item_tape");
            GetItem.ItemUsed("st10_item_bucket1");
            GetItem.OnItemGet("st10_item_bucket2", "ItemBucketRepareSt10", true);
            GetUpScreen.SelectUpScreenClose("ItemBucketRepareSt10");
            GetUpScreen.OnUpScreen("ItemBucketRepareSt10",true);
            AddToStartStageTextSend("バケツ", 0.02f, false, true, null, null);
        }
    }

    public void TapHeartBath()
    {
        // Only opens the bath close-up; filling happens in TapUpBath.
        GetUpScreen.OnUpScreen("BathWaterSt10", true);
    }

    public void TapUpBath()
    {
        // Needs the repaired bucket. It is swapped for the filled bucket; without it the tap does
        // nothing.
        if (Session.GetBoolean("st10_item_bucket2", false))
        {
            GetItem.ItemUsed("st10_item_bucket2");
            GetItem.OnItemGet("st10_item_bucket3", "ItemBucketWaterSt10", true);
            GetUpScreen.SelectUpScreenClose("ItemBucketWaterSt10");
            GetUpScreen.OnUpScreen("ItemBucketWaterSt10",true);
            AddToStartStageTextSend("バケツ水", 0.02f, false, true, null, null);
        }

    }

    public void TapFire()
    {
        // The filled bucket is used up, the fire fades out through its TweenAlpha, and its
        // collider is switched off. The clear light's collider is switched on so it can be tapped,
        // and the fire flag is recorded in Session. Without the filled bucket, only the fire-ring
        // line is shown.
        if (Session.GetBoolean("st10_item_bucket3", false))
        {
            GetItem.ItemUsed("st10_item_bucket3");
            fire.GetComponent<TweenAlpha>().PlayForward();
            fire.GetComponent<Collider2D>().enabled = false;
            clearLight.GetComponent<Collider2D>().enabled = true;
            Session.SetBoolean("炎とれた",true);
        }
        else
        {
            AddToStartStageTextSend("火の輪",0.02f,false,true,null,null);
        }
    }


    public void TapClearLight()
    {
        // Rechecks the fire flag even though the clear light's collider is only enabled in
        // TapFire. It then opens the clear close-up and starts IStageClear without waiting for it.
        if (Session.GetBoolean("炎とれた",false))
        {
            AudioController.Play("アイテムゲット");
            GetUpScreen.OnUpScreen("ClearLightSt10", true);
            StartCoroutine(IStageClear());
        }
        else
        {
            AddToStartStageTextSend("火の輪", 0.02f, false, true, null, null);
        }
    }

    /* 
	====================================================================================================
	図鑑のボタン関数
	====================================================================================================
	※図鑑をタッチすると呼ばれる処理
　==================================================================================================== 
　*/

    public void TapCollectionItem()
    {
        // Written before anything else, so the collected state is stored even if the player leaves
        // during the line that follows; Init reads this key on the next load.
        PlayerPrefs.SetInt("コレクション_10", 1);
        AudioController.Play("アイテムゲット");
        GetUpScreen.SelectUpScreenClose("CollectionSt10");
        GetUpScreen.OnUpScreen("CollectionSt10",true);
        collectionItem.SetActive(false);
        AddToStartStageTextSend("コレクション", 0.02f, false, true, null, null);
    }

    public void TapShelfRight()
    {
        // As with the left shelf, clearing both flags lets each right drawer's desk line play
        // again after re-entering the view.
        ClubRoomShelfRight();
        rightTopFlg = false;
        rightUnderFlg = false;
    }

    public void TapShelfLeftTop()
    {
        // Each tap toggles the open sprite. The desk line is queued only on the first opening
        // since the flag was last cleared by TapClubShelfLeft.
        if (!leftTopOpen)
        {
            shelfLeftTopOpen.SetActive(true);
            leftTopOpen = true;
            if (!leftTopFlg)
            {
                AddToStartCommonTextSend("机", 0.02f, false, true, null, null);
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
        // Does nothing until the keypad has been solved. After that it toggles the drawer in the
        // same way as the other shelves.
        if (Session.GetBoolean("テンキーOK", false))
        {
            if (!leftUnderOpen)
            {
                clubShelf.SetActive(true);
                leftUnderOpen = true;
                if (!leftUnderFlg)
                {
                    AddToStartCommonTextSend("机", 0.02f, false, true, null, null);
                    leftUnderFlg = true;
                }
            }
            else
            {
                clubShelf.SetActive(false);
                leftUnderOpen = false;
            }
        }
    }

    /// <summary>
    /// Same toggle as the left-top drawer; TapShelfRight clears its flag.
    /// </summary>
    public void TapShelfRightTop()
    {
        if (!rightTopOpen)
        {
            shelfRightTopOpen.SetActive(true);
            rightTopOpen = true;
            if (!rightTopFlg)
            {
                AddToStartCommonTextSend("机", 0.02f, false, true, null, null);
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
    /// Same toggle for the right lower drawer; TapShelfRight clears its flag.
    /// </summary>
    public void TapSheldRightUnder()
    {
        if (!rightUnderOpen)
        {
            shelfRightUnderOpen.SetActive(true);
            rightUnderOpen = true;
            if (!rightUnderFlg)
            {
                AddToStartCommonTextSend("机", 0.02f, false, true, null, null);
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
    /// The dia shelf's flags are never reset in this class, so its desk line plays only once
    /// per session.
    /// </summary>
    public void TapDiaShelfLeft()
    {
        // Same open/close toggle and once-only desk line as the club shelves.
        if (!diaLeftOpen)
        {
            diashelfleftOpen.SetActive(true);
            diaLeftOpen = true;
            if (!dialeftFlg)
            {
                AddToStartCommonTextSend("机", 0.02f, false, true, null, null);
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
                AddToStartCommonTextSend("机", 0.02f, false, true, null, null);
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
                AddToStartCommonTextSend("机", 0.02f, false, true, null, null);
                diarightUnderFlg = true;
            }
        }
        else
        {
            diashelfRightUnderOpen.SetActive(false);
            diarightUnderOpen = false;
        }

    }


    public void TapElephantLeft()
    {
        if (!elephLeftFlg)
        {
            // The left statue's first tap sets flipX true and its next tap sets it back to false.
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
        if(!elephRightFlg)
        {
            // The right statue's mapping is the reverse of the left one: its first tap sets flipX
            // false and the next sets it true.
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
