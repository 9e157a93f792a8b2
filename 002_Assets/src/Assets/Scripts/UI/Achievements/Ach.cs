/*
 * Plays a timed achievement pop-up. setItems loads the background and card sprites from Resources
 * and sets the caption and start delay. startShowing then runs show, which waits that delay and
 * plays the unlock sound. It then steps four Animators through active, open and dissolve triggers,
 * and turns the glow object on only while the card is open.
 */
using UnityEngine;
using System.Collections;

public class Ach : MonoBehaviour
{
	public Animator bg;
	public Animator glow;
	public Animator text;
	public Animator card;

	public float waitTime;
	// Use this for initialization

	void Start ()
	{
		glow.gameObject.SetActive (false);
		// Start resets the delay to zero, so a setItems call made before Start runs has its
		// waitTime overwritten.
		waitTime = 0;
	}

	public void setItems (string bgImgPath, string cardImgPath, string achText, float waitTime)
	{
		bg.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = (Sprite)Resources.Load (bgImgPath, typeof(Sprite));
	
		card.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = (Sprite)Resources.Load (cardImgPath, typeof(Sprite));
		text.gameObject.GetComponent<UnityEngine.UI.Text> ().text = achText;
		this.waitTime = waitTime;
	}
	
	public void startShowing ()
	{
		StartCoroutine (show ());
	}
	
	public IEnumerator show ()
	{
		yield return new WaitForSeconds (waitTime);
		
		AudioManagerTest.getInstance ().playMinigameSound (AudioManagerTest.MinigameSounds.ACHIEVEMENT_UNLOCK);
		
		
		bg.SetTrigger ("active");
		text.SetTrigger ("active");
		card.SetTrigger ("active");
		
		yield return new WaitForSeconds (0.2f);
		text.SetTrigger ("open");
		
		yield return new WaitForSeconds (0.35f);
		card.SetTrigger ("open");
		
		glow.gameObject.SetActive (true);
		
		yield return new WaitForSeconds (3.0f);
		text.SetTrigger ("dissolve");
		glow.SetTrigger ("dissolve");
		card.SetTrigger ("dissolve");
		bg.SetTrigger ("dissolve");
		glow.gameObject.SetActive (false);
		yield return new WaitForSeconds (0.2f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
