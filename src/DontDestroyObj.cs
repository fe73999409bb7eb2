using UnityEngine;

public class DontDestroyObj : MonoBehaviour
{
	void Start()
	{
		// Keeps the object across scene loads until Destroiy is called.
		DontDestroyOnLoad(this.gameObject);
	}
	/// <summary>
	/// 削除
	/// </summary>
	public void Destroiy()
	{
		Destroy(this.gameObject);
	}
} // public class DontDestroyObj : MonoBehaviour
