// The start: does the host's part (Unity's player and the scene), reads typed commands and prints the view.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public class Options
	{
		public string ServerUrl, PrefsFile = "player.prefs.json", PlayerName = "Player";
		public bool Online = true;
		public int Seed = 1;
	}

	static readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

	public static int Main(string[] args)
	{
		Options o = Parse(args);
		GameServer.Server server = o.ServerUrl == null ? GameServer.Server.Start(0) : null;
		Console.WriteLine(Start(o, server?.Url));
		Console.WriteLine(View.Show());
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			try { Console.WriteLine(Do(line)); }
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException || e is IndexOutOfRangeException) { Console.WriteLine(e is IndexOutOfRangeException ? Do("") : e.Message); }
		}
		server?.Stop();
		return 0;
	}

	static Options Parse(string[] args)
	{
		var o = new Options();
		for (int i = 0; i < args.Length; i++)
		{
			string next = i + 1 < args.Length ? args[i + 1] : null;
			switch (args[i])
			{
				case "--server": o.ServerUrl = next; i++; break;
				case "--prefs": o.PrefsFile = next; i++; break;
				case "--name": o.PlayerName = next; i++; break;
				case "--seed": o.Seed = int.Parse(next); i++; break;
				case "--offline": o.Online = false; break;
				default:
					Console.Error.WriteLine("usage: player [--server URL] [--prefs FILE] [--name NAME] [--seed N] [--offline]");
					Environment.Exit(2); break;
			}
		}
		return o;
	}

	/// <summary>Sets the stand-ins up from the options, lays out the scene and runs the first frames; answers the view
	/// of the first frame (the splash).</summary>
	public static string Start(Options o, string serverUrl)
	{
		buttons.Clear();
		Scene.Build(() => {
			// The stand-ins' records and the listeners an earlier scene registered go with it.
			UnityEngine.Advertisements.Advertisement.Reset(); Pokkt.PokktManager.Reset(); Facebook.FB.Reset(); AdMobAndroid.Reset();
			com.solvira.android.NativeAndroid.Reset(); GooglePlayGames.RealTimeMultiplayerClient.sentMessages.Clear();
			PlayerPrefs.FilePath = o.PrefsFile;
			UnityEngine.Random.InitState(o.Seed);
			CONTROLLER.PHPBaseURL = o.ServerUrl ?? serverUrl;
			GooglePlayGames.PlayGamesPlatform.playerName = o.PlayerName;
			com.solvira.android.NativeAndroid.internetOn = o.Online;
		});
		View.Reset();
		Engine.Step();
		string first = View.Show();
		Settle();
		return first;
	}

	/// <summary>Runs one command; answers with the view after it.</summary>
	public static string Do(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "click":
				string refused = Click(arg);
				if (refused != null) return refused;
				break;
			case "tap":
				GameObject target = GameObject.Find(arg);
				if (target == null) return "no such object on screen: " + arg;
				// The board's own code closes the chat panel on a tap, so only the other panels keep a finger off it.
				string cover = View.Open().FirstOrDefault(n => !n.Contains("ChatPanel"));
				if (cover != null && target.transform.parent == Scene.board.transform) return "refused: " + cover + " lies over the board";
				UIToggle toggle = target.GetComponent<UIToggle>();
				if (toggle != null) toggle.value = !toggle.value;
				UICamera.selectedObject = target;
				Input.Tap();
				break;
			case "slide":
				string[] slide = arg.Split(' ');
				if (!Scene.sliders.TryGetValue(slide[0], out string changed)) return "no such slider: " + slide[0];
				UISlider slider = Scene.Find(slide[0]).GetComponent<UISlider>();
				float value = float.Parse(slide[1], System.Globalization.CultureInfo.InvariantCulture);
				if (!slider.gameObject.activeInHierarchy) return "refused: " + slider.name + " is not on screen";
				if (value < 0 || value > 1) return "a slider's value is from 0 to 1";
				slider.value = value;
				MonoBehaviour owner = Scene.Get(slide[0].Split('.')[0]);
				Call(owner, Handler(owner, changed));
				break;
			case "invite":
				string[] invite = arg.Split(' ');
				uint board = uint.Parse(invite[1]);
				GooglePlayGames.PlayGamesPlatform.DeliverInvitation(invite[0], 1 + board * 2 + (invite.Length > 2 && invite[2] == "powers" ? 1u : 0u));
				break;
			case "join":
				if (!GooglePlayGames.PlayGamesPlatform.DeliverJoin(arg)) return "no room is waiting for a player";
				break;
			case "peer":
				var room = GooglePlayGames.PlayGamesPlatform.Instance.RealTime;
				var peer = room.GetConnectedParticipants().FirstOrDefault(x => x.ParticipantId != room.GetSelf()?.ParticipantId);
				if (peer == null) return "no one else is in the room";
				GooglePlayGames.PlayGamesPlatform.DeliverMessage(peer.ParticipantId, System.Text.Encoding.UTF8.GetBytes(arg));
				break;
			case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), arg)); break;
			case "type":
				UIInput input = Scene.uiRoot.GetComponentsInChildren<UIInput>().FirstOrDefault();
				if (input == null) return "no text field on screen";
				input.value = arg;
				break;
			case "wait": Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
			default: return "commands: click Script.method [tag], tap NAME, slide Script.slider VALUE, invite NAME BOARD [powers], join NAME, peer MESSAGE, key KEY, type TEXT, wait SECONDS, quit";
		}
		Settle();
		return View.Show();
	}

	/// <summary>A tap on a button wired to Script.method: the scene's button where the code switches it on and off, else one
	/// with the given tag, also its name (the statistics page reads the name of its board toggles), kept per handler and tag.
	/// Answers why a switched button refused the tap; null when the handler ran.</summary>
	static string Click(string arg)
	{
		string[] parts = arg.Split(' ');
		string[] handler = parts[0].Split('.');
		MonoBehaviour script = Scene.Get(handler[0]) ?? RowScript(handler[0], handler[1]);
		MethodInfo m = Handler(script, handler[1]);
		if (m == null) throw new ArgumentException("no such button handler: " + parts[0]);
		string key = arg;
		List<GameObject> switched = Scene.Buttons(parts[0]).ToList();
		GameObject button = switched.FirstOrDefault(b => b.activeInHierarchy);
		if (switched.Count > 0 && button == null) return "refused: the button of " + parts[0] + " is not on screen";
		if (button != null && button.GetComponent<BoxCollider>()?.enabled == false) return "refused: " + button.name + " is switched off";
		if (button == null && (!buttons.TryGetValue(key, out button) || button == null))
		{
			button = new GameObject(parts.Length > 1 ? parts[1] : handler[1] + "_Button") { tag = parts.Length > 1 ? parts[1] : "Untagged" };
			button.transform.parent = Scene.uiRoot.transform;
			button.AddComponent<UIButton>();
			button.AddComponent<UIToggle>();
			buttons[key] = button;
		}
		UICamera.selectedObject = button;
		Call(script, m);
		return null;
	}

	static void Call(MonoBehaviour script, MethodInfo m)
	{
		try { m.Invoke(script, null); }
		catch (TargetInvocationException e) { Engine.Errors.Add(e.InnerException); Console.Error.WriteLine("error: " + e.InnerException); }
	}

	static MethodInfo Handler(MonoBehaviour script, string method)
	{
		return script?.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
	}

	/// <summary>A row the code cloned from a prefab and named (e.g. ShareCoinListItem0): its script with that handler.</summary>
	static MonoBehaviour RowScript(string name, string method)
	{
		GameObject row = GameObject.Find(name);
		return row?.GetComponentsInChildren<MonoBehaviour>().FirstOrDefault(s => Handler(s, method) != null);
	}

	/// <summary>Runs frames until nothing has moved for three seconds of simulated time, or for twenty seconds at most.</summary>
	public static void Settle()
	{
		int quiet = 0;
		for (int frame = 0; frame < 1200 && quiet < 180; frame++)
		{
			Engine.Step();
			quiet = View.Moving() ? 0 : quiet + 1;
		}
	}
}
