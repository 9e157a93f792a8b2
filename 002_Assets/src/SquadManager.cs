/*
 * Keeps every team's Squad keyed by team id and builds tournament views from them: batting and
 * bowling orders for one team, and stat leaderboards across all players. Each leaderboard collects
 * players with GetAllPlayer and sorts them with a nested IComparer that orders ascending.
 * Leaderboards where more is better then reverse the list. Bowling average, strike rate and
 * economy stay ascending and drop players with no bowling innings. The qualification flags come
 * from DataManager's current player match, compared against the career player's national team.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using CC;
[Serializable]
public class SquadManager {

		/// <summary>
		/// Maps team id to Squad. The order getters and GetAllPlayer read from it.
		/// </summary>
		public Dictionary<int, Squad> squads;
		public bool playerTeamQualifyToQF;
		public bool playerTeamQualifyToSF;
		public bool playerTeamQualifyToF;
		public bool playerTeamOutOfWC;

		/// <summary>
		/// Starts with no squads and every qualification flag false.
		/// </summary>
		public SquadManager() {
				squads = new Dictionary<int, Squad>();
				playerTeamQualifyToQF = false;
				playerTeamQualifyToSF = false;
				playerTeamQualifyToF = false;
				playerTeamOutOfWC = false;
		}

		/// <summary>
		/// Logs each squad's player names between star lines.
		/// </summary>
		public void DumpPlayerName() {
				foreach (int id in squads.Keys) {
						Debug.Log ("********");
						Squad squad = squads [id];
						foreach (Player p in squad.squad) {
								Debug.Log (p.name);
						}
						Debug.Log ("********");
				}
		}

		/// <summary>
		/// Turns each starting11 squad index into its Player, keeping starting11 order. Returns
		/// null for an unknown or null team. The array is fixed at 11, so more entries would
		/// overflow it and fewer leave trailing nulls.
		/// </summary>
		public Player[] GetBattingOrder(int teamId) {
				Squad squad;
				if (!squads.TryGetValue(teamId, out squad) || squad == null)
						return null;
				Player[] battingOrder = new Player[11];
				int i = 0;
				foreach (int battingPos in squad.starting11) {
						battingOrder[i] = (Player)squad.squad[battingPos];
						i++;
				}
				return battingOrder;
		}

		/// <summary>
		/// Returns the career player's 1-based position, matched on name, role and national team,
		/// or 0 if absent. For example, a match at list index 2 returns 3.
		/// </summary>
		public int PlayerPosition (ArrayList playersList ){
				
				
				for (int i = 0; i < playersList.Count; i++) {
						Player battingOrderPlayer = (Player)playersList[i];
						if((DataManager.instance.playerCareer.name).Equals(battingOrderPlayer.name)
						   && (DataManager.instance.playerCareer.playingRole).Equals(battingOrderPlayer.playingRole)
						   && (DataManager.instance.playerCareer.nationalTeamId).Equals(battingOrderPlayer.nationalTeamId)) {
								return i+1;
						}
				}
				return 0;	
		}	

		/// <summary>
		/// Copies bowlingLineUp's starting11 slots into a 5-element array, or returns null for an
		/// unknown team. Fewer than five entries leave trailing zeros, and more would overflow.
		/// </summary>
		public int[] GetBowlingOrder(int teamId) {
				Squad squad;
				if (!squads.TryGetValue(teamId, out squad) || squad == null)
						return null;				
				ArrayList position = squad.bowlingLineUp;
				int[] bowlingOrder = new int[5];
				int i = 0;
				foreach (int battingPos in position) {
						bowlingOrder[i] = battingPos;
						i++;
				}
				return bowlingOrder;
		}

		/// <summary>
		/// Sorts ascending by runs, then reverses, so the top scorer comes first. ArrayList.Sort is
		/// unstable, so tied players may come in any order.
		/// </summary>
		public ArrayList GetHighestScorrer() {
				ArrayList playerList = GetAllPlayer ();
				SortByRun sorter = new SortByRun ();
				playerList.Sort (sorter);
				playerList.Reverse ();
				return playerList;
		}

		public ArrayList GetHighestBattingAvg(){
				ArrayList playerList = GetAllPlayer ();
				SortByBattingAvg sorter = new SortByBattingAvg ();
				playerList.Sort (sorter);
				playerList.Reverse ();
				return playerList;
		}

		public ArrayList GetHighestBattingSR() {
				ArrayList playerList = GetAllPlayer ();
				SortByBattingSR sorter = new SortByBattingSR ();
				playerList.Sort (sorter);
				playerList.Reverse ();
				return playerList;
		}
		
		public ArrayList GetMost100() {
				ArrayList playerList = GetAllPlayer ();
				SortByMost100 sorter = new SortByMost100 ();
				playerList.Sort (sorter);
				playerList.Reverse ();
				return playerList;
		}

		public ArrayList GetMost50() {
				ArrayList playerList = GetAllPlayer ();
				SortByMost50 sorter = new SortByMost50 ();
				playerList.Sort (sorter);
				playerList.Reverse ();
				return playerList;
		}

		public ArrayList GetMostWicket() {
				ArrayList playerList = GetAllPlayer ();
				SortByTotalWicket sorter = new SortByTotalWicket();
				playerList.Sort (sorter);
				playerList.Reverse ();
				return playerList;
		}

		/// <summary>
		/// Left ascending because a lower bowling average ranks higher. Players with no bowling
		/// innings are then removed.
		/// </summary>
		public ArrayList GetBestBowlingAvg() {
			
				ArrayList playerList = GetAllPlayer ();
				SortByBowlingAvg sorter = new SortByBowlingAvg();
				playerList.Sort (sorter);
				
				return GetFilteredPlayerByBowlingStat(playerList);
		}

		public ArrayList GetBestBowlingSR() {
				
			
				ArrayList playerList = GetAllPlayer ();
				SortByBowlingSR sorter = new SortByBowlingSR();
				playerList.Sort (sorter);
			
				return GetFilteredPlayerByBowlingStat(playerList);
		}

		public ArrayList GetBestBowlingEconomy() {
				ArrayList playerList = GetAllPlayer ();
				SortByBowlingEconomy sorter = new SortByBowlingEconomy();
				playerList.Sort (sorter);
				return GetFilteredPlayerByBowlingStat(playerList);
		}

		/// <summary>
		/// Keeps only the top five after sorting descending. Fewer than five players across all
		/// squads would index past the end.
		/// </summary>
		public ArrayList GetMost5W() {
				ArrayList playerList = GetAllPlayer ();
				SortBy5Wickets sorter = new SortBy5Wickets();
				playerList.Sort (sorter);
				playerList.Reverse ();
				ArrayList topPlayerList = new ArrayList ();
				for (int i = 0; i < 5; i++) {
						topPlayerList.Add (playerList [i]);
				}
				return topPlayerList;

		}

		/// <summary>
		/// Best innings score first.
		/// </summary>
		public ArrayList GetBestBattingFigure() {
				ArrayList playerList = GetAllPlayer ();
				SortByBattingFigure sorter = new SortByBattingFigure();
				playerList.Sort (sorter);
				playerList.Reverse ();
				
				return playerList;
				
		}

		/// <summary>
		/// After Reverse, more wickets rank first, and equal wickets rank by fewer runs conceded.
		/// </summary>
		public ArrayList GetBestBowlingFigure() {
				ArrayList playerList = GetAllPlayer ();
				SortByBowlingFigure sorter = new SortByBowlingFigure();
				playerList.Sort (sorter);
				playerList.Reverse ();
	
				return playerList;
		}

		/// <summary>
		/// Flattens all squads in dictionary enumeration order into a new list holding the same
		/// Player objects. Sorting it does not reorder any squad.
		/// </summary>
		public ArrayList GetAllPlayer() {
				ArrayList allPlayerList = new ArrayList ();


				foreach (int squadIndex in squads.Keys) {
						Squad squad = squads [squadIndex];

						foreach (Player player in squad.squad) {
		                        
								allPlayerList.Add (player);
						}
				}
				return allPlayerList;
		}

		/// <summary>
		/// Keeps the input order and drops players whose bowling innings count is zero or less.
		/// </summary>
		public ArrayList GetFilteredPlayerByBowlingStat(ArrayList playerList) {
				ArrayList filteredPlayerList = new ArrayList();
				foreach (Player player in playerList) {
						if(player.playerBowlStats.innings > 0)
								filteredPlayerList.Add(player);
				}
				return filteredPlayerList;
		}

		/// <summary>
		/// The career team goes through if it was the home side and home won, or was not the home
		/// side and home lost. Any team other than the home team is treated as the away side.
		/// </summary>
		public void checkPlayerTeamQualifiedForSF () {
				
				Match playerMatch = DataManager.instance.matchManger.playerMatch;
				if (playerMatch.isHomeWinner) {
						if((DataManager.instance.playerCareer.nationalTeamId).Equals(playerMatch.homeTeamId))
								playerTeamQualifyToSF = true;
						else
								playerTeamQualifyToSF = false;
				} else {
						if((DataManager.instance.playerCareer.nationalTeamId).Equals(playerMatch.homeTeamId))
								playerTeamQualifyToSF = false;
						else
								playerTeamQualifyToSF = true;
				}
		}

		/// <summary>
		/// Same winner test as checkPlayerTeamQualifiedForSF, written to the final flag.
		/// </summary>
		public void checkPlayerTeamQualifiedForF () {
				Match playerMatch = DataManager.instance.matchManger.playerMatch;
				if (playerMatch.isHomeWinner) {
						if((DataManager.instance.playerCareer.nationalTeamId).Equals(playerMatch.homeTeamId))
								playerTeamQualifyToF = true;
						else
								playerTeamQualifyToF = false;
				} else {
						if((DataManager.instance.playerCareer.nationalTeamId).Equals(playerMatch.homeTeamId))
								playerTeamQualifyToF = false;
						else
								playerTeamQualifyToF = true;
				}
		}

		/// <summary>
		/// Each comparer returns -1, 1 or 0 to sort ascending by one stat. Callers reverse the list
		/// where a higher value ranks first.
		/// </summary>
		public class SortByBattingFigure : IComparer {
				int IComparer.Compare (System.Object x, System.Object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						if (p1.playerBatStats.best < p2.playerBatStats.best)
								return -1;
						if (p1.playerBatStats.best > p2.playerBatStats.best)
								return 1;
						else
								return 0;
				}
		}

		/// <summary>
		/// Puts weaker figures first: fewer wickets, or equal wickets with more runs. For example,
		/// 3/40 sorts before 3/25, which sorts before 4/60.
		/// </summary>
		public class SortByBowlingFigure : IComparer {
				int IComparer.Compare (object x, object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						int wicket1 = p1.playerBowlStats.bestWicket;
						int run1 = p1.playerBowlStats.bestRun;

						int wicket2 = p2.playerBowlStats.bestWicket;
						int run2 = p2.playerBowlStats.bestRun;

						if ((wicket1 < wicket2) || (wicket1 == wicket2 && run1 > run2))
								return -1;
						if ((wicket1 > wicket2) || (wicket1 == wicket2 && run1 < run2))
								return 1;
						else
								return 0;
				}
		}
		public class SortByRun : IComparer {
				int IComparer.Compare (System.Object x, System.Object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						if (p1.playerBatStats.runs < p2.playerBatStats.runs)
								return -1;
						if (p1.playerBatStats.runs > p2.playerBatStats.runs)
								return 1;
						else
								return 0;
				}
		}

		public class SortByBattingAvg : IComparer {
				int IComparer.Compare (System.Object x, System.Object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						if (p1.playerBatStats.average < p2.playerBatStats.average)
								return -1;
						if (p1.playerBatStats.average > p2.playerBatStats.average)
								return 1;
						else
								return 0;
				}
		}

		public class SortByBattingSR : IComparer {
				int IComparer.Compare (System.Object x, System.Object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						if (p1.playerBatStats.strikeRate < p2.playerBatStats.strikeRate)
								return -1;
						if (p1.playerBatStats.strikeRate > p2.playerBatStats.strikeRate)
								return 1;
						else
								return 0;
				}
		}


		public class SortByMost100 : IComparer {
				int IComparer.Compare (System.Object x, System.Object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						if (p1.playerBatStats.hundreds < p2.playerBatStats.hundreds)
								return -1;
						if (p1.playerBatStats.hundreds > p2.playerBatStats.hundreds)
								return 1;
						else
								return 0;
				}
		}
		
		public class SortByMost50 : IComparer {
				int IComparer.Compare (System.Object x, System.Object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						if (p1.playerBatStats.fifties < p2.playerBatStats.fifties)
								return -1;
						if (p1.playerBatStats.fifties > p2.playerBatStats.fifties)
								return 1;
						else
								return 0;
				}
		}

		/// <summary>
		/// Ascending by total wickets. GetMostWicket reverses it.
		/// </summary>
		public class SortByTotalWicket: IComparer {
				int IComparer.Compare (System.Object x, System.Object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						if (p1.playerBowlStats.wickets < p2.playerBowlStats.wickets)
								return -1;
						if (p1.playerBowlStats.wickets > p2.playerBowlStats.wickets)
								return 1;
						else
								return 0;
				}
		}

		/// <summary>
		/// Ascending, so the lowest bowling average comes first when the list is left unreversed.
		/// </summary>
		public class SortByBowlingAvg: IComparer {
				int IComparer.Compare (System.Object x, System.Object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						if (p1.playerBowlStats.average < p2.playerBowlStats.average)
								return -1;
						if (p1.playerBowlStats.average > p2.playerBowlStats.average)
								return 1;
						else
								return 0;
				}
		}

		public class SortByBowlingSR: IComparer {
				int IComparer.Compare (System.Object x, System.Object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						if (p1.playerBowlStats.strikeRate < p2.playerBowlStats.strikeRate)
								return -1;
						if (p1.playerBowlStats.strikeRate > p2.playerBowlStats.strikeRate)
								return 1;
						else
								return 0;
				}
		}

		public class SortByBowlingEconomy: IComparer {
				int IComparer.Compare (System.Object x, System.Object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						if (p1.playerBowlStats.economyRate < p2.playerBowlStats.economyRate)
								return -1;
						if (p1.playerBowlStats.economyRate > p2.playerBowlStats.economyRate)
								return 1;
						else
								return 0;
				}
		}

		/// <summary>
		/// Ascending by five-wicket hauls. GetMost5W reverses and truncates the list.
		/// </summary>
		public class SortBy5Wickets: IComparer {
				int IComparer.Compare (System.Object x, System.Object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						if (p1.playerBowlStats.fiveWickets < p2.playerBowlStats.fiveWickets)
								return -1;
						if (p1.playerBowlStats.fiveWickets > p2.playerBowlStats.fiveWickets)
								return 1;
						else
								return 0;
				}
		}

		/// <summary>
		/// Alphabetical by name using string.CompareTo, which compares by the current culture.
		/// </summary>
		public class SortByName : IComparer {
				int IComparer.Compare (System.Object x, System.Object y) {
						Player p1 = (Player)x;
						Player p2 = (Player)y;
						
						return (p1.name).CompareTo (p2.name);
				}
		}
}
