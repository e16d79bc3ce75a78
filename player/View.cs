// The renderer's stand-in: prints the current page, the Google Play screens opened, the labels whose text changed and, during play, the board.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class View
{
	static readonly Dictionary<UIWidget, string> shown = new Dictionary<UIWidget, string>();
	static string lastPositions = "";
	/// <summary>Popups and panels drawn over a page.</summary>
	static readonly System.Text.RegularExpressions.Regex overlays =
		new System.Text.RegularExpressions.Regex("Popup|Exit|NewAchievement|BonusPanel|bannerHolderGO|Tutorial|ChatPanel|PausePanel|LanguagePanel|PowerupsPanel|ResultScreens|_(SP|MP)_.*Page$");

	static int screensShown;

	public static void Reset() { shown.Clear(); lastPositions = ""; screensShown = GooglePlayGames.PlayGamesPlatform.shownScreens.Count; }

	/// <summary>Whether a one-shot tween or Invoke is under way, or a piece moved this frame.</summary>
	public static bool Moving()
	{
		if (Engine.InvokePending) return true;
		if (Scene.uiRoot.GetComponentsInChildren<UITweener>().Any(t => t.enabled && t.style == UITweener.Style.Once)) return true;
		if (Scene.uiRoot.GetComponentsInChildren<iTween>().Any()) return true;
		string positions = string.Join(";", Pieces().Select(p => p.transform.localPosition.ToString()));
		bool moved = positions != lastPositions;
		lastPositions = positions;
		return moved;
	}

	static IEnumerable<GameObject> Pieces()
	{
		return Scene.board.GetComponentsInChildren<Transform>().Select(t => t.gameObject)
			.Where(g => g.name.StartsWith("Goat") || g.name.StartsWith("Tiger"));
	}

	public static string Show()
	{
		var s = new StringBuilder();
		s.AppendLine("page: " + (CONTROLLER.objCurrentPage != null ? CONTROLLER.objCurrentPage.name : "-"));
		var open = Scene.uiRoot.GetComponentsInChildren<Transform>().Select(t => t.name).Where(n => overlays.IsMatch(n) && !n.EndsWith("_Button") && !n.EndsWith("Label")).ToList();
		if (open.Count > 0) s.AppendLine("open: " + string.Join(", ", open));
		var screens = GooglePlayGames.PlayGamesPlatform.shownScreens;
		for (; screensShown < screens.Count; screensShown++) s.AppendLine("Google Play: " + screens[screensShown].Replace("\n", " / "));
		// Labels, and the sprites that draw a text (their sprite names end in Text), whose text changed.
		foreach (UIWidget w in Scene.uiRoot.GetComponentsInChildren<UIWidget>())
		{
			string text = w is UILabel label ? label.text : w is UISprite sprite && sprite.spriteName?.EndsWith("Text") == true ? sprite.spriteName : null;
			if (text == null || shown.TryGetValue(w, out string before) && before == text) continue;
			shown[w] = text;
			if (text != "") s.AppendLine("  " + w.name + ": " + text.Replace("\n", " / "));
		}
		if (Scene.board.activeInHierarchy) s.Append(Board());
		return s.ToString().TrimEnd();
	}

	/// <summary>One cell a spot, rows by height on the screen: the spot's number and the piece standing there
	/// (G goat, T tiger, . empty), worked out from the active pieces' positions against the spots'.</summary>
	static string Board()
	{
		var spots = Scene.board.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("SpotObject")).ToList();
		var pieces = Pieces().Where(p => p.activeInHierarchy).ToList();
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
