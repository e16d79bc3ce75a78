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
		p.StartMatch(board, 1);
		string view = p.Do("tap SpotObject" + spot);
		Assert.Contains(spot.PadLeft(2) + "G", view);
		Assert.Contains("page: obj_ResultScreens", p.Do("wait 70"));
		Assert.Contains("obj_SP_NotSigned_LosePage", p.Last);
	}
}
