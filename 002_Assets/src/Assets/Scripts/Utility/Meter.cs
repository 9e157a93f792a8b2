/*
 * Runs a reusable oscillating meter. startGame puts the bar at xBarStart and shows it one frame
 * later. FixedUpdate moves it along x or y by delX per physics step, bouncing between the bounds.
 * Update ends the run on mouse down, mouse up, or on reaching triggerValue, depending on hitType.
 * hit hides the meter and reports its normalised progress under name through the RoutineEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class Meter : MonoBehaviour
{
    /// <summary>
    /// This is its own field hiding the inherited name, not the GameObject's name; it keys the
    /// reported progress.
    /// </summary>
    public string name;
    public GameObject backGround;
    public GameObject bar;
    /// <summary>
    /// In Vertical style these bounds are used as y positions.
    /// </summary>
    public float xBarStart = 0;
    public float xBarEnd = 0;
    public Text textScore;
    public delegate void EventMinigameDone(int outcome);
    public enum HitType
    {
        TouchDown,
        TouchUp,
        Trigger,
    }
    public HitType hitType;

    [HideInInspector]
    public bool moveLeft;
    [HideInInspector]
    public bool shallMoveBar;
    bool canceled;
    public float delX = 0.02f;
    public float triggerValue = 1;
    public enum MeterStyle
    {
        Horizontal,
        Vertical,
    }
    public MeterStyle style;

    public RoutineEvent eventMinigameDone = new RoutineEvent();

    public void cancelMeter()
    {
        canceled = true;
    }
    void Start()
    {
        bar.SetActive(false);
        backGround.SetActive(false);
    }

    public void startGame()
    {
        canceled = false;
        StartCoroutine(taskStartMeter());
    }
    /// <summary>
    /// moveLeft is not reset, so if it is left true the bar is clamped at the start once and then
    /// reverses.
    /// </summary>
    public IEnumerator taskStartMeter()
    {
        Vector3 v;
        v = new Vector3();
        v = bar.transform.localPosition;
        if (style == MeterStyle.Horizontal)
            v.x = xBarStart;
        else if (style == MeterStyle.Vertical)
            v.y = xBarStart;
        bar.transform.localPosition = v;
        yield return 0;
        eventMinigameDone.resetData();
        shallMoveBar = true;
        textScore.gameObject.SetActive(false);
        bar.SetActive(true);
        backGround.SetActive(true);
        textScore.gameObject.SetActive(true);
    }
    /// <summary>
    /// Progress is 0 at xBarStart and 1 at xBarEnd: start -2, end 2 and position 1 give 0.75. Equal
    /// bounds divide by zero.
    /// </summary>
    float getProgress()
    {
        float progress = 0.0f;
        if (style == MeterStyle.Horizontal)
        {
            progress = (bar.transform.localPosition.x - xBarStart) / (xBarEnd - xBarStart);
        }
        else
        {
            progress = (bar.transform.localPosition.y - xBarStart) / (xBarEnd - xBarStart);
        }
        return progress;
    }
    void FixedUpdate()
    {
        if (shallMoveBar)
        {
            moveBar();

        }
    }
    // Update is called once per frame
    void Update()
    {
        // Cancelling ends the run through hit, so a cancelled meter still reports its progress,
        // even when it was not moving.
        if (canceled)
            hit();
        if (shallMoveBar)
        {
            if (hitType == HitType.TouchDown)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    hit();
                }
            }
            else if (hitType == HitType.TouchUp)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    hit();
                }
            }
            else if (hitType == HitType.Trigger)
            {
                // The window is half a step either side of triggerValue in progress units: delX
                // 0.02 over a 4-unit span allows ±0.0025.
                if (Mathf.Abs(getProgress() - triggerValue) <= delX / 2 / Mathf.Abs(xBarEnd - xBarStart))
                {
                    hit();
                }
            }

        }
    }

    public void hit()
    {
        shallMoveBar = false;
        bar.SetActive(false);
        backGround.SetActive(false);
        textScore.gameObject.SetActive(false);
        if (eventMinigameDone != null )
        {
            // Clearing first means each trigger carries only this meter's entry.
            eventMinigameDone.Data.Clear();
            eventMinigameDone.addData(name, getProgress());
            eventMinigameDone.trigger();
        }
        canceled = false;
    }
    void moveBar()
    {
        Vector3 v3;
        v3 = new Vector3();
        v3 = bar.transform.localPosition;
        if (style == MeterStyle.Horizontal)
        {
            if (moveLeft)
            {
                v3.x -= delX;
                if (v3.x <= xBarStart)
                {
                    v3.x = xBarStart;
                    moveLeft = false;
                }
            }
            else
            {
                v3.x += delX;
                if (v3.x >= xBarEnd)
                {
                    v3.x = xBarEnd;
                    moveLeft = true;
                }
            }
        }
        else
        {
            if (moveLeft)
            {
                v3.y -= delX;
                if (v3.y <= xBarStart)
                {
                    v3.y = xBarStart;
                    moveLeft = false;
                }
            }
            else
            {
                v3.y += delX;
                if (v3.y >= xBarEnd)
                {
                    v3.y = xBarEnd;
                    moveLeft = true;
                }
            }
        }
        bar.transform.localPosition = v3;
        // Progress 0.456 shows as "45.6%".
        textScore.text = string.Format("{0:0.0}%", getProgress() * 100);
    }
}
