// Stand-in for the game's PHP server: the actions the game posts, answered from what each user id sent and stored.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
	public class Game
	{
		public class Board { public long Matches, GoatWins, TigerWins, Xp; public long[] Stats = new long[5]; }
		public class History { public string Id, Type; public long Amount; }
		public class User
		{
			public string Id, Gid, Name;
			public long Xp, Coins;
			public long Credit;			// coins received from friends, not yet picked up by ShareCoinsList
			public long UnseenGifts;	// gifts counted in HomepageSync's SCN until ShareCoinsList
			public Board[] Boards = { new Board(), new Board(), new Board(), new Board() };
			public List<string> Friends = new List<string>();
			public List<History> History = new List<History>();	// newest first
		}
		public class CoinRequest { public string Id, From, To, State; public long Amount; }	// State: pending, shared, declined
		public class State
		{
			public int NextUserId = 1, NextRequestId = 1;
			public Dictionary<string, User> Users = new Dictionary<string, User>();
			public List<CoinRequest> Requests = new List<CoinRequest>();
		}

		private class Refused : Exception { public Refused(string m) : base(m) { } }

		private static readonly JsonSerializerOptions fileOptions = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
		private readonly string stateFile;
		private readonly object gate = new object();
		public State Data { get; private set; }

		public Game(string stateFile)
		{
			this.stateFile = stateFile;
			Data = stateFile != null && File.Exists(stateFile)
				? JsonSerializer.Deserialize<State>(File.ReadAllText(stateFile), fileOptions)
				: new State();
		}

		// Answers one posted form; null when the action is missing or unknown.
		public string Handle(Dictionary<string, string> f)
		{
			string action;
			if (!f.TryGetValue("action", out action)) return null;
			lock (gate)
			{
				JsonObject r = new JsonObject { ["status"] = "1" };
				try
				{
					switch (action)
					{
					case "Login": Login(f, r); break;
					case "AddFriend": AddFriend(f, r); break;
					case "HomepageSync": HomepageSync(f, r); break;
					case "MatchInit": MatchInit(f, r); break;
					case "MatchSync": MatchSync(f, r); break;
					case "GetAchievements": GetAchievements(f, r); break;
					case "FriendList": FriendList(f, r); break;
					case "ShareCoinsList": ShareCoinsList(f, r); break;
					case "ShareCoinsSend": ShareCoinsSend(f, r); break;
					case "ShareCoinsRequest": ShareCoinsRequest(f, r); break;
					case "ShareCoinsDecline": ShareCoinsDecline(f, r); break;
					default: return null;
					}
					if (stateFile != null) File.WriteAllText(stateFile, JsonSerializer.Serialize(Data, fileOptions));
				}
				catch (Refused e)
				{
					r = new JsonObject { ["status"] = "0", ["message"] = e.Message };
				}
				return new JsonObject { [action] = r }.ToJsonString();
			}
		}

		// gid (the sign-in id), name; optional xp, coins: the device's values, stored as they stand (as MatchInit does). Returns the user's id and stored values.
		private void Login(Dictionary<string, string> f, JsonObject r)
		{
			string gid = Field(f, "gid");
			User u = Data.Users.Values.FirstOrDefault(x => x.Gid == gid);
			if (u == null)
			{
				u = new User { Id = (Data.NextUserId++).ToString(), Gid = gid };
				Data.Users[u.Id] = u;
			}
			u.Xp = Number(f, "xp", u.Xp);
			u.Coins = Number(f, "coins", u.Coins);
			string name;
			u.Name = f.TryGetValue("name", out name) && name != string.Empty ? name : (u.Name ?? gid);
			r["userid"] = u.Id;
			r["name"] = u.Name;
			r["xp"] = u.Xp.ToString();
			r["coins"] = u.Coins.ToString();
		}

		// userid, friendid: makes the two users friends of each other.
		private void AddFriend(Dictionary<string, string> f, JsonObject r)
		{
			User u = UserOf(f, "userid"), o = UserOf(f, "friendid");
			if (u == o) throw new Refused("cannot befriend yourself");
			if (!u.Friends.Contains(o.Id)) u.Friends.Add(o.Id);
			if (!o.Friends.Contains(u.Id)) o.Friends.Add(u.Id);
			r["name"] = o.Name;
		}

		// userid: SCN = coin requests waiting for this user + gifts not yet seen on the share-coins page.
		private void HomepageSync(Dictionary<string, string> f, JsonObject r)
		{
			User u = UserOf(f, "userid");
			r["SCN"] = (Pending(u).Count() + u.UnseenGifts).ToString();
		}

		// userid, opponentid, board (1-4), face (0 tiger, 1 goat), betvalue, xp, coins (what is left after the bet), powerups: stores xp/coins; refuses a bet above the coins.
		private void MatchInit(Dictionary<string, string> f, JsonObject r)
		{
			User u = UserOf(f, "userid");
			BoardOf(f);
			Face(f);
			long bet = Number(f, "betvalue", 0), coins = Number(f, "coins", u.Coins);
			if (bet < 0 || coins < 0) throw new Refused("bet " + bet + " exceeds coins " + (coins + bet));
			u.Xp = Number(f, "xp", u.Xp);
			u.Coins = coins;
			r["coins"] = u.Coins.ToString();
			r["xp"] = u.Xp.ToString();
		}

		// userid, opponentid, result (1 won, 0 lost), board, face, statistics ("a|b|c|d|e" of 0/1), xp, coins, boardxp.
		private void MatchSync(Dictionary<string, string> f, JsonObject r)
		{
			User u = UserOf(f, "userid");
			Board b = BoardOf(f);
			bool goat = Face(f);
			string result = Field(f, "result");
			if (result != "0" && result != "1") throw new Refused("result must be 0 or 1");
			string[] stats = Field(f, "statistics").Split('|');
			if (stats.Length != 5 || stats.Any(s => s != "0" && s != "1")) throw new Refused("statistics must be five 0/1 values split by |");
			u.Xp = Number(f, "xp", u.Xp);
			u.Coins = Number(f, "coins", u.Coins);
			b.Xp = Number(f, "boardxp", b.Xp);
			b.Matches++;
			if (result == "1") { if (goat) b.GoatWins++; else b.TigerWins++; }
			for (int i = 0; i < 5; i++) b.Stats[i] += long.Parse(stats[i]);
			r["xp"] = u.Xp.ToString();
			r["coins"] = u.Coins.ToString();
			r["match"] = u.Boards.Sum(x => x.Matches).ToString();
		}

		// userid: totals over the boards, and per board the counts of each of the five achievements ("a|b|c|d|e").
		private void GetAchievements(Dictionary<string, string> f, JsonObject r)
		{
			User u = UserOf(f, "userid");
			r["xp"] = u.Xp.ToString();
			r["goatwins"] = u.Boards.Sum(x => x.GoatWins).ToString();
			r["tigerwins"] = u.Boards.Sum(x => x.TigerWins).ToString();
			r["match"] = u.Boards.Sum(x => x.Matches).ToString();
			JsonArray list = new JsonArray();
			for (int i = 0; i < 4; i++)
			{
				Board b = u.Boards[i];
				string stats = string.Join("|", b.Stats);
				r["board" + (i + 1)] = stats;
				list.Add(new JsonObject { ["board"] = (i + 1).ToString(), ["match"] = b.Matches.ToString(), ["goatwins"] = b.GoatWins.ToString(),
					["tigerwins"] = b.TigerWins.ToString(), ["xp"] = b.Xp.ToString(), ["statistics"] = stats });
			}
			r["list"] = list;
		}

		// userid: the user's friends.
		private void FriendList(Dictionary<string, string> f, JsonObject r)
		{
			r["list"] = Friends(UserOf(f, "userid"));
		}

		// userid, optional coins (the device's count): picks up coins received from friends; returns friends, pending requests, history.
		private void ShareCoinsList(Dictionary<string, string> f, JsonObject r)
		{
			User u = UserOf(f, "userid");
			u.Coins = Number(f, "coins", u.Coins);
			r["received"] = u.Credit.ToString();
			u.Coins += u.Credit;
			u.Credit = 0;
			u.UnseenGifts = 0;
			r["coins"] = u.Coins.ToString();
			r["friends"] = Friends(u);
			JsonArray pending = new JsonArray();
			foreach (CoinRequest q in Pending(u))
			{
				pending.Add(new JsonObject { ["requestid"] = q.Id, ["id"] = q.From, ["name"] = Data.Users[q.From].Name, ["amount"] = q.Amount.ToString() });
			}
			r["pending"] = pending;
			JsonArray history = new JsonArray();
			foreach (History h in u.History)
			{
				history.Add(new JsonObject { ["id"] = h.Id, ["name"] = Data.Users[h.Id].Name, ["type"] = h.Type, ["amount"] = h.Amount.ToString() });
			}
			r["history"] = history;
		}

		// userid, friendid, amount, optional coins (the device's count), optional requestid (a pending request from that friend it answers).
		private void ShareCoinsSend(Dictionary<string, string> f, JsonObject r)
		{
			User u = UserOf(f, "userid"), o = Friend(u, f);
			long amount = Number(f, "amount", 0);
			u.Coins = Number(f, "coins", u.Coins);
			if (amount <= 0 || amount > u.Coins) throw new Refused("cannot share " + amount + " of " + u.Coins + " coins");
			string reqId;
			CoinRequest q = null;
			if (f.TryGetValue("requestid", out reqId) && reqId != string.Empty && reqId != "0")
			{
				q = Pending(u).FirstOrDefault(x => x.Id == reqId && x.From == o.Id);
				if (q == null) throw new Refused("no pending request " + reqId + " from " + o.Id);
				q.State = "shared";
			}
			u.Coins -= amount;
			o.Credit += amount;
			o.UnseenGifts++;
			u.History.Insert(0, new History { Id = o.Id, Type = "sent", Amount = amount });
			o.History.Insert(0, new History { Id = u.Id, Type = "received", Amount = amount });
			r["coins"] = u.Coins.ToString();
		}

		// userid, friendid, amount: asks the friend for coins.
		private void ShareCoinsRequest(Dictionary<string, string> f, JsonObject r)
		{
			User u = UserOf(f, "userid"), o = Friend(u, f);
			long amount = Number(f, "amount", 0);
			if (amount <= 0) throw new Refused("amount must be above 0");
			CoinRequest q = new CoinRequest { Id = (Data.NextRequestId++).ToString(), From = u.Id, To = o.Id, Amount = amount, State = "pending" };
			Data.Requests.Add(q);
			u.History.Insert(0, new History { Id = o.Id, Type = "requested", Amount = amount });
			r["requestid"] = q.Id;
		}

		// userid, requestid: declines a coin request made to this user.
		private void ShareCoinsDecline(Dictionary<string, string> f, JsonObject r)
		{
			User u = UserOf(f, "userid");
			string reqId = Field(f, "requestid");
			CoinRequest q = Pending(u).FirstOrDefault(x => x.Id == reqId);
			if (q == null) throw new Refused("no pending request " + reqId);
			q.State = "declined";
			u.History.Insert(0, new History { Id = q.From, Type = "declined", Amount = q.Amount });
			Data.Users[q.From].History.Insert(0, new History { Id = u.Id, Type = "wasdeclined", Amount = q.Amount });
			r["requestid"] = q.Id;
		}

		private IEnumerable<CoinRequest> Pending(User u)
		{
			return Data.Requests.Where(q => q.To == u.Id && q.State == "pending");
		}

		private JsonArray Friends(User u)
		{
			JsonArray list = new JsonArray();
			foreach (string id in u.Friends)
			{
				User o = Data.Users[id];
				list.Add(new JsonObject { ["id"] = o.Id, ["name"] = o.Name, ["xp"] = o.Xp.ToString() });
			}
			return list;
		}

		private User Friend(User u, Dictionary<string, string> f)
		{
			User o = UserOf(f, "friendid");
			if (!u.Friends.Contains(o.Id)) throw new Refused("user " + o.Id + " is not a friend of " + u.Id);
			return o;
		}

		private User UserOf(Dictionary<string, string> f, string key)
		{
			User u;
			if (!Data.Users.TryGetValue(Field(f, key), out u)) throw new Refused("unknown user " + f[key]);
			return u;
		}

		private Board BoardOf(Dictionary<string, string> f)
		{
			long b = Number(f, "board", 0);
			if (b < 1 || b > 4) throw new Refused("board must be 1 to 4");
			return UserOf(f, "userid").Boards[b - 1];
		}

		private static bool Face(Dictionary<string, string> f)
		{
			string face = Field(f, "face");
			if (face != "0" && face != "1") throw new Refused("face must be 0 (tiger) or 1 (goat)");
			return face == "1";
		}

		private static string Field(Dictionary<string, string> f, string key)
		{
			string v;
			if (!f.TryGetValue(key, out v) || v == string.Empty) throw new Refused("missing " + key);
			return v;
		}

		// The field as a whole number; fallback when it was not sent.
		private static long Number(Dictionary<string, string> f, string key, long fallback)
		{
			string v;
			if (!f.TryGetValue(key, out v) || v == string.Empty) return fallback;
			long n;
			if (!long.TryParse(v, out n)) throw new Refused(key + " is not a whole number");
			return n;
		}
	}
}
