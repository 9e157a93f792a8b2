/*
 * Toggles game sound from a button. The PlayerPrefs key "soundState" holds "On" or "Off". Start
 * shows the matching sprite, and changeSoundState flips the key, swaps the sprite, and stops or
 * restarts the common background music through PlayListManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour {
		
		public Sprite onImage;
		public Sprite offImage;


		void Start ()
		{
			// Any value other than "On", including a missing key, shows the off sprite.
			if (PlayerPrefs.GetString ("soundState") == "On") {
				GetComponent<Image> ().sprite = onImage;
			}
			else {
				GetComponent<Image> ().sprite = offImage;
			}
		}

		// Update is called once per frame
		void Update () {
		  
		}

		public void changeSoundState() {
			Debug.Log("Change state called");
			if (PlayerPrefs.GetString ("soundState") == "On") {
				GetComponent<Image> ().sprite = offImage;
				PlayerPrefs.SetString ("soundState", "Off");
				PlayListManager.getInstance().soundActive = false;
				PlayListManager.getInstance().stopCurrentMusic();
			}
			else {
				GetComponent<Image>().sprite = onImage;
				PlayerPrefs.SetString("soundState", "On");
				PlayListManager.getInstance().soundActive = true;
				PlayListManager.getInstance().playMusic(PlayListManager.MusicType.COMMON_BG);
			}
		}
}
