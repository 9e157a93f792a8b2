/*
 * Fills a bowling scorecard panel. Start writes each BowlingScoreCardRow from bowlingScoreCards
 * into the name and score slots at the same index. setTeamInfo loads the logo sprite from
 * Resources and shows the team name in upper case.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CC;

public class DisplayBowlingScoreCard : MonoBehaviour {

	public Text[] names,scores;
	public Text teamName;
	public Image teamLogo;
	public ArrayList bowlingScoreCards;
	// Use this for initialization
	void Start () 
	{
		showBowlingCard ();
	}

	public void showBowlingCard()
	{
		int position = 0;
		foreach (BowlingScoreCardRow bScoreCard in bowlingScoreCards) 
		{
			names [position].text = bScoreCard.name;
			scores [position].text = GetScore (bScoreCard.over, bScoreCard.wicket, bScoreCard.run);
			position++;
		}
	}
	public void setTeamInfo(string teamLogoPath,string teamName)
	{
		teamLogo.sprite = Resources.Load<Sprite> (teamLogoPath);
		this.teamName.text = teamName.ToUpper ();
	}

	private void GetBowlingScoreCards()
	{

	}

	/// <summary>
	/// The figure is wickets before runs, so 2 wickets for 31 runs gives "2/31".
	/// </summary>
	private string GetScore(string over, int wicket,int run)
	{
		string bowlingFigure = wicket + "/" + run;
		return bowlingFigure;
	}
}
