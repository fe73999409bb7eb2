/*
 * Shows or hides the bottom bar and its left, right and back arrows, and forwards arrow taps to
 * StageGroup. Init reads StageGroup's IsSideMove and IsBackMove, so it shows the right arrows only
 * after a screen has been made active.
 */
using UnityEngine;

/// <summary>
/// 画面下のツールバー（移動矢印）
/// </summary>
public class ToolBar : MonoBehaviour
{
    /// <summary>
    /// ツールバーの種類
    /// </summary>
    public enum Type
    {
        Bottom
    }

    #region SerializeField
    [SerializeField]
    private GameObject bottom;

    [SerializeField]
    private GameObject left_arrow;

    [SerializeField]
    private GameObject right_arrow;

    [SerializeField]
    private GameObject back_arrow;
    #endregion

    #region Method
    /// <summary>
    /// 初期化（今いる場所に合わせて矢印を表示）
    /// </summary>
    public void Init()
    {
        StageGroup stage = Singleton<StageGroup>.Instance;
        // With no StageGroup in the scene, every arrow is hidden.
        bool isside = stage != null && stage.IsSideMove;
        left_arrow.SetActive(isside);
        right_arrow.SetActive(isside);
        back_arrow.SetActive(stage != null && stage.IsBackMove);
    }

    /// <summary>
    /// ツールバー表示
    /// </summary>
    public void IsToolBarActive(Type type)
    {
        // Bottom is the only declared type; any other value changes nothing.
        if (type == Type.Bottom) bottom.SetActive(true);
    }

    /// <summary>
    /// ツールバー非表示
    /// </summary>
    public void IsToolBarInActive(Type type)
    {
        if (type == Type.Bottom) bottom.SetActive(false);
    }

    /// <summary>
    /// 左矢印タップ
    /// </summary>
    public void OnLeft()
    {
        // Whether the move happens is decided by StageGroup, not here.
        Singleton<StageGroup>.Instance.LeftMove();
    }

    /// <summary>
    /// 右矢印タップ
    /// </summary>
    public void OnRight()
    {
        Singleton<StageGroup>.Instance.RightMove();
    }

    /// <summary>
    /// 戻る矢印タップ
    /// </summary>
    public void OnBack()
    {
        Singleton<StageGroup>.Instance.BackMove();
    }
    #endregion
}
