// Rules of the match's meters and scorecard.
using Xunit;

public class MatchRuleTests
{
	[Fact]
	public void SliderSweepsWithTimeAndStopsWhereThePointerIs ()
	{
		var m = new SliderMeter ();
		m.sweepTime = 1f; m.middle_point_size = 0.02f;
		// Begun at 50, the pointer starts at -50 and sweeps 100 units a second, since sweepTime is
		// 1.
		m.begin (50f);
		Assert.Equal (-50f, (float)m.advance (0f), 3);
		// advance adds up elapsed time: 0.75 s is 75 units of travel from -50, which gives 25.
		Assert.Equal (25f, (float)m.advance (0.75f), 3);
		// Another 1 s makes 175 units of travel: 100 to reach +50, then 75 back, which gives -25.
		Assert.Equal (-25f, (float)m.advance (1f), 3);	// on the way back
		Assert.Equal (-25f, (float)m.stop (), 3);
		m.begin (50f); m.advance (0.51f);
		// 0.51 s puts the pointer at +1, inside the middle point, so stop gives 0.
		Assert.Equal (0f, (float)m.stop (), 3);	// within the middle point: the best
	}

	[Fact]
	public void CatchBandsFollowTheTapAndTheSkill ()
	{
		var m = new CircularOneTimeMeter ();
		m.skillCatch = 100f;
		// With full catch skill a tap at 0.8 is GOOD, 0.7 AVERAGE, 0.5 BAD_DELAYED and 1 RUN_OUT.
		Assert.Equal ("GOOD", m.performanceAt (0.8f).ToString ());
		Assert.Equal ("AVERAGE", m.performanceAt (0.7f).ToString ());
		Assert.Equal ("BAD_DELAYED", m.performanceAt (0.5f).ToString ());
		Assert.Equal ("RUN_OUT", m.performanceAt (1f).ToString ());
		m.skillCatch = 0f;
		// With no skill the same 0.8 tap falls to AVERAGE.
		Assert.Equal ("AVERAGE", m.performanceAt (0.8f).ToString ());
	}

	[Fact]
	public void BowlingAccuracyAndSwing ()
	{
		var h = new UIHitMarker ();
		h.isTutorialOn = true;	// the red ball takes 1.5 s to the centre
		// The offset is 0 when the ball reaches the centre at 1.5 s, and 0.5 three quarters of a
		// second later.
		Assert.Equal (1f, 1f - (float)h.offsetAt (1.5f), 3);
		Assert.Equal (0.5f, 1f - (float)h.offsetAt (2.25f), 3);
		// With no swing skill, a full swing of -1 gives a rotation of -5, which the percentile
		// reports as one third.
		h.skillSwing = 0f; h.totalRotation = h.swingFor (-1f);
		Assert.Equal (-5f, (float)h.totalRotation, 3);
		Assert.Equal (1f / 3f, (float)h.getSwingPercentile (), 3);
	}

	[Fact]
	public void AMatchFoldsIntoTheCareerStats ()
	{
		var p = new CC.Player ();
		p.playerBatStats = new PlayerBatStats (); p.playerBowlStats = new PlayerBowlStats ();
		// Two innings: 60 off 40 balls, out, and 20 off 10, not out; bowling 2 for 30 off 24 balls
		// and 0 for 12 off 12.
		foreach (var (run, ball, notOut, wk, given, balls) in new[] { (60, 40, false, 2, 30, 24), (20, 10, true, 0, 12, 12) }) {
			var d = new PlayerData ("A");
			d.isBattingInningsPlayed = d.isBowlingInningsPlayed = true;
			d.runTaken = run; d.ballFaced = ball; d.isNotOut = notOut; d.wicketTaken = wk; d.runGiven = given; d.ballDone = balls;
			d.UpdatePlayerStat (p);
		}
		Assert.Equal (80f, (float)p.playerBatStats.average, 3);	// 80 runs, out once
		// 80 runs off 50 balls is a strike rate of 160; 42 runs for 2 wickets averages 21; 42 runs
		// over 36 balls, or 6 overs, is 7 an over.
		Assert.Equal (160f, (float)p.playerBatStats.strikeRate, 3);
		Assert.Equal ("60", (string)p.playerBatStats.bestFigure);
		Assert.Equal (1, (int)p.playerBatStats.fifties);
		Assert.Equal (21f, (float)p.playerBowlStats.average, 3);
		Assert.Equal (7f, (float)p.playerBowlStats.economyRate, 3);
		Assert.Equal (2, (int)p.playerBowlStats.bestWicket);
		var e = new PlayerData ("B");
		e.ballDone = 20;
		// 20 balls is 3 overs and 2 balls, written "3.2".
		Assert.Equal ("3.2", (string)e.GetBowlingFigure ().over);
	}
}
