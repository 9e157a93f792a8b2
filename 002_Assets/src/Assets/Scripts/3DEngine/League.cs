using System;
using System.Collections;

//A round-robin league: one round a week from startWeek; standings = team ids by points, then net run rate
[Serializable]
public class League
{
	public string name;
	public int id;
	public int countryId;
	public int matchType;
	public int startWeek;
	public int endWeek;
	public int weekNumber;
	public ArrayList teamIds;
	//ArrayList (one per week) of ArrayList of Match
	public ArrayList fixture;
	//team ids
	public ArrayList standings;

	public League ()
	{
	}

	public void initalizeLeague (string name, int id, int countryId, ArrayList teamIdList, int startWeek, int matchType)
	{
		this.name = name;
		this.id = id;
		this.countryId = countryId;
		this.teamIds = new ArrayList (teamIdList);
		this.startWeek = startWeek;
		this.matchType = matchType;
		this.weekNumber = startWeek;
		this.standings = new ArrayList (teamIdList);
		this.fixture = new ArrayList ();
	}

	//new season: stats cleared, fixtures drawn again
	public void resetLeague ()
	{
		Country country = DataManager.instance.countryManager.getCountry (countryId);
		for (int i = 0; i < teamIds.Count; i++) {
			country.getTeam ((int)teamIds [i]).resetLeagueStats ();
		}
		fixture = new ArrayList ();
		ArrayList rounds = roundRobin (teamIds);
		for (int r = 0; r < rounds.Count; r++) {
			ArrayList week = new ArrayList ();
			foreach (int[] pair in (ArrayList)rounds[r]) {
				week.Add (new Match (pair [0], pair [1], matchType));
			}
			fixture.Add (week);
		}
		weekNumber = startWeek;
		endWeek = startWeek + fixture.Count - 1;
		standings = new ArrayList (teamIds);
	}

	public void updateWeek ()
	{
		weekNumber++;
	}

	public void setStandings ()
	{
		Country country = DataManager.instance.countryManager.getCountry (countryId);
		standings.Sort (new ByPoints (country, false));
	}

	//circle method: every team meets every other once; with an odd count one team rests each round
	public static ArrayList roundRobin (ArrayList ids)
	{
		ArrayList list = new ArrayList (ids);
		if (list.Count % 2 == 1)
			list.Add (-1);
		int n = list.Count;
		ArrayList rounds = new ArrayList ();
		for (int r = 0; r < n - 1; r++) {
			ArrayList round = new ArrayList ();
			for (int k = 0; k < n / 2; k++) {
				int home = (int)list [k];
				int away = (int)list [n - 1 - k];
				if (home != -1 && away != -1)
					round.Add (r % 2 == 0 ? new int[]{ home, away } : new int[]{ away, home });
			}
			rounds.Add (round);
			//rotate all but the first
			object last = list [n - 1];
			list.RemoveAt (n - 1);
			list.Insert (1, last);
		}
		return rounds;
	}

	//orders team ids by points, then net run rate (highest first)
	public class ByPoints : IComparer
	{
		Country country;
		bool tournament;

		public ByPoints (Country country, bool tournament)
		{
			this.country = country;
			this.tournament = tournament;
		}

		public int Compare (object x, object y)
		{
			Team a = country.getTeam ((int)x);
			Team b = country.getTeam ((int)y);
			int pa = tournament ? a.tPoints : a.points;
			int pb = tournament ? b.tPoints : b.points;
			if (pa != pb)
				return pb.CompareTo (pa);
			float na = tournament ? a.tNetRunRate : a.netRunRate;
			float nb = tournament ? b.tNetRunRate : b.netRunRate;
			if (na != nb)
				return nb.CompareTo (na);
			return a.id.CompareTo (b.id);
		}
	}
}
