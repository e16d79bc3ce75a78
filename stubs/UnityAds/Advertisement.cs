// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialised; Show plays at once and reports Finished.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>Zones shown, oldest first.</summary>
		public static readonly List<string> shown = new List<string>();

		public static bool isSupported { get { return true; } }
		public static bool allowPrecache;
		public static bool isShowing { get; private set; }
		static bool initialised;

		/// <summary>For the host, with a fresh scene: not initialised, nothing shown.</summary>
		public static void Reset()
		{
			initialised = false;
			shown.Clear();
		}

		public static void Initialize(string gameId, bool testMode)
		{
			initialised = true;
		}

		public static bool isReady(string zoneId) { return initialised; }

		public static void Show(string zoneId, ShowOptions options)
		{
			shown.Add(zoneId);
			isShowing = true;
			try
			{
				if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
			}
			finally { isShowing = false; }
		}
	}
}
