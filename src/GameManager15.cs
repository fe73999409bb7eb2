/*
 * Runs one puzzle stage: Init looks up the stage and up-screen objects it needs, IFade blocks
 * input while the base fade plays, then shows ads and re-enables the toolbar, and the public Tap
 * methods respond to player taps. Progress that must outlast a stage move lives in Session
 * booleans ("大砲動かした", "テンキーOK", "ハートのロック解除"); drawer open states and first-open text flags are
 * plain fields on this instance. The puzzle chain runs like this: the cannon reveals the coin, and
 * the coin turns the first scratch card into the second. The four-key dial opens the diamond
 * shelf, the heart key unlocks the window, and the clear item starts IStageClear.
 */
using UnityEngine;
using System.Collections;

public class GameManager15 : BaseGameManager
{
	//staticの大文字初めはグループ、
	//下の大文字開始はオブジェクトの代入

	//隣の部屋へ移動ゾーンはこのスクリプトに記載しない

    //ステージ15シーン名　　ClubDanceRoom

	//UpScreenGroup.GetUpObject(オブジェクト名)としてあるのは
	//アップ画面の非Active中はオブジェクトが取得できないから


	[SerializeField]
	GameObject tutorial_start;
	/// <summary>
	/// Object references filled in by Init; the Tap methods show or hide them with SetActive.
	/// </summary>
	GameObject clubLight;
	GameObject clubshelfRightTop;
	GameObject itemScratchCard;
	GameObject itemCoin;
	GameObject cardSilverObj;
	GameObject itemHeartKey;
	GameObject heartWindowRock;
	GameObject clearItem;
	/// <summary>
	/// Tween on the stage object "キャノン"; TapCanon plays it forward and never plays it back.
	/// </summary>
	TweenPosition canon;

	/// <summary>
	/// The four dial labels; each one shows tenkeys[tenkeyNCnt] after its key is tapped.
	/// </summary>
	UILabel tenkey1, tenkey2, tenkey3, tenkey4;

	GameObject diaShelfOpen;
	GameObject diashelfRightTopOpen;
	GameObject diashelfRightUnderOpen;
	GameObject collectionItem;

	GameObject shelfLeftTopOpen;
	GameObject shelfLeftUnderOpen;
	GameObject shelfRightTopOpen;
	GameObject shelfRightUnderOpen;

	//象
	GameObject elephantStatueLeft;
	GameObject elephantStatueRight;


	bool shelfFlg;

	

	/// <summary>
	/// Values the dial keys cycle through; a counter of 0, 1 or 2 is the index into this array.
	/// </summary>
	string[] tenkeys = new string[]{
		"大","中","小"
	};

	/// <summary>
	/// Per-key position in tenkeys, kept in 0..2 by the Tap methods; all four start at 0, so the
	/// first tap on a key shows index 1.
	/// </summary>
	int tenkey1Cnt = 0;
	int tenkey2Cnt = 0;
	int tenkey3Cnt = 0;
	int tenkey4Cnt = 0;

	/// <summary>
	/// Current open state of each club drawer; each tap flips it and shows or hides the matching
	/// open sprite.
	/// </summary>
	bool rightTopOpen = false;
	bool rightUnderOpen = false;
	bool leftTopOpen = false;
	bool leftUnderOpen = false;

	/// <summary>
	/// Marks that the "机" text has already been shown for that drawer; TapShelfLeft and
	/// TapShelfRight reset their pair so the text plays again.
	/// </summary>
	bool leftTopFlg = false;
	bool leftUnderFlg = false;
	bool rightTopFlg = false;
	bool rightUnderFlg = false;

	/// <summary>
	/// Diamond shelf state; the left drawer can only toggle once Session "テンキーOK" is set, and
	/// TapOkButton opens it directly.
	/// </summary>
	bool diaLeftOpenFlg = false;
	bool diaLeftOpen = false;
	bool diarightTopOpen = false;
	bool diarightUnderOpen = false;

	bool dialeftFlg = false;
	bool diarightTopFlg = false;
	bool diarightUnderFlg = false;

	bool elephLeftFlg = false;
	bool elephRightFlg = false;

	/// <summary>
	/// Lets the base Cache run from the inspector context menu.
	/// </summary>
	[ContextMenu("Cache")]
	void Cache()
	{
		base.Cache();
	}

    /// <summary>
    /// Stage setup coroutine; it sets the location first and then resolves every cached object by
    /// name before the first frame.
    /// </summary>
    protected override IEnumerator Init()
	{
		/// Initializeの注意事項:
		///   コルーチンを使って良いのはこのメソッドのみ。

		/// Cacheの注意事項:
		///   Init内でCacheを使って良いのは初期配置場所のみ
		///   イベント中に移動する場所へGetStageGroupかGetUpスクリーンを追加してはいけません。
		///   またGetStageGroupのセットも行ってはいけません。
		/// 移動場所の名前は正しく表示させてください。　ex) "図書館", "廊下"


		//GetStageGroup.GetStageObject(ステージグループのオブジェクト名);　として取得
		GetStageGroup.SetLocation("エントランス"); //ナビゲーション表示が遅くならないように、どのグループよりも初めに移動場所を表示
		/// ステージグループ removeしたオブジェクトや物等はnullが返りますので、
		/// removeした場合はremoveしたファイル内に移動場所を入れて下さい

		GetStageGroup.ActiveStage("白い扉");
		// A name missing from the group would leave this null, and the later SetActive calls
		// depend on it.
		clubLight  = StageGroup.GetStageObject("クラブ光");
        //UpScreenGroup内に非Active中のオブジェクトがあるとそれらだけ取得できない、
		//アップ画面はあらかじめ取得している
		clubshelfRightTop  = UpScreenGroup.GetUpObject("ClubShelfOpenTopRightSt15");
        itemScratchCard  = UpScreenGroup.GetUpObject("MemoSt15");
        itemCoin  = StageGroup.GetStageObject("コインSt15");
        cardSilverObj  = UpScreenGroup.GetUpObject("ItemScratchSilverSt15");
        itemHeartKey  = UpScreenGroup.GetUpObject("HeartKeySt15");
        heartWindowRock  = StageGroup.GetStageObject("ハートキーSt15");
        clearItem  = UpScreenGroup.GetUpObject("ClearLightSt15");
        
        // GetComponent is chained directly, so each dial object must carry a UILabel.
        tenkey1 = UpScreenGroup.GetUpObject("Tenkey1Label").GetComponent<UILabel>();
        tenkey2 = UpScreenGroup.GetUpObject("Tenkey2Label").GetComponent<UILabel>();
        tenkey3 = UpScreenGroup.GetUpObject("Tenkey3Label").GetComponent<UILabel>();
        tenkey4 = UpScreenGroup.GetUpObject("Tenkey4Label").GetComponent<UILabel>();
        
        canon  = StageGroup.GetStageObject("キャノン").GetComponent<TweenPosition>();

		diaShelfOpen = UpScreenGroup.GetUpObject("DiaShelfLeftOpenSt15");
		diashelfRightTopOpen  = UpScreenGroup.GetUpObject("DiaShelfRightTopOpenSt15");
		diashelfRightUnderOpen  = UpScreenGroup.GetUpObject("DiaShelfRightUnderOpenSt15");
		collectionItem  = UpScreenGroup.GetUpObject("CollectionSt15");

		shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
		shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
		shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
		shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRightSt15");

		elephantStatueLeft = StageGroup.GetStageObject("象の像左");
		elephantStatueRight = StageGroup.GetStageObject("象の像右");

        // HasKey only checks that the key exists; TapCollectionItem writes it, so once collected
        // the item stays hidden across later launches.
        if (!PlayerPrefs.HasKey("コレクション_15"))
        {
            collectionItem.SetActive(true);
        }
        
        // Yields one frame so Init completes as a coroutine.
        yield return null;
	}


	protected override IEnumerator IFade()
    {
        //ボトムツールバー表示オブジェクトなどを非表示にする
        GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);

        //全てのオブジェクトをフェードインでの動作が終わるまでフェードイン中のオブジェクトをタップできなくする
        GetStageGroup.IsObjColl = true;
        // Waits for the base fade to finish before showing banners and handing control back to the
        // player.
        yield return StartCoroutine(base.IFade());
       	//AdmobShowとAppLovinShowを編集するとき以外は削除しないでください ーーーーー
      	if (Singleton<AdManager>.Instance != null)
       	 	Singleton<AdManager>.Instance.BannerShow("上段バナー");
        if (Singleton<AdManager>.Instance != null)
        	Singleton<AdManager>.Instance.BannerShow("下段バナー");
        //ーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーー
        
        //AdmobShowとAppLovinShowを編集するとき以外は削除しないでください ーーーーー
        if (Singleton<AdManager>.Instance != null)
            Singleton<AdManager>.Instance.IconHide();
        //ーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーーー
        
        yield return StartCoroutine(IEventStrat());
    }
    /// <summary>
    /// Undoes what IFade did at its start: shows the bottom toolbar and lets objects take taps
    /// again.
    /// </summary>
    IEnumerator IEventStrat()
	{
		GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = false;
		yield return null;
	}

	

	/// <summary>
	/// Runs after TapClearItem; it waits for the clear text to finish before locking the UI.
	/// </summary>
	IEnumerator IStageClear()
	{
		yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f, true, true));
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);

		// Turning off both close buttons keeps the player on the clear sequence once it starts.
		GetTextWindow.IsCloseButtonActive = false;
		GetUpScreen.IsCloseButton = false;
		GetStageClear.EventStart();
	}
	//ーーーーー

	protected override void SetText()
	{
	}
	//ーーーーー

	public override void OnStageMoveed()
	{
		// (強制移動されて) ステージが移動したら呼ばれるメソッド
		// BaseGameManager::Move() で sceneChanged = true したとき.

		base.OnStageMoveed();
	}

	//以降、assetsStageItemText > ItemText内に記載したアイテムのみ取得される、取得可能
	public override void ItemUpScreen(ItemBox itembox)
	{
		// Base handling runs first; after that, the matching item name queues its description
		// text.
		base.ItemUpScreen(itembox);

        if (itembox.ItemName == "st15_item_scratchcard1")
		{
			AddToStartStageTextSend("スクラッチカード", 0.02f, false, true);
		}

        if (itembox.ItemName == "st15_item_scratchcard2")
		{
			AddToStartStageTextSend("スクラッチ2", 0.02f, false, true);
		}

		if (itembox.ItemName == "st15_item_coin")
		{
			AddToStartStageTextSend("コイン", 0.02f, false, true);
		}

		if (itembox.ItemName == "st12_item_key")
		{
			AddToStartStageTextSend("ハートの鍵", 0.02f, false, true);
		}
	}

	//クラブの部屋へ
	public void TapClubRoom()
	{

	// Moves to the club room and turns off the club light object.
	ClubRoomMove();
	clubLight.SetActive(false);
	}

	//スクラッチカードをGet
	public void TapScratchSeat()
	{
		// Adds the first scratch card and shows its up screen, then hides the pickup object so it
		// can't be taken twice.
		GetItem.OnItemGet("st15_item_scratchcard1", "ItemScratchCardSt15");

		GetUpScreen.SelectUpScreenClose("ItemScratchCardSt15");
		GetUpScreen.OnUpScreen("ItemScratchCardSt15");
		
		itemScratchCard.SetActive(false);
		AddToStartStageTextSend("スクラッチカード", 0.02f, false, true);
	
	}

	public void TapCanon()
	{
		// The Session flag makes the cannon move and the coin reveal happen only once, even after
		// a stage move.
		if (!Session.GetBoolean("大砲動かした"))
		{
			canon.PlayForward();
			itemCoin.SetActive(true);
			Session.SetBoolean("大砲動かした", true);
		}
	}

	//コインGet
	public void TapCoin()
	{
		GetItem.OnItemGet("st15_item_coin", "ItemCoinSt15");

		// Shows the coin up screen, then hides the stage coin so it can't be picked up again.
		GetUpScreen.OnUpScreen("ItemCoinSt15");

		itemCoin.SetActive(false);

		AddToStartStageTextSend("コイン", 0.02f, false, true);
	}
	//コイン使用
	public void TapCoinScratch()
	{
		// Does nothing unless the Session flag named after the coin is set; with it, the coin and
		// the first card are used up.
		if (Session.GetBoolean("st15_item_coin"))
		{
			AudioController.Play("st15st19削る音消す音");

			GetItem.ItemUsed("st15_item_coin");

			GetItem.ItemUsed("st15_item_scratchcard1");

			// The second card goes under the same up-screen name as the first, so re-opening that
			// screen shows the scratched card with the silver layer hidden.
			GetItem.OnItemGet("st15_item_scratchcard2", "ItemScratchCardSt15");
			cardSilverObj.SetActive(false);
			GetUpScreen.SelectUpScreenClose("ItemScratchCardSt15");
			GetUpScreen.OnUpScreen("ItemScratchCardSt15");


			AddToStartStageTextSend("スクラッチ2", 0.02f, false, true);
		}
	}

	public void TapDiaDeskShelf()
	{
		GetUpScreen.OnUpScreen("DiaShelfLeftCloseSt15");
	}

	//テンキー表示
	public void TapTenKey()
	{
		// Closes and then reopens the dial screen and plays the dial text.
		GetUpScreen.SelectUpScreenClose("TenkeySt15");
		GetUpScreen.OnUpScreen("TenkeySt15");

		AddToStartStageTextSend("テンキー", 0.02f, false, true);
	}

	public void Tap1Key()
	{

		AudioController.Play("テンキー音");
		// Wraps the counter from 2 back to 0; e.g. taps from 0 give 1, 2, 0, 1. The other three
		// keys use the same cycle.
		if (tenkey1Cnt < 2)
		{
			tenkey1Cnt++;
			tenkey1.text = tenkeys[tenkey1Cnt];
		}
		else if (tenkey1Cnt == 2)
		{
			tenkey1Cnt = 0;
			tenkey1.text = tenkeys[tenkey1Cnt];
		}
	}
	public void Tap2kKey()
	{
		AudioController.Play("テンキー音");
		if (tenkey2Cnt < 2)
		{
			tenkey2Cnt++;
			tenkey2.text = tenkeys[tenkey2Cnt];
		}
		else if (tenkey2Cnt == 2)
		{
			tenkey2Cnt = 0;
			tenkey2.text = tenkeys[tenkey2Cnt];
		}
	}
	public void Tap3kKey()
	{
		AudioController.Play("テンキー音");
		if (tenkey3Cnt < 2)
		{
			tenkey3Cnt++;
			tenkey3.text = tenkeys[tenkey3Cnt];
		}
		else if (tenkey3Cnt == 2)
		{
			tenkey3Cnt = 0;
			tenkey3.text = tenkeys[tenkey3Cnt];
		}
	}
	public void Tap4kKey()
	{
		AudioController.Play("テンキー音");
		if (tenkey4Cnt < 2)
		{
			tenkey4Cnt++;
			tenkey4.text = tenkeys[tenkey4Cnt];
		}
		else if (tenkey4Cnt == 2)
		{
			tenkey4Cnt = 0;
			tenkey4.text = tenkeys[tenkey4Cnt];
		}
	}


	public void TapOkButton()
	{
		AudioController.Play("テンキー音");

		// The accepted code is indices 2, 1, 1, 0, i.e. tenkeys values "小","中","中","大" on keys 1
		// to 4; any other mix plays the error text.
		if (tenkey1Cnt == 2 && tenkey2Cnt == 1 && tenkey3Cnt == 1 && tenkey4Cnt == 0)
		{
			GetUpScreen.SelectUpScreenClose("DiaShelfLeftCloseSt15");
			GetUpScreen.OnUpScreen("DiaShelfLeftCloseSt15");
			// Opens the left diamond drawer right away and marks its first text as shown, so
			// TapDiaShelfLeft's next tap closes it without the "机" text.
			diaShelfOpen.SetActive(true);
			diaLeftOpen = true;
			dialeftFlg = true;
			//シングルトンにテンキーのセーブ（ステージ移動後もセーブデータ維持のため）
			Session.SetBoolean("テンキーOK", true);
		}
		else
		{
			AddToStartCommonTextSend("テンキー入力間違い", 0.02f, false, true);
		}
	}

	public void HeartKey()
	{
		// Picks up the heart key under the item name "st12_item_key", which ItemUpScreen and
		// TapHeartRock both match.
		GetItem.OnItemGet("st12_item_key", "ItemKeySt12");
		GetUpScreen.SelectUpScreenClose("ItemKeySt12");
		GetUpScreen.OnUpScreen("ItemKeySt12");

		itemHeartKey.SetActive(false);
		AddToStartStageTextSend("ハートの鍵", 0.02f, false, true);
	}
	public void TapHeartRock()
	{
		// Once "ハートのロック解除" is set, taps do nothing; before that, the key is used if the Session
		// flag for "st12_item_key" is set, and otherwise the "窓の鍵" hint plays.
		if (!Session.GetBoolean("ハートのロック解除"))
		{
			if (Session.GetBoolean("st12_item_key"))
			{
				AudioController.Play("鍵を開ける音");
				GetItem.ItemUsed("st12_item_key");
				heartWindowRock.SetActive(false);
				Session.SetBoolean("ハートのロック解除", true);
			}
			else
			{

				AddToStartStageTextSend("窓の鍵", 0.02f, false, true);
			}
		}
	}
	public void TapHeartWindow()
	{
		// The window up screen opens only after the lock has been released.
		if (Session.GetBoolean("ハートのロック解除")){
		GetUpScreen.SelectUpScreenClose("HeartWindowCloseSt15");
		GetUpScreen.OnUpScreen("HeartWindowCloseSt15");
		}
	}
	public void TapHeartWindowOpen()
	{
		GetUpScreen.OnUpScreen("HeartWindowOpenSt15");
	}
	public void TapClearItem()
	{
        AudioController.Play("アイテムゲット");
		GetUpScreen.SelectUpScreenClose("ClearLightSt10");
		GetUpScreen.OnUpScreen("ClearLightSt10");
		// Plays the get sound and shows the up screen, then starts the stage-clear coroutine.
		StartCoroutine(IStageClear());
	}

	public void TapDiaDeskShelfRight()
	{
		GetUpScreen.OnUpScreen("DiaShelfRightSt15");
	}

	public void TapCollectionItem()
	{
		//コレクションGET 後にPrefに保存したらactive消す
		PlayerPrefs.SetInt("コレクション_15", 1);
        // The Pref is written before the sound and screen play, so the collection counts even if
        // the stage is left right after.
        AudioController.Play("アイテムゲット");
		GetUpScreen.SelectUpScreenClose("CollectionSt15");
		GetUpScreen.OnUpScreen("CollectionSt15");

		collectionItem.SetActive(false);
		AddToStartStageTextSend("コレクション", 0.02f, false, true);
	}

	/// <summary>
	/// Clears both left first-open flags so the "机" text shows again on the next drawer open; the
	/// open states are kept.
	/// </summary>
	public void TapShelfLeft()
	{
		ClubRoomShelfLeft();
		leftTopFlg = false;
		leftUnderFlg = false;
	}

	/// <summary>
	/// Shows the right shelf up screen and clears both right first-open flags the same way.
	/// </summary>
	public void TapShelfRight()
	{
		GetUpScreen.OnUpScreen("ClubShelfRightSt15");
		rightTopFlg = false;
		rightUnderFlg = false;
	}

	public void TapDiaShelf()
	{
		GetUpScreen.OnUpScreen("DiaShelfSt15");

        AddToStartCommonTextSend("オブジェクトアップ時", 0.02f, false, true);
	}

	public void TapShelfLeftTop()
	{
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
			clubshelfRightTop.SetActive(true);
			rightTopOpen = true;

			if (!rightTopFlg)
			{
				AddToStartCommonTextSend("机", 0.02f, false, true);
				rightTopFlg = true;
			}
		}
		else
		{
			clubshelfRightTop.SetActive(false);
			rightTopOpen = false;
		}
	}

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

	/// <summary>
	/// Without Session "テンキーOK" the tap does nothing, so the drawer stays shut until the dial code
	/// is accepted.
	/// </summary>
	public void TapDiaShelfLeft()
	{
		if (Session.GetBoolean("テンキーOK"))
		{
			if (!diaLeftOpen)
			{
				diaShelfOpen.SetActive(true);
				diaLeftOpen = true;

				if (!dialeftFlg)
				{
					AddToStartCommonTextSend("机", 0.02f, false, true);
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
		if (!diarightTopOpen)
		{
			diashelfRightTopOpen.SetActive(true);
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

	/// <summary>
	/// Each tap flips the left statue's sprite and toggles elephLeftFlg; the first tap sets flipX
	/// to true.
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
	/// Toggles elephRightFlg on each tap; the first tap sets flipX to false and the next sets it to
	/// true.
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
