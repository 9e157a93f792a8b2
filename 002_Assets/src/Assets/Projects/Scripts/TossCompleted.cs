//Commentary line: the toss and what the winner chose
public class TossCompleted : MatchSim.Commentry
{
	string team, decision;

	public TossCompleted (string tossWinnerTeam, string decision)
	{
		team = tossWinnerTeam;
		this.decision = decision;
	}

	public override string TextCommentry ()
	{
		return team + " won the toss and chose to " + decision + " first";
	}
}
