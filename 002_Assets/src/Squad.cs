/*
 * Holds one team's roster and match picks: squad holds Player objects, starting11 holds indexes
 * into squad, and bowlingLineUp holds indexes into starting11. Call initz before createPlayers,
 * since new players take its league and team ids. Call setPlayersRole afterwards, since roles are
 * matched by squad position. insertOurPlayerInStarting11 puts the career player from DataManager
 * into the starting side.
 */
using UnityEngine;
using System.Collections;
using System;
using CC;

[Serializable]
public class Squad {
	
		public ArrayList squad;
		public ArrayList starting11;
		public ArrayList bowlingLineUp;
		public int captainPos;
		public int wicketKeeperPos;

		public int playerBattingPos;
		public int playerBowlingPos;

		public string inGameFlagPath;
		private int leagueId;
		private int teamId;
		
		public Squad ()	{
			
		}

		public void initz(int leagueId, int teamId)	{
			this.leagueId = leagueId;
			this.teamId = teamId;



			inGameFlagPath = "InGameFlag_WC/"+teamId;
			// Stays -1 until insertOurPlayerInStarting11 places the career player.
			playerBattingPos = -1;
			playerBowlingPos = -1;
		}
	
		public void createPlayers (string[] playerNames) {
			squad = new ArrayList();
			for (int i = 0; i < playerNames.Length; i++) {
					Player player = new Player ();
				player.creatingPlayer (playerNames [i],-1, leagueId);
				player.setNational (leagueId, teamId);
				player.modifyName();	
				squad.Add(player);
			}
		}
		
		public void setPlayersRole (int[] playerRoles) {
			for (int i = 0; i < squad.Count; i++) {
				Player player = (Player)squad [i];
				player.playingRole = playerRoles [i];
			}
		}

		public void setKeeper(int keeperId) {
			wicketKeeperPos = keeperId;
		}

		public void setCaptain(int captainId) {
			captainPos =  captainId;
		}
		
		public void setStarting11 (ArrayList playersInStarting11) {
				starting11 = new ArrayList();
				starting11 = playersInStarting11;
		}

		public void setBowlingLineUp (ArrayList bowlingLineUp) {
			this.bowlingLineUp = new ArrayList();
			this.bowlingLineUp = bowlingLineUp;
		}
		
		public Player getAPlayer (int id) {
				return (Player)squad[id];
		}

		public void insertOurPlayerInStarting11(int role) {

			// A candidate has the given role, and its squad index matches neither captainPos nor
			// wicketKeeperPos. For role 2 its starting11 slot must also appear in bowlingLineUp.
			ArrayList list = new ArrayList();
			for(int  i=0; i< starting11.Count; i++) {
				Player p = getAPlayer((int)starting11[i]);
				if(p.playingRole == role) {
					if(!((int)starting11[i]).Equals(captainPos) && !((int)starting11[i]).Equals(wicketKeeperPos)) {
						if(role == 2) {
							for(int j=0;j<bowlingLineUp.Count; j++) {
								if((int) bowlingLineUp[j] == i)
									list.Add(p);
							}
						}
						else {		
							list.Add(p);
						}
							
					}
				}
			}
			Player switchedPlayer = null;
			for(int i=0;i<list.Count;i++){
				Player p = (Player)list[i];
				
				if(p.playingRole == DataManager.instance.playerCareer.playingRole && p.name.Equals(DataManager.instance.playerCareer.name)) {
					switchedPlayer = p;
				}
			}
			// With no name match, a candidate is picked at random. The list must not be empty, or
			// list[0] is out of range.
			if(switchedPlayer == null) {
				int ind = UnityEngine.Random.Range(0, list.Count);
				switchedPlayer = (Player)list[ind];
			}

			// The career player takes the place of the first squad entry with the chosen role and
			// name. The displaced player is kept in DataManager.switchedPlayer.
			for(int i=0;i< squad.Count; i++) {
				Player p = (Player)squad[i];
				if(p.playingRole == switchedPlayer.playingRole && p.name.Equals(switchedPlayer.name)) {
					DataManager.instance.switchedPlayer = (Player)squad[i];
					squad[i] = DataManager.instance.playerCareer;
					break;
				}
			}

			// The career player's starting11 slot becomes the batting position, and its
			// bowlingLineUp index, if any, becomes the bowling position. Without a bowling slot it
			// falls back to 10.
			for(int i=0;i< starting11.Count; i++) {
				Player p = getAPlayer((int)starting11[i]);
				if(p.playingRole == DataManager.instance.playerCareer.playingRole && p.name.Equals(DataManager.instance.playerCareer.name)) {
					playerBattingPos = i;
					for(int j=0;j<bowlingLineUp.Count; j++) {
						if((int) bowlingLineUp[j] == i)
							playerBowlingPos = j;
					}
				}

			}
			
			if(playerBowlingPos == -1)
				playerBowlingPos = 10;
		}

		/// <summary>
		/// Only the first starting11 entry equal to injuredId changes. Both ids are squad indexes.
		/// </summary>
		public void replaceOtherPlayerInStarting11(int injuredId, int replacingId) {
			for(int i=0;i< starting11.Count; i++) {
					if((int)starting11[i] == injuredId) {
						starting11[i] = replacingId;
						break;
					}
			}
		}
}
