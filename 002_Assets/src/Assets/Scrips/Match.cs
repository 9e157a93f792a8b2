/*
 * Holds one fixture between two teams by id, and can auto-simulate it. The constructor maps
 * typeMatch 2, 1 and 0 to T20, ODI and TEST, and takes the first country in countryManager to
 * resolve team ids. autoSimMatch makes a random scoreline with home batting first and picks a
 * tentative winner. It may flip the whole result on a roll weighed by the team ratings, then calls
 * setMatchResult and updates net run rate. Both updates depend on the calendar's leagueMatch and
 * tournamentMatch flags.
 */
using UnityEngine;
using SimpleJSON;

[System.Serializable]
public class Match{


	public enum MatchType{
		ODI,
		T20,
		TEST
	}



	public int homeTeamId;
	public int awayTeamId;
	public bool isHomeWinner;
	public bool matchPlayed;
	public bool homeBatFirst;

	/// <summary>
	/// autoSimMatch stores a ball count, up to totalBallsToSim, in the overs fields, not overs.
	/// </summary>
	public float homeRunsScored;
	public float homeOversPlayed;
	public float HomeRunsWicketsFallen;

	public float awayRunsScored;
	public float awayOversPlayed;
	public float awayWicketsFallen;
	public bool playerManofTheMatch;
	/// <summary>
	/// 120 balls for T20; ODI and TEST both get 300.
	/// </summary>
	public int totalBallsToSim = 120; 
	public int moneyBonus;
	public MatchType matchType = MatchType.T20;
	public float formIncreasedBat;
	public float formIncreasedBowl;
	public MatchSim.UserPlayInfo userPlayInfo;
	
	/// <summary>
	/// Amount a team's rating rises on a win and falls on a loss in setMatchResult.
	/// </summary>
	float ratingDel = 0.3f;
	/// <summary>
	/// Always countries[0]; getTeam resolves both team ids against it.
	/// </summary>
	Country country;
	public Match(int homeTeamId, int awayTeamId, int typeMatch){
		this.homeTeamId = homeTeamId;
		this.awayTeamId = awayTeamId;
		this.matchPlayed = false;
		// Any other typeMatch value keeps the T20 default.
		if (typeMatch == 2) {
			matchType = MatchType.T20;
		}else if (typeMatch == 1) {
			matchType = MatchType.ODI;
		}else if (typeMatch == 0) {
			matchType = MatchType.TEST;
		}

		if (matchType == MatchType.T20) {
			this.totalBallsToSim = 120;
		} else {
			this.totalBallsToSim = 300;
		}
		this.country = (Country) DataManager.instance.countryManager.countries [0];
	}

	/// <summary>
	/// Fills every score field; the results and net run rates are written back to the teams in
	/// country.
	/// </summary>
	public void autoSimMatch(){
		userPlayInfo = new MatchSim.UserPlayInfo();
		matchPlayed = true;
		isHomeWinner = true;
		homeBatFirst = true;

		if (matchType == MatchType.T20) {
			totalBallsToSim = 120;
			// Int Random.Range excludes the maximum, so T20 scores run 120–169 and others 230–379.
			homeRunsScored = Random.Range (120, 170);

		} else {
			totalBallsToSim = 300;
			homeRunsScored = Random.Range (230, 380);
		}

		// A roll of 0–19 out of 0–99 gives a 20% all-out chance.
		bool allOut = Random.Range (0, 100) < 20 ? true : false;

		if (allOut) {
			// An all-out innings lasts between 90% and 100% of the balls, truncated; for T20 that
			// is about 108 to 120.
			homeOversPlayed = (int)Random.Range (totalBallsToSim * 0.90f, totalBallsToSim * 1f); 
			HomeRunsWicketsFallen = 10;
		} else {
			homeOversPlayed = totalBallsToSim;
			HomeRunsWicketsFallen = Random.Range (3, 9);
		}


		// Rolls of 51–99 make home the tentative winner, a 49% chance.
		if (Random.Range (0, 100) > 50) {
			isHomeWinner = true;
		} else {
			isHomeWinner = false;
		}

		if (isHomeWinner) {


			// A losing chase ends short of the target. With home 150 it is between 134.1 and 149,
			// truncated to 134–149.
			awayRunsScored = (int)Random.Range ((homeRunsScored - 1) * 0.9f, (homeRunsScored - 1));
			allOut = Random.Range (0, 100) < 20 ? true : false;
			if (allOut) {
				awayOversPlayed = (int)Random.Range (totalBallsToSim * 0.9f, totalBallsToSim * 1f); 
				awayWicketsFallen = 10;
			} else {
				awayOversPlayed = totalBallsToSim;
				awayWicketsFallen = Random.Range (6, 9);
			}



		} else {
			// A winning chase passes the home total by 1 to 3 runs.
			awayRunsScored = homeRunsScored + Random.Range (1, 4);
			allOut = false;
			awayOversPlayed = (int)Random.Range (totalBallsToSim * 0.95f, totalBallsToSim * 1f); 
			awayWicketsFallen = Random.Range (3, 10);
		}

		float homeRating = country.getTeam (homeTeamId).rating;
		float awayRating = country.getTeam (awayTeamId).rating;

		float winningChanceRange = 0;
		if (isHomeWinner) {
			// The tentative winner's rating lead over the opponent goes to Utility.range. The
			// result is the threshold the 0–999 roll below is compared with.
			winningChanceRange = Utility.range (-100, 100, 100, 900, homeRating - awayRating);
		} else {
			winningChanceRange = Utility.range (-100, 100, 100, 900, awayRating - homeRating);
		}

		// A roll above the threshold flips the result. All three innings pairs are swapped so the
		// scoreline still fits the new winner and batting order.
		if (Random.Range (0, 1000) > winningChanceRange) {
			// reverse the values;
			isHomeWinner = !isHomeWinner;
			homeBatFirst = !homeBatFirst;
			swapValues (ref homeOversPlayed, ref awayOversPlayed);
			swapValues (ref homeRunsScored, ref awayRunsScored);
			swapValues (ref HomeRunsWicketsFallen, ref awayWicketsFallen);
		}

		// Runs after any flip, so the table updates use the final winner.
		setMatchResult ();
		float score_difference;
		// Runs per ball times 6 gives runs per over. 150/120 against 140/120 gives 6 × 0.0833 =
		// 0.5. When away won the sign is flipped, so the winner gets the winner's rate minus the
		// loser's.
		score_difference = 6 * ((homeRunsScored/homeOversPlayed) - (awayRunsScored/awayOversPlayed));
		if (!isHomeWinner) score_difference = -score_difference;
		// League games change netRunRate and tournament games change tNetRunRate, at any
		// tournament week. If neither flag is set, nothing changes.
		if (DataManager.instance.calender.leagueMatch) {
			if (isHomeWinner) {
				country.getTeam (homeTeamId).netRunRate = country.getTeam (homeTeamId).netRunRate + score_difference;
				country.getTeam (awayTeamId).netRunRate = country.getTeam (awayTeamId).netRunRate - score_difference;
			} else {
				country.getTeam (homeTeamId).netRunRate = country.getTeam (homeTeamId).netRunRate - score_difference;
				country.getTeam (awayTeamId).netRunRate = country.getTeam (awayTeamId).netRunRate + score_difference;
			}
		} else if (DataManager.instance.calender.tournamentMatch) {
			if (isHomeWinner) {
				country.getTeam (homeTeamId).tNetRunRate = country.getTeam (homeTeamId).tNetRunRate + score_difference;
				country.getTeam (awayTeamId).tNetRunRate = country.getTeam (awayTeamId).tNetRunRate - score_difference;
			} else {
				country.getTeam (homeTeamId).tNetRunRate = country.getTeam (homeTeamId).tNetRunRate - score_difference;
				country.getTeam (awayTeamId).tNetRunRate = country.getTeam (awayTeamId).tNetRunRate + score_difference;
			}
		}
	}

	void swapValues(ref float val1, ref float val2){
		float temp = val1;
		val1 = val2;
		val2 = temp;
	}

	/// <summary>
	/// The winner gets a match, a win, 2 points and +ratingDel; the loser gets a match, a loss and
	/// -ratingDel. League games use the plain fields. Tournament games use the t-prefixed fields,
	/// and only up to groupEndWeek; other weeks leave the teams unchanged.
	/// </summary>
	public void setMatchResult(){
		if (isHomeWinner) {
			if (DataManager.instance.calender.leagueMatch) {
				country.getTeam (homeTeamId).matches += 1;
				country.getTeam (homeTeamId).win += 1;
				country.getTeam (homeTeamId).points += 2;
				country.getTeam (homeTeamId).rating = country.getTeam (homeTeamId).rating + ratingDel;
				country.getTeam (awayTeamId).matches += 1;
				country.getTeam (awayTeamId).lose += 1;
				country.getTeam (awayTeamId).rating = country.getTeam (awayTeamId).rating - ratingDel;
			} else if (DataManager.instance.calender.tournamentMatch && DataManager.instance.calender.playerCurrentTournament.weekNumber <= DataManager.instance.calender.playerCurrentTournament.groupEndWeek) {
				country.getTeam (homeTeamId).tMatches += 1;
				country.getTeam (homeTeamId).tWin += 1;
				country.getTeam (homeTeamId).tPoints += 2;
				country.getTeam (homeTeamId).tRating = country.getTeam (homeTeamId).tRating + ratingDel;
				country.getTeam (awayTeamId).tMatches += 1;
				country.getTeam (awayTeamId).tLose += 1;
				country.getTeam (awayTeamId).tRating = country.getTeam (awayTeamId).tRating - ratingDel;
			}
		} else {
			if (DataManager.instance.calender.leagueMatch) {
				country.getTeam (homeTeamId).matches += 1;
				country.getTeam (homeTeamId).lose += 1;
				country.getTeam (homeTeamId).rating = country.getTeam (homeTeamId).rating - ratingDel;
				country.getTeam (awayTeamId).matches += 1;
				country.getTeam (awayTeamId).win += 1;
				country.getTeam (awayTeamId).points += 2;
				country.getTeam (awayTeamId).rating = country.getTeam (awayTeamId).rating + ratingDel;
			} else if (DataManager.instance.calender.tournamentMatch && DataManager.instance.calender.playerCurrentTournament.weekNumber <= DataManager.instance.calender.playerCurrentTournament.groupEndWeek) {
				country.getTeam (homeTeamId).tMatches += 1;
				country.getTeam (homeTeamId).tLose += 1;
				country.getTeam (homeTeamId).tRating = country.getTeam (homeTeamId).tRating - ratingDel;
				country.getTeam (awayTeamId).tMatches += 1;
				country.getTeam (awayTeamId).tWin += 1;
				country.getTeam (awayTeamId).tPoints += 2;
				country.getTeam (awayTeamId).tRating = country.getTeam (awayTeamId).tRating + ratingDel;
			}
		}
	}

}
