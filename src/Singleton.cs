using UnityEngine;

/// <summary>
/// シーンに一つだけあるコンポーネントを返す基底クラス
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    /// <summary>
    /// シーン内のインスタンス（派生型も含む）。無いときはnull
    /// </summary>
    public static T Instance
    {
        get
        {
            // Found lazily: the subclasses have their own Awake, and a destroyed instance reads as null.
            if (instance == null) instance = FindObjectOfType<T>();
            return instance;
        }
    }
}
