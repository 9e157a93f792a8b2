/*
 * Drives three developer screens through Game commands and checks what they show or hold: the
 * simulation browser's branch navigation, the performance screen's tally of simulated innings by
 * team ratings, and the captain's innings objective for a new career. Each test builds its own
 * Game, so every screen starts from a fresh program start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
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
		// The branch label ends with ": " and then that branch's score, so the text after the last
		// ": " is what the score line must read once the branch is entered.
		string score = branch.Substring (branch.LastIndexOf (": ") + 2);

		game.Do ("call SimBrowser.goToBranch 1");
		Assert.Equal ("Score: " + score, game.Text ("SimBrowser/textScore"));
		// prev returns to the starting position, so both the score and the first branch label must
		// read as they did before the jump.
		game.Do ("call SimBrowser.prev");
		Assert.Equal ("Score: 0/0 0.0", game.Text ("SimBrowser/textScore"));
		Assert.Equal (branch, game.Text ("SimBrowser/textBranches1"));
	}

	// Team 1's rating against team 2's in, the share of simulated innings per score range out.
	[Fact]
	public void MatchSimPerformanceTalliesSimulatedInningsByRatings ()
	{
		var game = new Game ();
		game.Do ("load MatchSimPerformance", "input inputTurn 50");
		System.Func<string, float> over300 = ratings => {
			// Each call splits a space-separated pair, so "90 30" sets rating 1 to 90 and rating 2
			// to 30, then reruns the test over the 50 turns entered above.
			game.Do ("input inputRating1 " + ratings.Split (' ') [0], "input inputRating2 " + ratings.Split (' ') [1], "call MatchSim.startPerforamanceTest");
			var sliders = Engine.AllActive ().Where (t => t.name == "sliderPrefab(Clone)").ToList ();
			Assert.Equal (19, sliders.Count);
			// Only the first 9 of the 19 sliders are read; those whose range label starts at 300
			// or more have their slider values summed into the share.
			return sliders.Take (9).Where (t => int.Parse (t.Find ("TextRange").GetComponent<Text> ().text.Split (',') [0]) >= 300).Sum (t => t.GetComponent<Slider> ().value);
		};
		// A side rated 90 against 30 must reach 300 in more than half a unit more of its innings
		// than the reverse pairing.
		Assert.True (over300 ("90 30") > over300 ("30 90") + 0.5f);
	}

	// Captain sets the innings objective by the career player's innings so far: a multiple of 5 in 20..35 for a new player.
	[Fact]
	public void MGObjectivesHoldsTheCaptainsInningsObjective ()
	{
		var game = StartChainTests.NewCareer ();
		// The error line is expected in the output of this sequence, so the test asserts that it
		// appears.
		Assert.Contains ("[error] showing objective for innings", game.Do ("load MGObjectives", "call Captain.updateObjectivesForInnings", "call MGObjectives.recordUserBatScore"));
		string text = MGObjectives.Instance.getObjective (MGObjectives.CCObjectTypes.Batting).Single ().textDetail;
		// The second word of the objective text is the run target.
		int runs = int.Parse (text.Split (' ') [1]);
		Assert.Equal ("Score " + runs + " runs in this innings", text);
		Assert.True (runs % 5 == 0 && runs >= 20 && runs <= 35, text);
	}
}
