// Test helper: a fresh start of the player (its own scene code) against a game server stand-in on a free loopback port.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public static readonly GameServer.Server server = GameServer.Server.Start(0);
	public readonly string Prefs = Path.Combine(Path.GetTempPath(), "gt-test-" + Guid.NewGuid().ToString("N") + ".json");
	public string Last;

	public Play(bool online = true, string name = "Player", string prefs = null)
	{
		if (prefs != null) Prefs = prefs;
		Program.Start(new Program.Options { ServerUrl = server.Url, PrefsFile = Prefs, PlayerName = name, Online = online }, null);
	}

	/// <summary>Runs the player's commands in turn; answers the last view.</summary>
	public string Do(params string[] commands)
	{
		foreach (string c in commands) Last = Program.Do(c);
		Assert.Empty(Engine.Errors);
		return Last;
	}

	/// <summary>From the first start's language panel to the board selection of a single-player match.</summary>
	public Play ToBoardSelection()
	{
		Do("click LanguageSelectionScript.languageButtonClicked 0", "click MainMenu.actionsToLandingPageButtons 0",
			"click SignInPopupScript.notNowButtonClicked", "click MainMenu.tutorialPopupNoClicked");
		return this;
	}

	public string StartMatch(int board, int team)
	{
		ToBoardSelection();
		return Do("click MainMenu.actionsToSPBoardSelection " + board, "click MainMenu.actionsToSPTeamSelection " + team,
			"click MainMenu.actionToSPStartGame");
	}
}
