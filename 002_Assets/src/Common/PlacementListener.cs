/*
 * Lets the player choose a placement point on the surface tagged CanvasPlacement once
 * StartListener has enabled input. A press shows targetObject at the hit point and the marker
 * follows the pointer while held. Releasing over the surface flashes the screen, hides the traffic
 * light and fires eventFinished. Outside the tutorial, when the camera script reports rotateDone
 * and no release happens that frame, the same finish runs automatically, using the screen centre
 * if nothing was touched.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PlacementListener : MonoBehaviour
{
	public bool isTutorialOn;
    public GameObject targetObject;
    public Animator whiteFlash;
    public Animator animContactBG;
    private bool started = false;
    /// <summary>
    /// True from a press on the placement surface until a release on it or the automatic finish.
    /// </summary>
    private bool touched = false;
    /// <summary>
    /// Screen position of the chosen point; it defaults to the screen centre when the automatic
    /// finish runs without a touch.
    /// </summary>
    public Vector3 mousePosition;
    public Camera cameraMain;
    public RoutineEvent eventFinished = new RoutineEvent();
	public float skillPlacement;
	public float skillContact;
	public float formBatting;
	public float formBattingLive;
	public bool didUserSwipe = false;
	private CameraAnimationManual CameraScript;
	public TrafficLight trafficLight;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
		if (!started)
		{
			return;
		}

		// Only a press that hits the placement surface starts tracking; presses elsewhere are
		// ignored.
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit[] hits = Physics.RaycastAll(cameraMain.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
			foreach (var h in hits)
			{
				if (h.collider.tag == "CanvasPlacement")
				{
					targetObject.SetActive(true);
					targetObject.transform.position = h.point;
					touched = true;
					mousePosition = Input.mousePosition;
					break;
				}
			}
		}
		// A release off the surface does nothing, and the else branch is skipped on that frame as
		// well.
		if (Input.GetMouseButtonUp(0))
		{
			RaycastHit[] hits = Physics.RaycastAll(cameraMain.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
			foreach (var h in hits)
			{
				if (h.collider.tag == "CanvasPlacement")
				{
					mousePosition = Input.mousePosition;
					targetObject.SetActive(false);
					touched = false;
					if(isTutorialOn == true){
						TutorialV1 tuto = TutorialV1.getInstance() as TutorialV1;
						tuto.deactivateGlow();
					}
					GetComponent<Image>().enabled = true;
					whiteFlash.SetTrigger("Flash");
					trafficLight.gameObject.SetActive(false);
					eventFinished.trigger();
					break;
				}
			}
		}
		else if (CameraScript.rotateDone == true && isTutorialOn == false)
        {
			// Automatic finish: didUserSwipe is cleared even if the player had pressed, so only a
			// release on the surface counts as a user choice.
			if (!touched)
			{
				mousePosition = new Vector2(Screen.width/2f, Screen.height/2f);
			}
			didUserSwipe = false;
			targetObject.SetActive(false);
			touched = false;
			if(isTutorialOn == true){
				TutorialV1 tuto = TutorialV1.getInstance() as TutorialV1;
				tuto.deactivateGlow();
			}
			GetComponent<Image>().enabled = true;
			whiteFlash.SetTrigger("Flash");
			trafficLight.gameObject.SetActive(false);
			eventFinished.trigger();
        }
		// While held, the marker follows the pointer only when it is over the surface; otherwise
		// it keeps its last position.
		if (touched)
		{
			RaycastHit[] hits = Physics.RaycastAll(cameraMain.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
			foreach (var h in hits)
			{
				if (h.collider.tag == "CanvasPlacement")
				{
					mousePosition = Input.mousePosition;
					didUserSwipe = true;
					targetObject.transform.position = h.point;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Stores the camera script before input is enabled, because Update reads its rotateDone flag.
	/// Input starts after one frame and 0.4 s.
	/// </summary>
	public IEnumerator StartListener(CameraAnimationManual CameraScript)
	{
		trafficLight.reset();
		trafficLight.gameObject.SetActive(true);
		this.CameraScript = CameraScript;
		yield return 0;
		touched = false;
		didUserSwipe = false;
		started = false;
		yield return new WaitForSeconds(0.4f);
		started = true;
		trafficLight.switchToGreen();
	}
	/// <summary>
	/// Hides this object's Image again; the finish paths in Update turn it on.
	/// </summary>
	public void reset()
	{
		GetComponent<Image>().enabled = false;
	}
}
