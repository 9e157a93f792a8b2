/*
 * Keeps one group of achievement entries, split into pages of nine, and decides which of them the
 * latest match newly unlocks. The entries live in achievementList as AnAchievement objects. The
 * page getters copy one nine-entry slice into list, and setMaxPage derives the page count from the
 * list size. The check methods read career, history and current-match stats through
 * DataManager.instance and test only the nine conditions of the current page. They mark hits in
 * newUnlockedAchievements by slot 0 to 8 and add to totalUnlocked. initalize must run first
 * because it is the only place achievementList is created, and the checks index straight into the
 * entries of the page being checked.
 */
using UnityEngine;
using System.Collections;

namespace CC{
	/// <summary>
	/// Built with an empty constructor and holds all of its state in public fields, which other
	/// code can read directly after a check.
	/// </summary>
	[System.Serializable]
	public class Achievement{
		/// <summary>
		/// Stored by initalize and not read anywhere in this class.
		/// </summary>
		public string name;
		/// <summary>
		/// Holds AnAchievement entries in display order. The entry for a page's slot sits at index
		/// (page - 1) * 9 + slot, so page 2 slot 3 is index 12. Every checker casts entries
		/// straight to AnAchievement.
		/// </summary>
		public ArrayList achievementList;
		/// <summary>
		/// Replaced with a new ArrayList by both page getters on every call, so a list returned by
		/// an earlier call is not changed by a later one.
		/// </summary>
		public ArrayList list;
		/// <summary>
		/// The page whose conditions the check methods test and whose slice
		/// getTheCurrentListOfAchievements returns. Only 1, 2 and 3 have checks, and initalize sets
		/// it to 1.
		/// </summary>
		public int page;
		/// <summary>
		/// Stored by initalize and not read anywhere in this class.
		/// </summary>
		public int type;
		/// <summary>
		/// A second page index, read only by getCurrentListOfAchievements, so changing it does not
		/// change which conditions the checks test.
		/// </summary>
		public int currPage;
		/// <summary>
		/// Nine flags, one per slot of the checked page. A 1 means that slot's condition held while
		/// its entry was still locked. Each check starts from a fresh zeroed array, so it reflects
		/// only the latest check.
		/// </summary>
		public int[] newUnlockedAchievements;
		/// <summary>
		/// Set to 0 by initalize and otherwise only incremented, once for each slot flagged by any
		/// check.
		/// </summary>
		public int totalUnlocked;
		/// <summary>
		/// A float because setMaxPage stores the result of Mathf.Ceil in it.
		/// </summary>
		public float maxPage;
		/// <summary>
		/// Stored by initalize and not read anywhere in this class.
		/// </summary>
		public string unlockImgPath;
		
		/// <summary>
		/// Leaves every field at its default, including a null achievementList, until initalize is
		/// called.
		/// </summary>
		public Achievement(){}
		
		/// <summary>
		/// Prepares the object for a group: it creates an empty achievementList, puts both page
		/// indexes on 1 and clears totalUnlocked. Calling it again drops all entries added since
		/// the previous call.
		/// </summary>
		public void initalize(string name, int type , string unlockImgPath){
			this.achievementList = new ArrayList();
			this.type = type;
			this.page = 1;
			this.currPage = 1;
			// This seed of 9 holds until setMaxPage is called after entries are in the list.
			this.maxPage = (float)9;
			this.name = name;
			this.totalUnlocked = 0;
			this.unlockImgPath = unlockImgPath;
		}
		
		/// <summary>
		/// Derives the page count from the entry count and rounds up, so a partly filled last page
		/// still counts. For example, 20 entries give 20 / 9 = 2.22, which Mathf.Ceil raises to 3.
		/// Eighteen entries give exactly 2, and an empty list gives 0.
		/// </summary>
		public void setMaxPage(){
			this.maxPage = Mathf.Ceil((float)(this.achievementList.Count)/(float)9);
		}
		
		/// <summary>
		/// Copies the entries of page currPage into list and returns it. Page n starts at index (n
		/// - 1) * 9, and the branches cover pages 1 to 10. Any other currPage value skips every
		/// branch and returns an empty list.
		/// </summary>
		public ArrayList getCurrentListOfAchievements(){
			this.list = new ArrayList();
			if(this.currPage == 1){
				for(int i = 0; i < 9; i++){
					// Returns early once the index reaches the end of the list, so a short last
					// page gives fewer than nine entries. With 20 entries and currPage 3, indices
					// 18 and 19 are copied, and the method returns when i reaches 20.
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			} else if(this.currPage == 2){
				for(int i = 9; i < 18; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.currPage == 3){
				for(int i = 18; i <27; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.currPage == 4){
				for(int i = 27; i < 36; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.currPage == 5){
				for(int i = 36; i < 45; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.currPage == 6){
				for(int i = 45; i < 54; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.currPage == 7){
				for(int i = 54; i < 63; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.currPage == 8){
				for(int i = 63; i < 72; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.currPage == 9){
				for(int i = 72; i < 81; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.currPage == 10){
				for(int i = 81; i < 90; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			// Reached after a full page of nine has been copied, or when currPage matched no
			// branch.
			return this.list;
		}
		
		/// <summary>
		/// Uses the same slicing as getCurrentListOfAchievements but keyed on page rather than
		/// currPage. It therefore returns the entries whose conditions the checks are testing, in
		/// the same slot order as newUnlockedAchievements.
		/// </summary>
		public ArrayList getTheCurrentListOfAchievements(){
			this.list = new ArrayList();
			if(this.page == 1){
				for(int i = 0; i < 9; i++){
					// Uses the same early return at the end of the list. A page that is exactly
					// full, such as page 2 of 18 entries, never reaches it and ends at the final
					// return.
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			} else if(this.page == 2){
				for(int i = 9; i < 18; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.page == 3){
				for(int i = 18; i <27; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.page == 4){
				for(int i = 27; i < 36; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.page == 5){
				for(int i = 36; i < 45; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.page == 6){
				for(int i = 45; i < 54; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.page == 7){
				for(int i = 54; i < 63; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.page == 8){
				for(int i = 63; i < 72; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.page == 9){
				for(int i = 72; i < 81; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			 else if(this.page == 10){
				for(int i = 81; i < 90; i++){
					if(i == this.achievementList.Count){
						return this.list;
					}
					this.list.Add(this.achievementList[i]);
				}
			}
			return this.list;
		}
		
		
		/// <summary>
		/// Entry point for the role-based checks. It tests the conditions of whatever page is set,
		/// split by playingRole.
		/// </summary>
		public void checkForAchievementsUnlocked(){
			checkSpecialAchievements();
		}
		
		/// <summary>
		/// Clears the flags first, then runs only the checker for the current page. For a page
		/// other than 1 to 3, no checker runs and the caller sees nine zeros.
		/// </summary>
		void checkSpecialAchievements(){
			this.newUnlockedAchievements = new int[9];
			if(page == 1){
				checkSpecialUnlockedForPage1();
			} else if(page == 2){
				checkSpecialUnlockedForPage2();
			} else if(page == 3){
				checkSpecialUnlockedForPage3();
			}
		}
		
		/// <summary>
		/// Tests page 3 (entries 18 to 26) against the accumulated playerHistory stats. In each
		/// block, if the role and thresholds match and the entry is still locked, the slot is set
		/// to 1 and totalUnlocked goes up by one. The entry's unlocked flag is not changed here, so
		/// a repeat call before something sets it flags and counts the same entry again.
		/// </summary>
		void checkSpecialUnlockedForPage3(){
			// Role 0 blocks read batting stats, role 1 blocks read bowling stats and role 2 blocks
			// read both. So for any one role, at most three of the nine slots can be flagged in a
			// call. The innings test is strict: 38 is the first count that passes innings > 37,
			// and an average of exactly 40 fails.
			if(DataManager.instance.playerCareer.playingRole == 0 && DataManager.instance.playerHistory.playerBatStats.innings > 37 && DataManager.instance.playerHistory.playerBatStats.average > 40){
				// The list indices here are fixed at 18 to 26, and the flag slot is the index
				// minus 18. The two must stay in step if the order of entries changes.
				AnAchievement achievement = (AnAchievement)this.achievementList[18];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[0] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 0 && DataManager.instance.playerHistory.playerBatStats.innings > 37 && DataManager.instance.playerHistory.playerBatStats.strikeRate > 120){
				AnAchievement achievement = (AnAchievement)this.achievementList[19];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[1] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 0 && DataManager.instance.playerHistory.playerBatStats.hundreds >= 30){
				AnAchievement achievement = (AnAchievement)this.achievementList[20];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[2] = 1;
					this.totalUnlocked++;
				}
			}
			// Economy uses <=, so an economy of exactly 4.5 still qualifies, unlike the strict
			// innings and average tests.
			if(DataManager.instance.playerCareer.playingRole == 1 && DataManager.instance.playerHistory.playerBowlStats.innings > 37 && DataManager.instance.playerHistory.playerBowlStats.economyRate <= 4.5f){
				AnAchievement achievement = (AnAchievement)this.achievementList[21];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[3] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 1 && DataManager.instance.playerHistory.playerBowlStats.wickets >= 120){
				AnAchievement achievement = (AnAchievement)this.achievementList[22];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[4] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 1 && DataManager.instance.playerHistory.playerBowlStats.maidens >= 120){
				AnAchievement achievement = (AnAchievement)this.achievementList[23];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[5] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 2 && DataManager.instance.playerHistory.playerBowlStats.wickets >= 50 && DataManager.instance.playerHistory.playerBatStats.fifties >= 50){
				AnAchievement achievement = (AnAchievement)this.achievementList[24];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[6] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 2 && DataManager.instance.playerCareer.playingRole == 2 && DataManager.instance.playerHistory.playerBowlStats.wickets >= 70 && DataManager.instance.playerHistory.playerBatStats.hundreds >= 35){
				AnAchievement achievement = (AnAchievement)this.achievementList[25];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[7] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 2 && DataManager.instance.playerHistory.playerBowlStats.wickets >= 100 && DataManager.instance.playerHistory.playerBatStats.hundreds >= 50){
				AnAchievement achievement = (AnAchievement)this.achievementList[26];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[8] = 1;
					this.totalUnlocked++;
				}
			}
		}
		
		/// <summary>
		/// Tests page 2 (entries 9 to 17) with the same role split and pattern as page 3 but lower
		/// thresholds, such as innings &gt; 18 instead of &gt; 37 and 10 hundreds instead of 30.
		/// </summary>
		void checkSpecialUnlockedForPage2(){
			if(DataManager.instance.playerCareer.playingRole == 0 && DataManager.instance.playerHistory.playerBatStats.innings > 18 && DataManager.instance.playerHistory.playerBatStats.average > 30){
				AnAchievement achievement = (AnAchievement)this.achievementList[9];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[0] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 0 && DataManager.instance.playerHistory.playerBatStats.innings > 18 && DataManager.instance.playerHistory.playerBatStats.strikeRate > 100){
				AnAchievement achievement1 = (AnAchievement)this.achievementList[10];
				if(!achievement1.unlocked){
					this.newUnlockedAchievements[1] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 0 && DataManager.instance.playerHistory.playerBatStats.hundreds >= 10){
				AnAchievement achievement2 = (AnAchievement)this.achievementList[11];
				if(!achievement2.unlocked){
					this.newUnlockedAchievements[2] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 1 && DataManager.instance.playerHistory.playerBowlStats.innings > 18 && DataManager.instance.playerCareer.playerBowlStats.economyRate <= 5){
				AnAchievement achievement = (AnAchievement)this.achievementList[12];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[3] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 1 && DataManager.instance.playerHistory.playerBowlStats.wickets >= 50){
				AnAchievement achievement = (AnAchievement)this.achievementList[13];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[4] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 1 && DataManager.instance.playerHistory.playerBowlStats.maidens >= 30){
				AnAchievement achievement = (AnAchievement)this.achievementList[14];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[5] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 2 && DataManager.instance.playerHistory.playerBowlStats.wickets >= 20 && DataManager.instance.playerHistory.playerBatStats.fifties >= 10){
				AnAchievement achievement = (AnAchievement)this.achievementList[15];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[6] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 2 && DataManager.instance.playerCareer.playingRole == 2 && DataManager.instance.playerHistory.playerBowlStats.wickets >= 25 && DataManager.instance.playerHistory.playerBatStats.hundreds >= 5){
				AnAchievement achievement = (AnAchievement)this.achievementList[16];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[7] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 2 && DataManager.instance.playerHistory.playerBowlStats.wickets >= 30 && DataManager.instance.playerHistory.playerBatStats.fifties >= 15){
				AnAchievement achievement = (AnAchievement)this.achievementList[17];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[8] = 1;
					this.totalUnlocked++;
				}
			}
		}
		
		/// <summary>
		/// Tests page 1 (entries 0 to 8) against two sources. The first three slots need at least
		/// one match in the playerCareer stats, and the rest read the current match through
		/// matchManger.playerMatch.userPlayInfo. Slots follow a repeating role order: slots 0, 3
		/// and 6 belong to role 1, slots 1, 4 and 7 to role 0, and slots 2, 5 and 8 to role 2.
		/// </summary>
		void checkSpecialUnlockedForPage1(){
			if(DataManager.instance.playerCareer.playingRole == 1 && DataManager.instance.playerCareer.playerBowlStats.matches >= 1){
				AnAchievement achievement = (AnAchievement)this.achievementList[0];
				if(!achievement.unlocked){
					newUnlockedAchievements[0] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 0 && DataManager.instance.playerCareer.playerBatStats.matches >= 1){
				AnAchievement achievement = (AnAchievement)this.achievementList[1];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[1] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 2){
				// Role 2 passes with a match recorded in either the batting or the bowling stats,
				// so one match of only one kind is enough.
				if(DataManager.instance.playerCareer.playerBatStats.matches >= 1 || DataManager.instance.playerCareer.playerBowlStats.matches >= 1){
					AnAchievement achievement = (AnAchievement)this.achievementList[2];
					if(!achievement.unlocked){
						this.newUnlockedAchievements[2] = 1;
						this.totalUnlocked++;
					}
				}
			}
			// Needs at least 24 playerBowlBall in the current match, so 23 does not pass.
			if(DataManager.instance.playerCareer.playingRole == 1 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall >= 24){
				AnAchievement achievement = (AnAchievement)this.achievementList[3];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[3] = 1;
					this.totalUnlocked++;
				}
			}
			// All four parts must hold together: role 0, playerDidBat, playingNextMatch and
			// playerBatNotOut. Without playerDidBat the slot never fires, even when
			// playerBatNotOut is set.
			if(DataManager.instance.playerCareer.playingRole == 0 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerDidBat && DataManager.instance.playerCareer.playingNextMatch && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatNotOut){
				AnAchievement achievement = (AnAchievement)this.achievementList[4];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[4] = 1;
					this.totalUnlocked++;
				}
			}
			// Needs both sides of the current match: at least one wicket and at least 20 runs.
			if(DataManager.instance.playerCareer.playingRole == 2 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket >= 1 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun >= 20){
				AnAchievement achievement = (AnAchievement)this.achievementList[5];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[5] = 1;
					this.totalUnlocked++;
				}
			}
			// The last three slots share the isManOfTheMatch test and differ only by role, so at
			// most one of them fires in a call.
			if(DataManager.instance.playerCareer.playingRole == 1 && DataManager.instance.matchManger.playerMatch.userPlayInfo.isManOfTheMatch){
				AnAchievement achievement = (AnAchievement)this.achievementList[6];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[6] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 0 && DataManager.instance.matchManger.playerMatch.userPlayInfo.isManOfTheMatch){
				AnAchievement achievement = (AnAchievement)this.achievementList[7];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[7] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.playerCareer.playingRole == 2 && DataManager.instance.matchManger.playerMatch.userPlayInfo.isManOfTheMatch){
				AnAchievement achievement = (AnAchievement)this.achievementList[8];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[8] = 1;
					this.totalUnlocked++;
				}
			}
		}
		
		//FOR ALL ROUNDERS
		public void checkForAchievementsUnlockedAllrounder(int num){
			// A num of 0 runs the batting set and 1 runs the bowling set. Any other value runs
			// neither and leaves newUnlockedAchievements as the previous check left it, because
			// the reset happens inside the two set methods.
			if(num == 0){
				checkBattingAchievements();
			} else if(num == 1){
				checkBowlingAchievements();
			}
		}
		
		/// <summary>
		/// Clears the flags and runs the bowling checks for the current page only. Unlike the
		/// role-based checks, these ignore playingRole and read only the current match's
		/// userPlayInfo.
		/// </summary>
		void checkBowlingAchievements(){
			this.newUnlockedAchievements = new int[9];
			if(page == 1){
				checkBowlingUnlockedForPage1();
			} else if(page == 2){
				checkBowlingUnlockedForPage2();
			} else if(page == 3){
				checkBowlingUnlockedForPage3();
			}
		}
		
		/// <summary>
		/// Bowling page 1 maps entries 0 to 8 onto slots 0 to 8, with the same lock test and
		/// counter update as the other checkers.
		/// </summary>
		void checkBowlingUnlockedForPage1(){
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall >= 1){
				AnAchievement achievement = (AnAchievement)this.achievementList[0];
				if(!achievement.unlocked){
					newUnlockedAchievements[0] = 1;
					this.totalUnlocked++;
				}
			}
			// Wicket tests use == rather than >=, so each fires only on an exact count. A match
			// with 2 wickets flags slot 5 but not slot 1, and 3 wickets flags only slot 8.
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket == 1){
				AnAchievement achievement = (AnAchievement)this.achievementList[1];
				if(!achievement.unlocked){
					newUnlockedAchievements[1] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlM >= 1){
				AnAchievement achievement = (AnAchievement)this.achievementList[2];
				if(!achievement.unlocked){
					newUnlockedAchievements[2] = 1;
					this.totalUnlocked++;
				}
			}
			// The economy result counts only when playerBowlBall is at least 12. The limits
			// tighten across pages: 8 and 7 here, then 6, 5 and 3.5 on page 2.
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingEconomy() <= 8 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall >= 12){
				AnAchievement achievement = (AnAchievement)this.achievementList[3];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[3] = 1;
					this.totalUnlocked++;
				}
			}
			// Pairs playerBowlBall % 6 == 0 with runThisOver. A ball count such as 12 or 18 passes
			// the first test, and 0 passes it too, since 0 % 6 is 0.
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall % 6 == 0 && DataManager.instance.matchManger.playerMatch.userPlayInfo.runThisOver < 8){
				AnAchievement achievement = (AnAchievement)this.achievementList[4];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[4] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket == 2){
				AnAchievement achievement = (AnAchievement)this.achievementList[5];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[5] = 1;
					this.totalUnlocked++;
				}
			}
			// Unlike the economy tests, this limit is a raw run count: under 20 runs once at least
			// 12 balls have been bowled.
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall >= 12 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlRun < 20){
				AnAchievement achievement = (AnAchievement)this.achievementList[6];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[6] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingEconomy() <= 7 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall >= 12){
				AnAchievement achievement = (AnAchievement)this.achievementList[7];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[7] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket == 3){
				AnAchievement achievement = (AnAchievement)this.achievementList[8];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[8] = 1;
					this.totalUnlocked++;
				}
			}
		}
		
		/// <summary>
		/// Bowling page 2 maps entries 9 to 17 onto slots 0 to 8, so the entry index minus 9 gives
		/// the slot.
		/// </summary>
		void checkBowlingUnlockedForPage2(){
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlM >= 2){
				AnAchievement achievement = (AnAchievement)this.achievementList[9];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[0] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingEconomy() <= 6 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall >= 12){
				AnAchievement achievement = (AnAchievement)this.achievementList[10];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[1] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket == 4){
				AnAchievement achievement = (AnAchievement)this.achievementList[11];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[2] = 1;
					this.totalUnlocked++;
				}
			}
			
			// Uses the same % 6 test as page 1 with tighter run limits: 6 or fewer here and 3 or
			// fewer further down. A runThisOver of 3 satisfies both, as well as page 1's under-8
			// test, but one call checks only the current page's slots.
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall % 6 == 0 && DataManager.instance.matchManger.playerMatch.userPlayInfo.runThisOver <= 6){
				AnAchievement achievement = (AnAchievement)this.achievementList[12];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[3] = 1;
					this.totalUnlocked++;
				}
			}
			
			// oneWicketMaiden, twoWicketMaiden, threeWicketMaiden and hattrick are all compared
			// with ==. So a oneWicketMaiden of 2 matches the page 3 test for 2 but not this test
			// for 1.
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.oneWicketMaiden == 1){
				AnAchievement achievement = (AnAchievement)this.achievementList[13];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[4] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingEconomy() <= 5 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall >= 12){
				AnAchievement achievement = (AnAchievement)this.achievementList[14];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[5] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall % 6 == 0 && DataManager.instance.matchManger.playerMatch.userPlayInfo.runThisOver <= 3){
				AnAchievement achievement = (AnAchievement)this.achievementList[15];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[6] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingEconomy() <= 3.5f && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall >= 12){
				AnAchievement achievement = (AnAchievement)this.achievementList[16];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[7] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.hattrick == 1){
				AnAchievement achievement = (AnAchievement)this.achievementList[17];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[8] = 1;
					this.totalUnlocked++;
				}
			}
		}
		
		/// <summary>
		/// Bowling page 3 maps entries 18 to 26 onto slots 0 to 8 and repeats the exact-count
		/// pattern, with wicket counts 5, 6 and 7.
		/// </summary>
		void checkBowlingUnlockedForPage3(){
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlM >= 3){
				AnAchievement achievement = (AnAchievement)this.achievementList[18];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[0] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket == 5){
				AnAchievement achievement = (AnAchievement)this.achievementList[19];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[1] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.twoWicketMaiden == 1){
				AnAchievement achievement = (AnAchievement)this.achievementList[20];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[2] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.oneWicketMaiden == 2){
				AnAchievement achievement = (AnAchievement)this.achievementList[21];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[3] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket == 6){
				AnAchievement achievement = (AnAchievement)this.achievementList[22];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[4] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.oneWicketMaiden == 3){
				AnAchievement achievement = (AnAchievement)this.achievementList[23];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[5] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.twoWicketMaiden == 2){
				AnAchievement achievement = (AnAchievement)this.achievementList[24];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[6] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.threeWicketMaiden == 1){
				AnAchievement achievement = (AnAchievement)this.achievementList[25];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[7] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket == 7){
				AnAchievement achievement = (AnAchievement)this.achievementList[26];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[8] = 1;
					this.totalUnlocked++;
				}
			}
		}
		
		/// <summary>
		/// The batting counterpart of checkBowlingAchievements: it clears the flags, then runs one
		/// page's checks against the current match's userPlayInfo.
		/// </summary>
		void checkBattingAchievements(){
			this.newUnlockedAchievements = new int[9];
			if(page == 1){
				checkBattingUnlockedForPage1();
			} else if(page == 2){
				checkBattingUnlockedForPage2();
			} else if(page == 3){
				checkBattingUnlockedForPage3();
			}
		}
		
		/// <summary>
		/// Run totals use &gt;=, so 30 runs passes the 1, 10 and 25 run tests on this page.
		/// playerBat4 and playerBat6 use ==, so a value of 3 matches none of their tests here.
		/// </summary>
		void checkBattingUnlockedForPage1(){
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun >= 1){
				AnAchievement achievement = (AnAchievement)this.achievementList[0];
				if(!achievement.unlocked){
					newUnlockedAchievements[0] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat4 == 1){
				AnAchievement achievement = (AnAchievement)this.achievementList[1];
				if(!achievement.unlocked){
					newUnlockedAchievements[1] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat6 == 1){
				AnAchievement achievement = (AnAchievement)this.achievementList[2];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[2] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun >= 10){
				AnAchievement achievement = (AnAchievement)this.achievementList[3];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[3] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat4 == 2){
				AnAchievement achievement = (AnAchievement)this.achievementList[4];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[4] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat6 == 2){
				AnAchievement achievement = (AnAchievement)this.achievementList[5];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[5] = 1;
					this.totalUnlocked++;
				}
			}
			
			// Strike rate tests need at least 10 playerBatBall and a strictly greater rate, so
			// exactly 90 fails. Later pages raise the bar to 100, 120, 150, 200 and 220.
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate() > 90 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall >= 10){
				AnAchievement achievement = (AnAchievement)this.achievementList[6];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[6] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun >= 25){
				AnAchievement achievement = (AnAchievement)this.achievementList[7];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[7] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat4 == 4){
				AnAchievement achievement = (AnAchievement)this.achievementList[8];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[8] = 1;
					this.totalUnlocked++;
				}
			}
		}
		
		/// <summary>
		/// Batting page 2 maps entries 9 to 17 onto slots 0 to 8, with run tests at 50 and 75 and
		/// exact counts of 4, 5 and 7.
		/// </summary>
		void checkBattingUnlockedForPage2(){
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat6 == 4){
				AnAchievement achievement = (AnAchievement)this.achievementList[9];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[0] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun >= 50){
				AnAchievement achievement = (AnAchievement)this.achievementList[10];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[1] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat4 == 5){
				AnAchievement achievement = (AnAchievement)this.achievementList[11];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[2] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat6 == 5){
				AnAchievement achievement = (AnAchievement)this.achievementList[12];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[3] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun >= 75){
				AnAchievement achievement = (AnAchievement)this.achievementList[13];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[4] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate() > 100 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall >= 10){
				AnAchievement achievement = (AnAchievement)this.achievementList[14];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[5] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat4 == 7){
				AnAchievement achievement = (AnAchievement)this.achievementList[15];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[6] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat6 == 7){
				AnAchievement achievement = (AnAchievement)this.achievementList[16];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[7] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate() > 120 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall >= 10){
				AnAchievement achievement = (AnAchievement)this.achievementList[17];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[8] = 1;
					this.totalUnlocked++;
				}
			}
		}
		
		/// <summary>
		/// Batting page 3 maps entries 18 to 26 onto slots 0 to 8 and holds the highest thresholds:
		/// 100 and 150 runs, and exact counts of 10 and 13.
		/// </summary>
		void checkBattingUnlockedForPage3(){
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun >= 100){
				AnAchievement achievement = (AnAchievement)this.achievementList[18];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[0] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate() > 150 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall >= 10){
				AnAchievement achievement = (AnAchievement)this.achievementList[19];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[1] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat4 == 10){
				AnAchievement achievement = (AnAchievement)this.achievementList[20];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[2] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat6 == 10){
				AnAchievement achievement = (AnAchievement)this.achievementList[21];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[3] = 1;
					this.totalUnlocked++;
				}
			}
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate() > 200 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall >= 10){
				AnAchievement achievement = (AnAchievement)this.achievementList[22];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[4] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat4 == 13){
				AnAchievement achievement = (AnAchievement)this.achievementList[23];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[5] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBat6 == 13){
				AnAchievement achievement = (AnAchievement)this.achievementList[24];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[6] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun >= 150){
				AnAchievement achievement = (AnAchievement)this.achievementList[25];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[7] = 1;
					this.totalUnlocked++;
				}
			}
			
			if(DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate() > 220 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall >= 10){
				AnAchievement achievement = (AnAchievement)this.achievementList[26];
				if(!achievement.unlocked){
					this.newUnlockedAchievements[8] = 1;
					this.totalUnlocked++;
				}
			}
		}
		
		/// <summary>
		/// Reports whether every entry from index 0 to the end of the current page is unlocked, not
		/// just the entries of the current page. With page 2, it scans indices 0 to 17.
		/// </summary>
		public bool checkAllCardsInPageUnlocked(){
			for(int i = 0; i < (9 * this.page); i++){
				// A null entry ends the scan with true, so entries after it are not examined.
				if(this.achievementList[i] == null){
					return true;
				}
				AnAchievement temp_ach = (AnAchievement)this.achievementList[i];
				// Returns false at the first locked entry, scanning upward from index 0.
				if(!temp_ach.unlocked){
					return false;
				}
			}
			// Reached only when all 9 * page entries were present and unlocked.
			return true;
		}

	}
}
