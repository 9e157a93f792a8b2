/*
 * Runs the batting input for one delivery in two stages: a placement stage where the player picks
 * where to hit, then a contact stage that times the swing. FlowStartUI copies the batsman's skill
 * and form onto each listener. It waits on each listener's finish event through the given Routine
 * and leaves loft, accuracy and powerMult for the caller to read afterwards. calcHitPoint turns
 * the placement touch into a world point by raycasting from cameraMain. With isTest set, Start
 * instead loops the contact stage on its own.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIContact : MonoBehaviour
{



    public LayerMask HitLayer;
    public Meter meterLoft;
    public Meter meterAccuracy;
    public Meter meterTimer;

    public SliderMeter slider;
    public MeterNew meterNew;
    private Meter currentMeter;

    public float skillPlacement, skillContact;
    public float formBatting, formBattingLive;
    public int numMatches;
    [HideInInspector]
    public float loft;
    [HideInInspector]
    public float accuracy;

    [HideInInspector]
    public float powerMult;
    /// <summary>
    /// Kept between calls, so a raycast that misses leaves the previous hit point in place.
    /// </summary>
    public Vector3 hitPoint;

    public bool isTutorialOn;

    public PlacementListener placementListener;

    public ContactListener contactListener;

    public bool isRedBall;
    int meterType = 2; //0 bar for loft, bar for accuracy.
    //1 half sine slider for loft, half sine slider for accuracy
    //2 rround slider
    bool applyDeviation = false;
    Vector3 touchPoint;
    bool isLoftedShot;

    bool finishedMeters;

    public Camera cameraMain;

    public bool isAnalyticsOn =  true;

    public bool isTest = false;

    public UIContact()
    {

    }



    public Vector3 calcHitPoint(float accuracy)
    {
        Vector3 mousePos = placementListener.mousePosition;
        // Dividing by the screen size makes the split independent of resolution. A touch at y 700
        // on a 1000-pixel-high screen gives 0.7 and counts as lofted, while 300 gives 0.3, a
        // ground shot.
        float y = mousePos.y / Screen.height;
        float x = mousePos.x / Screen.width;
        isLoftedShot = y > 0.5;
        string shot_name = isLoftedShot ? "Lofted Shot" : "Ground Shot";
        if (isAnalyticsOn)
        {
            CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Batting.ToString(), new System.Collections.Generic.Dictionary<string, long>()
            {
                {"RATIO_PLACEMENT_X" , (long)x},
                {"RATIO_PLACEMENT_Y" , (long)y},
            });
        }
        if (isAnalyticsOn)
        {
            CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Batting.ToString(), new System.Collections.Generic.Dictionary<string, string>()
            {
                {CC_EVENTS_BATTING.PLACEMENT_TYPE.ToString() , ""+shot_name},
            });            
        }

        Ray ray = cameraMain.ScreenPointToRay(mousePos);
        RaycastHit hit;
        // Only colliders on HitLayer within 200 units are considered.
        if (Physics.Raycast(ray, out hit, 200f, HitLayer.value))
        {
            hitPoint = hit.point;
        }
        return hitPoint;
    }

    public IEnumerator FlowStartUI(Routine r, int autoSimScore, CameraAnimationManual CameraScript, Slider sliderTimer)
    {
        placementListener.isTutorialOn = isTutorialOn;
        placementListener.skillContact = skillContact;
        placementListener.skillPlacement = skillPlacement;
        placementListener.formBatting = formBatting;
        placementListener.formBattingLive = formBattingLive;

        placementListener.gameObject.SetActive(true);
        placementListener.enabled = true;
        yield return r.runTask(placementListener.StartListener(CameraScript), placementListener.eventFinished);

        // Rotation progress is multiplied by 100 before being logged as a whole number.
        float placementTiming = CameraScript.getRotationProgress()*100;
        if (isAnalyticsOn)
        {
            CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Batting.ToString(), new System.Collections.Generic.Dictionary<string, long>()
            {
                {CC_EVENTS_BATTING.PLACEMENT_TIMING.ToString() , (long)placementTiming},
            });            
        }

        if (AudioManagerTest.getInstance() != null)
        {
            AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.INTERRACTION_DONE);
        }
        placementListener.enabled = false;
        sliderTimer.gameObject.SetActive(false);
        // Marks the camera rotation done once placement is over, whether or not it had finished.
        CameraScript.rotateDone = true;

        // Picks the contact background animation: type 3 for a red ball, otherwise 2 for a touch
        // in the top half of the screen and 1 for the bottom half, matching the lofted test in
        // calcHitPoint.
        if(isRedBall)
        {
            placementListener.animContactBG.SetInteger("type",3);
        }
        else
        {
            bool isLoftedShot = placementListener.mousePosition.y/Screen.height > 0.5;
            if(isLoftedShot)
            {
                placementListener.animContactBG.SetInteger("type",2);
            }
            else
            {
                placementListener.animContactBG.SetInteger("type",1);
            }
        }

        contactListener.gameObject.SetActive(true);
        contactListener.isTutorialOn = isTutorialOn;
        contactListener.skillContact = skillContact;
        contactListener.skillPlacement = skillPlacement;
        contactListener.formBatting = formBatting;
        contactListener.formBattingLive = formBattingLive;
        contactListener.numMatches = numMatches;
        // The contact stage is told whether the player swiped during placement, and autoSimScore
        // is passed through unchanged.
        yield return r.runTask(contactListener.StartListener(autoSimScore,placementListener.didUserSwipe), contactListener.eventFinished);
        loft = contactListener.contactAccuracy;
        accuracy = contactListener.contactAccuracy;

        // A swipe period of exactly zero takes a fixed 0.85. Otherwise 0.05 s falls in the
        // under-0.1 band with endpoints 1.15 and 1.05, and 0.2 s falls in the 0.1 to 0.25 band
        // with endpoints 1.05 and 1, so the two bands share 1.05 at 0.1 s.
        if (contactListener.swipePeriod == 0f)
        {
            powerMult = 0.85f;
        }
        else if (contactListener.swipePeriod < 0.1)
        {
            powerMult = Utility.range(0.035f, 0.1f, 1.15f, 1.05f, contactListener.swipePeriod);
        }
        else
        {
            powerMult = Utility.range(0.1f, 0.25f, 1.05f, 1f, contactListener.swipePeriod);
        }

        contactListener.gameObject.SetActive(false);
        // Placement state is cleared and both listener objects are hidden once the delivery's
        // input has been read.
        placementListener.reset();
        placementListener.gameObject.SetActive(false);

        if (CameraScript.rotateDone == false)
        {
            CameraScript.rotateDone = true;
        }

    }

    /// <summary>
    /// Test loop for the contact stage alone. It repeats forever with an autoSimScore of 0 and
    /// steeper power endpoints than the live flow: 1.5 down to 1.2 below 0.1 s, then 1.2 to 1.
    /// </summary>
    public IEnumerator FlowTestContact(Routine r)
    {
        while (true)
        {
            contactListener.gameObject.SetActive(true);
            yield return r.runTask(contactListener.StartListener(0, placementListener.didUserSwipe), contactListener.eventFinished);
            loft = contactListener.contactAccuracy;
            accuracy = contactListener.contactAccuracy;


            if (contactListener.swipePeriod == 0f)
            {
                powerMult = 0.85f;
            }
            else if (contactListener.swipePeriod < 0.1)
            {
                powerMult = Utility.range(0.05f, 0.1f, 1.5f, 1.2f, contactListener.swipePeriod);
            }
            else
            {
                powerMult = Utility.range(0.1f, 0.25f, 1.2f, 1f, contactListener.swipePeriod);
            }
            contactListener.gameObject.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (isTest)
        {
            Routine r = new Routine(this);
            r.Flow = FlowTestContact(r);
            r.startRoutine();
        }
    }

    /// <summary>
    /// Yields until the end of the current frame.
    /// </summary>
    IEnumerator skipFrame()
    {
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Clears the data stored on the loft meter's completion event.
    /// </summary>
    private void reset()
    {
        meterLoft.eventMinigameDone.resetData();
    }
}
