/*
 * Root of the stage UI. It finds its ToolBar child lazily, an inactive one included, and refreshes
 * the arrows through Init.
 */
using UnityEngine;

/// <summary>
/// ステージのUIルート
/// </summary>
public class UIManager : Singleton<UIManager>
{
    #region PrivateField
    private ToolBar toolbar;
    #endregion

    #region Property
    /// <summary>
    /// ツールバー
    /// </summary>
    public ToolBar GetToolBar
    {
        get
        {
            // Searched once and then cached; if no ToolBar is found, the field stays null and the
            // search repeats on the next access.
            if (toolbar == null)
            {
                toolbar = GetComponentInChildren<ToolBar>(true);
            }
            return toolbar;
        }
    }
    #endregion

    #region Method
    /// <summary>
    /// 初期化（ステージの初期化後）
    /// </summary>
    public void Init()
    {
        GetToolBar.Init();
    }
    #endregion
}
