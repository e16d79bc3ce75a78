/*
 * Sign-in, statistics, store purchases, rewarded videos and coin sharing are driven through Play's
 * text commands. Each test checks the answered view or a scene label, and some restart on the same
 * prefs file to see what was kept.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class AccountTests
{
	static Play SignedIn(string name, string prefs = null)
	{
		var p = new Play(name: name, prefs: prefs);
		// Only a fresh prefs file gets the language choice and the sign-in click; a restart on an
		// earlier file clicks nothing and relies on what that file holds.
		if (prefs == null) p.Do("click LanguageSelectionScript.languageButtonClicked 0", "click SignInScript.OnClick");
		return p;
	}

	[Fact]
	public void SignInFromThePopupGoesOnToSinglePlayerAndSignOutClearsTheName()
	{
		var p = new Play(name: "Sunita");
		p.Do("click LanguageSelectionScript.languageButtonClicked 0");
		// With nobody signed in, the first landing button opens the sign-in popup.
		Assert.Contains("open: SignInPopupScript", p.Do("click MainMenu.actionsToLandingPageButtons 0"));
		string view = p.Do("click SignInPopupScript.signInButtonClicked");
		Assert.Contains("myName: Sunita", view);
		Assert.Contains("open: obj_TutorialPopup", view);
		p.Do("click MainMenu.tutorialPopupNoClicked", "key Escape", "click SignOutScript.OnClick");
		// Signing out leaves the leaderboard's name label empty.
		Assert.Equal("", Scene.Get<LandingLeaderBoardScript>().myName.text);
	}

	[Fact]
	public void StatisticsShowTheMatchPlayedEarlier()
	{
		var p = SignedIn("Stefan");
		p.Do("click MainMenu.actionsToLandingPageButtons 0", "click MainMenu.tutorialPopupNoClicked", "click MainMenu.actionsToSPBoardSelection 0",
			"click MainMenu.actionsToSPTeamSelection 1", "click MainMenu.actionToSPStartGame", "tap SpotObject5");
		Assert.Contains("myRank: 1", p.Do("wait 70"));
		p.Do("key Escape");
		string view = p.Do("click MainMenu.actionsToLandingPageButtons 4");
		Assert.Contains("page: obj_StatisticsPage", view);
		// One match played and none won reads as 0 out of 1.
		Assert.Contains("totalWins: 0 (out of 1)", view);
	}

	[Fact]
	public void AStorePurchaseIsRefusedAndAddsNoCoinsUnlessPaid()
	{
		var p = SignedIn("Priya");
		Assert.Contains("packLabels1: Pile of Coins  5000 coins", p.Do("click MainMenu.showTheStoreScreen"));
		// Unpaid, the OK gives a failure popup and the coin label stays at 0.
		string view = p.Do("click StoreScript.actionToPackButtons 1", "click StoreScript.actionToOkButton");
		Assert.Contains("popupLabel: Purchase failed", view);
		Assert.Equal("0", Scene.Get<MainMenu>().uiLabelPlayerCoinsValueInLandPage.text);
		Billing.InAppBilling.PayNextPurchase();
		p.Do("click MainMenu.actionToPopup", "click StoreScript.actionToPackButtons 1", "click StoreScript.actionToOkButton");
		Assert.Equal("5000", Scene.Get<MainMenu>().uiLabelPlayerCoinsValueInLandPage.text);
	}

	[Fact]
	public void RewardedVideosAddTheirCoinsAndTheNextSignInKeepsThem()
	{
		var p = SignedIn("Ravi");
		p.Do("click MainMenu.actionsToLandingPageButtons 9");
		// The reward comes as "10.5", with a dot, on a device whose locale writes a comma.
		var culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Pokkt.PokktManager.videoVc = 10.5f;
		// Under the comma locale the popup must still read 10 coins; finally restores the culture
		// and the reward of 10 so later tests see neither change.
		try { Assert.Contains("popupLabel: Now you earned 10 coins!", p.Do("click VideoOperations.PlayVideo")); }
		finally { CultureInfo.CurrentCulture = culture; Pokkt.PokktManager.videoVc = 10; }
		string view = p.Do("click MainMenu.actionToPopup", "click AdIntegrateScript.ShowUnityAds");
		Assert.Contains("popupLabel: Now you earned 50 coins!", view);
		// The Unity ad's 50 coins add to the 10 earned before, giving 60.
		Assert.Contains("uiLabelPlayerCoinsValueInLandPage: 60", view);
		// Restarted on Ravi's prefs, the landing page still shows 60 after a two-second wait.
		SignedIn("Ravi", p.Prefs).Do("wait 2");
		Assert.Equal("60", Scene.Get<MainMenu>().uiLabelPlayerCoinsValueInLandPage.text);
	}

	[Fact]
	public void CoinsSharedWithAFriendArriveOnTheirNextStart()
	{
		var a = SignedIn("Asha");
		// The id is read now, because signing Bala in replaces CONTROLLER.solviraUserID with his
		// own.
		string idA = CONTROLLER.solviraUserID;
		var b = SignedIn("Bala");
		// Nothing in the game makes friends: the server's AddFriend action does.
		var form = new WWWForm();
		form.AddField("action", "AddFriend");
		form.AddField("userid", CONTROLLER.solviraUserID);
		form.AddField("friendid", idA);
		Assert.Contains("\"status\":\"1\"", new WWW(CONTROLLER.PHPBaseURL, form).text);
		// The ad gives Bala 50 coins, enough for the 30 he shares.
		b.Do("click MainMenu.actionsToLandingPageButtons 9", "click AdIntegrateScript.ShowUnityAds", "click MainMenu.actionToPopup",
			"click MainMenu.showTheLandingPage");
		Assert.Contains("ListContentLabel: Asha  XP 0", b.Do("click MainMenu.actionsToLandingPageButtons 8"));
		b.Do("click ShareCoinListItem0.ShareButtonAction", "type 30");
		Assert.Contains("popupLabel: You shared 30 coins with Asha.", b.Do("click ShareCoins.actionToAmountPopupOkButton"));
		// Asha restarts on her own prefs; the coins show first as a notification count, then in a
		// popup on the share page.
		a = SignedIn("Asha", a.Prefs);
		Assert.Contains("LandingPageNotificationLabel: 1", a.Do("wait 1"));
		Assert.Contains("popupLabel: You received 30 coins from your friends!", a.Do("click MainMenu.actionsToLandingPageButtons 8"));
	}
}
