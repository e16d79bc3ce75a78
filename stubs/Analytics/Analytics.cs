// Stand-in for the Google Analytics wrapper (Analytics.gua, Analytics.changeScreen): keeps every hit in Analytics.hits.
using System.Collections.Generic;
using System.Linq;

public static class Analytics
{
	/// <summary>One hit: its type ("event", "social" or "screen") and what was sent with it.</summary>
	public class Hit
	{
		public string type, category, action, label;
		public override string ToString() { return string.Join(" ", new[] { type, category, action, label }.Where(s => s != null)); }
	}

	public class Tracker
	{
		public void sendEventHit(string category, string action, string label = null, int value = -1)
		{
			hits.Add(new Hit { type = "event", category = category, action = action, label = label });
		}

		public void sendSocialHit(string network, string action, string target)
		{
			hits.Add(new Hit { type = "social", category = network, action = action, label = target });
		}
	}

	/// <summary>Every hit sent, oldest first.</summary>
	public static readonly List<Hit> hits = new List<Hit>();
	public static readonly Tracker gua = new Tracker();

	public static void changeScreen(string screenName)
	{
		hits.Add(new Hit { type = "screen", category = screenName });
	}
}
