// Rules of the simulated match: ball outcomes from the density tables, the bowling skill after dot balls, commentary lines.
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class MatchEngineRuleTests
{
	[Fact]
	public void BallOutcomesComeFromTheDensityTable ()
	{
		var sim = new MatchSim ();
		var d = new Dictionary<int, float> ();
		sim.setScoreDensity (ref d, 100f, 25f);
		// a batsman averaging 25 at strike rate 100 is out once in 25 balls: 4 in a hundred
		Assert.Equal (4f, d [-1], 3);
		Assert.Equal (new[] { -3, -2, -1, 0, 1, 2, 4, 6 }, d.Keys.OrderBy (k => k));
		var picks = Enumerable.Range (0, 2000).Select (i => Utility.chooseFromDensity (d)).ToList ();
		Assert.All (picks, p => Assert.True (d [p] > 0));
		Assert.InRange (picks.Count (p => p == -1), 40, 130);	// ~4 %
		Assert.Equal (6, Utility.chooseFromDensity (new Dictionary<int, float> { { 4, 0 }, { 6, 1 }, { -1, -2 } }));
	}

	[Fact]
	public void TheBowlersDotBallsRaiseHisBowlingSkillForTheNextBall ()
	{
		var sim = new MatchSim ();
		sim.userPlayInfo = new MatchSim.UserPlayInfo ();
		for (int i = 0; i < 30; i++)
			sim.userPlayInfo.recordScoreBowl (0, false, false);
		float skill = 50f;
		sim.modify_bowl_skill (ref skill);
		// 30 dots of 60 give +0.5, weighted 0.4, times 15 points
		Assert.Equal (53f, skill, 3);
	}

	[Fact]
	public void CommentaryLinesSayWhatHappened ()
	{
		Assert.Equal ("Australia won the toss and chose to bat first", new TossCompleted ("Australia", "bat").TextCommentry ());
		Assert.Equal ("Ravi is out for 12 (15 balls)", new WicketFallen ("Ravi", 12, 15).TextCommentry ());
		Assert.Equal ("India are 63/3 after 10 overs", new OverCompleted ("India", 63, 10, 3).TextCommentry ());
		Assert.Equal ("India are all out for 201", new InningsEnded ("India", 201, 10).TextCommentry ());
		Assert.Equal ("India finish their innings on 281/7", new InningsEnded ("India", 281, 7).TextCommentry ());
		Assert.Equal ("Century for Ravi! 100 off 88 balls", new Century ("Ravi", 100, 88).TextCommentry ());
		Assert.Equal ("India win the match!", new MatchEnd ("India").TextCommentry ());
	}
}
