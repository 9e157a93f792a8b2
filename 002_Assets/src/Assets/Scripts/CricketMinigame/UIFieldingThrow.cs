/*
 * Collects the throw input and leaves the outcome in loft and accuracy. FlowStartUI branches on
 * meterType: a sine slider, a two-touch meter, a pair of bar meters raced against a timer, or, by
 * default (3), a pulsing ground marker. Update animates that marker until the player taps or the
 * runner's Batsman reports its agent done. showThrowMarker places and sizes the marker, and branch
 * 3 hides it again when input ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using GameAnalyticsSDK;

public class UIFieldingThrow : MonoBehaviour
{

    public LayerMask HitLayer;
    public Meter meterLoft;
    public Meter meterAccuracy;
    public Meter meterTimer;
    public MeterNew meterNew;
    public SliderMeter slider;
    [HideInInspector]
    public float loft;
    [HideInInspector]
    public float accuracy;

    public Vector3 hitPoint;

    private Meter currentMeter;
    int meterType = 3;

    public float skillThrow;

    public GameObject throwMarker;
    /// <summary>
    /// Update animates the marker while isAnimateThrowMarker is set. goDown gives the sweep
    /// direction, and rev and frac track completed sweeps and progress within the current one.
    /// </summary>
    bool isAnimateThrowMarker = false;
    bool goDown = false;
    float frac = 0;
    int rev = 0;
    float totalRev = 0;
    float speedScale = 250;
    float throwMarkerMinScale = 0.05f;
    float throwMarkerMaxScale = 0.7f;
    bool timerFinished = false;
    public UIFieldingThrow()
    {

    }

    /// <summary>
    /// Set by FlowMeters only after both bar meters have reported, so the timer loop can tell a
    /// completed input from a timeout.
    /// </summary>
    bool finishedMeters;

    
    public IEnumerator FlowStartUI(Routine r)
    {        
        if(meterType == 1)
        {
            slider.gameObject.SetActive(true);
            DataManager.instance.playerCareer.setSkills();
            float skill = DataManager.instance.playerCareer.skills * 0.5f;
            slider.middle_point_size = Utility.range(5f, 100f, 0.005f, 0.025f, skill);
            yield return r.runTask(slider.StartMeter(), slider.eventFinished);
            if (slider.touch2_data < 0)
                loft = Utility.range(-50, 0, 1, 100, slider.touch2_data) / 100;
            else
                loft = Utility.range(0, 50, 100, 1, slider.touch2_data) / 100;
            if (slider.touch3_data < 0)
                accuracy = Utility.range(-100, 0, 1, 100, slider.touch3_data) / 100;
            else
                accuracy = Utility.range(0, 100, 100, 1, slider.touch3_data) / 100;

            slider.gameObject.SetActive(false);
        }
        else if (meterType == 2)
        {
            meterNew.gameObject.SetActive(true);
            meterNew.SliderPoint_ratio = UnityEngine.Random.Range(65, 100);
            float skill = DataManager.instance.playerCareer.getThrowSkill();
            // Higher throw skill pairs with the lower factor, 0.85 at skill 100 against 0.99 at
            // skill 0, applied to both meter speeds.
            meterNew.speedDown = meterNew.speedDownBase * Utility.range(0f,100f,0.99f,0.85f,skill);
            meterNew.speedUp = meterNew.speedUpBase * Utility.range(0f, 100f, 0.99f, 0.85f, skill);
            yield return r.runTask(meterNew.StartMeter(), meterNew.eventFinished);
            if (meterNew.touch2_data < 0)
                loft = Utility.range(-100, 0, 0, 100, meterNew.touch2_data) / 100;
            else
                loft = Utility.range(0, 100, 100, 0, meterNew.touch2_data) / 100;
            if (meterNew.touch3_data < 0)
                accuracy = Utility.range(-100, -20, 0, 100, meterNew.touch3_data) / 100;
            else
                accuracy = Utility.range(20, 100, 100, 0, meterNew.touch3_data) / 100;

            meterNew.gameObject.SetActive(false);
        }
        else if (meterType == 0)
        {
            finishedMeters = false;
            Routine subRoutine = new Routine(this);
            subRoutine.Flow = FlowMeters(subRoutine);
            subRoutine.startRoutine();
            // The timer meter runs here while the loft and accuracy meters run in a sub-routine,
            // and the loop below checks each frame which finishes first.
            yield return r.runTask(meterTimer.taskStartMeter()); //start the timer
            while (true)
            {
                if (meterTimer.shallMoveBar == false)
                {
                    // The timer ran out before both meters were done, so the meter in progress,
                    // tracked through currentMeter, and the sub-routine are cancelled and the
                    // result is zeroed.
                    if (!finishedMeters)
                    {
                        currentMeter.cancelMeter();
                        subRoutine.cancelRoutine();
                        loft = 0;
                        accuracy = 0;
                        hitPoint = Vector3.zero;
                    }
                    break;
                }
                else
                {
                    if (finishedMeters)
                    {
                        meterTimer.cancelMeter();
                        break;
                    }
                }
                yield return r.runTask(skipFrame());
            }
        }
        else if (meterType == 3)
        {
            accuracy = loft = 0f;
            float skill = skillThrow;
            // Skill 0 gives a sweep speed of 350 and skill 100 gives 200, so a stronger thrower
            // gets a slower marker.
            speedScale = Utility.range(0f, 100f, 350, 200, skill);
            animateThrowMarker();

            
            while (isAnimateThrowMarker == true)
            {
                yield return r.runTask(skipFrame());
            }
            // The loft value at the moment of the tap becomes both results; a timeout leaves both
            // at 0.
            accuracy = loft;
            throwMarker.gameObject.SetActive(false);
        }

    }

    public void showThrowMarker(Transform fielder)
    {
        throwMarker.SetActive(true);
        // Only the parent is turned toward the fielder; the marker keeps a flat 0.01 height and
        // starts at its largest scale.
        throwMarker.transform.parent.LookAt(fielder);
        Vector3 scale = throwMarker.transform.localScale;
        scale.y = 0.01f;
        scale.x = scale.z = throwMarkerMaxScale;
        throwMarker.transform.localScale = scale;
    }

    void Update()
    {
        if (isAnimateThrowMarker)
        {
            if (timerFinished)
            {
                isAnimateThrowMarker = false;
                accuracy = loft = 0;
                return;
            }
            Vector3 scale = throwMarker.transform.localScale;
            scale.y = 0.01f;
            // Loft sweeps from 0 up to 100 and back down, and each turnaround adds one to rev and
            // restarts frac. Scale runs from throwMarkerMaxScale at loft 0 to throwMarkerMinScale
            // at loft 100.
            if (goDown)
            {
                loft = loft - speedScale*Time.deltaTime;
                float v = scale.z = scale.x = Utility.range(0, 100, throwMarkerMaxScale, throwMarkerMinScale, loft);
                frac = 100-loft;
                if (loft <= 0)
                {
                    goDown = false;
                    rev++;
                    frac = 0;
                }
            }
            else
            {
                loft = loft + speedScale * Time.deltaTime;
                float v = scale.z = scale.x = Utility.range(0, 100, throwMarkerMaxScale, throwMarkerMinScale, loft);
                frac = loft;
                if (loft >= 100)
                {
                    goDown = true;
                    rev++;
                    frac = 0;
                }
            }
            // Example: after one turnaround and a downward sweep to loft 60, frac is 40 and
            // totalRev is 1.4, logged as 140.
            totalRev = rev + frac / 100f;
            throwMarker.transform.localScale = scale;
            if (Input.GetMouseButtonDown(0))
            {
                isAnimateThrowMarker = false;
                CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Throw.ToString(), new System.Collections.Generic.Dictionary<string, long>()
                {
                    {CC_EVENTS_RUNOUT.MARKER_REVOLUTION.ToString() , (long)(totalRev*100)},
                });                 
            }
        }
    }
    IEnumerator timer(float seconds)
    {
        timerFinished = false;
        yield return new WaitForSeconds(seconds);
        timerFinished = true;
    }

    void animateThrowMarker()
    {
        isAnimateThrowMarker = true;
        StartCoroutine(timerRunner());
    }

    IEnumerator timerRunner()
    {
        timerFinished = false;
        // Polls the runner's Batsman each frame; when its agent is done, the marker branch ends
        // with no throw.
        while (!CommonInfo.Instance.runner.GetComponent<Batsman>().AgentDone())
        {
            yield return new WaitForEndOfFrame();
        }
        timerFinished = true;
    }

    IEnumerator skipFrame()
    {
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Runs the loft meter, then the accuracy meter, and reads each result from its completion
    /// event under the meter's name. currentMeter is set before each one, so a timeout cancels the
    /// right meter.
    /// </summary>
    public IEnumerator FlowMeters(Routine r)
    {
        currentMeter = meterLoft;
        yield return r.runTask(meterLoft.taskStartMeter(), meterLoft.eventMinigameDone);
        loft = (float)meterLoft.eventMinigameDone.Data[meterLoft.name];
        currentMeter = meterAccuracy;
        yield return r.runTask(meterAccuracy.taskStartMeter(), meterAccuracy.eventMinigameDone);
        accuracy = (float)meterAccuracy.eventMinigameDone.Data[meterAccuracy.name];

        finishedMeters = true;

    }

    private void reset()
    {
        meterLoft.eventMinigameDone.resetData();
    }
}
