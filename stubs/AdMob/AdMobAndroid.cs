// Stand-in for the AdMob Android plugin (AdMobAndroid, AdMobAndroidManager): a banner that shows and hides,
// and an interstitial that loads and is dismissed a frame later, reported through the manager's events.
using System;
using UnityEngine;

public enum AdMobAndroidAd { Banner, SmartBanner }

public enum AdMobAdPlacement { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, RightBottom }

public static class AdMobAndroidManager
{
	public static event Action interstitialReceivedAdEvent;
	public static event Action interstitialDismissingScreenEvent;

	internal static void Received() { interstitialReceivedAdEvent?.Invoke(); }
	internal static void Dismissing() { interstitialDismissingScreenEvent?.Invoke(); }
	internal static void Clear() { interstitialReceivedAdEvent = null; interstitialDismissingScreenEvent = null; }
}

public static class AdMobAndroid
{
	/// <summary>The banner's unit id once created, and whether it is on screen.</summary>
	public static string bannerId;
	public static bool bannerShown;
	public static int bannerRefreshes;
	/// <summary>Interstitials shown so far.</summary>
	public static int interstitialsShown;
	static bool interstitialReady;

	/// <summary>For the host, with a fresh scene: no banner, no ad loaded, no listeners from old scenes.</summary>
	public static void Reset()
	{
		AdMobAndroidManager.Clear();
		bannerId = null;
		bannerShown = false;
		bannerRefreshes = interstitialsShown = 0;
		interstitialReady = false;
	}

	public static void createBanner(string unitId, AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		bannerId = unitId;
		bannerShown = true;
	}

	public static void refreshAd() { bannerRefreshes++; }

	public static void hideBanner(bool hide)
	{
		bannerShown = bannerId != null && !hide;
	}

	/// <summary>The ad loads on the next frame, then interstitialReceivedAdEvent fires.</summary>
	public static void requestInterstital(string unitId)
	{
		Engine.After(0, () => { interstitialReady = true; AdMobAndroidManager.Received(); });
	}

	public static bool isInterstitalReady() { return interstitialReady; }

	/// <summary>Shows the loaded ad; the player closes it on the next frame (interstitialDismissingScreenEvent).</summary>
	public static void displayInterstital()
	{
		if (!interstitialReady) return;
		interstitialReady = false;
		interstitialsShown++;
		Engine.After(0, AdMobAndroidManager.Dismissing);
	}
}
