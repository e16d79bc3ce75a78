// The renderer's stand-in: prints the current page, the Google Play screens opened, the labels, pictures, toggles and sliders
// whose state changed, what is heard and felt, the messages sent to the room and, during play, the board.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class View
{
	static readonly Dictionary<Component, string> shown = new Dictionary<Component, string>();
	/// <summary>The objects on screen at the last view: what a command hides still shows as it left them.</summary>
	static HashSet<GameObject> onScreen = new HashSet<GameObject>();
	static string lastPositions = "", lastCounters = "";
	static float musicVolume, effectsVolume;
	static int vibrations, messagesShown;
	/// <summary>Popups and panels drawn over a page.</summary>
	static readonly System.Text.RegularExpressions.Regex overlays =
		new System.Text.RegularExpressions.Regex("Popup|Exit|NewAchievement|BonusPanel|bannerHolderGO|Tutorial|ChatPanel|PausePanel|LanguagePanel|PowerupsPanel|ResultScreens|_(SP|MP)_.*Page$");

	static int screensShown;
	/// <summary>The game screen's boards, each counting down to its next move.</summary>
	static readonly System.Reflection.FieldInfo[] boards = typeof(GoatsAndTigers).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
		.Where(f => typeof(BoardProperties).IsAssignableFrom(f.FieldType)).ToArray();
	/// <summary>The pictures that flip through an animation's frames (the stars): no news.</summary>
	const string animation = "animStarTextures";

	public static void Reset()
	{
		shown.Clear(); onScreen.Clear(); lastPositions = lastCounters = "";
		screensShown = GooglePlayGames.PlayGamesPlatform.shownScreens.Count;
		musicVolume = SoundController.instance.musicVolume; effectsVolume = SoundController.instance.soundEffectsVolume;
		vibrations = Handheld.vibrations; messagesShown = 0;
	}

	/// <summary>Whether a one-shot tween or Invoke is under way, a piece moved this frame, or a board counts down to its
	/// next move (the computer's answer, or the pause before a tap is read).</summary>
	public static bool Moving()
	{
		if (Engine.InvokePending) return true;
		MonoBehaviour[] scripts = Scene.uiRoot.GetComponentsInChildren<MonoBehaviour>();
		if (scripts.Any(t => t is iTween || t is UITweener tween && tween.enabled && tween.style == UITweener.Style.Once)) return true;
		string positions = string.Join(";", Pieces().Select(p => p.transform.localPosition.ToString()));
		string counters = string.Join(";", boards.Select(f => (f.GetValue(Scene.Get<GoatsAndTigers>()) as BoardProperties)?.counter));
		bool moved = positions != lastPositions || counters != lastCounters;
		lastPositions = positions;
		lastCounters = counters;
		return moved;
	}

	static IEnumerable<GameObject> Pieces()
	{
		return Scene.board.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject)
			.Where(g => g.name.StartsWith("Goat") || g.name.StartsWith("Tiger"));
	}

	/// <summary>The popups and panels open over the page.</summary>
	public static List<string> Open()
	{
		return Scene.uiRoot.GetComponentsInChildren<Transform>().Select(t => t.name).Where(n => overlays.IsMatch(n) && !n.EndsWith("_Button") && !n.EndsWith("Label")).ToList();
	}

	public static string Show()
	{
		var s = new StringBuilder();
		s.AppendLine("page: " + (CONTROLLER.objCurrentPage != null ? CONTROLLER.objCurrentPage.name : "-"));
		var open = Open();
		if (open.Count > 0) s.AppendLine("open: " + string.Join(", ", open));
		var screens = GooglePlayGames.PlayGamesPlatform.shownScreens;
		for (; screensShown < screens.Count; screensShown++) s.AppendLine("Google Play: " + screens[screensShown].Replace("\n", " / "));
		// Labels, the sprites that draw a text (their sprite names end in Text), pictures, toggles and sliders whose text
		// changed, on screen now or at the last view; a toggle first seen off is not news.
		foreach (Component c in Scene.uiRoot.GetComponentsInChildren<Component>(true))
		{
			string text = Text(c);
			if (text == null || !c.gameObject.activeInHierarchy && !onScreen.Contains(c.gameObject)) continue;
			bool first = !shown.TryGetValue(c, out string before);
			if (!first && before == text) continue;
			shown[c] = text;
			if (text != "" && !(first && text == "off")) s.AppendLine("  " + c.name + ": " + text.Replace("\n", " / "));
		}
		// What the device lets the user hear and feel, and what the game sent to the room.
		SoundController sound = SoundController.instance;
		if (sound.musicVolume != musicVolume) s.AppendLine("music volume: " + Number(musicVolume = sound.musicVolume));
		if (sound.soundEffectsVolume != effectsVolume) s.AppendLine("effects volume: " + Number(effectsVolume = sound.soundEffectsVolume));
		for (; vibrations < Handheld.vibrations; vibrations++) s.AppendLine("vibration");
		var sent = GooglePlayGames.RealTimeMultiplayerClient.sentMessages;
		// A run of messages that differ only in their last value (a move sent again until it is acknowledged, the clock) shows as its last.
		for (int run = 1; messagesShown < sent.Count; messagesShown++, run++)
		{
			if (messagesShown + 1 < sent.Count && Kind(sent[messagesShown + 1]) == Kind(sent[messagesShown])) continue;
			s.AppendLine("sent: " + sent[messagesShown] + (run > 1 ? " (x" + run + ")" : ""));
			run = 0;
		}
		if (Scene.board.activeInHierarchy || onScreen.Contains(Scene.board)) s.Append(Board());
		onScreen = new HashSet<GameObject>(Scene.uiRoot.GetComponentsInChildren<Transform>().Select(t => t.gameObject));
		return s.ToString().TrimEnd();
	}

	static string Kind(string message) { return message.Substring(0, Math.Max(0, message.LastIndexOf(':'))); }

	static string Text(Component c)
	{
		switch (c)
		{
			case UILabel label: return label.text;
			case UISprite sprite: return sprite.spriteName?.EndsWith("Text") == true ? sprite.spriteName : null;
			case UITexture picture: return picture.name.StartsWith(animation) ? null : picture.mainTexture?.name ?? "";
			case UIToggle toggle: return toggle.value ? "on" : "off";
			case UISlider slider: return Number(slider.value);
			default: return null;
		}
	}

	static string Number(float value) { return value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture); }

	/// <summary>One cell a spot, rows by height on the screen: the spot's number and the piece standing there
	/// (G goat, T tiger, . empty), worked out from the active pieces' positions against the spots'.</summary>
	static string Board()
	{
		var spots = Scene.board.GetComponentsInChildren<Transform>(true).Where(t => t.name.StartsWith("SpotObject") && t.gameObject.activeSelf).ToList();
		var pieces = Pieces().Where(p => p.activeSelf).ToList();
		var s = new StringBuilder("board:\n");
		// A row: the spots within 20 units of height of the row's highest.
		var rows = new List<List<Transform>>();
		foreach (Transform spot in spots.OrderByDescending(t => t.localPosition.y))
		{
			if (rows.Count == 0 || rows[rows.Count - 1][0].localPosition.y - spot.localPosition.y > 20) rows.Add(new List<Transform>());
			rows[rows.Count - 1].Add(spot);
		}
		foreach (var row in rows)
		{
			s.Append("  ");
			foreach (Transform spot in row.OrderBy(t => t.localPosition.x))
			{
				GameObject piece = pieces.FirstOrDefault(p => Vector3.Distance(p.transform.localPosition, spot.localPosition) < 1f);
				s.Append(spot.tag.PadLeft(2)).Append(piece == null ? "." : piece.name.Substring(0, 1)).Append(' ');
			}
			s.AppendLine();
		}
		return s.ToString();
	}
}
