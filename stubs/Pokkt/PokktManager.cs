// Stand-in for the Pokkt video-ad SDK (PokktManager, PokktConfig, Storage, IPerformer): a video is ready once
// initialised, plays at once and pays its reward through VideoGratifiedEvent.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Pokkt
{
	public enum PokktIntegrationType { INTEGRATION_TYPE_VIDEO, INTEGRATION_TYPE_INTERSTITIAL, INTEGRATION_TYPE_OFFER_WALL, INTEGRATION_TYPE_ALL }

	/// <summary>The type of a platform's native side (IOSPerformer is the game's one); the stand-in calls none of its members.</summary>
	public interface IPerformer
	{
	}

	public class PokktConfig
	{
		public string securityKey, applicationId, thirdPartyUserId, screenName;
		public PokktIntegrationType integrationType;
		public bool autoCacheVideo;
		public int defaultSkipTime;

		public void setSecurityKey(string value) { securityKey = value; }
		public void setApplicationId(string value) { applicationId = value; }
		public void setIntegrationType(PokktIntegrationType value) { integrationType = value; }
		public void setAutoCacheVideo(bool value) { autoCacheVideo = value; }
		public void setThirdPartyUserId(string value) { thirdPartyUserId = value; }
		public void setDefaultSkipTime(int value) { defaultSkipTime = value; }
		public void setScreenName(string value) { screenName = value; }
	}

	public static class Storage
	{
		static bool autoCaching;
		public static void setAutoCaching(bool value) { autoCaching = value; }
		public static bool getAutoCaching() { return autoCaching; }
	}

	/// <summary>The SDK's events; each hands its listeners a message (for VideoGratifiedEvent, the reward).</summary>
	public class PokktDispatcher
	{
		public event Action<string> VideoClosedEvent, VideoSkippedEvent, VideoCompletedEvent, VideoGratifiedEvent,
			VideoDisplayedEvent, DownloadCompletedEvent, DownloadFailedEvent;

		internal void Played(bool incent, string vc)
		{
			VideoDisplayedEvent?.Invoke(vc);
			VideoCompletedEvent?.Invoke(vc);
			if (incent) VideoGratifiedEvent?.Invoke(vc);
			VideoClosedEvent?.Invoke(vc);
		}

		internal void Downloaded(string vc) { DownloadCompletedEvent?.Invoke(vc); }

		internal void Clear()
		{
			VideoClosedEvent = VideoSkippedEvent = VideoCompletedEvent = VideoGratifiedEvent = null;
			VideoDisplayedEvent = DownloadCompletedEvent = DownloadFailedEvent = null;
		}
	}

	public static class PokktManager
	{
		/// <summary>Setting: the coins a rewarded video pays.</summary>
		public static float videoVc = 10;
		/// <summary>Toasts the SDK showed, oldest first.</summary>
		public static readonly List<string> toasts = new List<string>();
		/// <summary>Videos played, oldest first: "incent" or "nonIncent".</summary>
		public static readonly List<string> played = new List<string>();

		public static readonly PokktDispatcher Dispathcer = new PokktDispatcher();
		static bool debug, initialised;

		/// <summary>For the host, with a fresh scene: drops the listeners old scenes registered, and the records.</summary>
		public static void Reset()
		{
			Dispathcer.Clear();
			initialised = false;
			toasts.Clear();
			played.Clear();
		}

		public static void SetDebug(bool value) { debug = value; }

		public static void initPokkt(PokktConfig config)
		{
			initialised = true;
			if (config.autoCacheVideo) CacheVideoCampaign();
		}

		public static bool IsVideoAvailable() { return initialised; }
		public static float GetVideoVc() { return videoVc; }

		public static void CacheVideoCampaign()
		{
			Dispathcer.Downloaded(Vc());
		}

		public static void GetVideo(PokktConfig config) { Play(true); }
		public static void GetVideoNonIncent(PokktConfig config) { Play(false); }

		static void Play(bool incent)
		{
			played.Add(incent ? "incent" : "nonIncent");
			Dispathcer.Played(incent, Vc());
			// With auto caching on, the next video downloads once this one is done.
			if (Storage.getAutoCaching()) CacheVideoCampaign();
		}

		public static void ShowToast(string message)
		{
			toasts.Add(message);
			if (debug) Debug.Log("Pokkt toast: " + message);
		}

		static string Vc() { return videoVc.ToString(CultureInfo.InvariantCulture); }
	}
}
