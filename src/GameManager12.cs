/*
 * Runs one puzzle stage. Init looks up scene and close-up objects by name and hides the key and
 * the three needles. IFade locks the bottom toolbar and sets IsObjColl true during the fade, shows
 * the banner ads, and then IEventStrat unlocks both. Scene tap handlers move the puzzle forward
 * through Session boolean flags: the key opens the window, the needle found at the left statue is
 * attached to the clock, and three buttons turn the three needles. NeedleAnimaEnd runs after each
 * needle animation, checks the needle counts, and either unlocks the buttons again or shows the
 * clear light that starts IStageClear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager12 : BaseGameManager
{
	[SerializeField] GameObject tutorial_start;

	/// <summary>
	/// All of these are assigned by name in Init, so the tap handlers rely on Init having run
	/// first.
	/// </summary>
	GameObject
		heartKey,
		clubLight,
		heartRock,
		elephantStatue,
		itemMemo,
		itemNeedle,
		clearLight,
		diaNeedle,
		heartNeedle,
		spadeNeedle,
		heartButton,
		spadeButton,
		diaButton,
		clockSt12,
		clockonneedleSt12,
		shelfLeftTopOpen,
		shelfLeftUnderOpen,
		shelfRightTopOpen,
		shelfRightUnderOpen,
		diashelfleftOpen,
		diashelfRightTopOpen,
		diashelfRightUnderOpen,
		elephantStatueRight;

	/// <summary>
	/// Each counter records how many steps its needle has turned, wrapping within 0 to 11.
	/// NeedleAnimaEnd compares the three counters with the target combination.
	/// </summary>
	int
		diaCnt,
		heartCnt,
		spadeCnt;

	/// <summary>
	/// The *Open fields record whether a drawer currently shows its open sprite. The *Flg fields
	/// record whether the drawer's first-open text has been sent. elephFlg and elephRightFlg hold
	/// each statue's flip state. These fields live only in memory, unlike the Session flags.
	/// </summary>
	bool
		elephFlg,
		leftTopOpen,
		leftUnderOpen,
		rightTopOpen,
		rightUnderOpen,
		leftTopFlg,
		leftUnderFlg,
		rightTopFlg,
		rightUnderFlg,
		diaLeftOpenFlg,
		diaLeftOpen,
		diarightTopOpen,
		diarightUnderOpen,
		dialeftFlg,
		diarightTopFlg,
		diarightUnderFlg,
		elephRightFlg;

	/// <summary>
	/// ContextMenu lets this be run from the component's inspector menu in the editor. It only
	/// forwards to the base Cache.
	/// </summary>
	[ContextMenu("Cache")]
	void Cache()
	{
		base.Cache();
	}

	/// <summary>
	/// Sets the starting location and active stage, then fetches every object by name. It registers
	/// NeedleAnimaEnd on each needle's AddEventDelegate, so any needle finishing its animation
	/// re-evaluates the puzzle.
	/// </summary>
	protected override IEnumerator Init()
	{
		GetStageGroup.SetLocation("エントランス");
		GetStageGroup.ActiveStage("白い扉");

		heartKey = StageGroup.GetStageObject("St12鍵");
		clubLight = StageGroup.GetStageObject("クラブ光");
		heartRock = StageGroup.GetStageObject("窓鍵St12");
		elephantStatue = StageGroup.GetStageObject("象の像左");
		itemMemo = StageGroup.GetStageObject("St12メモ");
		itemNeedle = StageGroup.GetStageObject("時計の針St12");
		clearLight = UpScreenGroup.GetUpObject("ClearLightSt12");
		diaNeedle = UpScreenGroup.GetUpObject("WatchDiaNeedleSt12Rotation");
		diaNeedle.GetComponent<AddEventDelegate>().AddEvent(NeedleAnimaEnd);
		heartNeedle = UpScreenGroup.GetUpObject("WatchHeartNeedleSt12Rotation");
		heartNeedle.GetComponent<AddEventDelegate>().AddEvent(NeedleAnimaEnd);
		spadeNeedle = UpScreenGroup.GetUpObject("WatchSpadeNeedleSt12Rotation");
		spadeNeedle.GetComponent<AddEventDelegate>().AddEvent(NeedleAnimaEnd);
		spadeButton = UpScreenGroup.GetUpObject("SpadeButtonSt12");
		heartButton = UpScreenGroup.GetUpObject("HeartButtonSt12");
		diaButton = UpScreenGroup.GetUpObject("DiaButtonSt12");
		clockSt12 = UpScreenGroup.GetUpObject("HeartWindowOpenClock");
		clockonneedleSt12 = UpScreenGroup.GetUpObject("HeartWindowOpenClockNeedle");
		shelfLeftTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopLeft");
		shelfLeftUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderLeft");
		shelfRightTopOpen = UpScreenGroup.GetUpObject("ClubShelfOpenTopRight");
		shelfRightUnderOpen = UpScreenGroup.GetUpObject("ClubShelfOpenUnderRight");
		diashelfleftOpen = UpScreenGroup.GetUpObject("DiaShelfLeftOpen");
		diashelfRightTopOpen = UpScreenGroup.GetUpObject("DiaShelfRightTopOpen");
		diashelfRightUnderOpen = UpScreenGroup.GetUpObject("DiaShelfRightUnderOpen");
		elephantStatueRight = StageGroup.GetStageObject("象の像右");
		// The needles stay hidden until TapUpClock attaches them, and the key stays hidden until
		// the cushion is tapped.
		diaNeedle.SetActive(false);
		heartNeedle.SetActive(false);
		spadeNeedle.SetActive(false);
		heartKey.SetActive(false);

		yield return null;
	}

	/// <summary>
	/// The bottom toolbar is disabled and IsObjColl set true before the base fade. Control is
	/// handed back through IEventStrat only after the fade and the ad calls finish.
	/// </summary>
	protected override IEnumerator IFade()
	{
		GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
		GetStageGroup.IsObjColl = true;

		yield return StartCoroutine( base.IFade() );
		// Instance can be null when no AdManager exists; in that case both blocks skip the ad
		// calls.
		if (Singleton<AdManager>.Instance != null)
		{
			Singleton<AdManager>.Instance.BannerShow("上段バナー");
			Singleton<AdManager>.Instance.BannerShow("下段バナー");
		}
		if (Singleton<AdManager>.Instance != null)
		{
			Singleton<AdManager>.Instance.IconHide();
		}
		yield return StartCoroutine( IEventStrat() );
	}

	/// <summary>
	/// Reverses the two settings made at the start of IFade.
	/// </summary>
	IEnumerator IEventStrat()
	{
		GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
		GetStageGroup.IsObjColl = false;

		yield return null;
	}

	/// <summary>
	/// Waits for the clear text to finish sending. It then hides the toolbar and disables the close
	/// buttons of the text window and the close-up before starting the clear event.
	/// </summary>
	IEnumerator IStageClear()
	{
		yield return StartCoroutine(GetStageTextSend("ステージクリア", 0.02f));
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
	/// After the base behaviour, sends a matching text for each of the three stage items. Any other
	/// item name gets only the base behaviour.
	/// </summary>
	public override void ItemUpScreen(ItemBox itembox)
	{
		base.ItemUpScreen(itembox);
		if (itembox.ItemName == "st12_item_key")
		{
			AddToStartStageTextSend("鍵", 0.02f );
		}

		if (itembox.ItemName == "st12_item_memo")
		{
			AddToStartStageTextSend("メモ", 0.02f );
		}

		if (itembox.ItemName == "st12_item_clock_needle")
		{
			AddToStartStageTextSend("時計の針", 0.02f );
		}
	}

	public void TapClubRoom()
	{
		ClubRoomMove();
		clubLight.SetActive(false);
	}

	/// <summary>
	/// The key reappears on every cushion tap until TapHeartKey sets the "鍵ゲット" flag.
	/// </summary>
	public void TapClubCussionLeft()
	{
		ClubRoomCushionLeft();
		if (!Session.GetBoolean("鍵ゲット"))
		{
			heartKey.SetActive(true);
		}
	}

	public void TapHeartKey()
	{
		GetItem.OnItemGet("st12_item_key", "ItemKeySt12");
		GetUpScreen.SelectUpScreenClose("ItemKeySt12");
		GetUpScreen.OnUpScreen("ItemKeySt12");
		heartKey.SetActive(false);
		// This flag stops TapClubCussionLeft from showing the key again.
		Session.SetBoolean("鍵ゲット", true);
		AddToStartStageTextSend("鍵", 0.02f );
	}
	/// <summary>
	/// Has three outcomes. If "鍵開けた" is set, it opens the window close-up with text. Otherwise, if
	/// the Session flag named after the key item is true, it consumes the key, hides the lock
	/// object and sets "鍵開けた". If neither flag is set, nothing happens. The unlocking tap does not
	/// open the close-up; a later tap does.
	/// </summary>
	public void TapHeartWindow()
	{
		if (Session.GetBoolean("鍵開けた"))
		{
			GetUpScreen.SelectUpScreenClose("HeartWindowCloseSt12");
			GetUpScreen.OnUpScreen("HeartWindowCloseSt12");
			AddToStartCommonTextSend("窓アップ画面", 0.02f );
		}
		else if (Session.GetBoolean("st12_item_key"))
		{
			AudioController.Play("鍵を開ける音");
			GetItem.ItemUsed(new string[] { "st12_item_key" });
			heartRock.SetActive(false);
			Session.SetBoolean("鍵開けた", true);
		}
	}

	public void TapHeartWindowOpen()
	{
		GetUpScreen.SelectUpScreenClose("HeartWindowOpenSt12");
		GetUpScreen.OnUpScreen("HeartWindowOpenSt12");
	}

	public void TapMemo()
	{
		GetItem.OnItemGet("st12_item_memo", "ItemMemoSt12");
		GetUpScreen.OnUpScreen("ItemMemoSt12");
		itemMemo.SetActive(false);
		AddToStartStageTextSend("メモ", 0.02f );
	}

	/// <summary>
	/// The first tap flips the statue and reveals the needle if it has not been taken yet. While
	/// the statue is flipped, a tap flips it back only after "針ゲット" is set; before that, taps do
	/// nothing.
	/// </summary>
	public void TapElephant()
	{
		if (!elephFlg)
		{
			elephantStatue.GetComponent<SpriteRenderer>().flipX = true;
			elephFlg = true;
			if (!Session.GetBoolean("針ゲット"))
			{
				itemNeedle.SetActive(true);
			}
		}
		else if (elephFlg && Session.GetBoolean("針ゲット"))
		{
			elephantStatue.GetComponent<SpriteRenderer>().flipX = false;
			elephFlg = false;
		}
	}

	public void TapItemNeedle()
	{
		GetItem.OnItemGet("st12_item_clock_needle", "ItemNeedleSt12");
		GetUpScreen.OnUpScreen("ItemNeedleSt12");
		itemNeedle.SetActive(false);
		// Lets TapElephant flip the statue back and stops it from revealing the needle again.
		Session.SetBoolean("針ゲット", true);
		AddToStartStageTextSend("時計の針", 0.02f );
	}

	public void TapClock()
	{
		GetUpScreen.OnUpScreen("WatchSt12");
		if (!Session.GetBoolean("針セット"))
		{
			AddToStartStageTextSend("時計", 0.02f );
		}
		else
		{
			AddToStartStageTextSend("時計針つけた", 0.02f );
		}
	}

	/// <summary>
	/// Does anything only when the needle item's Session flag is true. It swaps the clock sprite
	/// for the version with a needle, shows all three needles and sets "針セット", which every needle
	/// button checks.
	/// </summary>
	public void TapUpClock()
	{
		if (Session.GetBoolean("st12_item_clock_needle"))
		{
			GetItem.ItemUsed(new string[] { "st12_item_clock_needle" });
			diaNeedle.SetActive(true);
			heartNeedle.SetActive(true);
			spadeNeedle.SetActive(true);
			clockSt12.SetActive(false);
			clockonneedleSt12.SetActive(true);
			Session.SetBoolean("針セット", true);
			AddToStartStageTextSend("時計針つけた", 0.02f );
		}
	}

	public void DiaNeedle()
	{
		// The button stays disabled until NeedleAnimaEnd runs, so taps cannot stack while an
		// animation plays.
		if (Session.GetBoolean("針セット"))
		{
			diaButton.GetComponent<Collider2D>().enabled = false;
			// The counter picks the animator state, then advances. For example, at 0 it plays "1"
			// and becomes 1; at 11 it plays "12" and wraps to 0, so the counter equals the last
			// state played, modulo 12.
			switch (diaCnt)
			{
				case 0:
					diaNeedle.GetComponent<Animator>().Play("1");
					diaCnt++;
					break;
				case 1:
					diaNeedle.GetComponent<Animator>().Play("2");
					diaCnt++;
					break;
				case 2:
					diaNeedle.GetComponent<Animator>().Play("3");
					diaCnt++;
					break;
				case 3:
					diaNeedle.GetComponent<Animator>().Play("4");
					diaCnt++;
					break;
				case 4:
					diaNeedle.GetComponent<Animator>().Play("5");
					diaCnt++;
					break;
				case 5:
					diaNeedle.GetComponent<Animator>().Play("6");
					diaCnt++;
					break;
				case 6:
					diaNeedle.GetComponent<Animator>().Play("7");
					diaCnt++;
					break;
				case 7:
					diaNeedle.GetComponent<Animator>().Play("8");
					diaCnt++;
					break;
				case 8:
					diaNeedle.GetComponent<Animator>().Play("9");
					diaCnt++;
					break;
				case 9:
					diaNeedle.GetComponent<Animator>().Play("10");
					diaCnt++;
					break;
				case 10:
					diaNeedle.GetComponent<Animator>().Play("11");
					diaCnt++;
					break;
				case 11:
					diaNeedle.GetComponent<Animator>().Play("12");
					diaCnt = 0;
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// Uses the same pattern as DiaNeedle, driven by heartCnt. Before "針セット" is set, a tap does
	/// nothing and the button stays enabled.
	/// </summary>
	public void HeartNeedle()
	{
		if (Session.GetBoolean("針セット"))
		{
			heartButton.GetComponent<Collider2D>().enabled = false;
			switch (heartCnt)
			{
				case 0:
					heartNeedle.GetComponent<Animator>().Play("1");
					heartCnt++;
					break;
				case 1:
					heartNeedle.GetComponent<Animator>().Play("2");
					heartCnt++;
					break;
				case 2:
					heartNeedle.GetComponent<Animator>().Play("3");
					heartCnt++;
					break;
				case 3:
					heartNeedle.GetComponent<Animator>().Play("4");
					heartCnt++;
					break;
				case 4:
					heartNeedle.GetComponent<Animator>().Play("5");
					heartCnt++;
					break;
				case 5:
					heartNeedle.GetComponent<Animator>().Play("6");
					heartCnt++;
					break;
				case 6:
					heartNeedle.GetComponent<Animator>().Play("7");
					heartCnt++;
					break;
				case 7:
					heartNeedle.GetComponent<Animator>().Play("8");
					heartCnt++;
					break;
				case 8:
					heartNeedle.GetComponent<Animator>().Play("9");
					heartCnt++;
					break;
				case 9:
					heartNeedle.GetComponent<Animator>().Play("10");
					heartCnt++;
					break;
				case 10:
					heartNeedle.GetComponent<Animator>().Play("11");
					heartCnt++;
					break;
				case 11:
					heartNeedle.GetComponent<Animator>().Play("12");
					heartCnt = 0;
					break;
				default:
					break;
			}
		}
	}

	public void SpadeNeedle()
	{
		// Disabled until NeedleAnimaEnd runs.
		if (Session.GetBoolean("針セット"))
		{
			// Unlike the other two buttons, this one sends the "時計の針なし" text when the needles are
			// not attached yet.
			spadeButton.GetComponent<Collider2D>().enabled = false;
			switch (spadeCnt)
			{
				case 0:
					spadeNeedle.GetComponent<Animator>().Play("1");
					spadeCnt++;
					break;
				case 1:
					spadeNeedle.GetComponent<Animator>().Play("2");
					spadeCnt++;
					break;
				case 2:
					spadeNeedle.GetComponent<Animator>().Play("3");
					spadeCnt++;
					break;
				case 3:
					spadeNeedle.GetComponent<Animator>().Play("4");
					spadeCnt++;
					break;
				case 4:
					spadeNeedle.GetComponent<Animator>().Play("5");
					spadeCnt++;
					break;
				case 5:
					spadeNeedle.GetComponent<Animator>().Play("6");
					spadeCnt++;
					break;
				case 6:
					spadeNeedle.GetComponent<Animator>().Play("7");
					spadeCnt++;
					break;
				case 7:
					spadeNeedle.GetComponent<Animator>().Play("8");
					spadeCnt++;
					break;
				case 8:
					spadeNeedle.GetComponent<Animator>().Play("9");
					spadeCnt++;
					break;
				case 9:
					spadeNeedle.GetComponent<Animator>().Play("10");
					spadeCnt++;
					break;
				case 10:
					spadeNeedle.GetComponent<Animator>().Play("11");
					spadeCnt++;
					break;
				case 11:
					spadeNeedle.GetComponent<Animator>().Play("12");
					spadeCnt = 0;
					break;
				default:
					break;
			}
		}
		else
		{
			AddToStartStageTextSend("時計の針なし", 0.02f );
		}
	}

	/// <summary>
	/// Called when any needle finishes animating. It is also the only place the buttons are
	/// re-enabled after a tap disabled one. The target is reached after 11 dia steps, 9 heart steps
	/// and 3 spade steps (counted modulo 12), for example dia at state "11", heart at "9" and spade
	/// at "3".
	/// </summary>
	public void NeedleAnimaEnd()
	{
		if (diaCnt == 11 && heartCnt == 9 && spadeCnt == 3)
		{
			// On a match, all three buttons stay disabled and the clear light fades in through
			// TweenAlpha.
			diaButton.GetComponent<Collider2D>().enabled = false;
			heartButton.GetComponent<Collider2D>().enabled = false;
			spadeButton.GetComponent<Collider2D>().enabled = false;
			clearLight.SetActive(true);
			clearLight.GetComponent<TweenAlpha>().PlayForward();
		}
		else
		{
			// Otherwise all three buttons are re-enabled, not only the one that was tapped.
			diaButton.GetComponent<Collider2D>().enabled = true;
			heartButton.GetComponent<Collider2D>().enabled = true;
			spadeButton.GetComponent<Collider2D>().enabled = true;
		}
	}

	/// <summary>
	/// Plays the item sound, opens the clear close-up and starts the IStageClear sequence.
	/// </summary>
	public void TapClearLight()
	{
		AudioController.Play("アイテムゲット");
		GetUpScreen.OnUpScreen("ClearItemSt1");
		StartCoroutine(IStageClear());
	}

	/// <summary>
	/// Resets the first-open text flags, so the "机" text shows again the next time each drawer
	/// opens. The leftTopOpen and leftUnderOpen flags are kept, so a drawer left open is still
	/// treated as open and the next tap closes it.
	/// </summary>
	public void TapShelfLeft()
	{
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

	/// <summary>
	/// Toggles the drawer between open and closed. The text is sent only on the first opening since
	/// the last TapShelfLeft.
	/// </summary>
	public void TapShelfLeftTop()
	{
		if (!leftTopOpen)
		{
			shelfLeftTopOpen.SetActive(true);
			leftTopOpen = true;
			if (!leftTopFlg)
			{
				AddToStartCommonTextSend("机", 0.02f );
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
				AddToStartCommonTextSend("机", 0.02f );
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
	/// Works the same way, with its first-open flag reset by TapShelfRight.
	/// </summary>
	public void TapShelfRightTop()
	{
		if (!rightTopOpen)
		{
			shelfRightTopOpen.SetActive(true);
			rightTopOpen = true;
			if (!rightTopFlg)
			{
				AddToStartCommonTextSend("机", 0.02f );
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
		if (!rightUnderOpen)
		{
			shelfRightUnderOpen.SetActive(true);
			rightUnderOpen = true;
			if (!rightUnderFlg)
			{
				AddToStartCommonTextSend("机", 0.02f );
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
	/// The dia shelf flags are never reset in this class, so the 机 text shows once per drawer.
	/// </summary>
	public void TapDiaShelfLeft()
	{
		if (!diaLeftOpen)
		{
			diashelfleftOpen.SetActive(true);
			diaLeftOpen = true;
			if (!dialeftFlg)
			{
				AddToStartCommonTextSend("机", 0.02f );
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
	/// Uses the same toggle and once-only text as TapDiaShelfLeft, with its own pair of flags.
	/// </summary>
	public void TapDiaShelfRightTop()
	{
		if (!diarightTopOpen)
		{
			diashelfRightTopOpen.SetActive(true);
			diarightTopOpen = true;
			if (!diarightTopFlg)
			{
				AddToStartCommonTextSend("机", 0.02f );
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
				AddToStartCommonTextSend("机", 0.02f );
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
	/// Alternates between writing flipX false and true on each tap. Unlike the left statue, it
	/// checks no Session flag and reveals nothing.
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
