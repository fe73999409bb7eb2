using UnityEngine;

/// <summary>
/// 背景のエフェクト（背景スプライトの手前に置く）
/// </summary>
public class BackGroundEffect : MonoBehaviour
{
    #region Method
    /// <summary>
    /// 背景スプライトに配置
    /// </summary>
    public void SetPoint(SpriteRenderer background)
    {
        transform.SetParent(background.transform, false);
        // Centred on the background, one unit towards the camera.
        transform.localPosition = Vector3.back;
    }
    #endregion
}
