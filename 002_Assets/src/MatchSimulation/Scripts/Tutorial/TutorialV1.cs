/*
 * Drives the in-match tutorial UI as a singleton set in Awake: it shows hint pop-ups, tracks
 * success counts per skill and reports when each required count is met. showPopUp pulls the next
 * hint from its TutorialResources, freezes time and waits for NextButtonPressed. Fetching certain
 * hints calls back into the activate…SuccessMode methods, which reveal the success panel. Counters
 * are public fields that the update…Texts methods copy into the labels. The completion routines
 * hand off to Tutorials.Instance, and the welcome routine waits on a flag set by button handlers.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TutorialV1 : MonoBehaviour
{
	public Text infoText;
	public GameObject NextButton;
	public GameObject qGlow;
	public TutorialResources tutResource;
	public GameObject battingTutorialComplete;

	public GameObject successTextPanel;
	public Text successCoutText;
	public Text successReqText;
	public Text catchSuccessCoutText;
	public Text catchSuccessReqText;
	/// <summary>
	/// Batting, bowling and runout share successTextPanel and its two labels, so only one mode's
	/// numbers show at a time; catch has its own labels.
	/// </summary>
	public bool battingSuccessMode = false;
	public bool bowlingSuccessMode = false;
	public bool runoutSuccessMode = false;

	public int battingSuccessCount;
	public int bowlingSuccessCount ;
	public int runoutSuccessCount;
	public int catchSuccessCount;

	public bool catchTutorialDone = false;
	public bool bowlingTutorialDone = false;
	public bool runoutTutorialDone = false;

	/// <summary>
	/// Successes each check…Complete method needs; for example, batting is complete once
	/// battingSuccessCount reaches 3.
	/// </summary>
	private int battingSuccessReq = 3;
	private int bowlingSuccessReq = 3;
	private int runoutSuccessReq = 3;
	private int catchSuccessReq = 3;
	private static TutorialV1 instance;
	public static TutorialV1 getInstance() {
		return instance;
	}
	void Awake() {
		instance = this;
	}

	public bool done;
	public bool glowActive;
	/// <summary>
	/// Time scale saved by showPopUp and restored by NextButtonPressed.
	/// </summary>
	float previousTimeScale;

	// Use this for initialization
	void Start () 
	{
		battingSuccessCount = 0;
		tutResource = new TutorialResources();
		qGlow.SetActive(false);
		NextButton.SetActive(false);
		infoText.enabled = false;
		successTextPanel.SetActive (false);
		battingTutorialComplete.SetActive(false);
		battingTutorialWelcome.SetActive(false);
	}

	public void activateBattingSuccessMode()
	{
		 Debug.Log("activating batting success mode " + battingSuccessMode);
		// Activation happens once: later calls return early, so a repeat does not reset a count
		// already reached.
		if(battingSuccessMode) // already activated
			return;
		battingSuccessMode = true;
		battingSuccessCount = 0;
		successReqText.text = battingSuccessReq + "";
		successCoutText.text = battingSuccessCount + "";
		successTextPanel.SetActive (true);
	}


	public void activateBowlingSuccessMode()
	{
		 Debug.Log("activating bowling success mode " + bowlingSuccessMode);
		if(bowlingSuccessMode) // already activated
			return;
		bowlingSuccessMode = true;
		bowlingSuccessCount = 0;
		successReqText.text = bowlingSuccessReq + "";
		successCoutText.text = bowlingSuccessCount + "";
		successTextPanel.SetActive (true);
	}

	public void activateRunoutSuccessMode()
	{
		 Debug.Log("activating runout success mode " + runoutSuccessMode);
		if(runoutSuccessMode) // already activated
			return;
		runoutSuccessMode = true;
		runoutSuccessCount = 0;
		successReqText.text = runoutSuccessReq + "";
		successCoutText.text = runoutSuccessCount + "";
		successTextPanel.SetActive (true);
	}

	public void updateBattingSuccessTexts()
	{
				successReqText.text = battingSuccessReq + "";
				successCoutText.text = battingSuccessCount + "";
	}

	public void updateCatchSuccessTexts()
	{
		catchSuccessReqText.text = catchSuccessReq + "";
		catchSuccessCoutText.text = catchSuccessCount + "";
	}

	public void updateBowlingSuccessTexts()
	{
		successReqText.text = bowlingSuccessReq + "";
		successCoutText.text = bowlingSuccessCount + "";
	}

	public void updateRunoutSuccessTexts()
	{
		successReqText.text = runoutSuccessReq + "";
		successCoutText.text = runoutSuccessCount + "";
	}

	// Update is called once per frame
	void Update () 
	{
	}
	
	public void NextButtonPressed()
	{
		Debug.Log("Next button pressed");
		// Restores the pre-pop-up time scale and sets done, which ends the wait loop in showPopUp.
		Time.timeScale = previousTimeScale;
		infoText.enabled = false;
		NextButton.SetActive(false);
		done = true;
	}

	public IEnumerator showPopUp(TutorialResources.TutResType type)
	{

		previousTimeScale = Time.timeScale;

		Debug.Log("Freezing");

		// Fetching the hint also advances the resource cursor and may switch on a success mode, so
		// each showPopUp call uses up one hint.
		infoText.text = tutResource.getNextSingleTutorialResource(type);
		if(infoText.text != String.Empty)
		{
			Debug.LogError("ball count " + DataManager.instance.playerHistory.countBatting);
			// After the second placement fetch the hint is the upper-quarter one and the glow goes
			// to the origin; after the third it is the lower-quarter one and the glow moves 640
			// units down.
			if(type == TutorialResources.TutResType.PLACEMENT && tutResource.getPlacementCount() == 2)
			{
				qGlow.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f,0f,0f);
				qGlow.SetActive(true);
			}
			if(type == TutorialResources.TutResType.PLACEMENT && tutResource.getPlacementCount() == 3)
			{
				qGlow.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f,-640f,0f);
				qGlow.SetActive(true);
			}
			// At time scale 0 gameplay stops, but WaitForEndOfFrame still resumes every rendered
			// frame, so the loop keeps polling done.
			Time.timeScale = 0;
			done = false;
			infoText.enabled = true;
			NextButton.SetActive(true);
			while(!done)
			{
				yield return new WaitForEndOfFrame();
			}
		}
	}

	public void deactivateGlow()
	{
		qGlow.SetActive(false);
	}
	
	internal bool checkTutorialComplete()
	{
		return battingSuccessCount >= battingSuccessReq;
	}

	internal bool checkCatchTutorialComplete()
	{
		return catchSuccessCount >= catchSuccessReq;
	}
	
	internal bool checkTutorialCompleteBowling()
	{
		return bowlingSuccessCount >= bowlingSuccessReq;
	}

	internal bool checkTutorialCompleteRunout()
	{
		return runoutSuccessCount >= runoutSuccessReq;
	}
	
	public bool battingCompleteDisplayed = false;
	public bool bowlingCompleteDisplayed = false;
	public bool runoutCompleteDisplayed = false;

	internal void enableSuccessPanelVisibility(bool active)
	{
		successTextPanel.SetActive(active);
	}

	public void showBattingTutorialComplete()
	{
		// Sets the same flag as continueFromWelcomePressed, so this also releases
		// tutorialWelcomeRoutine.
		continueToMatch = true;
	}

	public IEnumerator battingCompleteRoutine()
	{
		Debug.LogError("Complete routine done");
		// Marked displayed before the complete screen runs, whereas the bowling and runout
		// routines mark theirs only after it finishes.
		battingCompleteDisplayed = true;

		MatchSim.Instance.isBattingGod = false;
		yield return StartCoroutine(Tutorials.Instance.showTutorialComplete(TutorialResources.TutResType.PLACEMENT));
		
		yield return 0;
	}
	public IEnumerator bowlingCompleteRoutine()
	{
		yield return StartCoroutine(Tutorials.Instance.showTutorialComplete(TutorialResources.TutResType.BOWLING));
		bowlingCompleteDisplayed = true;
		
		yield return 0;
	}
	
	public IEnumerator runoutCompleteRoutine()
	{
		yield return StartCoroutine(Tutorials.Instance.showTutorialComplete(TutorialResources.TutResType.RUNOUT));
		runoutCompleteDisplayed = true;
		
		yield return 0;
	}

	public GameObject battingTutorialWelcome;
	bool continueToMatch = false;

	/// <summary>
	/// Shows the welcome panel and polls each frame until continueToMatch is set, then hides it;
	/// the flag is cleared first so an earlier press does not skip the wait.
	/// </summary>
	internal IEnumerator tutorialWelcomeRoutine()
	{
		continueToMatch = false;
		battingTutorialWelcome.SetActive (true);
		while(!continueToMatch)
			yield return new WaitForEndOfFrame ();
		battingTutorialWelcome.SetActive (false);
	}

	public void continueFromWelcomePressed()
	{
		continueToMatch = true;
	}
}
