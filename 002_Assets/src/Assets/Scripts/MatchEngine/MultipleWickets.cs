//Commentary line: several wickets in one over
public class MultipleWickets : MatchSim.Commentry
{
	/// <summary>
	/// These are counts for the single over this line reports, fixed when the line is constructed.
	/// </summary>
	int wickets, runs;
	string bowler;

	public MultipleWickets (int wicketsThisOver, int runsThisOver, string bowlerName)
	{
		wickets = wicketsThisOver;
		runs = runsThisOver;
		bowler = bowlerName;
	}

	/// <summary>
	/// With 3 wickets, 5 runs and bowler X, this gives "X takes 3 wickets in the over for 5 runs".
	/// </summary>
	public override string TextCommentry ()
	{
		return bowler + " takes " + wickets + " wickets in the over for " + runs + " runs";
	}
}
