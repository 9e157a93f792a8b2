using System;
using System.Collections;

//A tournament: two groups playing round robins, then knockouts (World Cup: quarter finals, semi finals, final
//on their own match days; career: the group winners meet in a final). Fixture weeks count from startWeek.
//Knockout matches stand as "TBD" (team id -1) until the stage before them ends; the name follows the stage
//("Group Stage", "Quarter-Final", "Semi-Final", "Final"), as WCFunc and the match-day screen read it.
[Serializable]
public class Tournament
{
	public string name;
	public string firstStageName;
	public int id;
	public int countryId;
	public int matchType;
	public int startWeek;
	public int endWeek;
	public int weekNumber;
	public int groupEndWeek;
	public int quarterEndWeek;
	public int semiEndWeek;
	public ArrayList teamIds;
	//ArrayList (one per week / match day) of ArrayList of Match
	public ArrayList tournamentFixture;
	//team ids of each group, ordered by setTheStanding
	public ArrayList g1Standings;
	public ArrayList g2Standings;
	public bool playerTeamInGroup1;

	//World Cup 2015: 42 group matches over 29 match days
	const int WC_GROUP_DAYS = 29;

	public Tournament ()
	{
	}

	public void initalizeTournament (string name, int id, int countryId, ArrayList teamIdList, int startWeek, int matchType)
	{
		this.name = name;
		this.firstStageName = name;
		this.id = id;
		this.countryId = countryId;
		this.teamIds = new ArrayList (teamIdList);
		this.startWeek = startWeek;
		this.matchType = matchType;
		this.weekNumber = startWeek;
		this.tournamentFixture = new ArrayList ();
		g1Standings = new ArrayList (teamIds.GetRange (0, teamIds.Count / 2));
		g2Standings = new ArrayList (teamIds.GetRange (teamIds.Count / 2, teamIds.Count - teamIds.Count / 2));
	}

	Country country ()
	{
		return DataManager.instance.countryManager.getCountry (countryId);
	}

	//new edition: stats cleared, groups and fixtures drawn again
	public void resetTournament ()
	{
		Country c = country ();
		name = firstStageName;
		for (int i = 0; i < teamIds.Count; i++) {
			c.getTeam ((int)teamIds [i]).resetTournamentStats ();
		}
		g1Standings = new ArrayList (teamIds.GetRange (0, teamIds.Count / 2));
		g2Standings = new ArrayList (teamIds.GetRange (teamIds.Count / 2, teamIds.Count - teamIds.Count / 2));

		ArrayList r1 = League.roundRobin (g1Standings);
		ArrayList r2 = League.roundRobin (g2Standings);
		tournamentFixture = new ArrayList ();
		bool worldCup = DataManager.instance.isWorldCup;
		if (worldCup) {
			//the groups' matches alternate, so two matches of one day never share a team
			ArrayList all = new ArrayList ();
			for (int r = 0; r < Math.Max (r1.Count, r2.Count); r++) {
				ArrayList a = r < r1.Count ? (ArrayList)r1 [r] : new ArrayList ();
				ArrayList b = r < r2.Count ? (ArrayList)r2 [r] : new ArrayList ();
				for (int k = 0; k < Math.Max (a.Count, b.Count); k++) {
					if (k < a.Count) all.Add (a [k]);
					if (k < b.Count) all.Add (b [k]);
				}
			}
			int days = Math.Min (WC_GROUP_DAYS, all.Count);
			for (int d = 0; d < days; d++) {
				ArrayList day = new ArrayList ();
				for (int m = all.Count * d / days; m < all.Count * (d + 1) / days; m++) {
					int[] pair = (int[])all [m];
					day.Add (new Match (pair [0], pair [1], matchType));
				}
				tournamentFixture.Add (day);
			}
		} else {
			for (int r = 0; r < Math.Max (r1.Count, r2.Count); r++) {
				ArrayList week = new ArrayList ();
				foreach (ArrayList rounds in new ArrayList{ r1, r2 }) {
					if (r < rounds.Count)
						foreach (int[] pair in (ArrayList)rounds[r])
							week.Add (new Match (pair [0], pair [1], matchType));
				}
				tournamentFixture.Add (week);
			}
		}
		groupEndWeek = startWeek + tournamentFixture.Count - 1;
		if (worldCup) {
			addKnockoutDays (4);
			quarterEndWeek = startWeek + tournamentFixture.Count - 1;
			addKnockoutDays (2);
			semiEndWeek = startWeek + tournamentFixture.Count - 1;
		} else {
			quarterEndWeek = groupEndWeek;
			semiEndWeek = groupEndWeek;
		}
		addKnockoutDays (1);
		endWeek = startWeek + tournamentFixture.Count - 1;
		weekNumber = startWeek;
		setPlayerGroup ();
	}

	void addKnockoutDays (int count)
	{
		for (int i = 0; i < count; i++) {
			ArrayList day = new ArrayList ();
			day.Add (new Match (-1, -1, matchType));
			tournamentFixture.Add (day);
		}
	}

	void setPlayerGroup ()
	{
		if (DataManager.instance.playerCareer != null)
			playerTeamInGroup1 = g1Standings.Contains (DataManager.instance.playerCareer.nationalTeamId);
	}

	public string getGroupName (int groupId)
	{
		return groupId == 1 ? "GROUP A" : "GROUP B";
	}

	//each group by points, then net run rate
	public void setTheStanding ()
	{
		Country c = country ();
		g1Standings.Sort (new League.ByPoints (c, true));
		g2Standings.Sort (new League.ByPoints (c, true));
		setPlayerGroup ();
	}

	//next match day; when a stage ends the next stage's matches get their teams
	public void updateWeek ()
	{
		weekNumber++;
		if (weekNumber == groupEndWeek + 1) {
			setTheStanding ();
			if (quarterEndWeek > groupEndWeek) {
				name = "Quarter-Final";
				//1A v 4B, 2B v 3A, 2A v 3B, 1B v 4A
				setKnockout (groupEndWeek + 1, (int)g1Standings [0], (int)g2Standings [3]);
				setKnockout (groupEndWeek + 2, (int)g2Standings [1], (int)g1Standings [2]);
				setKnockout (groupEndWeek + 3, (int)g1Standings [1], (int)g2Standings [2]);
				setKnockout (groupEndWeek + 4, (int)g2Standings [0], (int)g1Standings [3]);
				if (DataManager.instance.playerCareer != null) {
					int team = DataManager.instance.playerCareer.nationalTeamId;
					ArrayList group = playerTeamInGroup1 ? g1Standings : g2Standings;
					DataManager.instance.squadManager.playerTeamQualifyToQF = group.IndexOf (team) >= 0 && group.IndexOf (team) < 4;
				}
			} else {
				name = "Final";
				setKnockout (groupEndWeek + 1, (int)g1Standings [0], (int)g2Standings [0]);
			}
		} else if (quarterEndWeek > groupEndWeek && weekNumber == quarterEndWeek + 1) {
			name = "Semi-Final";
			setKnockout (quarterEndWeek + 1, winner (groupEndWeek + 1), winner (groupEndWeek + 2));
			setKnockout (quarterEndWeek + 2, winner (groupEndWeek + 3), winner (groupEndWeek + 4));
		} else if (semiEndWeek > quarterEndWeek && weekNumber == semiEndWeek + 1) {
			name = "Final";
			setKnockout (semiEndWeek + 1, winner (quarterEndWeek + 1), winner (quarterEndWeek + 2));
		} else if (weekNumber == endWeek + 1 && winner (endWeek) != -1) {
			DataManager.instance.tournamentEnded (country ().getTeamName (winner (endWeek)));
		}
	}

	Match knockout (int week)
	{
		return (Match)((ArrayList)tournamentFixture [week - startWeek]) [0];
	}

	void setKnockout (int week, int home, int away)
	{
		Match m = knockout (week);
		m.homeTeamId = home;
		m.awayTeamId = away;
	}

	int winner (int week)
	{
		Match m = knockout (week);
		if (!m.matchPlayed)
			return -1;
		return m.isHomeWinner ? m.homeTeamId : m.awayTeamId;
	}
}
