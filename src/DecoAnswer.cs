/*
 * Flashes one of two decoration sprites. Start records each sprite's original name. Play switches
 * index 1 (answer true) or index 0 to its "_on" name and the other to "_off", and after 0.25
 * seconds Init restores the recorded names.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DecoAnswer : MonoBehaviour
{
	[SerializeField] private List<UISprite> decos;
	private List<string> deco_names = new List<string>();

	private void Start()
	{
		deco_names = decos.Select(item => item.spriteName).ToList();
		Init();
	}

	public void Init()
	{
		for(int i = 0; i < decos.Count; ++i)
		{
			decos[i].spriteName = deco_names[i];
		}
	}
	public void Play(bool isanswer)
	{
		Init();
		// Stops a pending restore so that a repeated Play keeps its full 0.25 seconds.
		StopCoroutine("IWait");
		int onIndex = isanswer ? 1 : 0;
		int offIndex = isanswer ? 0 : 1;
		decos[onIndex].spriteName = deco_names[onIndex].Replace("_off", "_on");
		decos[offIndex].spriteName = deco_names[offIndex].Replace("_on", "_off");
		StartCoroutine("IWait");
	}
	IEnumerator IWait()
	{
		yield return new WaitForSeconds(0.25f);
		Init();
	}
} // public class DecoAnswer : MonoBehaviour
