//Commentary line: the first innings begins, told from the toss winner's side
public class FirstInningsStarted : MatchSim.Commentry
{
	string team, decision;

	public FirstInningsStarted (string tossWinnerTeam, string decision)
	{
		team = tossWinnerTeam;
		this.decision = decision;
	}

	public override string TextCommentry ()
	{
		return "The first innings is underway, " + team + (decision == "bat" ? " batting" : " bowling") + " first";
	}
}
