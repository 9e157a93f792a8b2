/*
 * Runs a three-stage tap meter on a filled UI image. StartMeter must be run as a coroutine. It
 * resets the stage flags, shows a quarter fill, waits one frame and enters stage one, where Update
 * bounces the fill between 0.25 and 1. The next mouse press enters stage two: it records the fill
 * against the slider marker, and the fill then drains. The release, or the fill reaching zero,
 * enters stage three, which records the fill again and raises eventFinished.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MeterNew : MonoBehaviour
{
		public GameObject Meters;
		private bool already_fill = false;
		private bool touch1 = false, touch2 = false, touch3 = false;
		private bool start_touch = false, mid_touch = false;
		private Transform FG, SliderPoint;
		public float SliderPoint_ratio;
		private Image FG_ref, SliderPoint_ref;
		private float middle_point;
		public float touch2_data, touch3_data;
		/// <summary>
		/// Fill units per second. At 1.55, one sweep across the 0.75 span from 0.25 to 1 takes
		/// about 0.48 s.
		/// </summary>
		[HideInInspector] public float speedUp = 1.55f;
		[HideInInspector] public float speedDown = 1.15f;
		[HideInInspector] public float speedUpBase = 1.55f;
		[HideInInspector] public float speedDownBase = 1.15f;
		private bool started = false, touchStarted =false;
		public RoutineEvent eventFinished = new RoutineEvent ();

		public IEnumerator StartMeter ()
		{
				// Converts the percentage to the 0–1 fill scale, so 60 gives 0.6. Update pins the
				// slider to this value every frame.
				middle_point = SliderPoint_ratio / 100;

				FG = Meters.transform.FindChild ("FG");
				SliderPoint = Meters.transform.FindChild ("SliderPoint");
				FG_ref = FG.gameObject.GetComponent<Image> ();
				FG_ref.fillAmount = 0;

				touch1 = false;
				touch2 = false;
				touch3 = false;
				start_touch = false;
				mid_touch = false;
				already_fill = false;
				touchStarted = false;
				//Points
				FG_ref.fillAmount = 0.25f;
				yield return 0;

				started = true;
				//touch point 1
				touch_on_screen ();
		}
	
		// Update is called once per frame
		private void Update ()
		{
				if (started) {
						//Points
						SliderPoint.GetComponent<Slider> ().value = middle_point;
						// touchStarted pairs each press with one release, so the press advances
						// one stage and its release advances the next.
						if (!touchStarted && Input.GetMouseButtonDown (0)) {
								touchStarted = true;
								touch_on_screen ();
						} else if (touchStarted && Input.GetMouseButtonUp (0)) {
								touch_on_screen();
								touchStarted = false;
						}

						//More condition touch
						if (touch2 && FG_ref.fillAmount <= 0) {
								touch_on_screen ();
						}
						if (touch3) {
								FG_ref.fillAmount = FG_ref.fillAmount;
						}
						if (touch1) {
								//up the meter
								if (!already_fill) {
										FG_ref.fillAmount += speedUp * Time.deltaTime;
										if (FG_ref.fillAmount >= 1f) {
												FG_ref.fillAmount = 1f;
												already_fill = true;
										}
								} else if (already_fill) {
										FG_ref.fillAmount -= speedUp * Time.deltaTime;
										if (FG_ref.fillAmount <= 0.25f) {
												FG_ref.fillAmount = 0.25f;
												already_fill = false;
										}
								}
						}
						// There is no clamp here. The zero check above ends the stage on the
						// following frame.
						if (touch2) {
								FG_ref.fillAmount -= speedDown * Time.deltaTime;
						}
				}
		}

		//Function
		public void touch_on_screen ()
		{
				// Each call moves one stage forward. start_touch and mid_touch mark the stages
				// already passed.
				if (!start_touch) {
						touch1 = true;
						start_touch = true;
						Debug.Log ("touch 1");
				} else if (!mid_touch) {
						touch1 = false;
						touch2 = true;
						mid_touch = true;
						touch2_data = FG_ref.fillAmount;
						Debug.Log ("touch 2 :" + touch2_data);
						
						// Distance from the marker as a percent of the 0.75 range. For example,
						// fill 0.75 with marker 0.6 gives (0.75 - 0.6) / 0.75 * 100 = 20.
						touch2_data = (float)(touch2_data - middle_point) / .75f * 100f;
						Debug.Log ("touch 2  ratio difference :" + touch2_data);
				} else {
						touch3 = true;
						touch2 = false;
						touch3_data = FG_ref.fillAmount;
						Debug.Log ("touch 3 :" + touch3_data);
						
						// For example, a fill of 0.2 gives (0.2 - 0.125) / 0.25 * 200 = 60.
						float left_over = touch3_data - 0.125f;
						float left_over_ratio = left_over / 0.25f * 100 * 2;
						
						touch3_data = left_over_ratio;			
						
						Debug.Log ("touch 3  ratio difference :" + touch3_data);
						
						finish ();
				}
		}

		private void finish()
		{
			// Clearing started first stops Update from driving the meter while listeners run.
			started = false;
			eventFinished.trigger();
		}


}
