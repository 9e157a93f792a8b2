//Commentary line: an innings's final score
public class InningsEnded : MatchSim.Commentry
{
	string team;
	int runs, wickets;

	public InningsEnded (string teamName, int runs, int wickets)
	{
		team = teamName;
		this.runs = runs;
		this.wickets = wickets;
	}

	public override string TextCommentry ()
	{
		// Ten or more wickets reads as all out, with no wicket count; 154 runs for 7 reads "finish
		// their innings on 154/7".
		return wickets >= 10 ? team + " are all out for " + runs : team + " finish their innings on " + runs + "/" + wickets;
	}
}
