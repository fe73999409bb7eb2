/*
 * Init caches target's direct children sorted by name as Points, which stays null until then.
 * Count and Type are plain values that Reset sets to zero.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MedicineBag : MonoBehaviour
{
	[SerializeField] private Transform target;
	private List<Transform> points;

	public int Count { get; set; }
	public int Type { get; set; }
	public List<Transform> Points => points;
	public void Init()
	{
		points = target.Cast<Transform>().OrderBy(t => t.name).ToList();
	}
	public void Reset()
	{
		Count = 0;
		Type = 0;
	}
}
