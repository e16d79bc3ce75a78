/*
 * Single-player matches against the computer on each board are checked through the board text in
 * each view, along with the rule that a match starts only after a board and side are chosen and
 * the pause panel that blocks board taps.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class SinglePlayerTests
{
	[Theory]
	[InlineData(0, "5")]
	[InlineData(1, "7")]
	[InlineData(2, "9")]
	[InlineData(3, "12")]
	public void AGoatPlacedThenTheComputerMovesThenTimeRunsOut(int board, string spot)
	{
		var p = new Play();
		string start = p.StartMatch(board, 1);
		string view = p.Do("tap SpotObject" + spot);
		// PadLeft(2) matches the board's two-character spot: "5" becomes " 5G", and "12" stays
		// "12G".
		Assert.Contains(spot.PadLeft(2) + "G", view);
		Assert.NotEqual(Tigers(start), Tigers(view));	// the computer's answer comes with the tap
		// Seventy seconds without a move run the clock out, and the match is lost.
		Assert.Contains("page: obj_ResultScreens", p.Do("wait 70"));
		Assert.Contains("obj_SP_NotSigned_LosePage", p.Last);
	}

	static string Tigers(string view)
	{
		// Collects the number before each T, in order: " 0T" and "12T" give "0,12"; goats, shown
		// with G, are left out.
		return string.Join(",", Regex.Matches(view, @"(\d+)T").Select(m => m.Groups[1].Value));
	}

	[Fact]
	public void TheMatchStartsOnlyOnceABoardAndASideAreChosenAndAPanelKeepsTapsOffTheBoard()
	{
		var p = new Play();
		p.ToBoardSelection();
		// A board chosen without a side leaves the OK button off.
		Assert.Equal("refused: Ok_Button is switched off", p.Do("click MainMenu.actionsToSPBoardSelection 0", "click MainMenu.actionToSPStartGame"));
		p.Do("click MainMenu.actionsToSPTeamSelection 1", "click MainMenu.actionToSPStartGame");
		Assert.Contains("open: objPausePanel", p.Do("key Escape"));
		Assert.Equal("refused: objPausePanel lies over the board", p.Do("tap SpotObject5"));
		Assert.Contains(" 5G", p.Do("key Escape", "tap SpotObject5"));
	}
}
