/*
 * Builds fixed pools of batting and bowling challenges for a cricket innings, picks one challenge
 * per innings whose difficulty suits the player's experience, and checks it against live match
 * stats. Each AnObjective pairs its display text, reward and hardness score with a delegate that
 * reads the user's play info through DataManager only when invoked, so a check reflects the stats
 * at that moment rather than at creation. InGameBatObjective and InGameBowlObjective fill their
 * lists in their constructors. setTheObjective then stores a list position, which getObjective,
 * getObjectiveReward and checkObjectiveCompleted read afterwards. Position 0 serves as the "no
 * objective" entry, and InGameObjectives owns one batting and one bowling instance.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Plain holder for one challenge; the parameterless constructor sets nothing, so
/// initializeTheObjective must be called before the object is useful.
/// </summary>
public class AnObjective {
	/// <summary>
	/// Returns true when the challenge is met; it is evaluated lazily each time
	/// checkObjectiveCompleted runs.
	/// </summary>
	public delegate bool CheckCondition();
	public CheckCondition funcCheckCondition;
	public string objName;
	public int reward;
	/// <summary>
	/// Difficulty score that setTheObjective compares against a target; the entry at 0 marks the
	/// fallback challenge, and the others run from 12 up to 40.
	/// </summary>
	public float hardness;
	/// <summary>
	/// Orders objectives by ascending hardness so that list positions follow difficulty.
	/// </summary>
	public class AnObjectiveComparer : System.Collections.Generic.IComparer<AnObjective>
	{
		public int Compare(AnObjective x, AnObjective y)
		{
			// The float difference is cast to int, which truncates toward zero, so hardness values
			// less than 1 apart compare as equal; e.g. x=19, y=12 gives 7, and x sorts after y.
			// All the hardness values given here are whole numbers.
			return (int)(x.hardness-y.hardness);
		}
	}
	public AnObjective () {

	}
	/// <summary>
	/// Overwrites all four fields; the delegate is stored, not run.
	/// </summary>
	public void initializeTheObjective (string objName, int reward, float hardness, CheckCondition funcCheckCondition) {
		this.objName = objName;
		this.reward = reward;
		this.hardness = hardness;
		this.funcCheckCondition = funcCheckCondition;
	}
}
public class InGameBatObjective {
	/// <summary>
	/// Defaults to 2, so getObjective returns an empty string and getObjectiveReward returns -1
	/// until setTheObjective stores 0 or 1.
	/// </summary>
	private int innNum = 2;
	public List<AnObjective> inn1Objectives;
	/// <summary>
	/// Stays -1 until setTheObjective runs; checkObjectiveCompleted would index -1 and throw if
	/// called before then.
	/// </summary>
	private int selectedObjPos = -1;

	public InGameBatObjective() {
		inn1Objectives = new List<AnObjective> ();
		initializeObjectivesForInn1 ();
		// After this sort, list positions follow hardness rather than the //index comments. The
		// hardness-0 entry is the unique minimum, so it stays at position 0, and the single
		// hardness-12 entry lands at position 1; setTheObjective uses both fixed positions.
		inn1Objectives.Sort(new AnObjective.AnObjectiveComparer()); //Ranked approach

	}
	private void initializeObjectivesForInn1() {
		AnObjective tempObj = new AnObjective ();
		// Fallback entry, chosen directly as position 0 when objectives are not allowed; its
		// condition still asks for a strike rate of at least 90.
		tempObj.initializeTheObjective ("You know what to do here. Best of luck! ", 1, 0f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate()>=90f);
		});
		inn1Objectives.Add (tempObj); //index 0
		tempObj = new AnObjective ();
		// Reward-1 tier: hardness between 12 and 19.
		tempObj.initializeTheObjective ("score at least 15 runs in this innings", 1, 12f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun>=15);
		});
		inn1Objectives.Add (tempObj); //index 1
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 18 runs in this innings", 1, 14f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun>=18);
		});
		inn1Objectives.Add (tempObj); //index 2
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 20 runs in this innings", 1, 18f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun>=20);
		});
		inn1Objectives.Add (tempObj); //index 3
		tempObj = new AnObjective ();
		// Both parts must hold, so a high strike rate over fewer than 10 balls faced does not
		// count.
		tempObj.initializeTheObjective ("keep your strike rate above 90 and play minimum 10 balls", 1, 14f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate()>=90f && 
				DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall>=10);
		});
		inn1Objectives.Add (tempObj); //index 4
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your strike rate above 100 and play minimum 10 balls", 1, 19f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate()>=100f && 
				DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall>=10);
		});
		inn1Objectives.Add (tempObj); //index 5
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 3 boundaries in this innings", 1, 13f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingBoundaries()>=3);
		});
		inn1Objectives.Add (tempObj); //index 6
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 4 boundaries in this innings", 1, 17f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingBoundaries()>=4);
		});
		inn1Objectives.Add (tempObj); //index 7
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 5 boundaries in this innings", 1, 19f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingBoundaries()>=5);
		});
		inn1Objectives.Add (tempObj); //index 8
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("remain not out in this innings", 1, 19f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatNotOut);
		});
		inn1Objectives.Add (tempObj); //index 9

		// Reward-2 tier: hardness between 21 and 29.
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 24 runs in this innings", 2, 22f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun>=24);
		});
		inn1Objectives.Add (tempObj); //index 10
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 26 runs in this innings", 2, 24f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun>=26);
		});
		inn1Objectives.Add (tempObj); //index 11
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 28 runs in this innings", 2, 26f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun>=28);
		});
		inn1Objectives.Add (tempObj); //index 12
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 30 runs in this innings", 2, 29f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun>=30);
		});
		inn1Objectives.Add (tempObj); //index 13
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your strike rate above 100 and play minimum 10 balls", 2, 21f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate()>=100f && 
				DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall>=10);
		});
		inn1Objectives.Add (tempObj); //index 14
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your strike rate above 110 and play minimum 10 balls", 2, 23f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate()>=110f && 
				DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall>=10);
		});
		inn1Objectives.Add (tempObj); //index 15
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your strike rate above 120 and play minimum 10 balls", 2, 28f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate()>=120f && 
				DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall>=10);
		});
		inn1Objectives.Add (tempObj); //index 16
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 4 boundaries in this innings", 2, 23f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingBoundaries()>=4);
		});
		inn1Objectives.Add (tempObj); //index 17
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 5 boundaries in this innings", 2, 26f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingBoundaries()>=5);
		});
		inn1Objectives.Add (tempObj); //index 18
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 6 boundaries in this innings", 2, 29f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingBoundaries()>=6);
		});
		inn1Objectives.Add (tempObj); //index 19

		// Reward-3 tier: hardness between 32 and 39.
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 30 runs in this innings", 3, 32f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun>=30);
		});
		inn1Objectives.Add (tempObj); //index 20
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 34 runs in this innings", 3, 34f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun>=34);
		});
		inn1Objectives.Add (tempObj); //index 21
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 38 runs in this innings", 3, 35f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun>=38);
		});
		inn1Objectives.Add (tempObj); //index 22
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 42 runs in this innings", 3, 37f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun>=42);
		});
		inn1Objectives.Add (tempObj); //index 23
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 50 runs in this innings", 3, 39f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun>=50);
		});
		inn1Objectives.Add (tempObj); //index 24
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your strike rate above 120 and play minimum 10 balls", 3, 34f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate()>=120f && 
				DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall>=10);
		});
		inn1Objectives.Add (tempObj); //index 25
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your strike rate above 130 and play minimum 10 balls", 3, 36f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate()>=130f && 
				DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall>=10);
		});
		inn1Objectives.Add (tempObj); //index 26
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your strike rate above 140 and play minimum 10 balls", 3, 38f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate()>=140f && 
				DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall>=10);
		});
		inn1Objectives.Add (tempObj); //index 27
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your strike rate above 150 and play minimum 10 balls", 3, 39f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingStrikeRate()>=150f && 
				DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall>=10);
		});
		inn1Objectives.Add (tempObj); //index 28
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 5 boundaries in this innings", 3, 35f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingBoundaries()>=5);
		});
		inn1Objectives.Add (tempObj); //index 29
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 6 boundaries in this innings", 3, 36f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingBoundaries()>=6);
		});
		inn1Objectives.Add (tempObj); //index 30
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 7 boundaries in this innings", 3, 38f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingBoundaries()>=7);
		});
		inn1Objectives.Add (tempObj); //index 31
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("score at least 8 boundaries in this innings", 3, 39f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBattingBoundaries()>=8);
		});
		inn1Objectives.Add (tempObj); //index 32


	}
	/// <summary>
	/// Returns false only when the fallback position 0 was chosen; any other value, including the
	/// initial -1, reads as set.
	/// </summary>
	public bool isObjectiveSet () {
		if (selectedObjPos==0) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// innNum is kept for the getters, which only answer for 0 or 1.
	/// </summary>
	public void setTheObjective (int innNum) {
		this.innNum = innNum;
		bool allowObjectives = false;
		//get the hardiness of the objective, based on his stats, and allow it only if enough balls are left
		int countOfBatting = DataManager.instance.playerHistory.countBatting;
		// The season's batting innings count chooses the difficulty band below.
		int inn = DataManager.instance.playerSeason.playerBatStats.innings;
		int hardness = 20; //avg
		int coilideVariance = 3;
		// Each band sets both a target hardness and how many balls must remain: more than 30 for
		// up to 5 innings, 40 for 6 to 10, and 50 beyond that. E.g. with 120 balls to simulate and
		// 85 already bowled, 35 remain, so only the first band allows an objective.
		if (inn<=5) {
			// The int cast truncates whatever Utility.range returns before the target is compared.
			hardness = (int)Utility.range(0, 5, 7, 20, inn);
			if (MatchSim.Instance.totalBallsToSim - MatchSim.Instance.getBowlingScore ().bowlBall > 30) {
				allowObjectives = true;
			}
		} else if (inn<=10) {
			hardness = (int)Utility.range(6, 10, 20, 30, inn);
			if (MatchSim.Instance.totalBallsToSim - MatchSim.Instance.getBowlingScore ().bowlBall > 40) {
				allowObjectives = true;
			}
		} else {
			// With int arguments, Unity's Random.Range excludes the upper bound, so the target is
			// 30 to 39.
			hardness = UnityEngine.Random.Range (30, 40);
			if (MatchSim.Instance.totalBallsToSim - MatchSim.Instance.getBowlingScore ().bowlBall > 50) {
				allowObjectives = true;
			}
		}
		// When too few balls remain, the code skips the pool search and uses position 0.
		if (allowObjectives) {
			//get the pool of objectives available
			List<int> coil = new List<int> ();
			for (int j=0;j<inn1Objectives.Count;j++) {
				// The tolerance is inclusive. E.g. a target of 20 collects the entries with
				// hardness 17 to 23, which are nine objectives (17, 18, 19, 19, 19, 21, 22, 23,
				// 23).
				if (Mathf.Abs(inn1Objectives[j].hardness-hardness)<=coilideVariance) {
					coil.Add (j);
				}
			}
			//pick one objective
			if (coil.Count!=0) {
				// Each candidate is equally likely; Random.Range(0, Count) never reaches Count.
				selectedObjPos = coil[UnityEngine.Random.Range(0, coil.Count)];
			}else {
				// Reached when no hardness lies within 3 of the target, e.g. a target of 7, since
				// nonzero hardness starts at 12. Position 1 is then the hardness-12 "15 runs"
				// objective after the sort.
				selectedObjPos = 1;
			}
		} else {
			// Marks the innings as having no real objective, which isObjectiveSet reports as
			// false.
			selectedObjPos = 0;
		}
	}
	/// <summary>
	/// innNum 0 and 1 both read the same list at selectedObjPos; any other value returns an empty
	/// string without touching the list.
	/// </summary>
	public string getObjective() {
		if (innNum==0) {
			AnObjective obj = inn1Objectives [selectedObjPos];
			return obj.objName;
		} else if (innNum==1) {
			AnObjective obj = inn1Objectives [selectedObjPos];
			return obj.objName;
		}
		return string.Empty;
	}
	/// <summary>
	/// Same lookup as getObjective, with -1 as the result for any innNum other than 0 or 1.
	/// </summary>
	public int getObjectiveReward () {
		if (innNum==0) {
			AnObjective obj = inn1Objectives [selectedObjPos];
			return obj.reward;
		} else if (innNum==1) {
			AnObjective obj = inn1Objectives [selectedObjPos];
			return obj.reward;
		}
		return -1;
	}
	/// <summary>
	/// Uses the same list whatever innNum is; the result reflects the stats as they are when it is
	/// called.
	/// </summary>
	public bool checkObjectiveCompleted() {
		bool status = checkInn1Objective ();
		return status;
	}
	private bool checkInn1Objective () {
		// Runs the stored delegate, so DataManager's current match info must be populated by then.
		bool status = inn1Objectives [selectedObjPos].funcCheckCondition.Invoke();
		return status;
	}
	private bool checkInn2Objective () {
		if (selectedObjPos==0 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatNotOut) {
			return true;
		} else if (selectedObjPos==1 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall>=10 &&
			DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun/DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatBall*100>=200) {
			return true;
		}
		return false;
	}
}

/// <summary>
/// Bowling counterpart of InGameBatObjective, with its own target bands and eligibility rules.
/// </summary>
public class InGameBowlObjective {
	private int innNum = 2;

	public List<AnObjective> inn1Objectives;
	private int selectedObjPos = -1;

	public InGameBowlObjective() {
		inn1Objectives = new List<AnObjective> ();
		// No sort happens here, so positions match the //index comments, and the fallback position
		// 1 is "take atleast 1 wickets".
		initializeObjectivesForInn1 ();
	}
	private void initializeObjectivesForInn1() {
		AnObjective tempObj = new AnObjective ();
		// Fallback entry at position 0; its condition checks an economy of at most 7.5.
		tempObj.initializeTheObjective ("You know what to do here. Best of luck! ", 1, 0f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingEconomy ()<=7.5f);
		});
		inn1Objectives.Add (tempObj); //index 0
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("take atleast 1 wickets in this innings", 1, 14f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket>=1);
		});
		inn1Objectives.Add (tempObj); //index 1
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("take atleast 2 wickets in this innings", 1, 18f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket>=2);
		});
		inn1Objectives.Add (tempObj); //index 2
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your economy under 8 in this innings and bowl minimum 2 overs", 1, 12f, delegate () {
			// 12 balls is the two full overs named in the text; both the economy and the balls
			// bowled must pass.
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingEconomy ()<=8 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall>=12);
		});
		inn1Objectives.Add (tempObj); //index 3
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your economy under 7.5 in this innings and bowl minimum 2 overs", 1, 16f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingEconomy ()<=7.5f && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall>=12);
		});
		inn1Objectives.Add (tempObj); //index 4
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("not concede more than 5 boundaries", 1, 16f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingBoundaries()<=5);
		});
		inn1Objectives.Add (tempObj); //index 5
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("not concede more than 4 boundaries", 1, 19f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingBoundaries()<=4);
		});
		inn1Objectives.Add (tempObj); //index 6

		//stats 2
		tempObj = new AnObjective ();
		// Reward-2 tier: hardness between 22 and 30.
		tempObj.initializeTheObjective ("take atleast 2 wickets in this innings", 2, 23f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket>=2);
		});
		inn1Objectives.Add (tempObj); //index 7
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("take atleast 3 wickets in this innings", 2, 30f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket>=3);
		});
		inn1Objectives.Add (tempObj); //index 8
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your economy under 7.5 in this innings and bowl minimum 2 overs", 2, 22f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingEconomy ()<=7.5 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall>=12);
		});
		inn1Objectives.Add (tempObj); //index 9
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your economy under 7 in this innings and bowl minimum 2 overs", 2, 27f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingEconomy ()<=7 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall>=12);
		});
		inn1Objectives.Add (tempObj); //index 10
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("not concede more than 4 boundaries", 2, 25f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingBoundaries()<=4);
		});
		inn1Objectives.Add (tempObj); //index 11
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("not concede more than 3 boundaries", 2, 28f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingBoundaries()<=3);
		});
		inn1Objectives.Add (tempObj); //index 12

		//stats3
		tempObj = new AnObjective ();
		// Reward-3 tier: hardness between 30 and 40; the hardness-40 entries can only join a pool
		// when the target is 38 or 39.
		tempObj.initializeTheObjective ("take atleast 3 wickets in this innings", 3, 33f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket>=3);
		});
		inn1Objectives.Add (tempObj); //index 13
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("take atleast 4 wickets in this innings", 3, 40f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket>=4);
		});
		inn1Objectives.Add (tempObj); //index 14
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your economy under 6.5 in this innings and bowl minimum 2 overs", 3, 35f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingEconomy ()<=6.5 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall>=12);
		});
		inn1Objectives.Add (tempObj); //index 15
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("keep your economy under 6 in this innings and bowl minimum 2 overs", 3, 39f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingEconomy ()<=6 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlBall>=12);
		});
		inn1Objectives.Add (tempObj); //index 16
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("not concede more than 2 boundaries", 3, 30f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingBoundaries()<=2);
		});
		inn1Objectives.Add (tempObj); //index 17
		tempObj = new AnObjective ();
		tempObj.initializeTheObjective ("not concede more than 1 boundary", 3, 35f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingBoundaries()<=1);
		});
		inn1Objectives.Add (tempObj); //index 18
		tempObj = new AnObjective ();
		// Uses equality, so only exactly zero boundaries conceded passes.
		tempObj.initializeTheObjective ("not concede any boundary", 3, 40f, delegate () {
			return (DataManager.instance.matchManger.playerMatch.userPlayInfo.getBowlingBoundaries()==0);
		});
		inn1Objectives.Add (tempObj); //index 19
	}

	public bool isObjectiveSet () {
		if (selectedObjPos==0) {
			return false;
		}
		return true;
	}
	public void setTheObjective (int innNum) {
		this.innNum = innNum;
		bool allowObjectives = false;
		// For innNum 1, getBowlingScore's run total must exceed getBattingScore's by more than 50,
		// with at most 5 wickets in the batting score. E.g. 180 against 120 is a 60-run gap, which
		// passes with 4 wickets down. For innNum 0 only the wicket limit applies, and any other
		// innNum never allows objectives.
		if (innNum == 1 && MatchSim.Instance.getBowlingScore ().batRun - MatchSim.Instance.getBattingScore ().batRun > 50 && MatchSim.Instance.getBattingScore ().batWicket <= 5) {
			allowObjectives = true;
		} else if (innNum == 0 && MatchSim.Instance.getBattingScore().batWicket<=5) {
			allowObjectives = true;
		}
		Debug.Log ("shall set obj: "+allowObjectives);
		if (allowObjectives) {
			//get the hardiness of the objective, based on his stats. age/number of matches played... so it could be adjusted
			int countOfBowling = DataManager.instance.playerHistory.countBowling;
			// The band is chosen from bowling innings; unlike batting, no balls-remaining check is
			// made here.
			int inn = DataManager.instance.playerSeason.playerBowlStats.innings;
			int hardness = 20; //avg
			int coilideVariance = 3;
			if (inn<=5) {
				hardness = (int)Utility.range(0, 5, 7, 20, inn);
			} else if (inn<=10) {
				hardness = (int)Utility.range(6, 10, 20, 30, inn);
			} else {
				// Upper bound excluded, so the target is 30 to 39.
				hardness = UnityEngine.Random.Range (30, 40);
			}

			//get the pool of objectives available
			List<int> coil = new List<int> ();
			for (int j=0;j<inn1Objectives.Count;j++) {
				// The comparison is strict, unlike batting. E.g. a target of 20 accepts hardness
				// 18 to 22, which gives entries 2, 6 and 9 (hardness 18, 19 and 22).
				if (Mathf.Abs(inn1Objectives[j].hardness-hardness)<coilideVariance) {
					coil.Add (j);
				}
			}
			//pick one objective
			if (coil.Count!=0) {
				selectedObjPos = coil[UnityEngine.Random.Range(0, coil.Count)];
			}else {
				// Fallback when the pool is empty, e.g. a target of 10, since the nearest nonzero
				// hardness is 12 and is not strictly within 3.
				selectedObjPos = 1;
			}
		} else {
			// Position 0 makes isObjectiveSet return false.
			selectedObjPos = 0;
		}
	}
	/// <summary>
	/// Same rule as the batting version: only innNum 0 or 1 reads the list.
	/// </summary>
	public string getObjective() {
		if (innNum==0) {
			AnObjective obj = inn1Objectives [selectedObjPos];
			return obj.objName;
		} else if (innNum==1) {
			AnObjective obj = inn1Objectives [selectedObjPos];
			return obj.objName;
		}
		return string.Empty;
	}
	public int getObjectiveReward () {
		if (innNum==0) {
			AnObjective obj = inn1Objectives [selectedObjPos];
			return obj.reward;
		} else if (innNum==1) {
			AnObjective obj = inn1Objectives [selectedObjPos];
			return obj.reward;
		}
		return -1;
	}
	/// <summary>
	/// Evaluates the stored delegate against the current stats; selectedObjPos must already be set
	/// by setTheObjective.
	/// </summary>
	public bool checkObjectiveCompleted() {
		bool status = checkInn1Objective ();
		return status;
	}
	private bool checkInn1Objective () {
		bool status = inn1Objectives [selectedObjPos].funcCheckCondition.Invoke();
		return status;
	}
}

/// <summary>
/// Owns one batting and one bowling objective set for a match.
/// </summary>
public class InGameObjectives  {
	public InGameBatObjective batObj;
	public InGameBowlObjective bowlObj;

	public InGameObjectives() {
		createObjectives ();
	}
	/// <summary>
	/// Calling this again replaces both instances, which resets their selections to -1 and innNum
	/// to 2.
	/// </summary>
	public void createObjectives () {
		batObj = new InGameBatObjective ();
		bowlObj = new InGameBowlObjective ();
	}
}
