/*
 * Power-ups, two players on one device, board rules, settings, the tutorial, the banner ad and
 * Facebook sharing are played through Play's commands. Most tests read the answered view, and some
 * look into scene objects. A button counts as usable only while its BoxCollider is enabled.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Power-ups, two players on one device, help and settings, ads and sharing, and the board rules.</summary>
public class PlayTests
{
	/// <summary>Signed in as a new player, two videos watched (100 coins), then a single-player match with power-ups on board 0.</summary>
	static Play SignedInMatchWithCoins(int team, string name = "PowerUps")
	{
		// The team number is added to the name, so each call signs in a different player.
		var p = new Play(name: name + team);
		p.Do("click LanguageSelectionScript.languageButtonClicked 0", "click MainMenu.actionsToLandingPageButtons 0",
			"click SignInPopupScript.signInButtonClicked", "click AdIntegrateScript.ShowUnityAds", "click AdIntegrateScript.ShowUnityAds",
			"click PopupScript.okButtonClicked", "click MainMenu.tutorialPopupNoClicked", "click MainMenu.actionsToSPBoardSelection 0",
			"click MainMenu.actionsToSPTeamSelection " + team, "click MainMenu.showThePowerUpsScreen");
		// Two videos of 50 coins each give the 100 shown on the game screen; each power-up used
		// below then costs 75, leaving 25.
		Assert.Contains("uiLabelCoinsInGameScreen: 100", p.Do("click MainMenu.goFromPowerUpsScreen"));
		return p;
	}

	/// <summary>Two players on one device on a board, the first player taking the goats.</summary>
	static Play TwoPlayerMatch(int board = 0)
	{
		var p = new Play();
		p.Do("click LanguageSelectionScript.languageButtonClicked 0");
		// Landing button 12 starts the two-player path, through the tutorial popup.
		Assert.Contains("open: obj_TutorialPopup", p.Do("click MainMenu.actionsToLandingPageButtons 12"));
		// Team 1 gives the first player the goats; the tiger starts on spot 0.
		Assert.Contains(" 0T", p.Do("click MainMenu.tutorialPopupNoClicked", "click MainMenu.actionsToSPBoardSelection " + board,
			"click MainMenu.actionsToSPTeamSelection 1", "click MainMenu.showThePowerUpsScreen"));
		return p;
	}

	/// <summary>Runs frames until the condition holds, for ten seconds at most.</summary>
	static void Until(System.Func<bool> condition)
	{
		// 600 frames are ten seconds at 60 frames a second; the condition is checked once more
		// after the loop, so a timeout fails the test.
		for (int frame = 0; frame < 600 && !condition(); frame++) Engine.Step();
		Assert.True(condition());
	}

	static bool Enabled(UIButton button) { return button.GetComponent<BoxCollider>().enabled; }

	[Fact]
	public void BuyBackReturnsACapturedGoatForItsPrice()
	{
		var p = SignedInMatchWithCoins(1);
		var game = Scene.Get<GoatsAndTigers>();
		// The buy-back button stays off until a goat has been captured.
		Assert.False(Enabled(game.objBuyGoatButton));
		string captured = p.Do("tap SpotObject2");	// the computer's tiger jumps it
		Assert.Contains("uiLabelGoatsKilled: 1/2", captured);
		Assert.Contains("vibration", captured);
		Assert.True(Enabled(game.objBuyGoatButton));
		string view = p.Do("click GoatsAndTigers.powerUpToBuyBackGoats 0");
		Assert.Contains("uiLabelGoatsKilled: 0/2", view);
		Assert.Contains("uiLabelCoinsInGameScreen: 25", view);
		Assert.Contains("uiLabelNoofpowerups0: 2", view);
		// The button switches off again after one use.
		Assert.False(Enabled(game.objBuyGoatButton));
		// A goat can then be placed on spot 9.
		Assert.Contains(" 9G", p.Do("tap SpotObject9"));
	}

	[Fact]
	public void TigerLeapJumpsOverTwoSpots()
	{
		var p = SignedInMatchWithCoins(0);
		var game = Scene.Get<GoatsAndTigers>();
		// Team 0 plays the tigers; tiger 0 moves from spot 0 to 2 first.
		Assert.Contains(" 2T", p.Do("tap Tiger0", "tap SpotObject2"));
		Assert.True(Enabled(game.objLeapTigerButton));
		string view = p.Do("click GoatsAndTigers.powerUpToLeapTheTiger 1");
		Assert.Contains("uiLabelCoinsInGameScreen: 25", view);
		Assert.Contains("uiLabelNoofpowerups1: 2", view);
		Assert.False(Enabled(game.objLeapTigerButton));
		Assert.Contains(" 6T", p.Do("tap Tiger0", "tap SpotObject6"));	// 6 is no neighbour of 2
	}

	[Fact]
	public void HintShowsTheSuggestedMoveForItsPrice()
	{
		var p = SignedInMatchWithCoins(0, "Hint");
		string view = p.Do("click GoatsAndTigers.powerUpToHint 4");
		Assert.Contains("powerUpmsg: logicDictatesText", view);
		Assert.Contains("uiLabelCoinsInGameScreen: 25", view);
		Assert.Contains("uiLabelNoofpowerups4: 2", view);
		// One power-up a turn: the others are switched off, and their buttons take no click.
		Assert.Equal("refused: objTimeExtnButton is switched off", p.Do("click GoatsAndTigers.powerUpToTimeExtension 3"));
		// The refused click leaves the coins at 25.
		Assert.Equal("25", Scene.Get<GoatsAndTigers>().uiLabelCoinsInGameScreen.text);
	}

	[Fact]
	public void TimeExtensionStartsTheTurnsClockAgain()
	{
		var p = SignedInMatchWithCoins(0, "MoreTime");
		// Twenty waited seconds bring the turn clock down to 3.
		Assert.Contains("myTimerLabel: 3", p.Do("wait 20"));
		string view = p.Do("click GoatsAndTigers.powerUpToTimeExtension 3");
		Assert.Contains("myTimerLabel: 5", view);
		Assert.Contains("uiLabelCoinsInGameScreen: 25", view);
	}

	[Fact]
	public void TwoPlayersOnOneDevicePlayToTheEndAndGoHome()
	{
		var p = TwoPlayerMatch();
		Assert.Contains(" 0T", p.Do("tap SpotObject9", "wait 5"));	// no computer moves the tiger
		// The sides alternate: each tiger move is a tap on Tiger0 and then a spot, and each goat
		// move is a tap on a spot.
		p.Do("tap Tiger0", "tap SpotObject2", "tap SpotObject8", "tap Tiger0", "tap SpotObject5", "tap SpotObject1",
			"tap Tiger0", "tap SpotObject4", "tap SpotObject3", "tap Tiger0", "tap SpotObject7");
		string end = p.Do("tap SpotObject4");	// the tiger on 7 is cornered
		Assert.Contains("obj_SP_NotSigned_WonPage", end);
		Assert.Contains("uiTextureNotSignedSPGoatOrTiger: resultGoat", end);	// the goats won
		Assert.Contains("tigersCorneredLabel: 1/1", end);
		Assert.Contains(" 4G  5.  6. \n   7T", end);
		// A game on one device sends no multiplayer messages.
		Assert.Empty(GooglePlayGames.RealTimeMultiplayerClient.sentMessages);
		Assert.Contains("page: obj_LandingPage", p.Do("click MainMenu.showTheLandingPage"));
		// Going home clears the two-player flag.
		Assert.False(MODECONSTANTS.isOfflineTwoplayergame);
	}

	[Fact]
	public void BoardRulesRefuseMovesAndRepeats()
	{
		var p = TwoPlayerMatch();
		Assert.DoesNotContain("goatsLeftLabel", p.Do("tap SpotObject0"));	// a goat can't go on the tiger
		Assert.Contains("goatsLeftLabel: 4", p.Do("tap SpotObject7"));
		Assert.Contains(" 9.", p.Do("tap Tiger0", "tap SpotObject9"));	// not linked
		// Tiger 0 shuttles between spots 0 and 1 while goats are placed and one is moved, building
		// the repeat history that the warning below needs.
		p.Do("tap Tiger0", "tap SpotObject1", "tap SpotObject8", "tap Tiger0", "tap SpotObject0", "tap SpotObject9",
			"tap Tiger0", "tap SpotObject1", "tap SpotObject5", "tap Tiger0", "tap SpotObject0", "tap SpotObject6",
			"tap Tiger0", "tap SpotObject1", "tap Goat0", "tap SpotObject4");
		Assert.Contains("popupLabel: Warning!", p.Do("tap Tiger0", "tap SpotObject0"));
		// After the warning is dismissed, Goat0 moves to spot 7 and the tiger's next step to 1 is
		// refused outright.
		p.Do("click PopupScript.okButtonClicked", "tap Goat0", "tap SpotObject7");
		string view = p.Do("tap Tiger0", "tap SpotObject1");
		Assert.Contains("popupLabel: You can't make the same move again.", view);
		// The refused tiger stays on 0, and spot 1 stays empty.
		Assert.Contains(" 0T", view);
		Assert.Contains(" 1.", view);
	}

	[Theory]
	[InlineData(0, 2, 5)]
	[InlineData(1, 2, 8)]
	[InlineData(2, 3, 11)]
	[InlineData(3, 1, 2)]
	public void ACaptureRefusedAsARepeatTakesNoGoat(int board, int goat, int landing)
	{
		// Each row names a board, a spot for the goat and the spot where the tiger from 0 would
		// land, for example board 0 with a goat on 2 and a landing on 5.
		var p = TwoPlayerMatch(board);
		p.Do("tap SpotObject" + goat);
		// The tiger on 0 came back from the landing for the sixth time: jumping there again is refused.
		var game = Scene.Get<GoatsAndTigers>();
		// AiLastMoves row 0 holds landing and then 0, and AIRepeatMoveCount 5 makes the jump back
		// to landing the refused repeat.
		game.AiLastMoves[0, 0] = landing;
		game.AiLastMoves[0, 1] = 0;
		game.AIRepeatMoveCount = 5;
		string view = p.Do("tap Tiger0", "tap SpotObject" + landing);
		Assert.Contains("popupLabel: You can't make the same move again.", view);
		Assert.Contains(" " + goat + "G", view);
		// No goat is counted as hunted, and the goat stays on its spot.
		Assert.Equal(0, MODECONSTANTS.huntedgoats);
	}

	[Fact]
	public void EffectsTurnedOffBeforeTheirSliderMovedComeBackAtTheFullLevel()
	{
		var p = new Play();
		p.Do("click LanguageSelectionScript.languageButtonClicked 0", "click MainMenu.actionsToLandingPageButtons 6",
			"click SettingsScript.offTheEffectSound");
		// The restart on the same prefs must show the slider at 100, although effects were turned
		// off without any slide.
		Assert.Contains("soundsSliderLabel: 100", new Play(prefs: p.Prefs).Do("click MainMenu.actionsToLandingPageButtons 6"));
	}

	[Fact]
	public void SettingsSurviveARestart()
	{
		var p = new Play();
		p.Do("click LanguageSelectionScript.languageButtonClicked 1", "click MainMenu.actionsToLandingPageButtons 6",
			"click SettingsScript.offTheMusic", "click SettingsScript.offTheVibration");
		// A slide to 0.4 shows as 40 on the label: 0.4 times 100.
		string view = p.Do("slide SettingsScript.soundsSlider 0.4");
		Assert.Contains("soundsSliderLabel: 40", view);
		Assert.Contains("effects volume: 0.4", view);	// the effects start on

		var again = new Play(prefs: p.Prefs);
		// Language 1 comes back as HINDI on the landing view at once.
		Assert.Contains("selectedLanguageLabel: HINDI", again.Do("wait 0"));
		Assert.Contains("soundsSliderLabel: 40", again.Do("click MainMenu.actionsToLandingPageButtons 6"));
		var settings = Scene.Get<SettingsScript>();
		// The toggles for music off, vibration off and language 1 all come back set.
		Assert.True(settings.musicToggleOff.value && settings.vibrationToggleOff.value && settings.languageToggles[1].value);
		// Music switched off plays at volume 0 after the restart.
		Assert.Equal(0f, SoundController.instance.musicVolume);
	}

	[Fact]
	public void TutorialPagesFromHelp()
	{
		var p = new Play();
		p.Do("click LanguageSelectionScript.languageButtonClicked 0", "click MainMenu.actionsToLandingPageButtons 7");
		// The tutorial opens on page 1 of 7, where the previous button is switched off.
		Assert.Contains("pageno: 1/7", p.Do("click HelpScript.tutorialsClicked"));
		Assert.Equal("refused: previousButton is switched off", p.Do("click TutorialScript.previousPage"));
		// Next in the middle of a pass: while the first page shows its goat 0, and once the sixth has taken goat 2.
		GameObject[] goats = Scene.Get<TutorialScript>().objGoats;
		Until(() => goats[0].activeSelf);
		// Each click on next moves one page, reaching pages 2 to 6.
		for (int i = 2; i <= 6; i++) Assert.Contains("pageno: " + i + "/7", p.Do("click TutorialScript.nextPage"));
		// Leaving page 1 hides its goat 0.
		Assert.False(goats[0].activeSelf);
		Until(() => goats[2].transform.localScale == Vector3.zero);
		// Moving on to page 7 resets goat 2's scale to one.
		Assert.Contains("pageno: 7/7", p.Do("click TutorialScript.nextPage"));
		Assert.Equal(Vector3.one, goats[2].transform.localScale);
		// Next on the last page closes the tutorial, so no page number shows.
		Assert.DoesNotContain("pageno", p.Do("click TutorialScript.nextPage"));
		Assert.Contains("pageno: 6/7", p.Do("click TutorialScript.previousPage"));
		string view = p.Do("click TutorialScript.skip");
		// Skip ends on the help page with the tutorial panel gone.
		Assert.Contains("page: obj_HelpPage", view);
		Assert.DoesNotContain("objTutorialPanel", view);
	}

	[Fact]
	public void FullScreenBannerWhenASinglePlayerResultGoesHome()
	{
		var p = new Play();
		p.StartMatch(0, 1);
		p.Do("tap SpotObject2");
		// Team 1 plays the goats; the computer takes both goats put on spot 2, and the match is
		// lost.
		Assert.Contains("obj_SP_NotSigned_LosePage", p.Do("tap SpotObject2"));	// the second goat taken
		// Going home after a single-player result opens the full-screen banner, and Escape closes
		// it.
		Assert.Contains("open: bannerHolderGO", p.Do("click MainMenu.showTheLandingPage"));
		Assert.DoesNotContain("bannerHolderGO", p.Do("key Escape"));
	}

	[Fact]
	public void FacebookShareOfAScreenshot()
	{
		var p = new Play();
		p.Do("click LanguageSelectionScript.languageButtonClicked 0", "click FBManager.CallFBLogin");
		Assert.Contains("statusLabel: Success Response", p.Do("click FBManager.shareImage"));
		Facebook.FB.Post post = Facebook.FB.posts.Last();
		Assert.Equal("me/photos", post.query);
		// The shared image goes to me/photos and starts with the PNG signature bytes.
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, post.image.Take(4));
	}
}
