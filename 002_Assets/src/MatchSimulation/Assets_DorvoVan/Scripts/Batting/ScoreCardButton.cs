/*
 * Hands this screen's batting and bowling scorecard views to MatchSim on Awake, shows the night
 * background when inningsNo is 1, and forwards Continue clicks to MatchSim.
 */
using UnityEngine;

public class ScoreCardButton : MonoBehaviour
{
	void Awake()
	{
		MatchSim.Instance.displayBattingScoreCard = displayBattingCard;
		MatchSim.Instance.displayBowlingScoreCard = displayBowlingCard;
        if (MatchSim.Instance.inningsNo == 1)
        {
            normalBg.SetActive(false);
            nightBg.SetActive(true);
        }
	}
	
	public DisplayBattingScoreCard displayBattingCard;
	public DisplayBowlingScoreCard displayBowlingCard;

    public GameObject normalBg, nightBg;

	public void OnClickContinue()
	{
		MatchSim.Instance.onContinueScoreCard();
	}
}
