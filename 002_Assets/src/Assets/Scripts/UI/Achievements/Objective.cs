/*
 * Shows a captain objective panel. setItems picks a happy, angry or normal captain sprite from
 * Resources and sets the objective text, and the show and hide coroutines animate the panel in and
 * out. show stages the person, background and text triggers; when successful is set, it also pops
 * up a reward badge showing theReward. hide dissolves everything, retires the badge and clears
 * successful, so the next objective starts without a reward.
 */
using UnityEngine;
using System.Collections;

public class Objective : MonoBehaviour
{


	public Animator bg;
	public Animator text;
	public Animator person;
	public Animator txt2;
	public enum CaptainMode
	{
		HAPPY,
		ANGRY,
		NORMAL
	}
	
	public bool successful;
	public bool objShowed;
	public int theReward;
	
	GameObject reward;
	GameObject rewardText;
	
	// Use this for initialization
	void Start ()
	{
		theReward = 0;
		successful = false;
		// The reward badge is found at Start by child name Image, and its label by that badge's
		// child named Text.
		reward = transform.FindChild ("Image").gameObject;
		rewardText = reward.transform.FindChild ("Text").gameObject;
	}

	public void setItems (CaptainMode mode, string objText)
	{
		setMode (mode);
		setText (objText);
	}
	
	public void setItems (string objText)
	{
		setMode (CaptainMode.NORMAL);
		setText (objText);
	}
	
	public void setMode (CaptainMode mode)
	{
		string captainImagePath;
		if (mode == CaptainMode.HAPPY) {
			captainImagePath = "Objectives/happy";
		} else if (mode == CaptainMode.ANGRY) {
			captainImagePath = "Objectives/Angry";
		} else {
			captainImagePath = "Objectives/normal";
		}
		person.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = (Sprite)Resources.Load (captainImagePath, typeof(Sprite));
	}
	
	public void setText (string objText)
	{
		text.gameObject.GetComponent<UnityEngine.UI.Text> ().text = objText;
	}
	
	public IEnumerator show ()
	{
		// While show runs, the scale is 1, so its WaitForSeconds delays elapse even if the game
		// was paused; the scale in force on entry is restored at the end.
		float prevTS = Time.timeScale;

		Time.timeScale = 20;
		objShowed = true;
		Time.timeScale = 1;
		
		AudioManagerTest.getInstance ().playMinigameSound (AudioManagerTest.MinigameSounds.CAPTAIN_ENTRY);
		yield return new WaitForSeconds (0.2f);
		person.SetTrigger ("active");
		yield return new WaitForSeconds (0.4f);
		bg.SetTrigger ("active");
		yield return new WaitForSeconds (1.0f);
		text.SetTrigger ("active");
		txt2.SetTrigger ("active");
		if (successful) {
			rewardText.GetComponent<UnityEngine.UI.Text> ().text = "+" + theReward;
			reward.GetComponent<Animator> ().SetTrigger ("active");
			yield return new WaitForSeconds (0.7f);
			reward.GetComponent<Animator> ().SetTrigger ("stay");
			yield return new WaitForSeconds (0.7f);
		}
		yield return new WaitForSeconds (0.5f);
		Time.timeScale = prevTS;
	}
    
    public IEnumerator hide ()
	{
		yield return new WaitForSeconds (0.0f);
        if (successful)
        {
            reward.GetComponent<Animator>().SetTrigger("deactive");
            successful = false;
        }
		text.SetTrigger ("dissolve");
		txt2.SetTrigger ("dissolve");
		person.SetTrigger ("dissolve");
		bg.SetTrigger ("dissolve");
		// objShowed tracks whether the panel is up: show sets it and hide clears it.
		objShowed = false;
		
	}    
    
	// Update is called once per frame
	void Update ()
	{
	}
}
