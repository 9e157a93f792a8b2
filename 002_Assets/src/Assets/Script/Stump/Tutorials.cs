/*
 * Runs the tutorial match's overlays as coroutines. showTutorial waits on TutorialV1's popup;
 * showTutorialComplete shows a message chosen by tutorial type, then waits frame by frame until
 * continueClicked sets the flag. The static Instance is the last one to Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

//The tutorial match's overlays: a minigame's explanation (TutorialV1's popup, NextButtonPressed goes on) and the
//panel that tells a minigame's tutorial is complete (continueClicked goes on)
public class Tutorials : MonoBehaviour
{
	static Tutorials instance;
	public static Tutorials Instance { get { return instance; } }

	public GameObject completePanel;
	public Text completeText;
	bool completeClosed;

	void Awake ()
	{
		instance = this;
	}

	public IEnumerator showTutorial (TutorialResources.TutResType type)
	{
		yield return StartCoroutine (TutorialV1.getInstance ().showPopUp (type));
	}

	/// <summary>
	/// PLACEMENT and CONTACT share the batting message, and any type not named gets the run out
	/// message.
	/// </summary>
	public static string completeMessage (TutorialResources.TutResType type)
	{
		switch (type) {
		case TutorialResources.TutResType.PLACEMENT:
		case TutorialResources.TutResType.CONTACT:
			return "Batting tutorial complete!";
		case TutorialResources.TutResType.BOWLING:
			return "Bowling tutorial complete!";
		case TutorialResources.TutResType.CATCH:
			return "Catching tutorial complete!";
		default:
			return "Run out tutorial complete!";
		}
	}

	public IEnumerator showTutorialComplete (TutorialResources.TutResType type)
	{
		completeText.text = completeMessage (type);
		completePanel.SetActive (true);
		// The flag is cleared after the panel shows, so a click on an earlier panel cannot end
		// this wait.
		completeClosed = false;
		while (!completeClosed)
			yield return null;
		completePanel.SetActive (false);
	}

	public void continueClicked ()
	{
		completeClosed = true;
	}
}
