/*
 * Runs one escape-game scene as a singleton MonoBehaviour. Start gathers child components and
 * other singletons, registers the shared room events with CommonMethod, then runs the subclass
 * hooks Init and IFade before it releases the camera fade lock. Text is played by TextWindow
 * coroutines kept in textsend by tag, and each AddToStart call stops all stored coroutines before
 * it starts its own. Up-screen taps can record a tag in uptext, and OnUpScreenClose replays that
 * text when the screen closes. Room moves go through StageGroup location and stage tags, and small
 * puzzle states live in Session booleans, which OnDestroy clears.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using EscapeSystem;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Subclasses override the virtual hooks (Init, IFade, SetText, the move switches, the item and
/// up-screen callbacks). They reach shared objects through the Get properties, which stay null
/// until Start has assigned them.
/// </summary>
public class BaseGameManager : Singleton<BaseGameManager>
{
    /* 誰でも触っていい変数 */
    /// <summary>
    /// ゲーム中のポーズ
    /// </summary>
    public bool IsPause
    {
        get;
        // In this class only OnApplicationPause changes this value, but the protected setter lets
        // subclasses set it too.
        protected set;
    }

    /// <summary>
    /// 変数
    /// </summary>
    public Variable variable
    {
        get;
        // GameInit fills this during Start from a child Variable component, so it is null before
        // then and stays null if no such child exists.
        private set;
    }
    /// <summary>
    /// ゲーム毎の共通メソッド
    /// </summary>
    protected CommonMethod commonMethod
    {
        // GameInit fills this from a child CommonMethod component during Start, before the
        // subclass Init runs.
        get;
        private set;
    }

    /*----------------------基本的に自分の外で触る変数----------------------*/

    /// <summary>
    /// UI操作
    /// </summary>
    public UIManager GetUI
    {
        get;
        private set;
    }

    /// <summary>
    /// テキストウィンドウ
    /// </summary>
    public TextWindow GetTextWindow
    {
        get;
        private set;
    }

    /// <summary>
    /// 共通セリフデータ
    /// </summary>
    public TextData GetCommonText
    {
        get;
        private set;
    }

    /// <summary>
    /// ステージセリフデータ
    /// </summary>
    public TextData GetStageText
    {
        get;
        private set;
    }

    /// <summary>
    /// フェード
    /// </summary>
    public FadeManager GetFade
    {
        get;
        private set;
    }
    /// <summary>
    /// 詳細画面のアイテム操作
    /// </summary>
    public ItemManager GetItem
    {
        get;
        private set;
    }

    /// <summary>
    /// ステージグループ
    /// </summary>
    public StageGroup GetStageGroup
    {
        get;
        private set;
    }

    /// <summary>
    /// アップ画面簡易制御
    /// </summary>
    public UpScreenGroup GetUpScreen
    {
        get;
        private set;
    }
    /// <summary>
    /// ステージクリア
    /// </summary>
    public StageClear GetStageClear
    {
        get;
        private set;
    }

    /*----------------------基本的にprotectedな変数----------------------*/
    protected InputEventTrigger input;
    protected BackGroundEffect bgeffect;
    protected StageFade stagefade;

    /// <summary>
    /// テキストを表示するためのメソッドを格納
    /// タグ、文字表示コルーチン
    /// </summary>
    protected Dictionary<string, IEnumerator> textsend = new Dictionary<string, IEnumerator>();
    /// <summary>
    /// Maps an up-screen key ("Up" plus an object name) to the text tag that is replayed when that
    /// screen closes. Common tags carry a "_common" suffix so the replay knows which text data to
    /// search.
    /// </summary>
    protected Dictionary<string, string> uptext = new Dictionary<string, string>();

    /*-------------------------------------------------------------------*/

    protected virtual void Awake()
    {
        // This runs in Awake, so settings are loaded before Start reads GameDataExtension.Data for
        // the common and stage text.
        GameDataExtension.LoadSetting();
    }

    /// <summary>
    /// ゲーム中の初期化
    /// </summary>
    IEnumerator Start()
    {
        // GetComponentInChildren also searches this object and all its children, so
        // InputEventTrigger, StageFade and BackGroundEffect must sit under the manager. If
        // BackGroundEffect is missing, the SetPoint call below throws.
        input = transform.GetComponentInChildren<InputEventTrigger>();
        stagefade = transform.GetComponentInChildren<StageFade>();
        bgeffect = transform.GetComponentInChildren<BackGroundEffect>();
        GetUI = Singleton<UIManager>.Instance;
        GetTextWindow = Singleton<TextWindow>.Instance;
        GetItem = Singleton<ItemManager>.Instance;
        GetCommonText = GameDataExtension.Data.CommonText;
        GetStageText = GameDataExtension.Data.StageText;
        GetFade = Singleton<FadeManager>.Instance;
        GetStageGroup = Singleton<StageGroup>.Instance;
        // IsObjColl is set true here. IMoveStage sets it back to false after a transition fade,
        // but only when no end action is given.
        GetStageGroup.IsObjColl = true;
        // The background effect is pointed at the first group's background sprite, so GroupList
        // needs at least one entry when the scene starts.
        bgeffect.SetPoint(GetStageGroup.GroupList[0].BackGroundSprite);
        GetUpScreen = Singleton<UpScreenGroup>.Instance;
        GetStageClear = Singleton<StageClear>.Instance;

        // SetText and GameInit both run before the subclass Init. An Init override can therefore
        // rely on variable, commonMethod and the registered events.
        SetText();
        GameInit();

        // Each stage waits for the one before it. Init finishes before the UI is set up, and IFade
        // finishes before the fade lock is released below.
        yield return StartCoroutine(Init());
        GetUI.Init();
        // The scene's bird is set going in the room that Init made active.
        BlueBird bird = FindObjectOfType<BlueBird>();
        if (bird != null) bird.Init();
        yield return StartCoroutine(IFade());
        // The lock is released again after IFade, so even an IFade override that never touches
        // CameraFade leaves the lock off. Start then waits until CameraFade no longer reports
        // itself active.
        CameraFade.IsFadeLock = false;
        yield return new WaitWhile(() => CameraFade.IsActive);
    }

    /// <summary>
    /// 固有初期化
    /// </summary>
    protected virtual IEnumerator Init()
    {
        // The default waits one frame and does nothing else. Overrides hold scene-specific setup
        // that needs the fields filled earlier in Start.
        yield return null;
    }

    /// <summary>
    /// 固有フェード
    /// </summary>
    protected virtual IEnumerator IFade()
    {
        // The default only unlocks CameraFade and waits while it is active. Start repeats the same
        // two steps after this returns.
        CameraFade.IsFadeLock = false;
        yield return new WaitWhile(() => CameraFade.IsActive);
    }

    /// <summary>
    /// テキスト設定
    /// </summary>
    protected virtual void SetText()
    {

    }

    /// <summary>
    /// 対象のゲームオブジェクトをActiveにする
    /// </summary>
    public void ObjActive(GameObject obj)
    {
        obj.SetActive(true);
    }

    /// <summary>
    /// 対象のゲームオブジェクトをFalseにする
    /// </summary>
    public void ObjInActive(GameObject obj)
    {
        obj.SetActive(false);
    }

    /* 削除したいデータ */
    protected virtual void OnDestroy()
    {
        // Session is wiped first and the opening flag is set afterwards, so the wipe cannot remove
        // that flag. After that, every stored text coroutine is stopped.
        Session.AllDelete();
        Session.SetBoolean("オープニング", true);
        AllStopSendMethod();
    }

    protected virtual void OnApplicationPause(bool pauseStatus)
    {
        // IsPause follows the application pause state, and a repeated event with no change does
        // nothing. The full-screen ad is shown only on a resume that follows a recorded pause, and
        // only when an AdManager instance exists.
        if (pauseStatus)
        {
            if (!IsPause)
                IsPause = true;
        }
        else
        {
            if (IsPause)
            {
                IsPause = false;
                if(Singleton<AdManager>.Instance != null)
                {
                    Singleton<AdManager>.Instance.FullScreenAdShow();
                }
            }
        }
    }

    /// <summary>
    /// オブジェクトのTransform、SpriteRender、TweenPosition、TweenColorを一つの構造体で管理可能
    /// </summary>
    [Serializable]
    protected struct TweenObj
    {
        public Transform transform;
        public SpriteRenderer render;
        public TweenPosition pos;
        public TweenColor color;
    }

    /// <summary>
    /// オブジェクトを再取得します（TweenObj）
    /// </summary>
    protected TweenObj GetTweenObj(GameObject obj)
    {
        // A new group is built from obj on each call. The render, pos and color fields are null
        // when obj lacks that component.
        return new TweenObj() 
        { 
            transform = obj.transform,
            render = obj.GetComponent<SpriteRenderer>(),
            pos = obj.GetComponent<TweenPosition>(),
            color = obj.GetComponent<TweenColor>()
        };
    }

    /* 文字送り */
    /// <summary>
    /// ゲーム文字送り（List）
    /// </summary>
    /// <param name="data">取得するList</param>
    /// <param name="sendtime">次の文字を送る待機時間</param>
    /// <param name="isend_uicoll">ゲーム終了後のUI表示</param>
    /// <param name="is_closebutton">閉じるボタンの表示</param>
    protected IEnumerator GetStageTextSend(List<TextData.Data.Content.Line> data, float sendtime = 0.02f, 
        bool isend_uicoll = false, bool is_closebutton = true, Func<IEnumerator> startmetod = null, Func<IEnumerator> endmetod = null, bool isCloseWaitInputable = false)
    {
        // The List overloads for stage and common text both hand the lines straight to
        // TextWindow.TextSend. They differ only in which string overload looks the lines up before
        // calling them.
        return GetTextWindow.TextSend(data, sendtime, isend_uicoll, is_closebutton, startmetod, endmetod, isCloseWaitInputable);
    }

    /// <summary>
    /// ゲーム文字送り（Text）
    /// </summary>
    /// <param name="texttag">取得するText</param>
    /// <param name="sendtime">次の文字を送る待機時間</param>
    /// <param name="isend_uicoll">ゲーム終了後のUI表示</param>
    /// <param name="is_closebutton">閉じるボタンの表示</param>
    protected IEnumerator GetStageTextSend(string texttag, float sendtime = 0.02f, 
        bool isend_uicoll = false, bool is_closebutton = true, Func<IEnumerator> startmetod = null, Func<IEnumerator> endmetod = null, bool isCloseWaitInputable = false)
    {
        // Looks up the lines by tag in the stage text data, then passes them to the List overload
        // above.
        List<TextData.Data.Content.Line> data = GetStageText.GetText(texttag);
        return GetStageTextSend(data, sendtime, isend_uicoll, is_closebutton, startmetod, endmetod, isCloseWaitInputable);
    }

    /// <summary>
    /// 共通文字送り（List）
    /// </summary>
    /// <param name="data">取得するList</param>
    /// <param name="sendtime">次の文字を送る待機時間</param>
    /// <param name="isend_uicoll">ゲーム終了後のUI表示</param>
    /// <param name="is_closebutton">閉じるボタンの表示</param>
    protected IEnumerator GetCommonTextSend(List<TextData.Data.Content.Line> data, float sendtime = 0.02f, 
        bool isend_uicoll = false, bool is_closebutton = true, Func<IEnumerator> startmetod = null, Func<IEnumerator> endmetod = null, bool isCloseWaitInputable = false)
    {
        return GetTextWindow.TextSend(data, sendtime, isend_uicoll, is_closebutton, startmetod, endmetod, isCloseWaitInputable);
    }

    /// <summary>
    /// 共通文字送り（Text）
    /// </summary>
    /// <param name="texttag">取得するText</param>
    /// <param name="sendtime">次の文字を送る待機時間</param>
    /// <param name="isend_uicoll">ゲーム終了後のUI表示</param>
    /// <param name="is_closebutton">閉じるボタンの表示</param>
    protected IEnumerator GetCommonTextSend(string texttag, float sendtime = 0.02f, 
        bool isend_uicoll = false, bool is_closebutton = true, Func<IEnumerator> startmetod = null, Func<IEnumerator> endmetod = null, bool isCloseWaitInputable = false)
    {
        // Common text is looked up with 0 as the first argument and the tag as the second. The
        // stage lookup takes only the tag.
        List<TextData.Data.Content.Line> data = GetCommonText.GetText(0, texttag);
        return GetCommonTextSend(data, sendtime, isend_uicoll, is_closebutton, startmetod, endmetod, isCloseWaitInputable);
    }

    /// <summary>
    /// 文字送りを格納
    /// </summary>
    protected void AddTextSend(string texttag, IEnumerator sendmethod)
    {
        // textsend keeps one enumerator per tag. A new tag is added. An existing tag is
        // overwritten only when the new enumerator's hash code differs from the stored one. Either
        // way, the AddToStart methods find an entry under the tag they just passed.
        if (!textsend.ContainsKey(texttag))
            textsend.Add(texttag, sendmethod);
        else
            if (textsend[texttag].GetHashCode() != sendmethod.GetHashCode())
            textsend[texttag] = sendmethod;
    }

    /// <summary>
    /// 文字送り
    /// </summary>
    protected Coroutine AddToStartStageTextSend(string texttag, float sendtime = 0.02f,
        bool isend_uicoll = false, bool is_closebutton = true, Func<IEnumerator> startmetod = null, Func<IEnumerator> endmetod = null, bool isCloseWaitInputable = false)
    {
        // Every AddToStart overload follows the same steps: stop all stored text coroutines, store
        // the new enumerator under texttag, then start whatever is stored there. The returned
        // Coroutine lets a caller yield until that coroutine ends.
        AllStopSendMethod();
        AddTextSend(texttag, GetStageTextSend(texttag, sendtime, isend_uicoll, is_closebutton, startmetod, endmetod, isCloseWaitInputable));
        return StartCoroutine(textsend[texttag]);
    }

    /// <summary>
    /// 文字送り（List）
    /// </summary>
    protected Coroutine AddToStartStageTextSend(List<TextData.Data.Content.Line> data, string texttag, float sendtime = 0.02f,
        bool isend_uicoll = false, bool is_closebutton = true, Func<IEnumerator> startmetod = null, Func<IEnumerator> endmetod = null)
    {
        AllStopSendMethod();
        // This List overload passes no isCloseWaitInputable, so TextSend gets the default false.
        AddTextSend(texttag, GetStageTextSend(data, sendtime, isend_uicoll, is_closebutton, startmetod, endmetod));
        return StartCoroutine(textsend[texttag]);
    }

    /// <summary>
    /// アップ画面上で文字送り
    /// </summary>
    protected Coroutine AddToStartStageTextSend(string obj_name, string texttag, float sendtime = 0.02f,
        bool isend_uicoll = false, bool is_closebutton = true, Func<IEnumerator> startmetod = null, Func<IEnumerator> endmetod = null)
    {
        AllStopSendMethod();
        // When obj_name is given, uptext maps "Up" plus obj_name to the tag. For example, obj_name
        // "Box" with tag "T" stores uptext["UpBox"] = "T", and closing "UpBox" replays stage tag
        // "T". A null or empty obj_name skips the mapping but still shows the text. A call with
        // two strings binds to this overload, not to the texttag-and-sendtime one.
        if (!string.IsNullOrEmpty(obj_name))
        {
            string obj = string.Format("Up{0}", obj_name);
            if (!uptext.ContainsKey(obj))
                uptext.Add(obj, texttag);
            else
                uptext[obj] = texttag;
        }
        AddTextSend(texttag, GetStageTextSend(texttag, sendtime, isend_uicoll, is_closebutton, startmetod, endmetod));
        return StartCoroutine(textsend[texttag]);
    }

    /// <summary>
    /// アップ画面上で文字送り（List）
    /// </summary>
    protected Coroutine AddToStartStageTextSend(List<TextData.Data.Content.Line> data, string obj_name, string texttag, float sendtime = 0.02f,
        bool isend_uicoll = false, bool is_closebutton = true, Func<IEnumerator> startmetod = null, Func<IEnumerator> endmetod = null)
    {
        AllStopSendMethod();
        // This is the same mapping as the string overload. On close, however, OnUpScreenClose
        // looks the tag up in stage text again instead of reusing these lines.
        if (!string.IsNullOrEmpty(obj_name))
        {
            string obj = string.Format("Up{0}", obj_name);
            if (!uptext.ContainsKey(obj))
                uptext.Add(obj, texttag);
            else
                uptext[obj] = texttag;
        }
        AddTextSend(texttag, GetStageTextSend(data, sendtime, isend_uicoll, is_closebutton, startmetod, endmetod));
        return StartCoroutine(textsend[texttag]);
    }

    /// <summary>
    /// アップ画面上で文字送り
    /// </summary>
    protected Coroutine AddToStartCommonTextSend(string texttag, float sendtime = 0.02f,
        bool isend_uicoll = false, bool is_closebutton = true, Func<IEnumerator> startmetod = null, Func<IEnumerator> endmetod = null, bool isCloseWaitInputable = false)
    {
        // This is plain common text. It makes no uptext entry, so closing an up screen does not
        // replay it.
        AllStopSendMethod();
        AddTextSend(texttag, GetCommonTextSend(texttag, sendtime, isend_uicoll, is_closebutton, startmetod, endmetod, isCloseWaitInputable));
        return StartCoroutine(textsend[texttag]);
    }

    /// <summary>
    /// アップ画面上で文字送り（List）
    /// </summary>
    protected Coroutine AddToStartCommonTextSend(List<TextData.Data.Content.Line> data, string texttag, float sendtime = 0.02f,
        bool isend_uicoll = false, bool is_closebutton = true, Func<IEnumerator> startmetod = null, Func<IEnumerator> endmetod = null)
    {
        AllStopSendMethod();
        AddTextSend(texttag, GetCommonTextSend(data, sendtime, isend_uicoll, is_closebutton, startmetod, endmetod));
        return StartCoroutine(textsend[texttag]);
    }

    /// <summary>
    /// アップ画面上で文字送り
    /// </summary>
    protected Coroutine AddToStartCommonTextSend(string obj_name, string texttag, float sendtime = 0.02f,
        bool isend_uicoll = false, bool is_closebutton = true, Func<IEnumerator> startmetod = null, Func<IEnumerator> endmetod = null)
    {
        AllStopSendMethod();
        // The stored value gets a "_common" suffix so OnUpScreenClose knows to search common text.
        // For example, obj_name "Piano" with tag "T" stores uptext["UpPiano"] = "T_common".
        if (!string.IsNullOrEmpty(obj_name))
        {
            string obj = string.Format("Up{0}", obj_name);
            if (!uptext.ContainsKey(obj))
                uptext.Add(obj, string.Format("{0}_common", texttag));
            else
                uptext[obj] = string.Format("{0}_common", texttag);
        }
        AddTextSend(texttag, GetCommonTextSend(texttag, sendtime, isend_uicoll, is_closebutton, startmetod, endmetod));
        return StartCoroutine(textsend[texttag]);
    }


    /// <summary>
    /// アップ画面上で文字送り（List）
    /// </summary>
    protected Coroutine AddToStartCommonTextSend(List<TextData.Data.Content.Line> data, string obj_name, string texttag, float sendtime = 0.02f,
        bool isend_uicoll = false, bool is_closebutton = true, Func<IEnumerator> startmetod = null, Func<IEnumerator> endmetod = null)
    {
        AllStopSendMethod();
        if (!string.IsNullOrEmpty(obj_name))
        {
            // As in the string overload, the replay on close looks the tag up in common text, not
            // in these lines.
            string obj = string.Format("Up{0}", obj_name);
            if (!uptext.ContainsKey(obj))
                uptext.Add(obj, string.Format("{0}_common", texttag));
            else
                uptext[obj] = string.Format("{0}_common", texttag);
        }
        AddTextSend(texttag, GetCommonTextSend(data, sendtime, isend_uicoll, is_closebutton, startmetod, endmetod));
        return StartCoroutine(textsend[texttag]);
    }

    /// <summary>
    /// オブジェクトに対応した文字を送る
    /// </summary>
    protected void StartSendMethod(string texttag)
    {
        // Stops all stored coroutines, then starts the enumerator already stored for this tag. An
        // unknown tag only stops everything.
        AllStopSendMethod();
        if (textsend.ContainsKey(texttag))
            StartCoroutine(textsend[texttag]);

    }

    /// <summary>
    /// テキストメソッド停止
    /// </summary>
    protected void StopSendMethod(string texttag)
    {
        // Stops only this tag's coroutine. The entry stays in textsend, and an unknown tag is
        // ignored.
        if (textsend.ContainsKey(texttag))
            StopCoroutine(textsend[texttag]);
    }

    /// <summary>
    /// 全テキストメソッド停止
    /// </summary>
    protected void AllStopSendMethod()
    {
        // Walks a copied list of the entries and stops each stored enumerator. Nothing is removed
        // from textsend, so a stopped entry can be passed to StartCoroutine again or replaced by
        // AddTextSend.
        textsend.ToList().ForEach(method =>
        {
            StopCoroutine(method.Value);
        });
    }

    #region ステージ移動

    /*----------------------ステージ移動に関するメソッド----------------------*/

    /// <summary>
    /// ステージが移動した時に直ぐ対応するためのメソッド
    /// </summary>
    public virtual void OnStageMoveed()
    {

    }

    /// <summary>
    /// 左移動スイッチ
    /// </summary>
    public virtual bool OnLeftMove()
    {
        // Each move switch returns false by default, and subclasses override them one direction at
        // a time.
        return false;
    }

    /// <summary>
    /// 右移動スイッチ
    /// </summary>
    public virtual bool OnRightMove()
    {
        return false;
    }

    /// <summary>
    /// 後移動スイッチ
    /// </summary>
    public virtual bool OnBackMove()
    {
        return false;
    }

    /// <summary>
    /// ロケーション名とTransTagでステージを移動
    /// </summary>
    /// <param name="locationname">対象のロケーション名</param>
    /// <param name="stagetag">移動すしたいタグ</param>
    private void MoveStage(string locationname, string stagetag, Action action = null, Action endaction = null)
    {
        // Sets the location, activates the stage by tag and resets the toolbar before the fade
        // starts. IsObjColl is set true here and is only cleared by IMoveStage.
        GetStageGroup.SetLocation(locationname);
        GetStageGroup.ActiveStage(stagetag);
        GetUI.GetToolBar.Init();
        GetStageGroup.IsObjColl = true;
        StartCoroutine(IMoveStage(1.5f, action, endaction));
    }

    private IEnumerator IMoveStage(float wait, Action action, Action endaction)
    {
        // Waits for the black transition fade, which gets action and the 1.5 value from MoveStage.
        // Afterwards, endaction runs in place of clearing IsObjColl. So when endaction is given,
        // the flag stays true unless endaction changes it.
        yield return StartCoroutine(GetFade.TransFade(wait, action, Color.black));
        if (endaction != null)
        {
            endaction();
        }
        else
        {
            GetStageGroup.IsObjColl = false;
        }
    }

    /// <summary>
    /// ここでトランスフォーム取得などを行い、アクセス時間を短縮する
    /// </summary>
    protected void Cache()
    {
        var tr = transform;
    }

    #endregion

    /// <summary>
    /// アイテム獲得時のメソッド
    /// </summary>
    /// <param name="itembox"></param>
    public virtual void OnItem(ItemBox itembox)
    {
        // Records the item in Session under its name, using the box's IsActiveFrame value.
        Session.SetBoolean(itembox.ItemName, itembox.IsActiveFrame);
    }
    /// <summary>
    /// アイテム獲得演出時のメソッド
    /// </summary>
    /// <param name="itembox"></param>
    public virtual void ItemUpScreen(ItemBox itembox)
    {
        GetItem.ItemCountInit();
    }
    /// <summary>
    /// OnUpScreenCloseで発生する
    /// </summary>
    /// <param name="upscreen_name">トリガー時のアップ画面名</param>
    public virtual void OnUpScreenClose(string upscreen_name)
    {
        // Replays the text mapped to a closed up screen, so upscreen_name must include the "Up"
        // prefix used when the mapping was stored. A value containing "_common" has every
        // "_common" removed and is sent as common text; any other value is sent as stage text. For
        // example, "T_common" replays common tag "T". Both calls use the one-string overloads, so
        // the mapping is left as it was for the next close.
        if (uptext.ContainsKey(upscreen_name))
        {
            bool is_common_text = uptext[upscreen_name].Contains("_common");
            if (is_common_text)
                AddToStartCommonTextSend(uptext[upscreen_name].Replace("_common", string.Empty));
            else
                AddToStartStageTextSend(uptext[upscreen_name]);
        }
    }

    public virtual void TutorialFinish()
    {

    }

    /// <summary>
    /// 指定した引数のオブジェクトでチェンジ
    /// </summary>
    protected void ActiveChange(GameObject defaultobj, GameObject newobj)
    {
        // Swaps which of the two objects is shown. If defaultobj is active, newobj takes over. If
        // only newobj is active, defaultobj comes back. If neither is active, nothing changes. If
        // both are active, only defaultobj is hidden.
        if (defaultobj.activeSelf)
        {
            defaultobj.SetActive(false);
            newobj.SetActive(true);
        }
        else
        {
            if (newobj.activeSelf)
            {
                defaultobj.SetActive(true);
                newobj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// サブ画面（obj画像）でチェンジ
    /// </summary>
    protected void RenderChange(SpriteRenderer sprite)
    {
        // Flips only the renderer's visibility; the GameObject itself stays active.
        sprite.enabled = !sprite.enabled;
    }

    public virtual void OnBackGround()
    {
        // The default background tap only plays the tap effect on the child InputEventTrigger
        // found in Start.
        input.TapEffect();
    }

    public virtual void EscapeIconClose()
    {

    }
    #region コモンメソッド

    private void GameInit()
    {
        // The cushion handlers use variable, and Init below needs commonMethod; if the
        // CommonMethod child is missing, that call throws.
        variable = transform.GetComponentInChildren<Variable>();
        /* コモンメソッドの作成 */
        commonMethod = transform.GetComponentInChildren<CommonMethod>();
        // commonMethod gets the singleton instance. Each SetEvent below then registers a handler
        // under a string key, so these events exist only after Start has reached GameInit.
        commonMethod.Init(Singleton<BaseGameManager>.Instance);

        /* 部屋移動 */
        commonMethod.SetEvent("ハート部屋移動", () =>
        {
            // These move events call Movecontroller directly and play no sound. Most of the
            // protected move methods further down play a move sound first.
            Movecontroller("ハート部屋", "ハート1", true);
        });
        commonMethod.SetEvent("クラブ部屋移動", () =>
        {
            Movecontroller("クローバー部屋", "クローバー1", true);
        });
        commonMethod.SetEvent("ダイヤ部屋移動", () =>
        {
            Movecontroller("ダイヤ部屋", "ダイヤ1", true);
        });
        commonMethod.SetEvent("スペード部屋移動", () =>
        {
            Movecontroller("スペード部屋", "スペード1", true);
        });
        commonMethod.SetEvent("ジョーカー部屋移動", () =>
        {
            Movecontroller("ジョーカー部屋", "ジョーカー1", true);
        });
        /* ハート部屋 */
        commonMethod.SetEvent("ハート部屋窓", HeartRoomWindow);
        commonMethod.SetEvent("ハート部屋窓開", HeartRoomWindowOpen);
        commonMethod.SetEvent("ハート部屋ノート", HeartRoomNote);
        /* クローバー部屋 */
        commonMethod.SetEvent("クローバー部屋窓", ClubRoomWindow);
        commonMethod.SetEvent("クローバー部屋窓開", ClubRoomWindowOpen);
        commonMethod.SetEvent("クローバー部屋棚左", ClubRoomShelfLeft);
        commonMethod.SetEvent("クローバー部屋棚上左", ClubRoomShelfCloseTopLeft);
        commonMethod.SetEvent("クローバー部屋棚下左", ClubRoomShelfCloseUnderLeft);
        commonMethod.SetEvent("クローバー部屋棚上左開", ClubRoomShelfOpenTopLeft);
        commonMethod.SetEvent("クローバー部屋棚下左開", ClubRoomShelfOpenUnderLeft);
        commonMethod.SetEvent("クローバー部屋棚右", ClubRoomShelfRight);
        commonMethod.SetEvent("クローバー部屋棚上右", ClubRoomShelfCloseTopRight);
        commonMethod.SetEvent("クローバー部屋棚下右", ClubRoomShelfCloseUnderRight);
        commonMethod.SetEvent("クローバー部屋棚上右開", ClubRoomShelfOpenTopRight);
        commonMethod.SetEvent("クローバー部屋棚下右開", ClubRoomShelfOpenUnderRight);
        commonMethod.SetEvent("クローバー部屋クッション左", ClubRoomCushionLeft);
        commonMethod.SetEvent("クローバー部屋クッション右", ClubRoomCushionRight);
        /* ダイヤ部屋 */
        commonMethod.SetEvent("ダイヤ部屋窓", DiaRoomWindow);
        commonMethod.SetEvent("ダイヤ部屋窓開", DiaRoomWindowOpen);
        commonMethod.SetEvent("ダイヤ部屋引き出し左", DiaShelfLeft);
        commonMethod.SetEvent("ダイヤ部屋引き出し右", DiaShelfRight);
        commonMethod.SetEvent("ダイヤ部屋ピアノ", DiaRoomPiano);
        commonMethod.SetEvent("ダイヤ部屋ラッパ持ち銅像", DiaTrumpetStatue);
        commonMethod.SetEvent("ダイヤ部屋ラッパなし銅像", DiaStatue);
        commonMethod.SetEvent("ダイヤ部屋絵画", DiaArt);
        commonMethod.SetEvent("ダイヤ部屋時計", DiaClock);
        /* ジョーカー部屋 */
        commonMethod.SetEvent("ジャグリングのピン", JugglingPin);
        commonMethod.SetEvent("ピエロ", Pierrot);
        commonMethod.SetEvent("キャノン", Canon);
        commonMethod.SetEvent("一輪車", Unicycle);
    }

    /// <summary>
    /// Door系が南京錠の付いてる時の記述
    /// </summary>
    public void CommonDoor()
    {
        // This is the common text for a padlocked door. Like every one-argument common call in
        // this class, it stops other text first and records no uptext entry.
        AddToStartCommonTextSend("南京錠が付いてる部屋");
    }

    /// <summary>
    /// 窓をタップした時、場所に関係なく窓画面に行く。
    /// </summary>
    public void TapHeartWindowCommon()
    {
        // Passes the same screen name to SelectUpScreenClose and then to OnUpScreen, then starts
        // the window text. The text has no obj_name, so it is not replayed when the screen closes.
        GetUpScreen.SelectUpScreenClose("HeartWindowClose");
        GetUpScreen.OnUpScreen("HeartWindowClose", true);
        AddToStartCommonTextSend("窓アップ画面");
    }

    #region ハート部屋

    /// <summary>
    /// ハート部屋の窓を動かすメソッド
    /// </summary>
    private void HeartRoomWindow()
    {
        // Does the same screen switch as TapHeartWindowCommon, but shows no text.
        GetUpScreen.SelectUpScreenClose("HeartWindowClose");
        GetUpScreen.OnUpScreen("HeartWindowClose", true);
    }

    private void HeartRoomWindowOpen()
    {
        GetUpScreen.SelectUpScreenClose("HeartWindowOpen");
        GetUpScreen.OnUpScreen("HeartWindowOpen", true);
    }

    private void HeartRoomNote()
    {
        // Opens the note screen and starts its text in one step.
        GetUpScreen.SelectUpScreenClose("HeartNoteClose");
        GetUpScreen.OnUpScreen("HeartNoteClose", true);
        AddToStartCommonTextSend("ノート");
    }

    /// <summary>
    /// 紫のクマをタップしたときのメソッド
    /// </summary>
    public void TapPurpleBear()
    {
        AddToStartCommonTextSend("紫のクマ");
    }

    /// <summary>
    /// 茶色のクマをタップしたときのメソッド
    /// </summary>
    public void TapBrownBear()
    {
        AddToStartCommonTextSend("茶色クマ");
    }

    /// <summary>
    /// お風呂をタップしたときのメソッド
    /// </summary>
    public void TapBath()
    {
        AddToStartCommonTextSend("お風呂");
    }

    /// <summary>
    /// 鏡をタップしたときのメソッド
    /// </summary>
    public void TapMirror()
    {
        AddToStartCommonTextSend("鏡");
    }

    /// <summary>
    /// ベット下をタップした時のメソッド
    /// </summary>
    public void TapUnderBed()
    {
        // Calls OnUpScreen without SelectUpScreenClose first. The Diamond drawer taps and the
        // Joker window, under-bed and shelf taps do the same.
        GetUpScreen.OnUpScreen("HeartUnderBedCommon", true);
        AddToStartCommonTextSend("オブジェクトアップ時");
    }


    #endregion

    #region クローバー部屋

    /// <summary>
    /// 窓をタップしたときのメソッド
    /// </summary>
    public void TapClubWindowCommon()
    {
        GetUpScreen.SelectUpScreenClose("ClubWindowClose");
        GetUpScreen.OnUpScreen("ClubWindowClose", true);
        AddToStartCommonTextSend("窓アップ画面");
    }

    private void ClubRoomWindow()
    {
        GetUpScreen.SelectUpScreenClose("ClubWindowClose");
        GetUpScreen.OnUpScreen("ClubWindowClose", true);
    }

    private void ClubRoomWindowOpen()
    {
        GetUpScreen.SelectUpScreenClose("ClubWindowOpen");
        GetUpScreen.OnUpScreen("ClubWindowOpen", true);
    }

    protected void ClubRoomShelfLeft()
    {
        // Opens the left shelf screen through the same two up-screen calls as the window handlers.
        GetUpScreen.SelectUpScreenClose("ClubShelfLeft");
        GetUpScreen.OnUpScreen("ClubShelfLeft", true);

    }

    /// <summary>
    /// 左棚右棚下
    /// </summary>
    private void ClubRoomShelfCloseTopLeft()
    {
    }

    /// <summary>
    /// 左棚上下
    /// </summary>
    private void ClubRoomShelfCloseUnderLeft()
    {
    }

    /// <summary>
    /// 左棚上下開
    /// </summary>
    private void ClubRoomShelfOpenTopLeft()
    {

    }

    private void ClubRoomShelfOpenUnderLeft()
    {

    }

    /// <summary>
    /// 右棚をタップした時の挙動のメソッド
    /// </summary>
    protected void ClubRoomShelfRight()
    {
        GetUpScreen.SelectUpScreenClose("ClubShelfRight");
        GetUpScreen.OnUpScreen("ClubShelfRight", true);
    }

    private void ClubRoomShelfCloseTopRight()
    {
    }

    /// <summary>
    /// 右棚上下
    /// </summary>
    private void ClubRoomShelfCloseUnderRight()
    {
    }

    /// <summary>
    /// 右棚上下開
    /// </summary>
    private void ClubRoomShelfOpenTopRight()
    {

    }

    private void ClubRoomShelfOpenUnderRight()
    {

    }

    /// <summary>
    /// 左クッションクリックした時のメソッド
    /// </summary>
    protected void ClubRoomCushionLeft()
    {

        // The Session key holds the cushion's state and reads as false when it was never set. The
        // first tap plays the tween forward and stores true; the next plays it back and stores
        // false. OnDestroy clears Session, so a new scene starts from false.
        if (!Session.GetBoolean("左クッション上", false))
        {
            variable.GetTweenPosCon.GetClubRoom.leftCusion.PlayForward();
            Session.SetBoolean("左クッション上", true);
        }
        else
        {
            variable.GetTweenPosCon.GetClubRoom.leftCusion.PlayReverse();
            Session.SetBoolean("左クッション上", false);
        }

    }

    /// <summary>
    /// 右クッションクリックした時のメソッド
    /// </summary>
    protected void ClubRoomCushionRight()
    {
        // This is the same toggle for the right cushion under its own Session key, so the two
        // cushions move independently.
        if (!Session.GetBoolean("右クッション上", false))
        {
            variable.GetTweenPosCon.GetClubRoom.rightCushion.PlayForward();
            Session.SetBoolean("右クッション上", true);
        }
        else
        {
            variable.GetTweenPosCon.GetClubRoom.rightCushion.PlayReverse();
            Session.SetBoolean("右クッション上", false);
        }
    }

    /// <summary>
    /// 本棚をタップしたときのメソッド
    /// </summary>
    public void TapBookShelf()
    {
        AddToStartCommonTextSend("本棚");
    }

    /// <summary>
    /// 机をタップしたときのメソッド
    /// </summary>
    public void TapDesk()
    {
        AddToStartCommonTextSend("机");
    }

    /// <summary>
    /// 絵画をタップしたときのメソッド
    /// </summary>
    public void TapArt()
    {
        AddToStartCommonTextSend("絵画");
    }

    /// <summary>
    /// ランプをタップしたときのメソッド
    /// </summary>
    public void TapLamp()
    {
        AddToStartCommonTextSend("ランプ");
    }

    #endregion

    #region ダイヤ部屋

    /// <summary>
    /// 窓をタップしたときのメソッド
    /// </summary>
    public void TapDiaWindowCommon()
    {
        GetUpScreen.SelectUpScreenClose("DiaWindowClose");
        GetUpScreen.OnUpScreen("DiaWindowClose", true);
        AddToStartCommonTextSend("窓アップ画面");
    }

    public void DiaRoomWindow()
    {
        GetUpScreen.SelectUpScreenClose("DiaWindowClose");
        GetUpScreen.OnUpScreen("DiaWindowClose", true);
    }

    public void DiaRoomWindowOpen()
    {
        GetUpScreen.SelectUpScreenClose("DiaWindowOpen");
        GetUpScreen.OnUpScreen("DiaWindowOpen", true);
    }


    /// <summary>
    /// 引き出しのタップ（キャビネット）
    /// </summary>
    public void TapDiaShelf()
    {
        // Follows the TapUnderBed pattern: the screen opens, then the shared up-screen text runs.
        GetUpScreen.OnUpScreen("DiaShelf", true);
        AddToStartCommonTextSend("オブジェクトアップ時");
    }

    public void DiaShelfLeft()
    {
        GetUpScreen.OnUpScreen("DiaShelfLeft", true);
    }

    public void DiaShelfRight()
    {
        GetUpScreen.OnUpScreen("DiaShelfRight", true);
    }

    public void DiaRoomPiano()
    {
        // Opens the piano screen and starts its text together. GameInit registers this same method
        // as an event, so the event and a direct call behave the same.
        GetUpScreen.SelectUpScreenClose("DiaPiano");
        GetUpScreen.OnUpScreen("DiaPiano", true);
        AddToStartCommonTextSend("ピアノ");
    }

    public void DiaTrumpetStatue()
    {
        AddToStartCommonTextSend("銅像");
    }

    public void DiaStatue()
    {
        AddToStartCommonTextSend("ラッパなし");
    }

    public void DiaArt()
    {
        AddToStartCommonTextSend("ダイヤ絵画");
    }

    public void DiaClock()
    {
        AddToStartCommonTextSend("時計");
    }

    #endregion

    #region ジョーカー部屋

    public void JugglingPin()
    {
        AddToStartCommonTextSend("ジャグリングのピン");
    }

    public void Pierrot()
    {
        AddToStartCommonTextSend("ピエロ");
    }

    public void Canon()
    {
        AddToStartCommonTextSend("大砲");
    }

    public void Unicycle()
    {
        AddToStartCommonTextSend("一輪車");
    }



    #endregion

    public void TapJokerWindow()
    {
        // Opens the Joker window screen without SelectUpScreenClose, unlike TapUpJokerWindow, and
        // then shows the shared window text.
        GetUpScreen.OnUpScreen("JokerWindowClose", true);
        AddToStartCommonTextSend("窓アップ画面");
    }

    public void TapUpJokerWindow()
    {
        GetUpScreen.SelectUpScreenClose("JokerWindowClose");
        GetUpScreen.OnUpScreen("JokerWindowClose", true);
    }

    public void TapUpJokerWindowOpen()
    {
        GetUpScreen.SelectUpScreenClose("JokerWindowOpen");
        GetUpScreen.OnUpScreen("JokerWindowOpen", true);
    }

    public void TapJokerUnderBed()
    {
        GetUpScreen.OnUpScreen("JokerUnderBed", true);
        AddToStartCommonTextSend("オブジェクトアップ時");
    }

    public void TapJokerShelfLeft()
    {
        GetUpScreen.OnUpScreen("JokerShelfLeft", true);
    }

    public void TapJokerShelfRight()
    {
        GetUpScreen.OnUpScreen("JokerShelfRight", true);
    }


    #endregion

    #region ゲーム固有のメソッド

    private void Movecontroller(string key, string stagetag, bool toolbar = false)
    {
        // Moves with no fade and no change to IsObjColl: location first, then stage tag, then
        // toolbar reset, in the same order as MoveStage. toolbar set to true shows the bottom
        // toolbar and false hides it; every call in this class passes true.
        GetStageGroup.SetLocation(key);
        GetStageGroup.ActiveStage(stagetag);
        GetUI.GetToolBar.Init();
        if (!toolbar)
            GetUI.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);
        else
            GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
    }
    #endregion

    #region コモンメソッド（MethodRegister参照の一部）

    /// <summary>
    /// ハート部屋
    /// </summary>
    protected void HeartRoomMove()
    {
        // Plays the move sound before switching rooms. JokerRoomMove switches without it.
        AudioController.Play("移動音");
        Movecontroller("ハート部屋", "ハート1", true);
    }

    /// <summary>
    /// クローバー部屋
    /// </summary>
    protected void ClubRoomMove()
    {
        AudioController.Play("移動音");
        Movecontroller("クローバー部屋", "クローバー1", true);
    }

    /// <summary>
    /// ダイヤ部屋
    /// </summary>
    protected void DiamondRoomMove()
    {
        AudioController.Play("移動音");
        Movecontroller("ダイヤ部屋", "ダイヤ1", true);
    }

    /// <summary>
    /// スペード部屋
    /// </summary>
    protected void SpadeRoomMove()
    {
        AudioController.Play("移動音");
        Movecontroller("スペード部屋", "スペード1", true);
    }

    /// <summary>
    /// ジョーカー部屋
    /// </summary>
    protected void JokerRoomMove()
    {
        Movecontroller("ジョーカー部屋", "ジョーカー1", true);
    }

    /// <summary>
    /// クリック時に開いてるアップ画面を閉じる
    /// </summary>
    public void HideUpScreen()
    {
        // Only shows the bottom toolbar; this method makes no call on the up-screen group.
        GetUI.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);
    }

    #endregion

    #region コレクション機能

    public virtual void ReceiveResult(bool _result)
    {

    }

    protected bool CheckCollection()
    {
        // Collects 12 flags, each from a PlayerPrefs string compared with a fixed value. The
        // method returns true only when none of them is false.
        List<bool> list = new List<bool>();

        for (int i = 0; i < 12; i++)
        {
            bool collectionFlag = PlayerPrefs.GetString("コレクション_01", string.Empty) == "ここに値";
            list.Add(collectionFlag);
        }
        return list.Contains(false) == false;

    }

    #endregion
}
