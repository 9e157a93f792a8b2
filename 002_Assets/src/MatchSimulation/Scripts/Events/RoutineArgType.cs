/*
 * Holds the tutorial hint texts and hands them out one at a time for each tutorial kind. The
 * constructor fills a master list plus per-kind lists. getNextSingleTutorialResource advances the
 * cursor for the requested kind and returns its text. On certain entries it also switches
 * TutorialV1 into the matching success-counting mode. TutorialV1 owns one instance and reads
 * getPlacementCount to position its glow.
 */
using System;
using System.Collections;
using UnityEngine;


	public class MultiTutRes
	{
		string[] infoTexts;
		public bool completed;
		public MultiTutRes(string[] s)
		{
			this.infoTexts = s;
			completed = false;
		}
		public void SetComplete()
		{
			completed = true;
		}
	}

	public class SingleTutRes
	{
		string infoText;
		public bool completed;
		public SingleTutRes(string s)
		{
			this.infoText = s;
			completed = false;
		}
		public void SetComplete()
		{
			completed = true;
		}
		public string getText()
		{
			return infoText;
		}
	}
	
	public class TutorialResources
	{
		public enum TutResType { PLACEMENT, CONTACT, CATCH, BOWLING, RUNOUT }
		
		/// <summary>
		/// The same SingleTutRes objects sit both in singleTutorialResources and in a per-kind
		/// list, so calling SetComplete on one is visible through either list.
		/// </summary>
		ArrayList singleTutorialResources = new ArrayList();
		ArrayList multiTutorialResources = new ArrayList();
		ArrayList placementResources = new ArrayList();
		ArrayList contactResources = new ArrayList();
		ArrayList catchResources = new ArrayList();
		ArrayList bowlingResources = new ArrayList();
		ArrayList throwResources = new ArrayList();
		
		/// <summary>
		/// Per-kind cursor: the index of the next entry to hand out for that kind.
		/// </summary>
		int singleCounter = 0;
		int multiCounter = 0;
		int placementCounter = 0;
		int contactCounter = 0;
		int catchCounter = 0;
		int bowlingCounter = 0;
		
		SingleTutRes currentSingleRes;
		MultiTutRes currentMultiRes;

		public TutorialResources()
		{
		
			// Entries alternate between placement and contact, giving four placement hints
			// (indices 0 to 3) and three contact hints; catch, bowling and throw get one each and
			// are not added to the master list.
			SingleTutRes singRes = new SingleTutRes("Tap anywhere on the screen to select the dircetion of the shot");
			singleTutorialResources.Add(singRes);
			placementResources.Add(singRes);
			
			singRes = new SingleTutRes("Swipe and try to cut the ball through its center");
			singleTutorialResources.Add(singRes);
			contactResources.Add(singRes);

			singRes = new SingleTutRes("Tap on the upper quarter of the screen to perform a lofted shot");
			singleTutorialResources.Add(singRes);
			placementResources.Add(singRes);
			
			singRes = new SingleTutRes("You can also try to tap the ball on its center when the ball comes closer");
			singleTutorialResources.Add(singRes);
			contactResources.Add(singRes);
		
			singRes = new SingleTutRes("Tap on the lower quarter of the screen to perform a ground shot");
			singleTutorialResources.Add(singRes);
			placementResources.Add(singRes);
			
			singRes = new SingleTutRes("You know what to do here!");
			singleTutorialResources.Add(singRes);
			contactResources.Add(singRes);

			singRes = new SingleTutRes("Perform 3 successful shots. Watch out for the fielders while making a shot.");
			singleTutorialResources.Add(singRes);
			placementResources.Add(singRes);
			
			singRes = new SingleTutRes("Tap on the screen when the marker turns green!");
			catchResources.Add(singRes);
			
			singRes = new SingleTutRes("Tap onto the pitch where you want the ball to land. Hold your finger till the red ball is at the center of the green circle.");
			bowlingResources.Add(singRes);

			singRes = new SingleTutRes("Tap when the marker with the stump is smallest");
			throwResources.Add(singRes);
		}
		
		/// <summary>
		/// Equals how many placement hints have been fetched so far; TutorialV1.showPopUp checks it
		/// for 2 and 3 right after a fetch to move its glow.
		/// </summary>
		public int getPlacementCount()
		{
			return placementCounter;
		}
		
		internal String getNextSingleTutorialResource(TutResType type)
		{
			// Placement, contact and catch index their lists directly, so each can be fetched only
			// as many times as its list has entries; bowling is bounds-checked and runout always
			// uses its single entry.
			switch(type)
			{
			case TutResType.PLACEMENT:
				Debug.Log("Fetching tutorial resource. p.counter: " + placementCounter);
				// With four placement hints this fires on the fourth fetch (counter 3), before the
				// counter advances, so the last hint appears with batting success mode already on.
				if(placementCounter == placementResources.Count -1)
				{
					TutorialV1.getInstance().activateBattingSuccessMode();
				}
				currentSingleRes = (SingleTutRes)placementResources[placementCounter];
				placementCounter++;
				break;
			case TutResType.CONTACT:
				currentSingleRes = (SingleTutRes)contactResources[contactCounter];
				contactCounter++;
				break;
			case TutResType.CATCH:
				currentSingleRes = (SingleTutRes)catchResources[catchCounter];
				catchCounter++;
				break;
			case TutResType.BOWLING:
				if(bowlingResources.Count > bowlingCounter)
				{
					currentSingleRes = (SingleTutRes)bowlingResources[bowlingCounter];
					bowlingCounter++;
				}
				// Runs on every bowling fetch; activateBowlingSuccessMode returns early once the
				// mode is on, so later calls only log.
				TutorialV1.getInstance().activateBowlingSuccessMode();
				break;
			case TutResType.RUNOUT:
				// Runout has no cursor, so every fetch returns the same text and asks for runout
				// success mode again.
				currentSingleRes = (SingleTutRes)throwResources[0];
				TutorialV1.getInstance().activateRunoutSuccessMode();
				break;
			default:
				break;
			}
			// Returns the text of whichever resource was selected last; the default branch leaves
			// the previous selection in place.
			return currentSingleRes.getText();
		}
	}
