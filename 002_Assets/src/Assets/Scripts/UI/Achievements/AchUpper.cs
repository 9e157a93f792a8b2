/*
 * Shows the achievement category menu. Awake loads the achievement data so that Start can label
 * each category button with its name and its unlocked-out-of-total count. When the menu is opened
 * from home, a button is disabled depending on the player's playing role. Clicking a category logs
 * an analytics event, stores its index in DataManager.selectedAch and loads the Achievement scene.
 * Back returns to the home or start scene depending on the entry point.
 */
using UnityEngine;
using System.Collections;

public class AchUpper : MonoBehaviour
{
	public GameObject[] types;
	private void Awake ()
	{
		DataManager.instance.LoadAchievements ();
	}

	// Use this for initialization
	void Start ()
	{
		if (DataManager.instance.viewAchFromHome) {
			// Role 0 disables the second button and role 1 the first; any other role keeps both
			// usable.
			if (DataManager.instance.playerCareer.playingRole == 0) {
				types [1].GetComponent<UnityEngine.UI.Button> ().interactable = false;
			} else if (DataManager.instance.playerCareer.playingRole == 1) {
				types [0].GetComponent<UnityEngine.UI.Button> ().interactable = false;
			} else {
				types [0].GetComponent<UnityEngine.UI.Button> ().interactable = true;
				types [1].GetComponent<UnityEngine.UI.Button> ().interactable = true;
			}
		} else {
			types [0].GetComponent<UnityEngine.UI.Button> ().interactable = true;
			types [1].GetComponent<UnityEngine.UI.Button> ().interactable = true;
		}
		setAll ();
	}
	
	void setAll ()
	{
		ArrayList list = DataManager.instance.achievements.listOfAchievementTypes;
		// Button i is paired with list entry i, so the list needs at least as many entries as
		// there are buttons.
		for (int i = 0; i < types.Length; i++) {
			CC.Achievement ach = (CC.Achievement)list [i];
			setAType (types [i], ach);
		}
	}
	
	void setAType (GameObject obj, CC.Achievement ach)
	{
		obj.transform.FindChild ("Text").gameObject.GetComponent<UnityEngine.UI.Text> ().text = ach.name;
		obj.transform.FindChild ("Completed").gameObject.GetComponent<UnityEngine.UI.Text> ().text = ach.totalUnlocked + "/" + ach.achievementList.Count;
	}
	
	public void clicked (int id)
	{
		switch (id) {
		case 0:
			CCAnalytics.Instance.logEvent (CC_EVENTS_ACHIEVEMENTS.CC_EVENTS_ACHIEVEMENTS_BATTING.ToString ());
			break;
		case 1:
			CCAnalytics.Instance.logEvent (CC_EVENTS_ACHIEVEMENTS.CC_EVENTS_ACHIEVEMENTS_BOWLING.ToString ());
			break;
		case 2:
			CCAnalytics.Instance.logEvent (CC_EVENTS_ACHIEVEMENTS.CC_EVENTS_ACHIEVEMENTS_SPECIAL.ToString ());
			break;
		}
		DataManager.instance.selectedAch = id;
		Application.LoadLevel ("Achievement");
	}
	
	public void backClicked ()
	{
		if (DataManager.instance.viewAchFromHome) {
			if (DataManager.instance.isWorldCup) {
				Application.LoadLevel ("Home_WC");
			} else {
				Application.LoadLevel ("Home");
			}
		} else {
			Application.LoadLevel ("Start");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
            backClicked();
	}
}
