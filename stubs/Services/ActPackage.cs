// Stand-ins for the game's title-screen promotion (ActPackage, a web view) and escape banner (AdEscapeBaner): nothing is shown, calls are logged.
using UnityEngine;

public class ActPackage : MonoBehaviour
{
	/// <summary>Whether the package view should show: never here.</summary>
	public bool EnableDisplay() { return false; }

	public void LoadUniWebView() { Debug.Log("ActPackage: no web view (LoadUniWebView)"); }

	public void Close() { Debug.Log("ActPackage: Close"); }
}

public class AdEscapeBaner : MonoBehaviour
{
	public void Show() { Debug.Log("AdEscapeBaner: no banner (Show)"); }

	public void Hide() { Debug.Log("AdEscapeBaner: no banner (Hide)"); }
}
