/*
 * Handles the end-of-career screen. Start resets the time scale and clears the career-ended flag.
 * Each button logs an analytics event, adds a coin carry-over bonus, saves player history and
 * loads a scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class End_WC : MonoBehaviour
{
	void Start () {
		Time.timeScale = 1;
		DataManager.instance.careerEnded = false;
	}
	
	void Update () {
	
	}
	
	public void newGameCLicked()
	{
		CCAnalytics.Instance.logEventWithParams (CC_EVENTS.RPG_WC.ToString(), new Dictionary<string, string>() {{"New Game CLicked After Game End", "New Game CLicked After Game End"}});
		DataManager.instance.playerHistory.coinsCarryOver += 50; 
		DataManager.instance.SavePlayerHistoryStats ();
		Application.LoadLevel ("CountrySelection_WC");
	}
	
	public void restartClicked()
	{
		CCAnalytics.Instance.logEventWithParams (CC_EVENTS.RPG_WC.ToString(), new Dictionary<string, string>() {{"Restart CLicked After Game End", "Restart CLicked After Game End"}});
		// Restart adds 75 carry-over coins, 25 more than New Game, and calls restartWorldCup
		// before opening the news scene.
		DataManager.instance.playerHistory.coinsCarryOver += 75; 
		DataManager.instance.SavePlayerHistoryStats ();
		DataManager.instance.restartWorldCup ();
		DataManager.instance.newsType = NewsShowController.NewsTypes.GET_IN;
		Application.LoadLevel ("NewsEvent_WC") ;
	}
}
