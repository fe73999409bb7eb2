// Stand-in for the game's ad wrapper AdManager (no ad SDK): shows no ads, only logs what would have been shown or hidden.
using UnityEngine;

public class AdManager : Singleton<AdManager>
{
	/// <summary>Ads are never on in this build.</summary>
	public static bool IsAd { get { return false; } }
	/// <summary>Set before leaving the app (review, mail): the next FullScreenAdShow is skipped once.</summary>
	public static bool IsExclusion { get; set; }

	public void BannerShow(string key) { Log("BannerShow " + key); }

	/// <summary>Hides the banner with this key, or every banner when key is null.</summary>
	public void BannerHide(string key = null) { Log(key == null ? "BannerHide all" : "BannerHide " + key); }

	public void IconHide() { Log("IconHide"); }

	public void FullScreenAdShow()
	{
		if (IsExclusion)
		{
			IsExclusion = false;
			Log("FullScreenAdShow skipped once (IsExclusion)");
			return;
		}
		Log("FullScreenAdShow");
	}

	public void MoreAppShow() { Log("MoreAppShow"); }

	public void RectangleShow(string key) { Log("RectangleShow " + key); }

	public void RectangleHide() { Log("RectangleHide"); }

	static void Log(string what) { Debug.Log("AdManager: no ads (" + what + ")"); }
}
