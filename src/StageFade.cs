using UnityEngine;

/// <summary>
/// ステージ移動用のフェード（BaseGameManagerが子から取得するだけの部品）
/// </summary>
public class StageFade : MonoBehaviour
{
}
