using UnityEngine;

//Asks the player to rate the game on the standings screen: the 3rd time the standings show after a match, and every
//5th time after, until the player rated; while it shows, the screen's continue button waits hidden
public class RateUsPanel : MonoBehaviour
{
	public const int firstTime = 3, every = 5;
	public GameObject panel;
	public string storeUrl = "market://details?id=com.cricket.career";
	GameObject continueButton;

	public static bool isDue (int timesShown, bool rated)
	{
		return !rated && timesShown >= firstTime && (timesShown - firstTime) % every == 0;
	}

	public void checkForDisplay (GameObject continueButton)
	{
		this.continueButton = continueButton;
		int times = PlayerPrefs.GetInt ("RateUsCount") + 1;
		PlayerPrefs.SetInt ("RateUsCount", times);
		bool show = isDue (times, PlayerPrefs.GetInt ("RateUsDone") == 1);
		panel.SetActive (show);
		continueButton.SetActive (!show);
	}

	void close ()
	{
		panel.SetActive (false);
		continueButton.SetActive (true);
	}

	public void rateClicked ()
	{
		PlayerPrefs.SetInt ("RateUsDone", 1);
		Application.OpenURL (storeUrl);
		close ();
	}

	public void laterClicked ()
	{
		close ();
	}
}
