/*
 * Button handlers for the UI: scene loads, highlight effects and creating a new player. role is
 * stored by roleChange and teamId is public, both read later by initializePlayer.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class ButtonClickEvents : MonoBehaviour
{
	private int role;
	public int teamId=-1;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void sceneChange(string sceneName)
	{
	 Application.LoadLevel(sceneName);	
	}
	public void loadStandingsFromHome()
	{
		// The flag tells the Standings scene it was reached from Home.
		DataManager.instance.goingToStandingsFromHome = true;
		Application.LoadLevel("Standings");
	}
	public void roleChange(int role)
	{
		this.role=role;
	}
	
	public void imageChange(GameObject obj)
	{
		// Alpha 0 makes the button's own image invisible while its optional Glow child is shown;
		// resetChange reverses both.
		obj.GetComponent<Image>().color = new Color(255, 255, 255, 0);
		if (obj.transform.FindChild("Glow") != null)
			obj.transform.FindChild("Glow").gameObject.GetComponent<Image>().enabled = true;
	}
	
	public void resetChange(GameObject obj)
	{
		obj.GetComponent<Image>().color = new Color(255, 255, 255, 255);
		if (obj.transform.FindChild("Glow") != null)
			obj.transform.FindChild("Glow").gameObject.GetComponent<Image>().enabled = false;
	}
	
	public void enableButton(GameObject obj)
	{
		// Acts only on a button that is currently not interactable, making it active, clickable
		// and giving its label a white colour.
		if(!obj.GetComponent<Button>().interactable)
		{
			obj.SetActive(true);
			obj.GetComponent<Button>().interactable=true;
			obj.GetComponentInChildren<Text>().color= new Color(255, 255, 255, 255);
		}
	}
	
	public void initializePlayer()
	{
		GameObject inp = GameObject.Find("InputField");
		String name;
		// The typed name is read from the Text child of the object named InputField, looked up by
		// name in the scene.
		name=inp.transform.FindChild("Text").gameObject.GetComponent<Text>().text;
		int gender = 0;
		DataManager.instance.initalize();
		// In world cup mode the team comes from DataManager.tempTeamId rather than this
		// component's teamId, which stays -1 unless set elsewhere.
		if(DataManager.instance.isWorldCup)
			DataManager.instance.createPlayer(name,role,gender,DataManager.instance.tempTeamId);
		else
		DataManager.instance.createPlayer(name,role,gender,teamId);
	}
	public void goToAchievementsFromMain()
	{
		// Both flags are cleared before opening AchHome from the main menu.
		DataManager.instance.viewAchFromHome = false;
		DataManager.instance.achUnlocked=false;
		Application.LoadLevel("AchHome");
	}
}
