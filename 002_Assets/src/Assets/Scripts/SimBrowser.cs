/*
 * Shows a Turn from the projected tree and steps through it. showTurn displays a root and starts
 * the meter, and the meter's outcome (0, 1 or 2) selects the child to show next before the meter
 * restarts. prev steps back to the parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimBrowser : MonoBehaviour
{
    public Text textScore;
    public Text[] textBranches;
    MeterMatchSim mg;
    Turn turn;
    // Use this for initialization
    void Start()
    {
        mg = GetComponent<MeterMatchSim>();
        mg.eventMinigameDone += EventMinigameDone;
    }
    public void showTurn(Turn turn)
    {
        Debug.Log("Show Turn: " + turn);
        this.turn = turn;
        updateUI();
        mg.startGame();
    }
    void EventMinigameDone(int outcome)
    {
        goToBranch(outcome);
    }
    public void updateUI()
    {
        // Balls show as overs.balls, so 47 balls reads 7.5.
        textScore.text = "Score: " + turn.run + "/" + turn.wicket + " " + turn.ball / 6 + "." + turn.ball % 6;
        
        int i = 0;
        foreach (Text textBranch in textBranches)
        {
            textBranch.text = string.Empty;
        }
        foreach (Turn t in turn.nextTurns)
        {
            textBranches[i].text = string.Format("{0:0.00}",t.runRate) + ": " + string.Format("{0:0.00}", t.wicketRate) + ": " + t.run + "/" + t.wicket + " " + t.ball / 6 + "." + t.ball % 6;
            ++i;
        }
    }
    public void prev()
    {
        if (turn.prevTurn != null)
        {
            turn = turn.prevTurn;
            updateUI();
        }
    }
    public void goToBranch(int b)
    {
        // An outcome past the last child, as at a leaf, keeps the current turn but still restarts
        // the meter.
        if (turn.nextTurns.Count-1 >= b)
        {
            Debug.Log("go To Branch: "+b);
            turn = (Turn)turn.nextTurns[b];
            updateUI();
        }
        mg.startGame();

    }
}
