/*
 * Wraps up a ball after it is played. flowWagon switches the ball to its wagon trail and canvas
 * and reacts to the run result. It ends the ball with MiniMatchSystem when the delivery was legal
 * and refreshes the run-rate display. The flow finishes through delay, which waits a frame and
 * triggers eventCommon. With debug set, Start loops flowWagon on random results.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RoutineWagon : MonoBehaviour
{
    private static RoutineWagon instance;

    public TrailRenderer trailBall;
    public GameObject ball2DCanvas;
    public Text textBallScore2D;
    private float initTrailTime;

    public Animator runAnimate;
    public bool debug;
    private int ballCount = 0;
    public Transform camera;
    public float timeScale = 2;

    [HideInInspector]
    public float wagonTrailTime = 5f;
    RoutineEvent eventCommon = new RoutineEvent();

    RoutineEvent eventBallEnd = new RoutineEvent();

    public float rotation = 15f;

    public RoutineWagon()
    {
        instance = this;

    }

    public static RoutineWagon Instance
    {
        get
        {
            return instance;
        }
    }

    void Start()
    {
        if (debug)
        {
            Routine routine = new Routine(this);
            routine.Flow = flowWagonTest(routine);
            routine.startRoutine();
        }
    }



    public IEnumerator flowWagonTest(Routine r)
    {
        while (true)
        {
            // Integer Random.Range excludes 7, so results run from -1 to 6.
            int run = Random.Range(-1, 7);
            yield return r.runFlow(flowWagon(r.SubRoutine, run,false,false));
        }
    }



    void OnEnable() { }

    public IEnumerator flowWagon(Routine r, int run, bool noBall, bool wideBall)
    {
        // The normal trail is hidden while the wagon trail shows, and its trail time is stored in
        // initTrailTime first.
        initTrailTime = Ball.Instance.trailRender.time;

        trailBall = Ball.Instance.trailRenderWagon;
        Ball.Instance.canvasWagon.gameObject.SetActive(true);
        Ball.Instance.trailRenderWagon.gameObject.SetActive(true);
        Ball.Instance.trailRender.gameObject.SetActive(false);

        // Run -1 is a wicket: the wicket routine runs to completion before the out animation,
        // sound and scoreboard update. Runs of 1 and 2 do nothing here, and any other value puts
        // the batsman idle.
        switch (run)
        {
            case 1:
                break;
            case 2:
                break;
            case -1:
                if (MiniMatchSystem.instance != null)
                {
                    yield return r.runFlow(MiniMatchSystem.instance.wicketRoutine(r.SubRoutine));
                }
                runAnimate.SetTrigger("out");
                AudioManagerTest.getInstance().playOutSound();

                if (AutoSimScoreDisplayBoard.Instance != null)
                {
                    AutoSimScoreDisplayBoard.Instance.WicketFallen(MatchSim.Instance.isRunOut);
                }

                break;
            default:
                if (MiniMatchSystem.instance != null)
                {
                    MiniMatchSystem.instance.batsmanIdle();
                }
                break;
        }

        // A no-ball or a wide does not end the ball, so ballEnd is skipped for either.
        if (!noBall)
        {
            if (!wideBall)
            {
                if (MiniMatchSystem.instance != null)
                {
                    MiniMatchSystem.instance.ballEnd();
                }
            }
        }

        RunRatesDisplay.Instance.updateRunRates();

        yield return r.runTask(delay(0f),eventCommon);
    }


    public IEnumerator delay(float sec)
    {
        yield return 0;
        eventCommon.trigger();
    }

    void Update()
    {
        // Keeps the ball's score canvas facing the camera every frame.
        ball2DCanvas.transform.LookAt(camera);
    }

    public IEnumerator waitBallEnd(int run)
    {
        yield return 0;
        Vector3 targetPos;
        // Boundary shots are measured against the boundary marker, and anything else against the
        // inner circle.
        if (run == 6 || run == 4)
        {
            targetPos = CommonInfo.Instance.boundaryPos.position;
        }
        else
        {
            targetPos = CommonInfo.Instance.innerCircle.position;
        }

        Vector3 batPos = CommonInfo.Instance.batPos.position;
        // Heights are flattened so only ground distance counts.
        batPos.y = targetPos.y;

        float delD = 0;
        do
        {
            yield return new WaitForEndOfFrame();
            Vector3 ballPos = Ball.Instance.transform.position;
            ballPos.y = batPos.y;

            // The wait ends once the ball is 38% of the bat-to-target distance from the bat; with
            // a target 50 units away, it triggers at 19 units.
            delD = Vector3.Distance(batPos, targetPos) * 0.38f - Vector3.Distance(batPos, ballPos);

        }
        while (delD > 0);

        eventBallEnd.trigger();
    }


    IEnumerator rotateCamera()
    {
        yield return 0;
        Vector3 pivot = CommonInfo.Instance.fieldCenter.position;

        while (true)
        {
            float time = Time.deltaTime / Time.timeScale;
            camera.position = CCUtility.RotatePointAroundPivot(camera.position, pivot, Quaternion.Euler(0, rotation * time, 0));
            camera.LookAt(pivot);
            yield return new WaitForEndOfFrame();
        }
    }

}
