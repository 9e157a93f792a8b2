//Commentary line: the score after a number of overs
public class OverCompleted : MatchSim.Commentry
{
	string team;
	int runs, overs, wickets;

	public OverCompleted (string teamName, int runs, int overs, int wickets)
	{
		team = teamName;
		this.runs = runs;
		this.overs = overs;
		this.wickets = wickets;
	}

	public override string TextCommentry ()
	{
		return team + " are " + runs + "/" + wickets + " after " + overs + " overs";
	}
}
