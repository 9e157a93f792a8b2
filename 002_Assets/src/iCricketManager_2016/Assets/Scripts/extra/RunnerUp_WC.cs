/*
 * Plays the runner-up ceremony: it shows the flag of the side that did not win, then runs a timed
 * sequence of trophy, title, cheer sound, fireworks, camera flashes and a bank check. It credits
 * the prize coins, shows the amount, and loads the news scene. Start reads the money multiplier
 * before it starts the coroutine that uses it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RunnerUp_WC : MonoBehaviour {
	public GameObject particleFirework;
	public GameObject particleCameraflash;
	public GameObject coin;
	public GameObject coinNumber;
	public GameObject trophy_MOM;
	public GameObject MOM;
	public GameObject BankCheck;
	public GameObject title;
	private int multiplier = -1;

	// Use this for initialization
	void Start () {
		multiplier = DataManager.instance.playerCareer.getMoneyMultiplier ();
		// Shows the losing side's flag: when the home team won, the away team's flag is loaded,
		// and otherwise the home team's.
		if (DataManager.instance.matchManger.playerMatch.isHomeWinner) {
			MOM.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/WC/country/" + DataManager.instance.matchManger.playerMatch.awayTeamId);
		} else {
			MOM.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/WC/country/" + DataManager.instance.matchManger.playerMatch.homeTeamId);	
		}
		StartCoroutine (showAnimations ());
	}

	public IEnumerator showAnimations() {
		yield return new WaitForSeconds (1f);
		trophy_MOM.SetActive (true);
		yield return new WaitForSeconds (.5f);
		title.SetActive (true);		
		MOM.SetActive (true);
		yield return new WaitForSeconds (.5f);
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
		particleFirework.SetActive (true);
		yield return new WaitForSeconds (.25f);		
		particleCameraflash.SetActive(true);
		yield return new WaitForSeconds (.5f);
		BankCheck.SetActive (true);
		// The prize is 300 coins per multiplier step, so a multiplier of 2 gives 600. The money is
		// credited here, when the check appears, three seconds before the coin display.
		coinNumber.GetComponent<Text> ().text = string.Empty + (multiplier * 300);
		DataManager.instance.playerCareer.increaseMoney (multiplier * 300);
		yield return new WaitForSeconds (3f);
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
		coin.SetActive (true);
		coinNumber.SetActive (true);
		yield return new WaitForSeconds (3f);
		coin.SetActive (false);
		coinNumber.SetActive (false);
		goToNextScene ();
	}
	
	void goToNextScene() {
		// Set before loading so the next scene finds it in DataManager.
		DataManager.instance.newsType = NewsShowController.NewsTypes.CHAMPION;
		Application.LoadLevel ("NewsEvent_WC");
	}
	
}
