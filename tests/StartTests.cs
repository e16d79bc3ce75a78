/*
 * On first start the language panel appears, settings opens and Escape goes back, and the panel's
 * show-again toggle brings it back on the next start.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartAsksTheLanguageThenSettingsOpenAndEscapeGoesBack()
	{
		var p = new Play();
		// Program.Do is called directly, so neither Last nor the Engine.Errors check in Play.Do is
		// involved.
		Assert.Contains("obj_LanguagePanel", Program.Do("wait 0"));
		Assert.Contains("page: obj_LandingPage", p.Do("click LanguageSelectionScript.languageButtonClicked 0"));
		Assert.Contains("page: obj_SettingsPage", p.Do("click MainMenu.actionsToLandingPageButtons 6"));
		Assert.Contains("page: obj_LandingPage", p.Do("key Escape"));
		// Escape on the landing page opens the exit prompt.
		Assert.Contains("open: ExitScript", p.Do("key Escape"));
	}

	[Fact]
	public void TheLanguagePanelShowsAgainWhenItsToggleIsTapped()
	{
		var p = new Play();
		Assert.Contains("showAgainToggle: on", p.Do("tap showAgainToggle"));
		p.Do("click LanguageSelectionScript.languageButtonClicked 0");
		Assert.Contains("obj_LanguagePanel", new Play(prefs: p.Prefs).Do("wait 0"));
	}
}
