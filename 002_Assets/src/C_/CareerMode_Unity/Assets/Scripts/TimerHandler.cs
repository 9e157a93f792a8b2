/*
 * Runs a chain of countdown stages that decides which timed gift is on offer. resetTimer starts at
 * level1Time with a "+10" coin gift. Each time the startTimer coroutine reaches zero,
 * updateTargetTime moves the current gift into the last-gift fields, picks the next gift and stage
 * length, and starts the next countdown. This repeats until the level5Time stage ends and timeUp
 * is set. Other scripts read min, sec and the gift fields and react to the flags.
 */
using UnityEngine;
using System.Collections;

public class TimerHandler : MonoBehaviour
{
	/// <summary>
	/// Stage lengths are in minutes; startTimer multiplies by 60, so 2 gives a 120-second
	/// countdown.
	/// </summary>
	public float level1Time = 2f;
	public float level2Time = 5f;
	public float level3Time = 8f;
	public float level4Time = 15f;
	public float level5Time = 30f;

	public float targetTime;

	public bool timeUp;
	public bool timerStop;
	public bool tempTimeUp;

	public bool timeToSetGift;

	public int min, sec;

	public Sprite selectedGiftSprite;
	public Sprite selectedLastGiftSprite;
	public Sprite coinImage;

	public string selectedGiftAmount;

	public string selectedLastGiftAmount;
	
	Sprite initialGiftSprite;
	string initialGiftAmount;
	
	void Start ()
	{
		
		initialGiftAmount = "+10";
		
		initialGiftSprite = coinImage;
		
		resetTimer ();
	}

	public void updateTargetTime ()
	{
		selectedLastGiftAmount = selectedGiftAmount;
		selectedLastGiftSprite = selectedGiftSprite;
		
		if (targetTime == level1Time) {
			selectedGiftSprite = coinImage;
			selectedGiftAmount = "+20";
			targetTime = level2Time;
			
			StartCoroutine (startTimer ());
			
		} else if (targetTime == level2Time) {
			selectedGiftSprite = coinImage;
			selectedGiftAmount = "+50";
			targetTime = level3Time;
			
			StartCoroutine (startTimer ());
			
		} else if (targetTime == level3Time) {
			selectedGiftSprite = DataManager.instance.weldaRel.giftTemporaryItems (false);
			selectedGiftAmount = "x2"; 
			
			targetTime = level4Time;
			
			StartCoroutine (startTimer ());
			
		} else if (targetTime == level4Time) {
			selectedGiftSprite = DataManager.instance.weldaRel.giftTemporaryItems (true);
			selectedGiftAmount = "x2"; 
			targetTime = level5Time;
			
			StartCoroutine (startTimer ());
			
			
		} else if (targetTime == level5Time) {
			// -1 matches no stage, so no further countdown starts and the last gift stays "x2".
			targetTime = -1;		
			timeUp = true;
		}
		
		timeToSetGift = true;
		
	}

	IEnumerator startTimer ()
	{
		float tempTime = targetTime * 60;
		
		// Counts down once per second: from 120, the first pass leaves 119 and, after the wait,
		// shows min 1 and sec 59. Setting timerStop ends the loop, and the coroutine quits without
		// advancing.
		while (tempTime > 0 && timerStop == false) {
			tempTime--;
			yield return new WaitForSeconds (1f);
			min = (int)(tempTime / 60f);						
			sec = (int)(tempTime % 60);
		}
		
		if (timerStop) {
			yield break;
		}
		
		if (tempTimeUp == false) {
			tempTimeUp = true;
		}
		updateTargetTime ();
		

	}

	public void resetTimer ()
	{
		// Stops any running countdown first, so two stages never run at once.
		StopAllCoroutines ();
		
		selectedGiftSprite = initialGiftSprite;
		
		selectedGiftAmount = initialGiftAmount;
		
		selectedLastGiftSprite = null;
		selectedLastGiftAmount = null;
		
		timeUp = false;
		timerStop = false;
		tempTimeUp = false;
		
		min = 0;
		sec = 0;		
		
		targetTime = level1Time;
		
		timeToSetGift = true;
		
		StartCoroutine (startTimer ());
	}
}
