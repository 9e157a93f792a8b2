/*
 * Runs a team selection screen. On start it takes the teams of the country that the country
 * manager returns for id 0, and shows one team at a time with its flag sprite and upper-cased
 * name. The arrow buttons step through the teams and wrap around at either end. Each step triggers
 * a flag animation, then swaps the flag and the name after short delays. Continue stores the shown
 * team's id in the shared data manager and loads the player-info scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CountrySelection : MonoBehaviour {

	public GameObject Flag;
	public GameObject clickEvent;
	public GameObject logo;
	public Text countryName;

	private ArrayList teams;
	/// <summary>
	/// Index into teams of the team on screen. The arrow coroutines keep it within 0 to teams.Count
	/// - 1.
	/// </summary>
	private int i;

	Country country;

	void Start () {
		DataManager.instance.gotToAllrounderBuyFromPlayerInfo = false;
		country = DataManager.instance.countryManager.getCountry (0);	
		i = 0;
		teams = country.teams;
		setLogo ();	
		setTeamName ();
	}

	void Update () {
		if (Input.GetKeyDown("escape")) {
			Application.LoadLevel("Start_WC");

		}
		
	}

	void setLogo(){
		Team team = (Team)teams [i];
		// ContinueButton later reads this id, so the chosen team is the one whose logo was set
		// last.
		clickEvent.GetComponent<ButtonClickEvents> ().teamId = team.id;
		logo.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("CountrySelection/CountryFlag/"+team.id);
	}

	void setTeamName(){
		Team team = (Team)teams [i];
		countryName.text = team.name.ToUpper ();
	}


	public void ArrowRightButton(){
		// A change starts only while the flag animator is in its normal state, so presses during
		// an animation are ignored rather than stacking coroutines.
		if (Flag.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("CountrySelectionNormal")) {
			StartCoroutine (ArrowRightBtn ());
		}
	}

	IEnumerator ArrowRightBtn(){
		i++;
		if (i > teams.Count - 1) {
			i = 0;
		}
		Flag.GetComponent<Animator> ().SetTrigger ("changeR");
		yield return new WaitForSeconds (0.16f);
		setLogo ();
		yield return new WaitForSeconds (0.17f);
		setTeamName ();
	}

	public void ArrowLeftButton(){
		if (Flag.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("CountrySelectionNormal")) {
			StartCoroutine (ArrowLeftBtn ());
		}
	}

	IEnumerator ArrowLeftBtn(){
		i--;
		if (i < 0) {
			i = teams.Count - 1;
		}
		Flag.GetComponent<Animator> ().SetTrigger ("changeL");
		yield return new WaitForSeconds (0.16f);
		setLogo ();
		yield return new WaitForSeconds (0.17f);
		setTeamName ();
	}

	public void ContinueButton(){
		DataManager.instance.tempTeamId = clickEvent.GetComponent<ButtonClickEvents> ().teamId;
		Application.LoadLevel ("PlayerInfo_WC");
	}	

}
