/*
 * Runs the inspector-assigned EventDelegate list when the object is tapped. It skips this while
 * the object's Collider2D is disabled or the StageGroup input blocker is on. Init caches the
 * collider, and collider filtering only applies after Init has run.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ステージオブジェクトのタップイベント（StageEventGroupが初期化）
/// </summary>
public class StageObjEvent : MonoBehaviour
{
    #region SerializeField
    [SerializeField]
    private List<EventDelegate> onclick = new List<EventDelegate>();
    #endregion

    #region PrivateField
    private Collider2D coll;
    #endregion

    #region Method
    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        coll = GetComponent<Collider2D>();
    }

    /// <summary>
    /// タップ時（入力ブロック中、コライダーOFF時は何もしない）
    /// </summary>
    public void OnTap()
    {
        // Before Init, or on an object without a Collider2D, coll is null and only the blocker
        // check applies.
        if (coll != null && !coll.enabled) return;
        StageGroup stage = Singleton<StageGroup>.Instance;
        if (stage != null && stage.IsObjColl) return;
        EventDelegate.Execute(onclick);
    }
    #endregion
}
