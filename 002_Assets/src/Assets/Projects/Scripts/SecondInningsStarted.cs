//Commentary line: the chase begins with its target
public class SecondInningsStarted : MatchSim.Commentry
{
	string battingTeam, bowlingTeam;
	int target;

	public SecondInningsStarted (string battingTeam, string bowlingTeam, int target)
	{
		this.battingTeam = battingTeam;
		this.bowlingTeam = bowlingTeam;
		this.target = target;
	}

	public override string TextCommentry ()
	{
		// A target of 181 for A against B reads "A need 181 runs to beat B"; the target is printed
		// exactly as it was given.
		return battingTeam + " need " + target + " runs to beat " + bowlingTeam;
	}
}
