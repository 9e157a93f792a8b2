/*
 * Plays a single flash with a cheer sound for 1.6 seconds through startNowPlaying. startVS fires
 * the "on" trigger of the vs child under bg, which Start looks up, so startVS must run after
 * Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class Match3_WC : MonoBehaviour 
{
	public GameObject flash;
	GameObject vs;

	// Use this for initialization
	void Start () 
	{
		GameObject bg = gameObject.transform.FindChild ("bg").gameObject;
		vs = bg.transform.FindChild ("vs").gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public IEnumerator startVS()
	{
		yield return new WaitForSeconds (0f);	
		vs.GetComponent<Animator> ().SetTrigger ("on");
	}

	public IEnumerator startNowPlaying()
	{
		flash.GetComponent<Animator> ().SetTrigger ("active");
		PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.FX_CHEER);
		yield return new WaitForSeconds (1.6f);
		flash.GetComponent<Animator> ().SetTrigger ("deactive");

		yield return new WaitForSeconds (0.1f);
	}
}
