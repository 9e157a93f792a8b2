/*
 * Plays one bowled delivery by swapping between two bowler objects: bowler for the standing pose
 * and bowlerBallDelivery for the run-up and release. Each switch copies the pose across so the
 * swap is not visible. waitBallEnd swaps back once the ball reaches the bat's z position, then
 * fires eventBallEnd, which the flows wait on. The static Instance is the last object constructed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RoutineSingleBall : MonoBehaviour
{


    private static RoutineSingleBall instance;

    public Bowler bowler;

    public GameObject bowlerBallDelivery;

    public Routine routine;
    public bool isDeliveryFinished;

    public float waitTime = 3f;

    RoutineEvent eventBallEnd = new RoutineEvent();

    public RoutineSingleBall()
    {
        instance = this;
        routine = new Routine(this);
        reset();
    }

    public static RoutineSingleBall Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Assigning a fresh FlowBowlAI means each reset gives the routine a new run from the start.
    /// Any exception while re-enabling the delivery ball is swallowed, so the flow is still
    /// assigned.
    /// </summary>
    public void reset()
    {
        try
        {
            bowlerBallDelivery.GetComponent<Bowler>().bowlerBall.SetActive(true);
        }
        catch { }
        routine.Flow = FlowBowlAI(routine);
    }


    protected IEnumerator waitBallEnd(float endZ)
    {
        while (true)
        {
            // Checked once per frame; the loop ends as soon as the ball's z is at or below endZ.
            if (Ball.Instance.gameObject.transform.position.z <= endZ)
                break;

            yield return new WaitForEndOfFrame();
        }

        switchToField();
        eventBallEnd.trigger();

    }


    public void switchToBowl()
    {
        bowlerBallDelivery.transform.position = bowler.transform.position;
        bowlerBallDelivery.transform.rotation = bowler.transform.rotation;
        bowler.gameObject.SetActive(false);
        bowlerBallDelivery.SetActive(true);
    }

    public void switchToField()
    {
        bowler.transform.position = bowlerBallDelivery.transform.position;
        bowler.transform.rotation = bowlerBallDelivery.transform.rotation;
        bowler.gameObject.SetActive(true);
        bowlerBallDelivery.SetActive(false);
    }

    public IEnumerator FlowBowlAI(Routine routine)
    {
        switchToBowl();

        yield return routine.runTask(bowlerBallDelivery.GetComponent<Bowler>().taskBall(), bowlerBallDelivery.GetComponent<Bowler>().eventTaskBall);

        yield return routine.runTask(waitBallEnd(CommonInfo.Instance.batPos.position.z), eventBallEnd); //wait till ball end

    }


    public IEnumerator BowlUserRunToBall()
    {
        switchToBowl();
        yield return StartCoroutine(bowlerBallDelivery.GetComponent<Bowler>().runToBall());

    }

    /// <summary>
    /// User bowling is split into run-up and delivery coroutines; isDeliveryFinished lets callers
    /// poll for the end of the second.
    /// </summary>
    public IEnumerator BowlUserActDelivery()
    {
        isDeliveryFinished = false;
        yield return StartCoroutine(bowlerBallDelivery.GetComponent<Bowler>().actDelivery());

        isDeliveryFinished = true;

    }

    public IEnumerator FlowBowlUserDelivery(Routine routine, float endZ)
    {
        bowlerBallDelivery.GetComponent<Bowler>().throwBall(false);
        yield return routine.runTask(waitBallEnd(CommonInfo.Instance.batPos.position.z), eventBallEnd); //wait till ball end
    }

    public float getBowlingProgress()
    {
        return bowlerBallDelivery.GetComponent<Bowler>().getBowlingProgress();
    }

    internal void updateJersey(string p)
    {
        bowler.GetComponent<Bowler>().setJersey(p);
        bowlerBallDelivery.GetComponent<Bowler>().setJersey(p);
    }
}
