using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アップ画面ごとにつく、UIEventTrigger一覧のクラス（UpScreenGroupが生成時に追加）
/// </summary>
public class UpScreenEvent : MonoBehaviour
{
    #region PrivateField
    private GameObject cachegameobj;
    private Dictionary<string, UIEventTrigger> eventtrigger = new Dictionary<string, UIEventTrigger>();
    #endregion

    #region Property
    /// <summary>
    /// キャッシュしたゲームオブジェクト
    /// </summary>
    public GameObject CacheGameObject
    {
        get
        {
            if (cachegameobj == null)
            {
                cachegameobj = gameObject;
            }
            return cachegameobj;
        }
    }

    /// <summary>
    /// オブジェクト名とUIEventTrigger
    /// </summary>
    public Dictionary<string, UIEventTrigger> EventTrigger { get { return eventtrigger; } }
    #endregion

    #region Method
    /// <summary>
    /// 初期化（子のUIEventTriggerをオブジェクト名で登録）
    /// </summary>
    public void Init()
    {
        eventtrigger.Clear();
        // Hidden children are registered too; with two of one name the first in hierarchy order
        // is kept.
        foreach (UIEventTrigger trigger in CacheGameObject.GetComponentsInChildren<UIEventTrigger>(true))
        {
            if (!eventtrigger.ContainsKey(trigger.name))
            {
                eventtrigger.Add(trigger.name, trigger);
            }
        }
    }
    #endregion
}
