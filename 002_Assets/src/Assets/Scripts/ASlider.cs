/*
 * Opens or closes one slider. activeSelf and deactiveSelf set isActive and fire the "down" or "up"
 * trigger on the Animator found on movingObject or its children.
 */
using UnityEngine;
using System.Collections;

public class ASlider : MonoBehaviour {
		// Use this for initialization
		void Start () {
				
		}
	
		// Update is called once per frame
		void Update () {
				
		}

		public bool isActive;
		public GameObject movingObject;
		/// <summary>
		/// SliderManager.Start sets this to the slider's index in its sliders array.
		/// </summary>
		public int id;

		public void activeSelf() {
				
				isActive = true;
				StartCoroutine(animate("down"));
				
				
		}
		
		public void deactiveSelf() {
				isActive = false;
				StartCoroutine(animate("up"));
				
		}

		private IEnumerator animate(string animationType) {
				movingObject.GetComponentInChildren<Animator>().SetTrigger (animationType);
				yield return new WaitForEndOfFrame ();
				 
				

		}
}
