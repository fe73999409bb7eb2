/*
 * Runs the first stage, which has a tutorial. Init sets the location to the entrance and caches
 * the stage and close-up objects the tap handlers use. IFade hides the bottom toolbar and sets the
 * stage's IsObjColl during the base fade, then shows ad banners and the tutorial start panel.
 * TutorialTap and TutorialFinish lead to IEventStrat, which restores the toolbar and clears
 * IsObjColl. Tapping the heart door, the sofa and then the light item leads to IStageClear.
 */
using UnityEngine;
using System;
using System.Collections;


public class GameManager01 : BaseGameManager
{  
    [SerializeField]
    private GameObject tutorial_start;
    [SerializeField]
    private GameObject tutorial_page;

    private GameObject entranceHeartLight;
    //エントランスアイテム
    private GameObject clearItemSt1;
    private GameObject clearLightSt1;
    private bool tutorialFlg = false;
    /// <summary>
    /// Set on the first EntranceHeartDoor call, so the start-event text is queued only once per
    /// manager instance.
    /// </summary>
    private bool heartMove = false;

    [ContextMenu("Cache")]
    private new void Cache()
    {
        base.Cache();
    }

    protected override IEnumerator Init()
    {
        GetStageGroup.SetLocation("エントランス");
        GetStageGroup.ActiveStage("白い扉");
        
        entranceHeartLight = StageGroup.GetStageObject("ハート光");

        clearItemSt1 = UpScreenGroup.GetUpObject("ClearItem");
        clearLightSt1 = StageGroup.GetStageObject("St1アイテム光");
        
        yield return null;
    }

    protected override IEnumerator IFade()
    {
        GetUI.GetToolBar.IsToolBarInActive( ToolBar.Type.Bottom );
        // Stays true until IEventStrat sets it back to false after the tutorial.
        GetStageGroup.IsObjColl = true;
        yield return base.StartCoroutine( base.IFade() );
        // アドマネージャの生成が遅延されているので、Initではなくここで
        if (AdManager.Instance != null)
        {
            AdManager.Instance.BannerShow("上段バナー");
            AdManager.Instance.BannerShow("下段バナー");
        }
        if (AdManager.Instance != null)
        {
            AdManager.Instance.IconHide();
        }
        // Only shown after the base fade and the ad calls, so the tutorial appears over a faded-in
        // scene.
        tutorial_start.SetActive(true);
    }

    private IEnumerator IEventStrat()
    {
        GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
        GetStageGroup.IsObjColl = false;
        yield return null;
    }
    
    private IEnumerator IStageClear()
    {
        // Waits for the clear text to finish sending before locking both close buttons and
        // starting the clear event.
        yield return StartCoroutine( GetStageTextSend("ステージクリア", 0.02f, true, true) );
        this.GetTextWindow.IsCloseButtonActive = false;
        this.GetUpScreen.IsCloseButton = false;
		this.GetStageClear.EventStart();
    }

    public void TutorialTap()
    {
        tutorial_start.SetActive(false);
        tutorial_page.SetActive(true);
    }
    public override void TutorialFinish()
    {
        StartCoroutine(IEventStrat());
    }

    protected override void SetText()
    {
    }

    public override void OnStageMoveed()
    {
		base.OnStageMoveed();
    }

    public void EntranceHeartDoor()
    {
        HeartRoomMove();
        entranceHeartLight.SetActive(false);

        //状態保持時に解禁の度に生成しないようにフラグを立てて生成
        if (!heartMove)
        {
           // The last two flags are passed as false, true here, while IStageClear passes true,
           // true.
           AddToStartStageTextSend("ステージ開始イベント", 0.02f, false, true);
            
            heartMove = true;
        }
    }

    public void HeartRoomSofa()
    {
        GetUpScreen.OnUpScreen("HeartUnderBed");
        clearLightSt1.SetActive(false);
    }

    public void getSt1Light()
    {
        AudioController.Play("アイテムゲット");
        clearItemSt1.SetActive(false);
        // Hides every other open close-up and drops it from the stack, then opens ClearItemSt1 on
        // top.
        GetUpScreen.SelectUpScreenClose("ClearItemSt1");
        GetUpScreen.OnUpScreen("ClearItemSt1");
        //ステージクリア　光をゲットしたら終了。現在は1ステージのため。
        StartCoroutine(IStageClear());
    }
}
