/*
 * Online play runs against the one static server in Play, shared by every test. Each player starts
 * on a fresh prefs file seeded with 500 coins, the language chosen and the show-again flags off,
 * then signs in. The tests check the view and also the server's own user records.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class OnlineTests
{
	/// <summary>A signed-in player with 500 coins on the landing page (the prefs keep the coins, as after earlier matches).</summary>
	static Play SignedIn(string name)
	{
		string prefs = Path.Combine(Path.GetTempPath(), "gt-online-" + System.Guid.NewGuid().ToString("N") + ".json");
		File.WriteAllText(prefs, "{\"languageIndex\":\"0\",\"showAgainLanguage\":\"False\",\"showAgainTutorial\":\"False\",\"xpValue\":\"0\",\"coinsValue\":\"500\"}");
		var p = new Play(name: name, prefs: prefs);
		p.Do("click GooglePlayRTMScript.actionToSignInButton");
		return p;
	}

	static GameServer.Game.User ServerUser(string name)
	{
		// First throws when no server user carries that Gid.
		return Play.server.Game.Data.Users.Values.First(u => u.Gid == "player:" + name);
	}

	[Fact]
	public void AnOpenChallengeNobodyJoinsIsPlayedAgainstTheFakePlayerForTheBet()
	{
		var p = SignedIn("Olga");
		p.Do("click MainMenu.actionsToLandingPageButtons 1", "click MainMenu.actionsToMPBoardSelection 0", "click MainMenu.showThePowerUpsScreen");
		Assert.Contains("waitingForConnectionTimerLabel", p.Do("click MainMenu.goFromPowerUpsScreen"));
		// Nobody joins within 61 seconds, so the fake player is matched and the bet starts at 100.
		Assert.Contains("uiLabelYourBetValue: 100", p.Do("wait 61"));
		Assert.Contains("oppNameInConnection", p.Last);
		p.Do("click MainMenu.increaseTheBetValue", "click MainMenu.increaseTheBetValue", "click MainMenu.decreaseTheBetValue");
		// Two raises and one lowering give 125, so each step is 25.
		Assert.Contains("uiLabelYourBetValue: 125", p.Last);
		Assert.Contains("page: 09_MP_TossWinPagePanel", p.Do("click MainMenu.completeTheMyBet", "wait 20"));
		p.Do("click MainMenu.actionsToMPTeamSelection 0", "click MainMenu.actionToMPStartGame");
		string view = p.Do("tap Tiger0", "tap SpotObject2");
		Assert.Contains(" 2T", view);
		Assert.Contains("goatsLeftLabel: 3", view);	// the fake player's answer, after its wait, comes with the move
		Assert.Contains("labelIncomMsg: HaHa!", p.Do("click GoatsAndTigers.showTheChatPanel", "type Hello", "click GoatsAndTigers.sendTheChatMsg"));
		Assert.Contains("obj_MP_LosePage", p.Do("wait 70"));
		// Losing the 125 bet leaves 500 minus 125 = 375, and the server's record agrees.
		Assert.Contains("uiLabelMP_TotalCoins_InLosePage: 375", p.Last);
		Assert.Equal(1, ServerUser("Olga").Boards[0].Matches);
		Assert.Equal(375, ServerUser("Olga").Coins);
	}

	[Fact]
	public void TheFriendListShowsTheFriendsTheServerKeeps()
	{
		var p = SignedIn("Frank");
		// Dora becomes a server user and Frank's friend through direct calls to the server, not
		// through the game.
		Play.server.Game.Handle(new Dictionary<string, string> { ["action"] = "Login", ["gid"] = "player:Dora", ["name"] = "Dora" });
		Play.server.Game.Handle(new Dictionary<string, string> { ["action"] = "AddFriend", ["userid"] = CONTROLLER.solviraUserID, ["friendid"] = ServerUser("Dora").Id });
		p.Do("click MainMenu.actionsToLandingPageButtons 2", "click MainMenu.actionsToMPBoardSelection 1", "click MainMenu.showThePowerUpsScreen");
		Assert.Contains("page: obj_ConnectionPage", p.Do("click MainMenu.goFromPowerUpsScreen"));
		Assert.Contains("Name: Dora", p.Do("click PlayerSelection.ShowMe"));
		// After join Dora, her name shows on the connection page.
		Assert.Contains("oppNameInConnection: Dora", p.Do("join Dora"));
	}

	[Fact]
	public void AnInvitationDeclinedThenOneAcceptedIsPlayedToItsResultAgainstThePeersMoves()
	{
		var p = SignedIn("Eve");
		Assert.Contains("powerupOnOff: SPECIAL POWERS ON", p.Do("invite Dave 1 powers"));
		// A declined invitation goes back to the landing page; the second invitation, with powers
		// 0, shows powers off.
		Assert.Contains("page: obj_LandingPage", p.Do("click GooglePlayRTMScript.declineInvitation"));
		Assert.Contains("powerupOnOff: SPECIAL POWERS OFF", p.Do("invite Dave 0"));
		Assert.Contains("oppNameInConnection: Dave", p.Do("click GooglePlayRTMScript.acceptInvitation"));
		Assert.Contains("sent: BET_COMPLETED:1", p.Do("click MainMenu.completeTheMyBet"));
		// Lines given to peer arrive as the opponent's messages; after these three the game page
		// opens.
		Assert.Contains("page: obj_GamePlay", p.Do("peer BET_COMPLETED:1", "peer TR:false", "peer YT:0,ST:1"));
		string view = p.Do("peer PM:2,sPI:7");
		Assert.Contains(" 7G", view);
		// The peer's goat shows on spot 7, and the player's side answers with PM:13.
		Assert.Contains("sent: PM:13", view);
		// The tap of tiger 0 onto spot 2 goes out to the peer as a single message.
		Assert.Contains("sent: PM:4,tTI:0,tTP:2", p.Do("tap Tiger0", "tap SpotObject2"));
		p.Do("peer PM:13", "peer PM:2,sPI:5", "tap Tiger0", "tap SpotObject8", "peer PM:13", "peer PM:2,sPI:3", "peer PM:2,sPI:5", "tap Tiger0");
		view = p.Do("tap SpotObject2");	// the second goat taken
		Assert.Contains("obj_MP_WonPage", view);
		// The second goat taken wins the match for the tiger side.
		Assert.Contains("uiTextureMPGoatOrTiger: resultTiger", view);
	}
}
