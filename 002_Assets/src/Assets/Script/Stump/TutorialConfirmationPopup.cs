using UnityEngine;

//Asks in the tutorial match whether to see a minigame's explanation again: the minigame shows the popup and waits
//for confirmationDone, then reads tutorialContinueDecision
public class TutorialConfirmationPopup : MonoBehaviour
{
	static TutorialConfirmationPopup instance;
	public static TutorialConfirmationPopup getInstance () { return instance; }

	public GameObject tutorialConfirmPopup;
	public bool confirmationDone;
	public bool tutorialContinueDecision;

	void Awake ()
	{
		instance = this;
	}

	void decide (bool showAgain)
	{
		tutorialContinueDecision = showAgain;
		confirmationDone = true;
		tutorialConfirmPopup.SetActive (false);
	}

	public void yesClicked ()
	{
		decide (true);
	}

	public void noClicked ()
	{
		decide (false);
	}
}
