/*
 * Runs a stage's clear screen: it records the clear, fades in the clear panel, and routes the
 * panel's buttons to scene changes, ads and links. Awake reads fade timings and the clearanima
 * switch from PlayerPrefs, hides the panels, and builds three TweenAlpha components whose finish
 * callbacks chain the sequence, so Awake must run before EventStart plays them. Depending on
 * clearanima, the joint panel appears either when the background fade ends or after OnClear plays
 * the third fade. Scene changes go through ISceneChange, which does nothing while a camera fade is
 * active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ステージのクリア処理のクラス
/// </summary>
public class StageClear : Singleton<StageClear>
{
    #region SerializeField
    [SerializeField]
    private ClearObj clearobj;

    [SerializeField]
    private GameObject bgcoll;

    [SerializeField]
    private List<GameObject> snsicons;

    [SerializeField]
    private GameObject jointobj;

    [SerializeField]
    private StageNumber stagenumber;

    [SerializeField]
    private Comic comic;

    [SerializeField]
    private GameObject notice;
    #endregion

    #region PrivateField
    private bool clearanima;
    private float firstfadetime;
    private float fadetime;
    /// <summary>
    /// Index 0 fades the button and indexes 1 and 2 fade the background; ClearAnimationInit fills
    /// the list in this order.
    /// </summary>
    private List<TweenAlpha> clearfade = new List<TweenAlpha>();
    #endregion

    #region PublicField
    #endregion

    #region Property
    /// <summary>
    /// クリアボタンのアクティブ
    /// </summary>
    public bool IsClearButton
    {
        get
        {
            return clearobj.button.cachedGameObject.activeSelf;
        }
        set
        {
            clearobj.button.cachedGameObject.SetActive(value);
        }
    }

    /// <summary>
    /// 表示されているか
    /// </summary>
    public bool IsActive
    {
        get
        {
            return clearobj.obj.activeSelf;
        }
        set
        {
            clearobj.obj.SetActive(value);
        }
    }

    /// <summary>
    /// ジョイントオブジェクトのアクティブ
    /// </summary>
    public bool IsJointActive
    {
        get
        {
            return jointobj.activeSelf;
        }
        set
        {
            jointobj.SetActive(value);
            // Showing the joint panel hides the clear button and the banner ad; hiding it shows
            // the button again and leaves the banner as it is.
            IsClearButton = !value;
            if(Singleton<AdManager>.Instance != null && value)
            {
                Singleton<AdManager>.Instance.BannerHide();
            }
        }
    }
    #endregion

    #region Method

    private void Awake()
    {
        // Each PlayerPrefs value is "min,max" in seconds, and a random time in that range is
        // picked once per Awake; for example, the default "1,1.5" gives a value from 1 to 1.5. A
        // field that does not parse stays 0.
        string[] times = PlayerPrefs.GetString("fadetime", "1,1.5").Split(',');
        float min = 0f;
        float max = 0f;
        float.TryParse(times[0], out min);
        float.TryParse(times[1], out max);
        fadetime = UnityEngine.Random.Range(min, max);

        times = PlayerPrefs.GetString("firstfadetime", "1,1.5").Split(',');
        min = 0f;
        max = 0f;
        float.TryParse(times[0], out min);
        float.TryParse(times[1], out max);
        firstfadetime = UnityEngine.Random.Range(min, max);

        clearanima = PlayerPrefs.GetString("clearanima", "off") == "on";

        // The setters run only when a panel is active, so an inactive joint panel does not show
        // the clear button from here.
        if (IsActive)
        {
            IsActive = false;
        }
        if (IsJointActive)
        {
            IsJointActive = false;
        }
        ClearAnimationInit();
    }

    #region PublicMethod
    /// <summary>
    /// クリア
    /// </summary>
    public void EventStart(Action action = null)
    {
        // The notice is set only when ads are off; otherwise it keeps whatever state the scene
        // gave it.
        if (!AdManager.IsAd)
        {
            notice.SetActive(PlayerPrefs.GetInt("コレクション追加", 0) == 1);
        }
        Singleton<StageGroup>.Instance.IsObjColl = true;
        int clearstage = SceneMerge.GetActiveSceneID();
        ActTransmission.PostData postdata = new ActTransmission.PostData("clearstage", clearstage);
        StartCoroutine(ActTransmission.DataTransmission.LogToServer(false, postdata));
        AudioController.Play("アイテム選択");
        if (action != null) action.Invoke();

        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.IconHide();
        }
        // Unlocks the next stage and marks this one cleared; for example, active scene ID 5 sets
        // ステージ6_解放 and ステージ5_クリア to 1.
        int activeid = SceneMerge.GetActiveSceneID() + 1;
        string key = PublicMethod.StringBuild("ステージ", activeid, "_解放");
        PlayerPrefs.SetInt(key, 1);

        activeid = SceneMerge.GetActiveSceneID();
        key = PublicMethod.StringBuild("ステージ", activeid, "_クリア");
        PlayerPrefs.SetInt(key, 1);

        stagenumber.SetNumber(activeid);
        IsActive = true;
        bgcoll.SetActive(true);

        //表示
        for (int i = 0; i < 2; i++)
        {
            // Only the button fade and the first background fade start here; the third fade is
            // played by OnClear.
            clearfade[i].enabled = true;
            clearfade[i].PlayForward();
        }
    }
    #endregion

    #region PrivateMethod
    /// <summary>
    /// ボタンとBGのフェードアニメーションを作成、設定
    /// </summary>
    private void ClearAnimationInit()
    {
        //フェードアニメーション作成
        clearfade.Add(clearobj.button.cachedGameObject.AddComponent<TweenAlpha>());
        // Two tweens are added to the same background object. Both stay disabled until played, and
        // each drives the background's alpha in turn.
        for (int i = 0; i < 2; i++)
        {
            clearfade.Add(clearobj.bg.AddComponent<TweenAlpha>());
        }

        //設定
        for (int i = 0; i < clearfade.Count; i++)
        {
            clearfade[i].enabled = false;
        }
        clearobj.bg.GetComponent<UI2DSprite>().alpha = 0f;
        clearobj.button.alpha = 0f;
        // The button cannot be pressed until its fade-in finishes and the callback below
        // re-enables the collider.
        clearobj.button.GetComponent<Collider2D>().enabled = false;
        clearfade[0].from = 0f;
        clearfade[0].to = 1f;
        clearfade[0].duration = firstfadetime;
        clearfade[0].SetOnFinished(() =>
            clearobj.button.GetComponent<Collider2D>().enabled = true
            );

        clearfade[1].from = 0f;
        clearfade[1].to = 0.4f;
        clearfade[1].duration = firstfadetime;

        // With clearanima on, the joint panel appears as soon as the background reaches 0.4 alpha.
        // Otherwise it waits for tween 2, which continues from 0.4 to 1 over fadetime.
        if (clearanima)
        {
            clearfade[1].SetOnFinished(() =>
            {
                IsJointActive = true;
                Session.SetBoolean("クリアボタン", false);
                if (Singleton<AdManager>.Instance != null)
                {
                    Singleton<AdManager>.Instance.RectangleShow("クリア時レクタングル");
                }
            });
        }
        else
        {
            clearfade[2].from = clearfade[1].to;
            clearfade[2].to = 1f;
            clearfade[2].duration = fadetime;
            clearfade[2].SetOnFinished(() =>
            {
                IsJointActive = true;
                Session.SetBoolean("クリアボタン", false);
                if (Singleton<AdManager>.Instance != null)
                {
                    Singleton<AdManager>.Instance.RectangleShow("クリア時レクタングル");
                }
            });
        }
    }
    #endregion

    #region ButtonEvent
    /// <summary>
    /// ホームボタン
    /// </summary>
    public void OnStageSelect()
    {
        // This check runs before hiding the rectangle ad, so the ad stays shown during a fade; the
        // other buttons rely on the check in ISceneChange.
        if (CameraFade.IsActive) return;

        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.RectangleHide();
        }
        StartCoroutine(ISceneChange("StageSelect"));
    }

    public void OnMoreApp()
    {
        if (Singleton<AdManager>.Instance != null)
        {
            AudioController.Play("アイテム選択");
            Singleton<AdManager>.Instance.MoreAppShow();
        }
    }

    public void OnShare()
    {
    }

    public void OnShareClose()
    {
    }

    public void OnReport()
    {
        // Sets AdManager.IsExclusion before leaving the app for the mail client.
        AdManager.IsExclusion = true;
        AudioController.Play("アイテム選択");
        //メールで不具合の問い合わせ
        string mailadr = "support@circus-app.example";
        string[] data = { "android", " ", "1.0.3", " ", "脱出サーカス", "：不具合報告" };
        var sub = PublicMethod.StringBuild(data);
        var Title = PublicMethod.MyEscapeURL(sub);
        // The subject is URL-escaped before it is joined into the mailto link.
        string mailAddress = PublicMethod.StringBuild("mailto:", mailadr, "?subject=", Title);
        Application.OpenURL(mailAddress);
    }

    public void OnClear()
    {
        AudioController.Play("アイテム選択");

        // The sound still plays, but the Session flag blocks repeated presses while the third fade
        // runs; that fade's finish callback clears the flag again.
        if (Session.GetBoolean("クリアボタン", false)) return;

        Session.SetBoolean("クリアボタン", true);
        clearfade[2].enabled = true;
        clearfade[2].PlayForward();
    }

    public void OnHome()
    {
        AudioController.Play("アイテム選択");
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.RectangleHide();
        }
        StartCoroutine(ISceneChange("Title"));
    }

    public void OnRetry()
    {
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.RectangleHide();
        }
        string scenename = SceneMerge.GetActiveSceneName();
        StartCoroutine(ISceneChange(scenename));
    }

    public void OnNext()
    {
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.RectangleHide();
        }
        // Stage 20 goes to the St21_Story scene through FadeManager instead of the next stage
        // scene.
        if (SceneMerge.GetActiveSceneID() == 20)
        {
            Singleton<FadeManager>.Instance.LoadLevel("St21_Story", 1f, 1f);
        }
        else
        {
            NextScene();
        }
    }

    private void NextScene()
    {
        var name = SceneMerge.NextStageSceneName();
        // When NextStageSceneName answers None, the player is sent to Title.
        name = (name == "None") ? "Title" : name;
        StartCoroutine(ISceneChange(name));
    }

    public void OnReview()
    {
        AdManager.IsExclusion = true;
        Application.OpenURL(PlayerPrefs.GetString("reviewurl"));
    }

    public void OnComic()
    {
        AudioController.Play("アイテム選択");
        NextScene();
    }
    #endregion

    #region Coroutine
    /// <summary>
    /// Returns at once while a camera fade is active, so a second button press during a transition
    /// starts no new change. Otherwise it locks the fade and hands the scene name to
    /// CameraFade.Trans with a 0.5 second time.
    /// </summary>
    private IEnumerator ISceneChange(string scenename = "")
    {
        if (CameraFade.IsActive) yield break;

        CameraFade.IsFadeLock = true;
        yield return CameraFade.Trans(0.5f,scenename);
    }
    #endregion
    #endregion

    #region Struct
    [Serializable]
    public struct StageNumber
    {
        public UISprite sprite;

        public UILabel label;

        public UILabel label1;

        public UILabel label2;

        public UILabel label3;

        public void SetNumber(int number)
        {
            // A sprite, when assigned, is named for the number; else the labels show it.
            if (sprite != null)
            {
                sprite.spriteName = number.ToString();
            }
            else
            if (label != null)
            {
                label.text = number.ToString();
                label1.text = number.ToString();
                label2.text = number.ToString();
                label3.text = number.ToString();
            }
        }
    }

    [Serializable]
    public struct ClearObj
    {
        public GameObject obj;

        public GameObject bg;

        public UILabel button;
    }

    [Serializable]
    private struct Comic
    {
        public GameObject body;

        public List<GameObject> pages;
    }
    #endregion
}
