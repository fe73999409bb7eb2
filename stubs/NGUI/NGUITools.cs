// Stand-in for NGUI's NGUITools: AddChild (instantiate a prefab, or a new empty object, under a parent) and SetActive.
using UnityEngine;

public static class NGUITools
{
	/// <summary>An empty child of parent at local zero.</summary>
	public static GameObject AddChild(GameObject parent)
	{
		return Attach(parent, new GameObject("GameObject"));
	}

	/// <summary>A copy of prefab under parent at local zero (layer ignored).</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		return Attach(parent, Object.Instantiate(prefab));
	}

	static GameObject Attach(GameObject parent, GameObject go)
	{
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.SetParent(parent.transform, false);
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
		}
		return go;
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
}
