/*
 * Plays the champion celebration. Start reads the career money multiplier and picks the winning
 * side's country image. A timed coroutine then reveals the trophy, title, fireworks and flash,
 * credits the prize money and loads the news scene with the champion news type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class  Champion_WC : MonoBehaviour {
	public GameObject particleFirework;
	public GameObject particleCameraflash;
	public GameObject coin;
	public GameObject coinNumber;
	public GameObject trophy_MOM;
	public GameObject MOM ;
	public GameObject BankCheck;
	public GameObject title;
	
	private int multiplier = -1;

	void Start () {
		multiplier = DataManager.instance.playerCareer.getMoneyMultiplier ();

		// Uses the home team's image when isHomeWinner is set and the away team's otherwise; the
		// image path ends with the team id.
		if(DataManager.instance.matchManger.playerMatch.isHomeWinner){
			this.MOM.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("HomeScreen/WC/country/" + DataManager.instance.matchManger.playerMatch.homeTeamId);
		}else{
			this.MOM.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("HomeScreen/WC/country/" + DataManager.instance.matchManger.playerMatch.awayTeamId);
		}
		StartCoroutine (showAnimations ());
	}
	public IEnumerator showAnimations() {
		yield return new WaitForSeconds(1);
		trophy_MOM.SetActive (true);
		yield return new WaitForSeconds(0.5f);
		title.SetActive (true);
		this.MOM.SetActive (true);
		yield return new WaitForSeconds(0.5f);
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
		particleFirework.SetActive (true);
		yield return new WaitForSeconds(0.25f);
		particleCameraflash.SetActive (true);
		yield return new WaitForSeconds(0.5f);
		BankCheck.SetActive (true);
		// The prize is multiplier times 400, e.g. 1200 with a multiplier of 3. The money is
		// credited here, three seconds before the coin display appears.
		coinNumber.GetComponent<Text>().text = ""+multiplier*400;
		DataManager.instance.playerCareer.increaseMoney(multiplier*400);
		yield return new WaitForSeconds(3);
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
		coin.SetActive (true);
		coinNumber.SetActive (true);
		yield return new WaitForSeconds(3);
		coin.SetActive (false);
		coinNumber.SetActive (false);
		goToNextScene ();
	}
	private void goToNextScene()
	{
		DataManager.instance.newsType = NewsShowController.NewsTypes.CHAMPION;
		Application.LoadLevel ("NewsEvent_WC") ;
	}
}
