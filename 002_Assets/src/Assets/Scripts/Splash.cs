using UnityEngine;

public class Splash : MonoBehaviour {

		private float accum;

		// Use this for initialization
		void Start () {

				QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality", 0), true);
		}
	
		// Update is called once per frame
		void Update () {
				// Loads once just over 0.1 s of frame time has passed. The World Cup flag picks
				// which start scene.
				accum += 1f * Time.deltaTime;
				if (accum > 0.1f) {
						accum = 0f;
						if (DataManager.instance.isWorldCup)
								Application.LoadLevel ("Start_WC");
						else
								Application.LoadLevel("Start");
				}
		}
}
