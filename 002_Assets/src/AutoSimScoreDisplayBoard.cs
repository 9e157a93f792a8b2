/*
 * Shows the two current batsmen and the bowler during auto-simulation. UpdateScoreBoard pulls
 * names and figures from MatchSim's score manager into cached strings. Update then copies those
 * strings and colours into the UI Text fields every frame, together with the team header colours.
 * The list holds the batting-order positions of the two batsmen on display: FallenWicket swaps a
 * dismissed batsman for the newcomer, and InningsCompleted resets it. WicketFallen tints a row,
 * but only after UpdateScoreBoard has cleared the tints.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AutoSimScoreDisplayBoard : MonoBehaviour {

    /// <summary>
    /// Holds the batting-order positions for row 1 and row 2; Start sets them to 0 and 1.
    /// </summary>
    private ArrayList list = new ArrayList();
    public int bat1Order;
    public int bat2Order;
    public int bowlOrder;

    public Text bat1Name;
    public Text bat2Name;

    public Text bat1Score;
    public Text bat2Score;

    public Text bowlName;
    public Text bowlScore;

    public UnityEngine.UI.Image bat1StrikeArrow;
    public UnityEngine.UI.Image bat2StrikeArrow;

    public UnityEngine.UI.Image batsmanHeader;
    public UnityEngine.UI.Image bowlerHeader;
    public UnityEngine.UI.Image runsHolder;

    private static AutoSimScoreDisplayBoard instance;

    public Color generalColor;
    public Color wicketColor;

    /// <summary>
    /// These cached values are written by UpdateScoreBoard and WicketFallen and pushed to the UI in
    /// Update.
    /// </summary>
    string b1name, b2name, b1score, b2score, blname, blscore;
    Color b1Color, b2Color;

    public AutoSimScoreDisplayBoard() { instance = this; }
    public static AutoSimScoreDisplayBoard Instance { get { return instance; } }
    
    void Start () {
        list.Add(0);
        list.Add(1);
        bowlOrder = 0;
	}
	
	// Update is called once per frame
	void Update () {
        bat1Name.text = b1name;
        bat2Name.text = b2name;

        bat1Score.text = b1score;
        bat2Score.text = b2score;

        bowlName.text = blname;
        bowlScore.text = blscore;

        bat1Name.color = b1Color;
        bat1Score.color = b1Color;
        bat2Name.color = b2Color;
        bat2Score.color = b2Color;

        // The team IDs index CountryColors.teamColors directly, so each ID must be a valid index
        // into that array.
        batsmanHeader.color = DataManager.instance.GetComponent<CountryColors>().teamColors[MatchSim.Instance.getBattingTeamID()];
        bowlerHeader.color = DataManager.instance.GetComponent<CountryColors>().teamColors[MatchSim.Instance.getBowlingTeamID()];
    }    

    public void WicketFallen(bool isRunout)
    {
        // The striker's row is the one whose arrow is on. A normal dismissal marks the striker and
        // a run out marks the other batsman.
        if (bat1StrikeArrow.enabled)
        {
            if(!isRunout)
                b1Color = wicketColor;
            else
                b2Color = wicketColor;
        }
        else
        {
            if (!isRunout)
                b2Color = wicketColor;
            else
                b1Color = wicketColor;
        }
    }

    public void UpdateScoreBoard()
    {
        bowlOrder = MatchSim.Instance.bowlerID;         
        // Row 1 shows the arrow only when the striker's ID is the position held in list[0].
        if (MatchSim.Instance.strikeEndID == (int)list[0])
        {
            bat1StrikeArrow.enabled = true;
            bat2StrikeArrow.enabled = false;
        }
        else
        {
            bat1StrikeArrow.enabled = false;
            bat2StrikeArrow.enabled = true;
        }

        // Each refresh clears the wicket tints, so WicketFallen must be called after this one to
        // show.
        b1Color = generalColor;
        b2Color = generalColor;

        b1name = MatchSim.Instance.scoreManager.GetBattingFigure(MatchSim.Instance.getBattingTeamID(), (int)list[0]).name;
        b2name = MatchSim.Instance.scoreManager.GetBattingFigure(MatchSim.Instance.getBattingTeamID(), (int)list[1]).name;

        // Runs come before balls, so 34 runs off 27 balls shows as "34(27)".
        b1score = MatchSim.Instance.scoreManager.GetBattingFigure(MatchSim.Instance.getBattingTeamID(), (int)list[0]).run + "(" + MatchSim.Instance.scoreManager.GetBattingFigure(MatchSim.Instance.getBattingTeamID(), (int)list[0]).ball + ")";
        b2score = MatchSim.Instance.scoreManager.GetBattingFigure(MatchSim.Instance.getBattingTeamID(), (int)list[1]).run + "(" + MatchSim.Instance.scoreManager.GetBattingFigure(MatchSim.Instance.getBattingTeamID(), (int)list[1]).ball + ")";
        
        blname = MatchSim.Instance.scoreManager.GetBolwingFigure(MatchSim.Instance.getBowlingTeamID(), bowlOrder).name;
        // The bowler reads as wickets/runs (overs), for example "2/31 (4)".
        blscore = MatchSim.Instance.scoreManager.GetBolwingFigure(MatchSim.Instance.getBowlingTeamID(), bowlOrder).wicket + "/" + MatchSim.Instance.scoreManager.GetBolwingFigure(MatchSim.Instance.getBowlingTeamID(), bowlOrder).run + " (" + MatchSim.Instance.scoreManager.GetBolwingFigure(MatchSim.Instance.getBowlingTeamID(), bowlOrder).over + ")";
       
    }

    public void FallenWicket(int outPlayerPosition, int newPosition)
    {        
        // The newcomer takes the dismissed batsman's slot so the survivor keeps his row. With
        // [0,1], 0 out and 2 coming in, the list becomes [2,1].
        int ind = list.IndexOf(outPlayerPosition);
        list[ind] = newPosition;        
    }

    public void OverCompleted(int newBowlerOrder)
    {
        // UpdateScoreBoard overwrites this with MatchSim.bowlerID the next time it runs.
        bowlOrder = newBowlerOrder;
    }

    public void InningsCompleted()
    {        
        this.list[0] = 0; this.list[1] = 1; 
    }
}
