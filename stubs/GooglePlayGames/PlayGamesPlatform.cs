// Stand-in for the Google Play Games plugin's PlayGamesPlatform: sign-in as a local player whose name is a setting, leaderboards and achievements kept in memory and read back, screens recorded as shown.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

	public class PlayGamesPlatform
	{
		/// <summary>Setting: the name the local player signs in with.</summary>
		public static string playerName = "Player";
		/// <summary>What the leaderboard and achievement screens showed, one entry a time they were opened.</summary>
		public static readonly List<string> shownScreens = new List<string>();

		static PlayGamesPlatform instance;
		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

		/// <summary>Host: a player named inviterName invites the signed-in player to a game of that variant.</summary>
		public static Invitation DeliverInvitation(string inviterName, uint variant)
		{
			Invitation invitation = Instance.RealTime.AddInvitation(inviterName, variant);
			if (Instance.invitationDelegate != null && Instance.user != null) Instance.invitationDelegate(invitation, false);
			return invitation;
		}

		/// <summary>Host: a player named name joins the room being set up; false when there is none, or it has its peer.</summary>
		public static bool DeliverJoin(string name)
		{
			return Instance.RealTime.Join(name);
		}

		/// <summary>Host: a peer's message arrives in the room, as the peer would send it; false when there is no room.</summary>
		public static bool DeliverMessage(string senderId, byte[] data)
		{
			return Instance.RealTime.Receive(senderId, data);
		}

		class LocalUser : ILocalUser
		{
			public string id { get; set; }
			public string userName { get; set; }
		}

		class Score : IScore
		{
			public string userID { get; set; }
			public string userName { get; set; }
			public long value { get; set; }
			public int rank { get; set; }
		}

		LocalUser user;
		readonly Dictionary<string, string> userNames = new Dictionary<string, string>();
		// leaderboard id -> user id -> best score
		readonly Dictionary<string, Dictionary<string, long>> scores = new Dictionary<string, Dictionary<string, long>>();
		// user id -> achievement id -> progress in percent
		readonly Dictionary<string, Dictionary<string, double>> achievements = new Dictionary<string, Dictionary<string, double>>();
		InvitationReceivedDelegate invitationDelegate;

		public RealTimeMultiplayerClient RealTime { get; private set; }

		PlayGamesPlatform()
		{
			RealTime = new RealTimeMultiplayerClient(this);
		}

		/// <summary>The signed-in player; null while signed out.</summary>
		public ILocalUser localUser { get { return user; } }

		/// <summary>Answers on the next frame, as the service answers after the call returns.</summary>
		public void Authenticate(Action<bool> callback)
		{
			Engine.After(0f, () => {
				user = new LocalUser { id = "player:" + playerName, userName = playerName };
				userNames[user.id] = user.userName;
				callback(true);
			});
		}

		public void SignOut()
		{
			RealTime.LeaveRoom();
			user = null;
		}

		public void RegisterInvitationDelegate(InvitationReceivedDelegate deleg)
		{
			invitationDelegate = deleg;
		}

		/// <summary>Keeps the best score each player reported to each leaderboard.</summary>
		public void ReportScore(long score, string leaderboardId, Action<bool> callback)
		{
			if (user == null) { callback(false); return; }
			Dictionary<string, long> board;
			if (!scores.TryGetValue(leaderboardId, out board)) scores[leaderboardId] = board = new Dictionary<string, long>();
			long best;
			if (!board.TryGetValue(user.id, out best) || score > best) board[user.id] = score;
			callback(true);
		}

		/// <summary>Keeps the highest progress (0 to 100) reported for each achievement.</summary>
		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			if (user == null) { callback(false); return; }
			Dictionary<string, double> mine;
			if (!achievements.TryGetValue(user.id, out mine)) achievements[user.id] = mine = new Dictionary<string, double>();
			double old;
			if (!mine.TryGetValue(achievementId, out old) || progress > old) mine[achievementId] = Math.Min(100.0, progress);
			callback(true);
		}

		/// <summary>The kept scores of a leaderboard, best first, ranked from 1.</summary>
		public void LoadScores(string leaderboardId, Action<IScore[]> callback)
		{
			Dictionary<string, long> board;
			if (!scores.TryGetValue(leaderboardId, out board)) board = new Dictionary<string, long>();
			callback(board.OrderByDescending(s => s.Value).ThenBy(s => s.Key, StringComparer.Ordinal)
				.Select((s, i) => (IScore)new Score { userID = s.Key, userName = userNames[s.Key], value = s.Value, rank = i + 1 }).ToArray());
		}

		public void ShowLeaderboardUI()
		{
			string shown = "Leaderboards";
			foreach (var board in scores)
				shown += "\n" + board.Key + ": " + string.Join(", ", board.Value.OrderByDescending(s => s.Value).Select(s => userNames[s.Key] + " " + s.Value));
			Show(shown);
		}

		public void ShowAchievementsUI()
		{
			Dictionary<string, double> mine = user != null && achievements.ContainsKey(user.id) ? achievements[user.id] : new Dictionary<string, double>();
			Show("Achievements" + string.Concat(mine.Select(a => "\n" + a.Key + ": " + a.Value.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + "%")));
		}

		static void Show(string screen)
		{
			shownScreens.Add(screen);
			Debug.Log("Google Play Games shows: " + screen);
		}
	}
}
