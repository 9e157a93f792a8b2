/*
 * Drives a role picker in which the index i cycles through 0, 1 and 2; the label colors and the
 * all-rounder lock mark 2 as the all-rounder. Each arrow press plays a slide animation, swaps the
 * role sprite partway through, then highlights the matching label and, for role 2, may hide the
 * continue button. Continuing requires a non-empty name and routes to quality settings, the news
 * scene or the home scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerInfo_WC : MonoBehaviour
{
    public GameObject clickEvent;
	public Text roleBatsmanTxt;
	public Text roleBowlerTxt;
	public Text roleAllrounderTxt;
	public GameObject role;
    public GameObject popUp;
	public GameObject lockedAllRounder;
	public GameObject continueBtn;

	int i;



	void Start()
	{
        // Returning from the premium shop after buyAllrounderClicked reopens the picker on role 2.
        // The flag is cleared right after, so later visits start at role 0.
        if (DataManager.instance.gotToAllrounderBuyFromPlayerInfo == true)
        {
            i = 2;
        } else {
        i = 0;
        }
        DataManager.instance.gotToAllrounderBuyFromPlayerInfo = false;
		popUp.SetActive (false);
		setRole ();
		CheckPlayerRoleAndTextSet ();
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("CountrySelection_WC");
		}
	}

    void setRole()
    {
		// This reset must come before CheckPlayerRoleAndTextSet, which may hide continue again for
		// role 2. Calling them in the opposite order would leave continue visible.
		continueBtn.SetActive (true);
		lockedAllRounder.GetComponent<AllRounderCheck> ().deactivate ();
        clickEvent.GetComponent<ButtonClickEvents>().roleChange(i);
        // The sprite path ends in the index, for example PlayerInfo/WC/2 for role 2.
        role.GetComponent<Image>().sprite = Resources.Load<Sprite>("PlayerInfo/WC/" + i);
    }

	public void CheckPlayerRoleAndTextSet()
	{
		if (i == 0) 
		{
			roleBatsmanTxt.color = Color.yellow;
			roleBowlerTxt.color = Color.white;
			roleAllrounderTxt.color = Color.white;
		} 
		else if (i == 1) 
		{
			roleBatsmanTxt.color = Color.white;
			roleBowlerTxt.color = Color.yellow;
			roleAllrounderTxt.color = Color.white;
		} 
		else if (i == 2) 
		{
			roleBatsmanTxt.color = Color.white;
			roleBowlerTxt.color = Color.white;
			roleAllrounderTxt.color = Color.yellow;

			lockedAllRounder.GetComponent<AllRounderCheck> ().check ();
			if (lockedAllRounder.GetComponent<AllRounderCheck> ().checkFoeEnableButtonContinue () == false) {
				continueBtn.SetActive (false);
			}

		} 
	}

    public void leftClicked()
    {
		// Clicks are ignored unless the animator is in its CountrySelectionNormal state, so
		// presses made during a slide are dropped.
		if(role.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("CountrySelectionNormal"))
		{
			StartCoroutine (leftClickedIE ());
		}
    }

    IEnumerator leftClickedIE()
    {
        // Wraps from 0 back to 2. The sprite swaps 0.16 s into the animation, and the label
        // highlight follows 0.17 s later.
        i--;
        if (i < 0) { i = 2; }
		role.GetComponent<Animator> ().SetTrigger("changeL");

		yield return new WaitForSeconds(0.16f);
		setRole ();

		yield return new WaitForSeconds(0.17f);
		CheckPlayerRoleAndTextSet ();
		
    }

    public void rightClicked()
    {
		if(role.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("CountrySelectionNormal"))
		{
			StartCoroutine (rightClickedIE ());
		}
    }

    IEnumerator rightClickedIE()
    {
        i++;
        if (i > 2) { i = 0; }
		role.GetComponent<Animator> ().SetTrigger ("changeR");
		yield return new WaitForSeconds (0.16f);
		setRole ();

		yield return new WaitForSeconds (0.18f);
		CheckPlayerRoleAndTextSet ();
    }

	public void buyAllrounderClicked()
	{
        DataManager.instance.gotToAllrounderBuyFromPlayerInfo = true;
		Application.LoadLevel ("ShopPremium_WC");
	}

    public void continueClicked()
    {
        GameObject inpt = GameObject.Find("InputField");
        // The name is read from the Text child of the scene object named InputField.
        string playerName = inpt.transform.FindChild("Text").gameObject.GetComponentInChildren<Text>().text;

        // Set before any scene load, so NewsEvent_WC shows the GET_IN story if it is reached.
        DataManager.instance.newsType = NewsShowController.NewsTypes.GET_IN;

        if (!playerName.Equals(string.Empty))
        {
			// QualitySettingsinitial is checked before isWorldCup, so the news scene loads only
			// when the quality settings scene is not due.
			if (DataManager.instance.QualitySettingsinitial) {
				Application.LoadLevel ("QualitySettingsScene");
			} else if (DataManager.instance.isWorldCup) {
				Application.LoadLevel ("NewsEvent_WC");
			} else {
				Application.LoadLevel ("Home");
			}
        }
        else
        {
            popUp.SetActive(true);
        }
    }

    public void okClicked()
    {
        popUp.SetActive(false);
    }

}
