/*
 * Callbacks added through AddEvent build up in one list, and every one of them runs each time an
 * animation event calls OnAnimationEnd.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アニメーション終了時にコールバックを呼ぶ（アニメーションイベントからOnAnimationEnd）
/// </summary>
public class AddEventDelegate : MonoBehaviour
{
    #region PrivateField
    private List<EventDelegate> onfinished = new List<EventDelegate>();
    #endregion

    #region PublicMethod
    /// <summary>
    /// アニメーション終了時のコールバック追加
    /// </summary>
    public void AddEvent(EventDelegate.Callback callback)
    {
        // EventDelegate.Add does not add a delegate the list already holds, so the same callback
        // registered twice runs only once.
        EventDelegate.Add(onfinished, new EventDelegate(callback));
    }

    /// <summary>
    /// アニメーション終了（アニメーションイベント）
    /// </summary>
    public void OnAnimationEnd()
    {
        EventDelegate.Execute(onfinished);
    }
    #endregion
}
