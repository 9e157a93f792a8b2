/*
 * Animates one "now playing" panel while a match result is revealed. Start caches the named
 * children of nowPlaying and empties the slider. Update fills the slider while startSlider is set.
 * startNowPlaying runs roughly 6.8 seconds of timed triggers and dot text, then shows winnerName
 * and sends the cup to the home or away side. It also moves the neighbouring match panels down at
 * the start and back at the end, according to the count flags and playerMatch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Match1 : MonoBehaviour {

	public GameObject nowPlaying;
	public GameObject match2;
	public GameObject match3;
	public GameObject match4;
	public GameObject cup;
	public GameObject homeGlow;
	public GameObject awayGlow;
	/// <summary>
	/// Read late in startNowPlaying, so they can be set after the coroutine starts but before the
	/// winner reveal.
	/// </summary>
	public bool homeWinner;
	public string winnerName;
	/// <summary>
	/// Combined with playerMatch, these choose which panels move out of the way and which move
	/// back.
	/// </summary>
	public bool countOne;
	public bool countTwo;
	public bool countThree;
	public bool playerMatch;
	GameObject bg;
	GameObject slider;
	GameObject dot;
	GameObject winner;
	GameObject txt;
	GameObject dot2;
	bool startSlider;
	// Use this for initialization
	void Start () {
		// nowPlaying needs children named "bg", "slider", "Text", "Text2", "txt" and "winner".
		bg = nowPlaying.gameObject.transform.FindChild ("bg").gameObject;
		slider = nowPlaying.gameObject.transform.FindChild ("slider").gameObject;
		dot = nowPlaying.gameObject.transform.FindChild ("Text").gameObject;
		dot2 = nowPlaying.gameObject.transform.FindChild ("Text2").gameObject;
		txt = nowPlaying.gameObject.transform.FindChild ("txt").gameObject;
		winner = nowPlaying.gameObject.transform.FindChild ("winner").gameObject;
		startSlider = false;
		slider.GetComponent<Image> ().fillAmount = 0;
	}

	// Update is called once per frame
	void Update () {
		if (startSlider) {
			// Adds 0.3 per second, so an empty slider fills in about 3.3 seconds. That is before
			// the slider is hidden near 4.8 seconds into startNowPlaying.
			if (slider.GetComponent<Image>().fillAmount <= 1f) {
				slider.GetComponent<Image> ().fillAmount = slider.GetComponent<Image> ().fillAmount + (0.3f * Time.deltaTime);
			}
		}
	}
	/// <summary>
	/// The 0.1 second wait only delays a caller that yields on this coroutine.
	/// </summary>
	public IEnumerator goTo2(){
		Debug.LogError ("Aise");
		match4.GetComponent<Animator>().SetTrigger ("pos2");
		yield return new WaitForSeconds (0.1f);
	}
	public IEnumerator goTo1(){
		match4.GetComponent<Animator>().SetTrigger ("pos1");
		yield return new WaitForSeconds (0.1f);
	}

	public IEnumerator startNowPlaying(){
		txt.GetComponent<Animator> ().SetTrigger ("active");
		dot.GetComponent<Animator> ().SetTrigger ("active");
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_SIMULATE_BEEP1);
		yield return new WaitForSeconds (0.1f);
		// Only one branch fires. Three panels move down for countThree with playerMatch, match2
		// for countTwo without it, and match4 goes to "pos2Down" for countOne with it.
		if (countThree && playerMatch) {
			match2.GetComponent<Animator> ().SetTrigger ("down");
			match3.GetComponent<Animator> ().SetTrigger ("down");
			match4.GetComponent<Animator> ().SetTrigger ("down");

		} else if (countTwo && !playerMatch) {
			match2.GetComponent<Animator> ().SetTrigger ("down");


		} else if (countOne && playerMatch) {
			match4.GetComponent<Animator> ().SetTrigger ("pos2Down");

		}
		nowPlaying.GetComponent<Animator> ().SetTrigger ("middle");
		yield return new WaitForSeconds (0.5f);
		// Set after the panel's "middle" trigger, so filling starts 0.6 seconds in.
		startSlider = true;
		yield return new WaitForSeconds (0.26f);
		// Three appends turn the dot text into "...".
		dot.GetComponent<Text> ().text = dot.GetComponent<Text> ().text + ".";
		yield return new WaitForSeconds (0.26f);
		dot.GetComponent<Text> ().text = dot.GetComponent<Text> ().text + ".";
		yield return new WaitForSeconds (0.26f);
		dot.GetComponent<Text> ().text = dot.GetComponent<Text> ().text + ".";
		yield return new WaitForSeconds (0.13f);
		txt.GetComponent<Animator> ().SetTrigger ("deactive");
		dot.GetComponent<Animator> ().SetTrigger ("deactive");
		yield return new WaitForSeconds (0.4f);
		// Cleared before the second round, which starts again from a single "." written directly.
		dot.GetComponent<Text> ().text = string.Empty;
		txt.GetComponent<Animator> ().SetTrigger ("active");
		dot.GetComponent<Animator> ().SetTrigger ("active");
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_SIMULATE_BEEP1);
		yield return new WaitForSeconds (0.5f);
		dot.GetComponent<Text> ().text = ".";
		yield return new WaitForSeconds (0.26f);
		dot.GetComponent<Text> ().text = dot.GetComponent<Text> ().text + ".";
		yield return new WaitForSeconds (0.26f);
		dot.GetComponent<Text> ().text = dot.GetComponent<Text> ().text + ".";
		yield return new WaitForSeconds (0.13f);
		txt.GetComponent<Animator> ().SetTrigger ("deactive");
		dot.GetComponent<Animator> ().SetTrigger ("deactive");
		yield return new WaitForSeconds (0.4f);
		// From here txt shows "Winner", with dots in dot2.
		txt.GetComponent<Text> ().text = "Winner";
		txt.GetComponent<Animator> ().SetTrigger ("active");
		dot2.GetComponent<Animator> ().SetTrigger ("active");
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_SIMULATE_BEEP2);
		yield return new WaitForSeconds (0.13f);
		dot2.GetComponent<Text> ().text = ".";
		yield return new WaitForSeconds (0.26f);
		dot2.GetComponent<Text> ().text = dot2.GetComponent<Text> ().text + ".";
		yield return new WaitForSeconds (0.26f);
		dot2.GetComponent<Text> ().text = dot2.GetComponent<Text> ().text + ".";
		yield return new WaitForSeconds (0.13f);
		yield return new WaitForSeconds (0.5f);
		txt.GetComponent<Animator> ().SetTrigger ("deactive");
		dot2.GetComponent<Animator> ().SetTrigger ("deactive");
		yield return new WaitForSeconds (0.1f);
		// The background and slider are hidden before the winner name appears.
		bg.SetActive (false);
		slider.SetActive (false);
		yield return new WaitForSeconds (0.3f);
		winner.GetComponent<Text> ().text = winnerName;
		winner.GetComponent<Animator> ().SetTrigger ("active");
		cup.GetComponent<Animator> ().SetTrigger ("active");
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.INTRO_COIN_REVEAL);
		yield return new WaitForSeconds (1f);
		// homeWinner alone decides the cup direction and which glow plays.
		if (homeWinner) {
			
			cup.GetComponent<Animator> ().SetTrigger ("go_home");
			homeGlow.GetComponent<Animator> ().SetTrigger ("active");
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_SIMULATE_WHOOSH);
			yield return new WaitForSeconds (0.4f);
			homeGlow.GetComponent<Animator> ().SetTrigger ("glow");
		} else {
			cup.GetComponent<Animator> ().SetTrigger ("go_away");
			awayGlow.GetComponent<Animator> ().SetTrigger ("active");
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_SIMULATE_WHOOSH);
			yield return new WaitForSeconds (0.4f);
			awayGlow.GetComponent<Animator> ().SetTrigger ("glow");
		}
		yield return new WaitForSeconds (0.1f);
		nowPlaying.GetComponent<Animator> ().SetTrigger ("right");
		if (countOne && playerMatch) {
			match4.GetComponent<Animator> ().SetTrigger ("pos2");
		} else if (countTwo && !playerMatch || countThree && playerMatch) {
			match2.GetComponent<Animator> ().SetTrigger ("up");
		}

		yield return new WaitForSeconds (0.2f);
	}

}
