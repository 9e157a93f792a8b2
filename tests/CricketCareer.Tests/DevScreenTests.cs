using Xunit;

public class DevScreenTests
{
	[Fact]
	public void SimBrowserWalksTheSimulatedBranchesAndBack ()
	{
		var game = new Game ();
		game.Do ("load SimBrowser", "call RunSim.runSim");
		Assert.Equal ("Score: 0/0 0.0", game.Text ("SimBrowser/textScore"));
		string branch = game.Text ("SimBrowser/textBranches1");
		string score = branch.Substring (branch.LastIndexOf (": ") + 2);

		game.Do ("call SimBrowser.goToBranch 1");
		Assert.Equal ("Score: " + score, game.Text ("SimBrowser/textScore"));
		game.Do ("call SimBrowser.prev");
		Assert.Equal ("Score: 0/0 0.0", game.Text ("SimBrowser/textScore"));
		Assert.Equal (branch, game.Text ("SimBrowser/textBranches1"));
	}
}
