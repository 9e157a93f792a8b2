/*
 * Handles the presentation around a simulated match: the half-time screen, team jerseys, the
 * captain's per-innings batting and bowling objectives, and achievement unlock popups. Objectives
 * work in pairs of coroutines. The get routine sets an objective for the current innings, stores
 * its reward on the Objective component and arms checkBatObj or checkBowlObj. The matching check
 * routine later judges completion, pays the stored reward, picks a random captain line and moves
 * objectiveCompleteVal within -1..1. Whichever branch runs, the objective routines end by firing
 * eventObjective and hideObjective and checkAchievement end by firing eventCommon. Popup sequences
 * force Time.timeScale to 1 and restore it afterwards.
 */
using UnityEngine;
using System.Collections;
using CC;

public partial class MatchSim : MonoBehaviour
{
	/// <summary>
	/// halfTimeInstance is only assigned in careateHalfTimeUi, so that method must run before this
	/// one; closing is left to HalfTimeUI.closeUI.
	/// </summary>
	private void destroyHalfTimeUI()
	{
		halfTimeInstance.GetComponent<HalfTimeUI>().closeUI ();
	}

	/// <summary>
	/// Spawns the half-time prefab and passes it matchSimRunBar as canvasMatchSim, so the half-time
	/// UI can reach the run-bar canvas. Each call overwrites halfTimeInstance with the new copy.
	/// </summary>
	private void careateHalfTimeUi()
	{
		halfTimeInstance = Instantiate(halfTimePrefab) as GameObject;
		halfTimeInstance.GetComponent<HalfTimeUI> ().canvasMatchSim = matchSimRunBar;
	}
	
	/// <summary>
	/// winnerID is passed straight to getTeamName, so it must already hold the deciding side when
	/// this is called.
	/// </summary>
	public string getMatchEndCongratsText()
	{
		return "Congratulations " + getTeamName(winnerID);
	}
	
	/// <summary>
	/// The consumption is saved right after it is applied, so the reduced item count is written out
	/// before the half-second wait. A caller that yields on this routine is held for that scaled
	/// 0.5 s.
	/// </summary>
	IEnumerator ConsumeItemRoutine()
	{
		DataManager.instance.weldaRel.ConsumeItemForSingleMatch ();
		DataManager.instance.SaveWeldaRel ();
		yield return new WaitForSeconds (0.5f);
	}

	/// <summary>
	/// The field is laid out for the number of completed overs first. Jerseys are applied
	/// afterwards, so they land on the fielders present once setFieldCommon has run.
	/// </summary>
	private void updateFielding()
	{
		FieldSetup.Instance.setFieldCommon(getOverCompleted());
		updateJersey();
	}

	/// <summary>
	/// Searches the scene for every active Fielder and Batsman on each call. Fielders receive both
	/// the fielder and keeper kits of the bowling team and batsmen receive the batting team's kit.
	/// The bowler's kit goes through RoutineSingleBall.
	/// </summary>
	private void updateJersey()
	{
		Fielder[] fielders = FindObjectsOfType<Fielder>() as Fielder[];
		
		foreach(Fielder fielder in fielders)
		{
			// getBowlingTeam resolves the team again on every iteration, through getBowlingTeamID
			// and country.getTeam.
			fielder.setJersey(getBowlingTeam().fielderJersey, getBowlingTeam().wicketKeeperJersey);
		}
		
		Batsman[] batsmen = FindObjectsOfType<Batsman>() as Batsman[];
		
		foreach(Batsman batsman in batsmen)
		{
			batsman.setJersey(getBattingTeam().batsmanJersey);
		}
		RoutineSingleBall.Instance.updateJersey(getBowlingTeam().bowlerJersey);
	}
	
	/// <summary>
	/// Maps the batting score's side index to a team id and then to the Team object held by
	/// country.
	/// </summary>
	public Team getBattingTeam()
	{
		return country.getTeam(getBattingTeamID());
	}
	
	public Team getBowlingTeam()
	{
		return country.getTeam(getBowlingTeamID());
	}
	
	/// <summary>
	/// A score's teamID is a side index, not a team id. 0 selects the home team and any other value
	/// selects the away team. Example: a batting score with teamID 1 returns aMatch.awayTeamId.
	/// </summary>
	public int getBattingTeamID()
	{
		if(getBattingScore().teamID == 0)
		{
			return aMatch.homeTeamId;
		}
		
		return aMatch.awayTeamId;
	}
	
	/// <summary>
	/// Same mapping as getBattingTeamID, applied to the bowling score.
	/// </summary>
	public int getBowlingTeamID()
	{
		if(getBowlingScore().teamID == 0)
		{
			return aMatch.homeTeamId;
		}
		
		return aMatch.awayTeamId;
	}

	/// <summary>
	/// Waits one frame, then sets the batting objective for the current innings. The objective is
	/// shown only when batObj reports it as set and it has not been shown already.
	/// </summary>
	IEnumerator getObjectiveBatting()
	{
		yield return 0;
		if(!isTutorialOn && !batObjShowed)
		{
			DataManager.instance.inGameObjectives.batObj.setTheObjective(inningsNo);
			// The prompt text and reward are written before isObjectiveSet is tested, so they are
			// prepared even when nothing ends up being shown.
			obj.GetComponent<Objective>().setItems("I want you to " + 
			                                       DataManager.instance.inGameObjectives.batObj.getObjective());
			// The reward is scaled by the career money multiplier, e.g. multiplier 2 times an
			// objective reward of 50 gives 100. It is stored on the Objective component and only
			// paid later by checkObjectiveBatting.
			obj.GetComponent<Objective>().theReward  = DataManager.instance.playerCareer.getMoneyMultiplier()
				*DataManager.instance.inGameObjectives.batObj.getObjectiveReward();
			if(DataManager.instance.inGameObjectives.batObj.isObjectiveSet())
			{
				// Holds the popup until commentary finishes so the two do not overlap.
				yield return StartCoroutine(waitForCommentryFinished());
				// Arming checkBatObj before the popup is what lets checkObjectiveBatting judge
				// this objective later. batObjShowed is set only after show completes and stops
				// the objective from being offered again.
				checkBatObj = true;
				yield return StartCoroutine(obj.GetComponent<Objective>().show());
				batObjShowed = true;
			}
		}
		// Fires whether or not an objective was shown, including in the tutorial.
		eventObjective.trigger();
	}

	/// <summary>
	/// Judges the batting objective armed by getObjectiveBatting and does nothing when checkBatObj
	/// is false. Innings 0 and 1 choose different message sets. For any other inningsNo no message
	/// is picked, but the popup is still shown and the flag cleared.
	/// </summary>
	IEnumerator checkObjectiveBatting()
	{
		yield return 0;
		yield return StartCoroutine(waitForCommentryFinished());
		if(!isTutorialOn && checkBatObj)
		{
			if(inningsNo == 0)
			{
				// On success the Objective is marked successful and the reward stored by
				// getObjectiveBatting is added to career money.
				if(DataManager.instance.inGameObjectives.batObj.checkObjectiveCompleted())
				{
					obj.GetComponent<Objective>().successful = true;
					DataManager.instance.playerCareer.increaseMoney(obj.GetComponent<Objective>().theReward);
					
					// In the first innings the tone of a success message follows the team's run
					// rate, since no winner exists yet.
					if(checkPerformedTeamGoodObjective())
					{
						// With integer bounds Random.Range returns 0..99. totalCount is a float,
						// so 100/totalCount is 33.33. r 0..33 picks the first line, 34..66 the
						// second and 67..99 the third.
						float r = Random.Range(0 , 100);
						float totalCount = 3;
						if(r < (100/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "Good job. Now let's go win this game.");
						}
						else if(r < (200/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "That's the way to do it.");
						}
						else
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "Well done. All that's left is to finish them off nice and quick.");
						}
					}
					else
					{
						// Two-way split: r 0..49 picks the first line and 50..99 the second.
						float r = Random.Range(0 , 100);
						float totalCount = 2;
						if(r < (100/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.NORMAL,
							                                       "Good job out there. If only the rest of us performed as well. We could have posted a decent score.");
						}
						else
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.NORMAL,
							                                       "Well done. Without you we would've been a lot worse off.");
						}
					}
					// objectiveCompleteVal is kept within -1..1. A success adds 1 capped at 1 and
					// a failure subtracts 1 floored at -1. Example: -1 becomes 0 after a success,
					// and 1 stays 1.
					DataManager.instance.objectiveCompleteVal += 1;
					if(DataManager.instance.objectiveCompleteVal > 1)
					{
						DataManager.instance.objectiveCompleteVal = 1;
					}
				}
				else
				{
					// On failure an ANGRY line is used unless the user managed the fallback bar in
					// checkPerformedOkObjective.
					if(!checkPerformedOkObjective())
					{
						float r = Random.Range(0 , 100);
						float totalCount = 3;
						if(r < (100/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
							                                       "Disappointing. If we lose the game you know who I'll blame don't you.");
						}
						else if(r < (200/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
							                                       "That was bad. No, not bad - pathetic. Get out of my face.");
						}
						else
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
							                                       "Hello crap. That's what im going to call you from now on - Crap.");
						}
					}
					else
					{
						float r = Random.Range(0 , 100);
						float totalCount = 2;
						if(r < (100/totalCount))
						{
							// Single-argument setItems overload, so no CaptainMode is passed here.
							obj.GetComponent<Objective>().setItems("Not bad, but not exactly good. We better win this or I'll be mad.");
						}
						else
						{
							obj.GetComponent<Objective>().setItems("Expected better. Now go be an octopus out there in the color.");
						}
					}
					DataManager.instance.objectiveCompleteVal -= 1;
					if(DataManager.instance.objectiveCompleteVal < -1)
					{
						DataManager.instance.objectiveCompleteVal = -1;
					}
				}
			}
			else if(inningsNo == 1)
			{
				// In the second innings winnerID is settled, so messages depend on whether the
				// user's side won.
				if(DataManager.instance.inGameObjectives.batObj.checkObjectiveCompleted())
				{
					obj.GetComponent<Objective>().successful = true;
					DataManager.instance.playerCareer.increaseMoney(obj.GetComponent<Objective>().theReward);
					
					if(winnerID == userTeamID)
					{
						float r = Random.Range(0 , 100);
						// Six-way split with 100/6 = 16.67. r 0..16, 17..33, 34..49, 50..66,
						// 67..83 and 84..99 pick lines one to six in order.
						float totalCount = 6;
						if(r < (100/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "Good job. You make me proud.");
						}
						else if(r < (200/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "Well done. We needed that.");
						}
						else if(r < (300/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "Great job out there today.");
						}
						else if(r < (400/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "Congratulations! Im pleased with your progress.");
						}
						else if(r < (500/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "You made that look easy. Nice job.");
						}
						else
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "You played a big part in today's game.");
						}
					}
					else
					{
						float r = Random.Range(0 , 100);
						// Four-way split of 25 values each: 0..24, 25..49, 50..74 and 75..99.
						float totalCount = 4;
						if(r < (100/totalCount))
						{
							obj.GetComponent<Objective>().setItems(
								"Good effort today. Too bad " + getTeamName(winnerID) +" won.");
						}
						else if(r < (200/totalCount))
						{
							obj.GetComponent<Objective>().setItems("Nice job out there. If only the others' kept up with you..");
						}
						else if(r < (300/totalCount))
						{
							obj.GetComponent<Objective>().setItems("If only the rest of us had performed like you did, we could've won this.");
						}
						else 
						{
							obj.GetComponent<Objective>().setItems("Good effort. It's a tough loss nonetheless.");
						}
					}
					DataManager.instance.objectiveCompleteVal += 1;
					if(DataManager.instance.objectiveCompleteVal > 1)
					{
						DataManager.instance.objectiveCompleteVal = 1;
					}
				}
				else
				{
					if(winnerID == userTeamID)
					{
						if(!checkPerformedOkObjective())
						{
							float r = Random.Range(0 , 100);
							float totalCount = 4;
							if(r < (100/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "Not good. You're lucky we won the game.");
							}
							else if(r < (200/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "Disappointing. You know the team can't carry you all the time..");
							}
							else if(r < (300/totalCount))
							{
								// Treats winnerID as side index 0 or 1, so 1 - winnerID names the
								// losing side. Example: winnerID 0 gives getTeamName(1).
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "Tough luck. You could've proved a point against " + getTeamName(1 - winnerID) + " today.");
							}
							else 
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "You're lucky we beat " + getTeamName(1- winnerID) +". I expect more from you next time.");
							}
						}
						else
						{
							float r = Random.Range(0 , 100);
							float totalCount = 2;
							if(r < (100/totalCount))
							{
								obj.GetComponent<Objective>().setItems("Promising effort. I won't hold that performance against you.");
							}
							else
							{
								obj.GetComponent<Objective>().setItems("You fell just short of what i asked, but its okay; At least we got the win.");
							}
						}
					}
					else
					{
						if(!checkPerformedOkObjective())
						{
							float r = Random.Range(0 , 100);
							float totalCount = 6;
							if(r < (100/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "I expected more from you. Infact i exptected more from all of us.");
							}
							else if(r < (200/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "If you play like that again, I'm dropping you from the team!!");
							}
							else if(r < (300/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "I hate losing to " + getTeamName(winnerID) + ". You better start improving or else..");
							}
							else if(r < (400/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "Go train or do something! That was horrible. I expect more from you next time.");
							}
							else if(r < (500/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "Another performance like this, and you'll be washing all the kits.");
							}
							else 
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "Imaging me punching you with my words - that - was - horrible");
							}
						}
						else
						{
							float r = Random.Range(0 , 100);
							float totalCount = 2;
							if(r < (100/totalCount))
							{
								obj.GetComponent<Objective>().setItems("Well played, but still not good enough. We could've used the win today.");
							}
							else
							{
								obj.GetComponent<Objective>().setItems("If you had delivered what i needed from you, then maybe we could have won this match. Still, not too bad.");
							}
						}
					}
					DataManager.instance.objectiveCompleteVal -= 1;
					if(DataManager.instance.objectiveCompleteVal < -1)
					{
						DataManager.instance.objectiveCompleteVal = -1;
					}
				}
			}
			// The chosen result is shown in every judged branch. checkBatObj is then cleared, so a
			// repeat call shows nothing until getObjectiveBatting arms it again.
			yield return StartCoroutine(obj.GetComponent<Objective>().show());
			checkBatObj = false;
		}
		eventObjective.trigger();
	}

	/// <summary>
	/// Combines the user's batting and bowling figures whichever objective is being judged. More
	/// than 20 runs or at least 2 wickets passes. Example: 20 runs and 1 wicket fails, 21 runs
	/// passes.
	/// </summary>
	private bool checkPerformedOkObjective()
	{
		if(userPlayInfo.playerBatRun > 20 || userPlayInfo.playerBowlWicket >= 2)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// When the user's team bats, a run rate above 6 counts as good, so exactly 6 fails. When it
	/// bowls, the opponents' rate must be under 7.5. Example: a rate of 7.0 counts as good in both
	/// cases.
	/// </summary>
	private bool checkPerformedTeamGoodObjective()
	{
		if(checkUserTeamBatting())
		{
			if(getRunRate() > 6)
			{
				return true;
			}
			return false;
		}
		
		if(getRunRate() < 7.5)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Bowling counterpart of getObjectiveBatting. It uses bowlObj with its own checkBowlObj and
	/// bowlObjShowed flags, so batting and bowling objectives are tracked independently.
	/// </summary>
	IEnumerator getObjectiveBowling()
	{
		yield return 0;
		if(!isTutorialOn && !bowlObjShowed)
		{
			DataManager.instance.inGameObjectives.bowlObj.setTheObjective(inningsNo);
			obj.GetComponent<Objective>().setItems("I want you to " + 
			                                       DataManager.instance.inGameObjectives.bowlObj.getObjective());
			obj.GetComponent<Objective>().theReward  = DataManager.instance.playerCareer.getMoneyMultiplier()
				*DataManager.instance.inGameObjectives.bowlObj.getObjectiveReward();
			if(DataManager.instance.inGameObjectives.bowlObj.isObjectiveSet())
			{
				// Same commentary wait and arming order as the batting routine: checkBowlObj is
				// set before the popup and bowlObjShowed after it.
				yield return StartCoroutine(waitForCommentryFinished());
				checkBowlObj = true;
				yield return StartCoroutine(obj.GetComponent<Objective>().show());
				bowlObjShowed = true;
			}
		}
		eventObjective.trigger();
	}

	/// <summary>
	/// Bowling counterpart of checkObjectiveBatting. It uses the same branch structure, random
	/// splits, reward payment and -1..1 clamp on objectiveCompleteVal, with wording adapted to
	/// bowling.
	/// </summary>
	IEnumerator checkObjectiveBowling()
	{
		yield return 0;
		yield return StartCoroutine(waitForCommentryFinished());
		if(!isTutorialOn && checkBowlObj)
		{
			if(inningsNo == 0)
			{
				if(DataManager.instance.inGameObjectives.bowlObj.checkObjectiveCompleted())
				{
					obj.GetComponent<Objective>().successful = true;
					DataManager.instance.playerCareer.increaseMoney(obj.GetComponent<Objective>().theReward);
					if(checkPerformedTeamGoodObjective())
					{
						// Same three-way split as in batting: 0..33, 34..66 and 67..99.
						float r = Random.Range(0 , 100);
						float totalCount = 3;
						if(r < (100/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "Good job. Now let's go win this game.");
						}
						else if(r < (200/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "That's the way to do it.");
						}
						else
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "Well done. All that's left is to finish them off nice and quick.");
						}
					}
					else
					{
						float r = Random.Range(0 , 100);
						float totalCount = 2;
						if(r < (100/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.NORMAL,
							                                       "Good job out there. If only the rest of us performed as well. We could have restricted their total.");
						}
						else
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.NORMAL,
							                                       "Well done. Without you we would've been a lot worse off.");
						}
					}
					// Success pushes objectiveCompleteVal toward 1 without exceeding it.
					DataManager.instance.objectiveCompleteVal += 1;
					if(DataManager.instance.objectiveCompleteVal > 1)
					{
						DataManager.instance.objectiveCompleteVal = 1;
					}
				}
				else
				{
					if(!checkPerformedOkObjective())
					{
						float r = Random.Range(0 , 100);
						float totalCount = 3;
						if(r < (100/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
							                                       "Disappointing. If we lose the game you know who I'll blame don't you.");
						}
						else if(r < (200/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
							                                       "That was bad. No, not bad - pathetic. Get out of my face.");
						}
						else
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
							                                       "Hello crap. That's what im going to call you from now on - Crap.");
						}
					}
					else
					{
						float r = Random.Range(0 , 100);
						float totalCount = 2;
						if(r < (100/totalCount))
						{
							obj.GetComponent<Objective>().setItems("Not bad, but not exactly good. We better win this or I'll be mad.");
						}
						else
						{
							obj.GetComponent<Objective>().setItems("Expected better. Now go be an octopus out there in the color.");
						}
					}
					// Failure pushes objectiveCompleteVal toward -1 without going below it.
					DataManager.instance.objectiveCompleteVal -= 1;
					if(DataManager.instance.objectiveCompleteVal < -1)
					{
						DataManager.instance.objectiveCompleteVal = -1;
					}
				}
			}
			else if(inningsNo == 1)
			{
				if(DataManager.instance.inGameObjectives.bowlObj.checkObjectiveCompleted())
				{
					obj.GetComponent<Objective>().successful = true;
					DataManager.instance.playerCareer.increaseMoney(obj.GetComponent<Objective>().theReward);
					if(winnerID == userTeamID)
					{
						// Six-way split with boundaries at 16.67, 33.33, 50, 66.67 and 83.33.
						float r = Random.Range(0 , 100);
						float totalCount = 6;
						if(r < (100/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "Good job. You make me proud.");
						}
						else if(r < (200/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "Well done. We needed that.");
						}
						else if(r < (300/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "Great job out there today.");
						}
						else if(r < (400/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "Congratulations! Im pleased with your progress.");
						}
						else if(r < (500/totalCount))
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY,
							                                       "You made that look easy. Nice job.");
						}
						else 
						{
							obj.GetComponent<Objective>().setItems(Objective.CaptainMode.HAPPY, 
							                                       "You played a big part in today's game.");
						}
					}
					else
					{
						float r = Random.Range(0 , 100);
						float totalCount = 4;
						if(r < (100/totalCount))
						{
							obj.GetComponent<Objective>().setItems("Good effort today. Too bad " + getTeamName(winnerID)+ " won.");
						}
						else if(r < (200/totalCount))
						{
							obj.GetComponent<Objective>().setItems("Nice job out there. If only the others kept up with you..");
						}
						else if(r < (300/totalCount))
						{
							obj.GetComponent<Objective>().setItems("If only the rest of us had done well, we could've won this.");
						}
						else 
						{
							obj.GetComponent<Objective>().setItems("Good effort. Its a tough loss nonetheless.");
						}
					}
					DataManager.instance.objectiveCompleteVal += 1;
					if(DataManager.instance.objectiveCompleteVal > 1)
					{
						DataManager.instance.objectiveCompleteVal = 1;
					}
				}
				else
				{
					if(winnerID == userTeamID)
					{
						if(!checkPerformedOkObjective())
						{
							float r = Random.Range(0 , 100);
							float totalCount = 4;
							if(r < (100/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "Not good. You're lucky we won the game.");
							}
							else if(r < (200/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "Disappointing. You know the team cant carry you all the time..");
							}
							else if(r < (300/totalCount))
							{
								// 1 - winnerID again names the beaten opponent, relying on
								// winnerID being 0 or 1.
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,"Tough luck. You could've made a mark against " + getTeamName(1 - winnerID) + " today.");
							}
							else 
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "You're lucky we beat " + getTeamName(1 - winnerID) +". I expect more from you next time.");
							}
						}
						else
						{
							float r = Random.Range(0 , 100);
							float totalCount = 2;
							if(r < (100/totalCount))
							{
								obj.GetComponent<Objective>().setItems("Promising effort. I wont hold that performance against you.");
							}
							else
							{
								obj.GetComponent<Objective>().setItems("You fell just short of what i asked, but its ok. Atleast we got the win.");
							}
						}
					}
					else
					{
						if(!checkPerformedOkObjective())
						{
							float r = Random.Range(0 , 100);
							float totalCount = 6;
							if(r < (100/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "I expected more from you. Infact i exptected more from all of us.");
							}
							else if(r < (200/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "If you play like that again, im dropping you from the team!!");
							}
							else if(r < (300/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "I hate losing to " + getTeamName(winnerID) + ". You better start improving or else..");
							}
							else if(r < (400/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "Go train or do something! That was text book pathetic. I expect more from you next time.");
							}
							else if(r < (500/totalCount))
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY,
								                                       "Another performance like this, and you'll be washing all the grounds.");
							}
							else 
							{
								obj.GetComponent<Objective>().setItems(Objective.CaptainMode.ANGRY, "Imaging me punching you with my words - that.was.horrible");
							}
						}
						else
						{
							float r = Random.Range(0 , 100);
							float totalCount = 2;
							if(r < (100/totalCount))
							{
								obj.GetComponent<Objective>().setItems("Well played, but still not good enough. We could've used the win today.");
							}
							else
							{
								obj.GetComponent<Objective>().setItems("If you had delivered what I needed from you, then maybe we could have won this match. Still, not too bad.");
							}
						}
					}
					DataManager.instance.objectiveCompleteVal -= 1;
					if(DataManager.instance.objectiveCompleteVal < -1)
					{
						DataManager.instance.objectiveCompleteVal = -1;
					}
				}
			}
			// Shows whichever bowling result was set, then disarms checkBowlObj so the outcome is
			// judged only once per arming.
			yield return StartCoroutine(obj.GetComponent<Objective>().show());
			checkBowlObj = false;
		}
		eventObjective.trigger();
	}

	/// <summary>
	/// Saves Time.timeScale and forces it to 1 so the hide animation runs at normal speed while the
	/// simulation is sped up or paused. The saved scale is restored afterwards. The hide only runs
	/// when the objective is currently on screen.
	/// </summary>
	IEnumerator hideObjective()
	{
		yield return 0;
		float theTime = Time.timeScale;
		Time.timeScale = 1;
		if(!isTutorialOn && obj.GetComponent<Objective>().objShowed)
		{
			yield return StartCoroutine(obj.GetComponent<Objective>().hide());
		}
		Time.timeScale = theTime;
		eventCommon.trigger();
	}

	/// <summary>
	/// Pays a bonus of 9 times the money multiplier, e.g. multiplier 3 pays 27 and shows "+27". It
	/// then runs the unlock and reward Animator triggers in the order active, stay, deactive. The
	/// waits add up to 4.3 s at timeScale 1, and the caller's scale is restored at the end.
	/// </summary>
	IEnumerator unlockAnimationAllAch(int page, string name)
	{
		float ts = Time.timeScale;
		Time.timeScale = 1;
		DataManager.instance.playerCareer.increaseMoney(DataManager.instance.playerCareer.getMoneyMultiplier() * 9);
		// Expects a child named "Text" with a UI Text component under reward.
		reward.transform.FindChild("Text").gameObject.GetComponent<UnityEngine.UI.Text>().text = "+" + DataManager.instance.playerCareer.getMoneyMultiplier() * 9;
		rewardText.GetComponent<UnityEngine.UI.Text>().text = "All " + name + " achievements of page " + page + " unlocked!";
		yield return new WaitForSeconds(0.100f);
		unlock.GetComponent<Animator>().SetTrigger("active");
		yield return new WaitForSeconds(.5f);
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
		unlock.GetComponent<Animator>().SetTrigger("stay");
		yield return new WaitForSeconds(.5f);
		reward.GetComponent<Animator>().SetTrigger("active");
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
		yield return new WaitForSeconds(.7f);
		reward.GetComponent<Animator>().SetTrigger("stay");
		yield return new WaitForSeconds(2.5f);
		reward.GetComponent<Animator>().SetTrigger("deactive");
		unlock.GetComponent<Animator>().SetTrigger("deactive");
		Time.timeScale = ts;
	}

	/// <summary>
	/// Chooses an achievement list by playingRole. Role 0 checks batting when the user is batting,
	/// role 1 checks bowling when the user is bowling, and role 2 checks batting first and bowling
	/// only when not batting. Newly unlocked entries are spread over the four achs slots.
	/// </summary>
	IEnumerator checkAchievement()
	{
		yield return 0;
		if(!isTutorialOn)
		{
			int achNum = 0;
			float achWaitTime = 0.0f;
			// totalAch is a field, reset here so each run counts only the unlocks found in that
			// run.
			totalAch = 0;

			if(DataManager.instance.playerCareer.playingRole == 0)
			{
				if (checkUserBatting ()) 
				{
					DataManager.instance.selectedAch = 0;
					// selectedAch picks the list: index 0 is used for batting and 1 for bowling,
					// and the same index is passed to checkForAchievementsUnlockedAllrounder.
					Achievement ach = (Achievement)DataManager.instance.achievements.listOfAchievementTypes [DataManager.instance.selectedAch];
					ach.checkForAchievementsUnlockedAllrounder (0);
					// A null newUnlockedAchievements means nothing new; timeScale is then left
					// untouched and only the full-page check below runs.
					if (ach.newUnlockedAchievements != null) 
					{
						// Forces timeScale to 1 so the staggered popups and the wait below run in
						// real time, then restores it at the end of the block.
						float ts = Time.timeScale;
						Time.timeScale = 1;
						for (int i = 0; i < ach.newUnlockedAchievements.Length; ++i) 
						{
							if (ach.newUnlockedAchievements [i] == 1) 
							{
								// Only four slots exist. After every fourth unlock the slot index
								// wraps and 3 s are added so the next batch starts after the
								// previous one. Example: five unlocks get delays 0, 0.5, 1.0, 1.5
								// and 5.0, ending with achWaitTime 5.5.
								if (achNum == 4) 
								{
									achNum = 0;
									achWaitTime = achWaitTime + 3;
								}

								AnAchievement anAch = (AnAchievement)ach.getTheCurrentListOfAchievements () [i];
								achs [achNum].GetComponent<Ach> ().setItems (anAch.bgImgPath, ach.unlockImgPath, anAch.name, achWaitTime);
								achs [achNum].GetComponent<Ach> ().startShowing ();
								// Each popup also marks its achievement entry as unlocked.
								anAch.unlocked = true;
								achWaitTime = achWaitTime + 0.5f;
								achNum++;
								totalAch += 1;
							}
						}

						if (totalAch > 0) 
						{
							// Waits one second per unlock plus the final stagger time. Five
							// unlocks give 5 + 5.5 = 10.5 s.
							yield return new WaitForSeconds (totalAch + achWaitTime);
						}
						Time.timeScale = ts;
					}
					// The full-page bonus is shown at most once per flag: allAchShownBat guards
					// batting and allAchShownBowl guards bowling.
					if (ach.checkAllCardsInPageUnlocked () && !allAchShownBat) 
					{
						allAchShownBat = true;
						yield return StartCoroutine (unlockAnimationAllAch (ach.page, ach.name));
					}
				}
			}
			else if(DataManager.instance.playerCareer.playingRole == 1)
			{
				// Bowling-only role: mirrors the batting block using list 1 and allAchShownBowl.
				if (checkUserBowling()) 
				{
					DataManager.instance.selectedAch = 1;
					Achievement ach = (Achievement)DataManager.instance.achievements.listOfAchievementTypes[DataManager.instance.selectedAch];
					ach.checkForAchievementsUnlockedAllrounder( 1 );
					if (ach.newUnlockedAchievements != null) 
					{
						float ts = Time.timeScale;
						Time.timeScale = 1;
						for(int i = 0; i < ach.newUnlockedAchievements.Length; ++i) 
						{
							if(ach.newUnlockedAchievements[i] == 1) 
							{
								if (achNum == 4) 
								{
									achNum = 0;
									achWaitTime = achWaitTime + 3;
								}

								AnAchievement anAch = (AnAchievement)ach.getTheCurrentListOfAchievements() [i];
								achs[achNum].GetComponent<Ach>().setItems (anAch.bgImgPath, ach.unlockImgPath, anAch.name, achWaitTime);
								achs[achNum].GetComponent<Ach>().startShowing ();
								anAch.unlocked = true;
								achWaitTime = achWaitTime + 0.5f;
								achNum++;
								totalAch += 1;
							}
						}

						if (totalAch > 0) 
						{
							yield return new WaitForSeconds (totalAch + achWaitTime);
						}
						Time.timeScale = ts;
					}
					if(ach.checkAllCardsInPageUnlocked() && !allAchShownBowl)
					{
						allAchShownBowl = true;
						yield return StartCoroutine(unlockAnimationAllAch(ach.page, ach.name));
					}
				}
			}
			else if(DataManager.instance.playerCareer.playingRole == 2)
			{
				// All-rounder role: batting takes priority, so in a call where the user is batting
				// the bowling achievements are not checked.
				if (checkUserBatting ()) 
				{
					DataManager.instance.selectedAch = 0;
					Achievement ach = (Achievement)DataManager.instance.achievements.listOfAchievementTypes [DataManager.instance.selectedAch];
					ach.checkForAchievementsUnlockedAllrounder (0);
					if (ach.newUnlockedAchievements != null) 
					{
						float ts = Time.timeScale;
						Time.timeScale = 1;
						for (int i = 0; i < ach.newUnlockedAchievements.Length; ++i) 
						{
							if (ach.newUnlockedAchievements [i] == 1) 
							{
								if (achNum == 4) 
								{
									achNum = 0;
									achWaitTime = achWaitTime + 3;
								}
								
								AnAchievement anAch = (AnAchievement)ach.getTheCurrentListOfAchievements () [i];
								achs [achNum].GetComponent<Ach> ().setItems (anAch.bgImgPath, ach.unlockImgPath, anAch.name, achWaitTime);
								achs [achNum].GetComponent<Ach> ().startShowing ();
								anAch.unlocked = true;
								achWaitTime = achWaitTime + 0.5f;
								achNum++;
								totalAch += 1;
							}
						}
						
						if (totalAch > 0) 
						{
							yield return new WaitForSeconds (totalAch + achWaitTime);
						}
						Time.timeScale = ts;
					}
					if (ach.checkAllCardsInPageUnlocked () && !allAchShownBat) 
					{
						allAchShownBat = true;
						yield return StartCoroutine (unlockAnimationAllAch (ach.page, ach.name));
					}
				} 
				else if(checkUserBowling())
				{
					DataManager.instance.selectedAch = 1;
					Achievement ach = (Achievement)DataManager.instance.achievements.listOfAchievementTypes[DataManager.instance.selectedAch];
					ach.checkForAchievementsUnlockedAllrounder( 1 );
					if (ach.newUnlockedAchievements != null) 
					{
						float ts = Time.timeScale;
						Time.timeScale = 1;
						for(int i = 0; i < ach.newUnlockedAchievements.Length; ++i) 
						{
							if(ach.newUnlockedAchievements[i] == 1) 
							{
								if (achNum == 4) 
								{
									achNum = 0;
									achWaitTime = achWaitTime + 3;
								}

								AnAchievement anAch = (AnAchievement)ach.getTheCurrentListOfAchievements() [i];
								achs[achNum].GetComponent<Ach>().setItems (anAch.bgImgPath, ach.unlockImgPath, anAch.name, achWaitTime);
								achs[achNum].GetComponent<Ach>().startShowing ();
								anAch.unlocked = true;
								achWaitTime = achWaitTime + 0.5f;
								achNum++;
								totalAch += 1;
							}
						}

						if (totalAch > 0) 
						{
							yield return new WaitForSeconds (totalAch + achWaitTime);
						}
						Time.timeScale = ts;
					}
					if(ach.checkAllCardsInPageUnlocked() && !allAchShownBowl)
					{
						allAchShownBowl = true;
						yield return StartCoroutine(unlockAnimationAllAch(ach.page, ach.name));
					}
				}
			}
		}
		// Fires on every path, including the tutorial and when nothing was unlocked.
		eventCommon.trigger();
	}
}
