/*
 * Runs a timing meter. startGame waits one second, then shows the bar, the zones and the hit
 * button and picks a random step size. Update then moves the bar back and forth between xBarStart
 * and xBarEnd until hit stops it. hit hides the meter, shows the result text and passes the zone
 * code to eventMinigameDone, which SimBrowser subscribes to. The shallMoveBar flag links the
 * coroutine, Update and hit.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class MeterMatchSim : MonoBehaviour
{
    public GameObject green;
    public GameObject red;
    public GameObject orange;
    public GameObject bar;
    public GameObject buttonHit;
    public float xBarStart = 0;
    public float xBarEnd = 0;
    public float xGreen = 0;
    public float xOrange = 0;
    public Text textScore;
    public delegate void EventMinigameDone(int outcome);
    public EventMinigameDone eventMinigameDone;
    private bool shallMoveBar;
    public bool moveLeft;
    float delX =0.1f;
    // Use this for initialization
    void Start()
    {
       
        bar.SetActive(false);
        green.SetActive(false);
        red.SetActive(false);
        orange.SetActive(false);
        buttonHit.SetActive(false);
        textScore.gameObject.SetActive(false);
    }

    public void startGame()
    {
        StartCoroutine(routineStart());
    }
    IEnumerator routineStart()
    {
        yield return new WaitForSeconds(1);
        shallMoveBar = true;
        Debug.Log("Game started" + shallMoveBar);
        // The step is applied once per frame, so the bar's speed depends on the frame rate.
        delX = Random.Range(0.15f, 0.25f);
        textScore.gameObject.SetActive(false);
        bar.SetActive(true);
        green.SetActive(true);
        red.SetActive(true);
        orange.SetActive(true);
        buttonHit.SetActive(true);
        Debug.Log("Game started" + shallMoveBar);
    }
    /// <summary>
    /// Below xGreen is Red (2), from xGreen up to xOrange is Green (0), and beyond that is Yellow
    /// (1); SimBrowser uses these codes as branch indices.
    /// </summary>
    int getProgress()
    {
        if(bar.transform.localPosition.x < xGreen)
        {
            textScore.text = "Red";
            return 2;
        }
        else if (bar.transform.localPosition.x < xOrange)
        {
            textScore.text = "Green";
            return 0;
        }
        else
        {
            textScore.text = "Yellow";
            return 1;
        }

    }
    // Update is called once per frame
    void Update()
    {
        Debug.Log("Game started" + shallMoveBar);
        if (shallMoveBar)
        {
            moveBar();
        }
    }
    public void hit()
    {
        Debug.Log("hit Game started: " + shallMoveBar);
        shallMoveBar = false;
        bar.SetActive(false);
        green.SetActive(false);
        red.SetActive(false);
        orange.SetActive(false);
        buttonHit.SetActive(false);
        textScore.gameObject.SetActive(true);

        // The result text is set inside getProgress, so with no subscriber it keeps its old value.
        if (eventMinigameDone != null)
            eventMinigameDone(getProgress());

    }
    void moveBar()
    {
        Vector3 v3;
        v3 = new Vector3();
        Debug.Log("Bar position: " + bar.transform.localPosition);
        v3 = bar.transform.localPosition;

        // Overshoot is clamped and reverses direction: with xBarEnd 5, delX 0.2 and x at 4.9, x
        // becomes 5 and the bar moves left next frame.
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
        bar.transform.localPosition = v3;
    }
}
