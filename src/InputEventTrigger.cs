/*
 * Sends a background tap to the scene's BaseGameManager unless the StageGroup input blocker is up,
 * and plays a particle effect on request.
 */
using UnityEngine;

/// <summary>
/// 背景のタップ（BaseGameManager.OnBackGroundへ）とタップエフェクト
/// </summary>
public class InputEventTrigger : MonoBehaviour
{
    #region SerializeField
    [SerializeField]
    private ParticleSystem tapeffect;
    #endregion

    #region Method
    /// <summary>
    /// 背景タップ（入力ブロック中は何もしない）
    /// </summary>
    public void OnTap()
    {
        StageGroup stage = Singleton<StageGroup>.Instance;
        // When the scene has no StageGroup, the tap is not blocked.
        if (stage != null && stage.IsObjColl) return;
        Singleton<BaseGameManager>.Instance.OnBackGround();
    }

    /// <summary>
    /// タップエフェクト再生
    /// </summary>
    public void TapEffect()
    {
        tapeffect.gameObject.SetActive(true);
        tapeffect.Play();
    }
    #endregion
}
