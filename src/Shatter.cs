/*
 * Init gives shatterObj a three-second duration and a half-second delay.
 */
using UnityEngine;

public class Shatter : MonoBehaviour
{
	public TweenPosition shatterObj;
	public TweenPosition shatterObjOpen;

	public void Init()
	{
		shatterObj.duration = 3f;
		shatterObj.delay = 0.5f;
	} 
}
