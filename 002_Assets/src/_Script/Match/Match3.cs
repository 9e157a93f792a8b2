/*
 * Plays a short celebration: both flash objects get "active" together with a cheer sound, and
 * after 1.6 seconds both get "deactive". flash and flash2 must be assigned before startNowPlaying
 * runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class Match3 : MonoBehaviour 
{
	public GameObject flash;
	public GameObject flash2;


	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public IEnumerator startNowPlaying()
	{
		flash.GetComponent<Animator> ().SetTrigger ("active");
		flash2.GetComponent<Animator> ().SetTrigger ("active");
		PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.FX_CHEER);
		yield return new WaitForSeconds (1.6f);
		flash.GetComponent<Animator> ().SetTrigger ("deactive");
		flash2.GetComponent<Animator> ().SetTrigger ("deactive");

		yield return new WaitForSeconds (0.1f);
	}
}
