/*
 * Fills a batting scorecard panel. Start walks the BattingScoreCardRow list in battingScoreCards
 * and writes each row's name and formatted score into the text slot at the same index. setTotalRun
 * and setTeamInfo fill the header line, logo and team name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CC;

public class DisplayBattingScoreCard : MonoBehaviour {

	public Text[] nameTexts,scoreTexts;
	public Text totalRunText,teamName;
	public Image teamLogo;
	public ArrayList battingScoreCards;
	// Use this for initialization
	void Start () 
	{
		showBattingCard ();
	}

	public void showBattingCard()
	{
		int position = 0;
		// Row i goes into slot i, so nameTexts and scoreTexts need at least as many entries as
		// there are rows.
		foreach (BattingScoreCardRow bScoreCard in battingScoreCards) 
		{
			nameTexts [position].text = bScoreCard.name;
			scoreTexts [position].text = getScore (bScoreCard.isNotOut, bScoreCard.run, bScoreCard.ball,bScoreCard.isInningsPlayed);
			position++;
		}
	}

	public void setTotalRun(int totalRuns,int totalWickets,string totalOvers) 
	{
		// With ten wickets the count is left out. That gives "Total:  152  (19.4)" instead of
		// "Total:  152/7  (19.4)".
		if (!totalWickets.Equals (10)) 
		{
			totalRunText.text = "Total:  " + totalRuns + "/" + totalWickets + "  (" + totalOvers + ")";
		} 
		else 
		{
			totalRunText.text = "Total:  " + totalRuns + "  (" + totalOvers + ")";
		}
	}

	public void setTeamInfo(string teamLogoPath,string teamName)
	{
		teamLogo.sprite = Resources.Load<Sprite> (teamLogoPath);
		this.teamName.text = teamName.ToUpper ();
	}

	private void GetBattingScoreCards()
	{

	}

	private string getScore(bool isNotOut, int run, int ball, bool isInningsPlayed)
	{
		// For example, 34 runs off 20 balls gives "34* (20)" when not out and "34 (20)" otherwise.
		// A player whose innings was not played shows DNB.
		if (isInningsPlayed)
		{
			string score = run + string.Empty;
			if (isNotOut) 
			{
				score = score+"* ";
			}
			else 
			{
				score = score + " ";
			}
			score = score + "(" + ball + ")";
			return score;
		}
		else
		{
			return "DNB";
		}
	}
}
