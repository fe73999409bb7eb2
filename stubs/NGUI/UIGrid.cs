// Stand-in for NGUI's UIGrid: Reposition lays the active children out in name order, cellWidth by cellHeight, maxPerLine to a line.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	/// <summary>Cells per line; 0 = one line.</summary>
	public int maxPerLine = 0;

	public virtual void Reposition()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in transform)
		{
			if (t.gameObject.activeSelf) list.Add(t);
		}
		list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, depth)
				: new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
