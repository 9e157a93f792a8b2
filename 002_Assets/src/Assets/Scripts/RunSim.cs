/*
 * Projects a random tree of innings outcomes. Each Turn holds cumulative balls, runs and wickets.
 * projectTurn gives a turn three child branches with factors 1.15, 0.9 and 0.75 and recurses until
 * 300 balls or 10 wickets. runSim alternates between turnA and turnB and hands the root to
 * SimBrowser.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Turn
{
    public int ball;
    public int run;
    public int wicket;
    public bool isEnd;
    public float runRate;
    public float wicketRate = 5;
    public Turn prevTurn;
    public ArrayList nextTurns = new ArrayList();
    /// <summary>
    /// Deltas are added to this turn's counts, while the rates are stored as given, not
    /// accumulated.
    /// </summary>
    public void insertTurn(int ball, int run, int wicket, float runRate,float wicketRate)
    {
        Turn turn = new Turn();
        turn.prevTurn = this;
        turn.run = this.run + run;
        turn.wicket = this.wicket + wicket;
        turn.ball = this.ball + ball;
        turn.runRate = runRate;
        turn.wicketRate = wicketRate;
        nextTurns.Add(turn);
    }
    /// <summary>
    /// Only the counts are cleared; the rates, nextTurns and isEnd are kept.
    /// </summary>
    public void reset()
    {
        run = wicket = ball = 0;
    }
}
public class RunSim : MonoBehaviour
{
    public Turn turnA;
    public Turn turnB;
    bool simA = false; 
    int maxBall = 300;
    public void runSim()
    {
        Debug.Log("Running sim");
        if(!simA)
        {
            projectTurn(turnA);
            GetComponent<SimBrowser>().showTurn(turnA);
            simA = true;
        }
        else
        {
            projectTurn(turnB);
            GetComponent<SimBrowser>().showTurn(turnB);
            simA = false;
        }
        playTurn();
        Debug.Log("Sim finished");
    }
    void playTurn()
    {
    }
    void projectTurn(Turn turn)
    {
        // Clearing first discards any earlier tree, so a re-run rebuilds from this turn's counts.
        // Each step adds at least one ball, so recursion ends.
        turn.nextTurns.Clear();
        if(turn.ball >= maxBall || turn.wicket >= 10)
        {
            turn.isEnd = true;
            return;
        }
        projectBranch(turn, 1.15f);
        projectBranch(turn, 0.9f);
        projectBranch(turn, 0.75f);
        

        if (turn.nextTurns.Count > 0)
        {
            foreach (Turn turn1 in turn.nextTurns)
            {
                projectTurn(turn1);
            }
        }
    }
    void projectBranch(Turn turn,float factor)
    {
        int deltaBall = Random.Range(30, 50);
        // Integer Random.Range excludes its maximum, so a step is 30 to 49 balls, capped at the
        // balls left: at 280 balls, a draw of 45 becomes 20.
        deltaBall = Mathf.Min(maxBall - turn.ball, deltaBall);

        float wicketRate = 0;
        if (turn.wicketRate == 0)
        {
            wicketRate = Random.Range(1, 10);
        }
        else
        {
            // Dividing by a factor below 1 widens the range upward: a rate of 5 with factor 0.75
            // draws between 5 and about 6.67.
            wicketRate = Random.Range(turn.wicketRate, turn.wicketRate / factor);
        }
        wicketRate = Mathf.Min(wicketRate, 20);

        int deltaWicket = 0;
        // One chance per two balls, with wicketRate as a percent. Reaching 10 wickets stops the
        // loop and keeps only 20–100% of the step's balls.
        if (turn.wicket < 10)
            for (int i = 0; i < deltaBall / 2f; ++i)
            {
                if (Random.Range(0f, 100f) <= wicketRate)
                {
                    ++deltaWicket;
                    if (turn.wicket + deltaWicket >= 10)
                    {
                        deltaWicket = 10 - turn.wicket;
                        deltaBall = (int)(deltaBall * Random.Range(0.2f, 1));
                        break;
                    }
                }

            }
        float runRate = turn.runRate;
        if (turn.runRate == 0)
        {
            // The run rate is in runs per over and is capped at 10, so a turn already at 10 draws
            // down toward 7.
            runRate = Random.Range(8 * factor, 4 * factor);
        }
        else if (turn.runRate == 10)
        {
            runRate = Random.Range(turn.runRate, turn.runRate * 0.7f);
        }
        else
        {
            runRate = Random.Range(turn.runRate, turn.runRate * factor);
        }
        runRate = Mathf.Min(runRate, 10);
        // Runs are rate / 6 per ball, truncated: a rate of 6 over 40 balls adds 40 runs.
        turn.insertTurn(deltaBall, (int)(runRate / 6f * deltaBall), deltaWicket, runRate, wicketRate);
    }

}
