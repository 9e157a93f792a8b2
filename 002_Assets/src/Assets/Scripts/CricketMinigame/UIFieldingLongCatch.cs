/*
 * Runs the catching meter for a long catch. FlowStartUI hands the available time, match count and
 * catch skill to circularMeter, waits through the Routine until the meter's finish event fires,
 * then copies its catch result into performance for the caller.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class UIFieldingLongCatch : MonoBehaviour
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
    public CircularOneTimeMeter.CatchPerformance performance;

    public CircularOneTimeMeter circularMeter;
    int meterType = 0; //0 bar for loft, bar for accuracy.
    //1 half sine slider for loft, half sine slider for accuracy
    //2 rround slider

    public int numMatches;
    public float skillCatch;

    public UIFieldingLongCatch()
    {

    }

    public IEnumerator FlowStartUI(Routine r, float time)
    {
        circularMeter.totalTime = time;
        circularMeter.numMatches = numMatches;
        circularMeter.skillCatch = skillCatch;

        yield return r.runTask(circularMeter.startMeter(),circularMeter.eventFinished);

        performance = circularMeter.catchPerformance;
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
