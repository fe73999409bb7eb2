/*
 * Runs one escape-room stage. Init looks up the scene and overlay objects by name and stores them
 * in fields. IFade runs the fade-in, the banner ads and the opening text. The public Tap methods
 * are called from scene objects and handle each puzzle step. Progress is kept in two places:
 * instance fields hold the dial counters and the drawer and statue toggles, and Session booleans
 * hold state that later taps read back, such as the window-lock flag that TapOkButton sets and
 * TapWindowOpen checks.
 */
using UnityEngine;

/// <summary>
/// ゲームマネージャー
/// Init()抽象メソッドは5フレーム待つためのものと　画像等を事前に登録しておきメモリー上に存在させておき　素早く表示させるためのもの
/// Start()メソッドは決まった演出などを作る
/// </summary>
public class GameManager18 : BaseGameManager
{
    //以下ゲーム固有の変数===========================

    [SerializeField]
    private GameObject tutorial_start;

    /// <summary>
    /// Init fills these object and label references by name, so the Tap handlers below can only use
    /// them after Init has run.
    /// </summary>
    private GameObject clubLight;
    private GameObject heartCussionBefore;
    private GameObject heartCussionAfter;
    private GameObject itemKnife;
    private UILabel tenkey1Label;
    private UILabel tenkey2Label;
    private UILabel tenkey3Label;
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
    /// Each counter is an index into the tenkey array and stays between 0 and 8. TapOkButton
    /// compares the three counters, not the label text.
    /// </summary>
    private int tenkey1 = 0;
    private int tenkey2 = 0;
    private int tenkey3 = 0;
    /// <summary>
    /// These record whether each club-shelf drawer overlay is shown. They are kept when the shelf
    /// view is reopened.
    /// </summary>
    private bool leftTopOpen = false;
    private bool leftUnderOpen = false;
    private bool rightTopOpen = false;
    private bool rightUnderOpen = false;
   
    /// <summary>
    /// These record whether the "机" text has played for a drawer since its shelf view was last
    /// opened. TapShelfLeft and TapShelfRight clear them.
    /// </summary>
    private bool leftTopFlg = false;
    private bool leftUnderFlg = false;
    private bool rightTopFlg = false;
    private bool rightUnderFlg = false;

    private bool diaLeftOpenFlg = false;
    private bool diaLeftOpen = false;
    private bool diarightTopOpen = false;
    private bool diarightUnderOpen = false;

    /// <summary>
    /// Nothing in this class clears these, so each diamond drawer's "机" text plays once for the
    /// life of this manager.
    /// </summary>
    private bool dialeftFlg = false;
    private bool diarightTopFlg = false;
    private bool diarightUnderFlg = false;

    /// <summary>
    /// Each statue's tap parity: false before the first tap and after every even number of taps.
    /// </summary>
    private bool elephLeftFlg = false;
    private bool elephRightFlg = false;
    /// <summary>
    /// There are nine glyphs, one for each dial position from 0 to 8.
    /// </summary>
    string[] tenkey = { "う", "ん", "か", "ま", "ぴ", "ぞ", "あ", "く", "し" };

    //以上ゲーム固有の変数============================

    /// <summary>
    /// ゲーム固有のオブジェクトを取得
    /// </summary>
    [ContextMenu("Cache")]
    private void Cache()
    {
        // Adds no objects of its own beyond the base cache. The ContextMenu attribute lets it be
        // run from the component's menu in the editor.
        base.Cache();
    }

    /// <summary>
    /// 初期化処理は以下メソッドで行う　5フレーム処理が止まるのはロード中に行いたい処理を実行するため
    /// ゲーム内固有の追加イベント処理もココで行う
    /// </summary>
    protected override System.Collections.IEnumerator Init()
    {
        //エントランス表示
        GetStageGroup.SetLocation("エントランス");
        GetStageGroup.ActiveStage("白い扉");

        // Scene objects are found by name through StageGroup, and overlay objects through
        // UpScreenGroup, so renaming one in the scene means changing the string here too.
        clubLight = StageGroup.GetStageObject("クラブ光");
        heartCussionBefore = StageGroup.GetStageObject("クッション切れ目St18");
        heartCussionAfter = StageGroup.GetStageObject("クッション切れSt18");
        itemKnife = UpScreenGroup.GetUpObject("ItemKnifeSt18");
        tenkey1Label = UpScreenGroup.GetUpObject("Tenkey1Label").GetComponent<UILabel>();
        tenkey2Label = UpScreenGroup.GetUpObject("Tenkey2Label").GetComponent<UILabel>();
        tenkey3Label = UpScreenGroup.GetUpObject("Tenkey3Label").GetComponent<UILabel>();
        clearLight = StageGroup.GetStageObject("クリア光St18");

        shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
        shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
        shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
        shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");
        diashelfleftOpen = UpScreenGroup.GetUpObject("DiaShelfLeftOpen");
        diashelfRightTopOpen = UpScreenGroup.GetUpObject("DiaShelfRightTopOpen");
        diashelfRightUnderOpen = UpScreenGroup.GetUpObject("DiaShelfRightUnderOpen");
        elephantStatueLeft = StageGroup.GetStageObject("象の像左");
        elephantStatueRight = StageGroup.GetStageObject("象の像右");

        // This single yield ends the coroutine once every lookup is done.
        yield return null;
    }

    /// <summary>
    /// フェードイン処理はここに書かなくてもフェードアウト後に StartMessageSendが呼ばれスタートテキストをオーバーライドすれば
    /// スタートテキストの始めと終わりにイベントを実行するのでオーバーライドしなくても良い
    /// </summary>
    protected override System.Collections.IEnumerator IFade()
    {
        // The bottom toolbar is hidden and IsObjColl set to true before the fade. IEventStrat
        // reverses both only after the start text finishes, so the toolbar stays unavailable
        // during the intro.
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = true;
        //フェードイン
        yield return StartCoroutine(base.IFade());

        // The ad singleton may be missing, so every ad call is guarded by a null check.
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.BannerShow("上段バナー");
            Singleton<AdManager>.Instance.BannerShow("下段バナー");
        }

        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.IconHide();
        }

        //ここにイベントを追加
        yield return StartCoroutine(IEventStrat());
    }

    /// <summary>
    /// ステージ開始イベント
    /// </summary>
    private System.Collections.IEnumerator IEventStrat()
    {
        //ステージ開始テキスト表示
        yield return StartCoroutine(GetStageTextSend("ステージ開始イベント", 0.02f, true, true));
        // Undoes the two settings made at the top of IFade, once the opening text is done.
        GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = false;
        yield return null;
    }

    /// <summary>
    /// クリア処理
    /// </summary>
    private System.Collections.IEnumerator IStageClear()
    {
        //クリアテキスト表示
        yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f, true, true));
        // Runs after the clear text. It hides the toolbar and turns off both close buttons so the
        // player cannot back out, then starts the stage-clear event.
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
        GetTextWindow.IsCloseButtonActive = false;
        GetUpScreen.IsCloseButton = false;
        //次のステージへ
        GetStageClear.EventStart();
    }

    /// <summary>
    /// 動的テキストの更新も各ゲーム固有なので、作るときは上記ステージ開始テキスト処理OnEnableなどで更新を行う。
    /// 動的テキストが存在しない場合は作らなくても良い
    /// シーンのステージテキストサンド変数に効果を代入すると『DynamicText』のテキストを自動で書き換えてくれる。
    /// </summary>
    protected override void SetText()
    {
    }

    /// <summary>
    /// ステージが移動したときに呼ばれるメソッド ベースメソッドを実行すると、ゲームオーバー時のカウントをリセット
    /// 各ゲーム別の処理はbase.で以下メソッドを実行する
    /// </summary>
    public override void OnStageMoveed()
    {
        base.OnStageMoveed();
    }

    /// <summary>
    /// 各ゲーム別でアイテム取ったときの処理や、アイテム会話をマネージャーに処理させたいときなどに使用
    /// base.ItemUpScreen(itembox);は必ず呼ぶ
    /// </summary>
    /// <param name="itembox"></param>
    public override void ItemUpScreen(ItemBox itembox)
    {
        base.ItemUpScreen(itembox);

        //アイテムStorageのitemNameを判定して個別の処理はココに書く

        if (itembox.ItemName == "st7_item_knife")
        {
            // Adds a knife-specific line on top of the base item handling when that item's box is
            // shown.
            AddToStartStageTextSend("ナイフ", 0.02f);
        }
    }

    public void TapClubRoom()
    {
        // Moves to the club room and turns the club light off, so it is no longer active after the
        // first entry.
        ClubRoomMove();
        clubLight.SetActive(false);
    }

    public void TapPoster()
    {
        GetUpScreen.OnUpScreen("PosterSt18", true);
        AddToStartStageTextSend("ポスター", 0.02f);
    }

    public void TapUpPoster()
    {
        GetUpScreen.OnUpScreen("PosterBackSt18", true);
        AddToStartStageTextSend("ポスター裏", 0.02f);
    }

    /// <summary>
    /// テンキー　タップ
    /// </summary>
    public void TapTenkey()
    {
        // Opens the dial overlay. The three TapUpTenkey handlers then step the dial positions.
        GetUpScreen.OnUpScreen("TenkeySt18", true);
        AddToStartStageTextSend("テンキー", 0.02f);
    }

    public void TapUpTenkey1()
    {
        AudioController.Play("テンキー音");
        // Steps forward and wraps around. For example, 7 becomes 8 and shows "し", and a tap at 8
        // goes back to 0 and shows "う". The label is always set from the array, so it matches the
        // counter after each tap.
        if (tenkey1 < 8)
        {
            tenkey1++;
            tenkey1Label.text = tenkey[tenkey1];
        }
        else
        {
            tenkey1 = 0;
            tenkey1Label.text = tenkey[tenkey1];
        }
    }
    /// <summary>
    /// Same cycle as the first dial, over the second counter and label.
    /// </summary>
    public void TapUpTenkey2()
    {
        AudioController.Play("テンキー音");
        if (tenkey2 < 8)
        {
            tenkey2++;
            tenkey2Label.text = tenkey[tenkey2];
        }
        else
        {
            tenkey2 = 0;
            tenkey2Label.text = tenkey[tenkey2];
        }

    }
    /// <summary>
    /// Same cycle as the first dial, over the third counter and label.
    /// </summary>
    public void TapUpTenkey3()
    {
        AudioController.Play("テンキー音");
        if (tenkey3 < 8)
        {
            tenkey3++;
            tenkey3Label.text = tenkey[tenkey3];
        }
        else
        {
            tenkey3 = 0;
            tenkey3Label.text = tenkey[tenkey3];
        }
    }
    public void TapOkButton()
    {
        AudioController.Play("テンキー音");
        // The right code is indexes 4, 1 and 7, which the labels show as "ぴ", "ん" and "く". From 0,
        // the first dial needs four taps to reach 4. A wrong guess leaves the counters where they
        // are.
        if (tenkey1 == 4 && tenkey2 == 1 && tenkey3 == 7)
        {
            // Stored in Session so that TapWindowOpen can check it later.
            Session.SetBoolean("窓鍵開いた", true);
            GetUpScreen.OnUpScreenClose();
            AddToStartStageTextSend("テンキー正解", 0.02f);
        }
        else
        {
            AddToStartCommonTextSend("テンキー入力間違い", 0.02f);
        }
    }

    public void TapHeartWindow()
    {
        // Closes the named up screen first and then opens it again.
        GetUpScreen.SelectUpScreenClose("HeartWindowCloseSt18");
        GetUpScreen.OnUpScreen("HeartWindowCloseSt18", true);
    }

    /// <summary>
    /// 窓タップ
    /// </summary>
    public void TapWindowOpen()
    {
        // The window opens only after the right dial code has set the session flag. Until then,
        // only the lock text plays.
        if (Session.GetBoolean("窓鍵開いた"))
        {
            //窓オープン
            GetUpScreen.OnUpScreen("HeartWindowOpenSt18", true);
        }
        else
        {
            AddToStartStageTextSend("窓鍵", 0.02f);
        }
    }

    /// <summary>
    /// ナイフ　タップ
    /// </summary>
    public void TapKnife()
    {
        //アイテムゲット側で、アイテムシートを更新
        GetItem.OnItemGet("st7_item_knife", "ItemKnifeSt7", true);
        //現在アイテムアウトされているのを閉じて
        GetUpScreen.SelectUpScreenClose("ItemKnifeSt7");
        GetUpScreen.OnUpScreen("ItemKnifeSt7", true);
        // Hides the knife on the overlay so it cannot be picked up again.
        itemKnife.SetActive(false);
        AddToStartStageTextSend("ナイフ", 0.02f);
    }

    public void TapCussion()
    {
        // Checks a Session boolean named after the knife item. Without it, only the hint text
        // plays.
        if (Session.GetBoolean("st7_item_knife"))
        {
            AudioController.Play("st18クッション切る");
            // Uses up the knife, then swaps the cushion sprites to the cut version.
            GetItem.ItemUsed("st7_item_knife");
            heartCussionBefore.SetActive(false);
            heartCussionAfter.SetActive(true);
            // The light is made active before its alpha tween starts, because components on an
            // inactive object do not update.
            clearLight.SetActive(true);
            clearLight.GetComponent<TweenAlpha>().PlayForward();
        }
        else
        {
            AddToStartStageTextSend("クッション", 0.02f);
        }
    }

    public void TapClearLight()
    {
        AudioController.Play("アイテムゲット");
        GetUpScreen.OnUpScreen("ClearLightSt10", true);
        // Started without waiting on it, so this method returns while the clear text and the
        // hand-off run on their own.
        StartCoroutine(IStageClear());
    }

    public void TapShelfLeft()
    {
        // Clearing the drawer text flags makes the "机" text play again on the next opening after
        // the shelf view is reopened. Drawers already open stay open.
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

    public void TapShelfLeftTop()
    {
        
            // Toggles the drawer overlay on each tap. The text plays only on the first opening
            // since the flag was cleared.
            if (!leftTopOpen)
            {
                shelfLeftTopOpen.SetActive(true);
                leftTopOpen = true;
                if (!leftTopFlg)
                {
                    AddToStartCommonTextSend("机", 0.02f);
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
        // Same toggle as the top-left drawer, using its own open and text flags.
        if (!leftUnderOpen)
        {
            shelfLeftUnderOpen.SetActive(true);
            leftUnderOpen = true;
            if (!leftUnderFlg)
            {
                AddToStartCommonTextSend("机", 0.02f);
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
        // Same toggle as the top-left drawer, for the top-right drawer.
        if (!rightTopOpen)
        {
            shelfRightTopOpen.SetActive(true);
            rightTopOpen = true;
            if (!rightTopFlg)
            {
                AddToStartCommonTextSend("机", 0.02f);
                rightTopFlg = true;
            }
        }
        else
        {
            shelfRightTopOpen.SetActive(false);
            rightTopOpen = false;
        }
    }

    public void TapSheldRightUnder()
    {
        // Same toggle as the top-left drawer, for the bottom-right drawer.
        if (!rightUnderOpen)
        {
            shelfRightUnderOpen.SetActive(true);
            rightUnderOpen = true;
            if (!rightUnderFlg)
            {
                AddToStartCommonTextSend("机", 0.02f);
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
        // Same toggle pattern, but this text flag is never cleared here.
        if (!diaLeftOpen)
        {
            diashelfleftOpen.SetActive(true);
            diaLeftOpen = true;
            if (!dialeftFlg)
            {
                AddToStartCommonTextSend("机", 0.02f);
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
        // Same toggle pattern as the left diamond drawer.
        if (!diarightTopOpen)
        {
            diashelfRightTopOpen.SetActive(true);
            diarightTopOpen = true;
            if (!diarightTopFlg)
            {
                AddToStartCommonTextSend("机", 0.02f);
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
        // Same toggle pattern as the left diamond drawer.
        if (!diarightUnderOpen)
        {
            diashelfRightUnderOpen.SetActive(true);
            diarightUnderOpen = true;
            if (!diarightUnderFlg)
            {
                AddToStartCommonTextSend("机", 0.02f);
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
        // Odd-numbered taps mirror the left statue and even-numbered taps restore it.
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
        // The right statue runs the opposite way: the first tap sets flipX to false and the second
        // sets it to true. The flag follows tap parity, not flipX.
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

    //ゲーム独自の処理はここまでに書く
}
