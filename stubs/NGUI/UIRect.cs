// Stand-in for NGUI's UIRect (no layout): the cached game object, an alpha, and anchoring that is only recorded.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// <summary>The object this rect was last anchored to (nothing is laid out).</summary>
	public GameObject anchorTarget;

	public GameObject cachedGameObject { get { return gameObject; } }
	public Transform cachedTransform { get { return transform; } }
	public abstract float alpha { get; set; }

	/// <summary>Anchors all four sides to go with the given pixel offsets; only the target is kept.</summary>
	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		anchorTarget = go;
	}
}
