//Commentary line: a big over for the batting side
public class OverCompletedGood : MatchSim.Commentry
{
	string team;
	int runs;

	public OverCompletedGood (string teamName, int runsThisOver)
	{
		team = teamName;
		runs = runsThisOver;
	}

	public override string TextCommentry ()
	{
		return runs + " runs from that over, a good one for " + team;
	}
}
