// Stand-in for the ad SDKs: Unity Ads (`UnityEngine.Advertisements`) and AppAdvisory's ads
// manager (`AppAdvisory.Ads.AdsManager`). Plain: an ad is always ready, "plays" at once (a line is
// printed) and reports `Finished` through the callback the game passes, on the next frame, after
// Show has returned, as a played ad does.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		/// <summary>Called when the ad has played, with how it ended.</summary>
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady() { return true; }
		public static void Show() { Show(null, null); }
		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Advertisement.Show: " + (string.IsNullOrEmpty(placementId) ? "video" : placementId));
			if (options != null && options.resultCallback != null) Engine.NextFrame(() => options.resultCallback(ShowResult.Finished));
		}
	}
}

namespace AppAdvisory.Ads
{
	using UnityEngine;

	public class AdsManager
	{
		public static readonly AdsManager instance = new AdsManager();

		public bool IsReadyInterstitial() { return true; }
		public void ShowInterstitial() { Debug.Log("AdsManager.ShowInterstitial"); }
	}
}
