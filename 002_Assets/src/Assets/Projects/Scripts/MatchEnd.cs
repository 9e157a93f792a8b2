//Commentary line: the winner of the match
public class MatchEnd : MatchSim.Commentry
{
	string winner;

	public MatchEnd (string winnerTeam)
	{
		winner = winnerTeam;
	}

	public override string TextCommentry ()
	{
		return winner + " win the match!";
	}
}
