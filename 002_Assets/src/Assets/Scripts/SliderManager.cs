/*
 * Makes a group of sliders act like an accordion. Clicking an active slider closes it, and
 * clicking an inactive one closes every other active slider, then opens the clicked one a frame
 * later. Start numbers each slider by its array index, so ids match positions.
 */
using UnityEngine;
using System.Collections;

public class SliderManager : MonoBehaviour {

		public GameObject[] sliders;

		private int lastClickedId = -1;

		// Use this for initialization
		void Start () {
				setIDs ();
		}

		private void setIDs() {
				for(int i = 0;i<sliders.Length; i++)
				{
						sliders[i].gameObject.GetComponent<ASlider>().id = i;
				}
		}
	
		// Update is called once per frame
		void Update () {
				
		}

		public void aSliderClicked(GameObject go) {


				bool isActive = go.GetComponent<ASlider> ().isActive;
				if (isActive) {
						go.GetComponent<ASlider> ().deactiveSelf ();
				} else {
						// Clicking the last-clicked slider again after it was closed reopens it
						// directly, without sweeping the others.
						if (go.GetComponent<ASlider> ().id == lastClickedId) {
								go.GetComponent<ASlider> ().activeSelf ();
						} else {
								lastClickedId = go.GetComponent<ASlider>().id;
								StartCoroutine (checkAllSlidersDeactivated (go));
						}
						
				}

		}

		private IEnumerator checkAllSlidersDeactivated(GameObject gobj) {
				
				for(int i = 0;i<sliders.Length; i++)
				{
						GameObject go = sliders[i];
						if(!go.GetComponent<ASlider>().id.Equals(lastClickedId) && go.GetComponent<ASlider>().isActive)
						{
								sliders[i].gameObject.GetComponent<ASlider>().deactiveSelf();
						}

				}

				yield return new WaitForEndOfFrame ();
				gobj.GetComponent<ASlider>().activeSelf ();
		}

		
}
