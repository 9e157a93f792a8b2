using UnityEngine;

//The graphics quality screen: CanvasQualitySettings of the start menu, and scene QualitySettingsScene that a
//new career passes through until a level has been chosen. Splash applies the saved level at the next start.
public class QualitySettingsController : MonoBehaviour
{
	public void qualityClicked(int level)
	{
		QualitySettings.SetQualityLevel (level, true);
		PlayerPrefs.SetInt ("Quality", level);
		PlayerPrefs.Save ();
	}

	public void continueClicked()
	{
		if (DataManager.instance.QualityCurrentSceneStart) {
			DataManager.instance.QualityCurrentSceneStart = false;
			gameObject.SetActive (false);
		} else if (DataManager.instance.isWorldCup) {
			Application.LoadLevel ("NewsEvent_WC");
		} else {
			Application.LoadLevel ("Home");
		}
	}
}
