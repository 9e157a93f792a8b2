/*
 * Fills a bowling records screen: for five career bowling stats it shows the all-time record
 * holder and value next to the player's own figure, and works out which records the player has
 * reached. Start writes the texts first, then parses those same texts back in CheckRecord or
 * CheckRecordWithSlash. It keeps the results in flag fields and finally calls UpdateRecord, which
 * reads the flags to switch on reward icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlLTimeWCRecordForBall : MonoBehaviour
{
    /// <summary>
    /// Each stat array uses slot 0 for the record holder's name, slot 1 for the record value and
    /// slot 2 for the player's value, so each needs at least three elements.
    /// </summary>
    public Text[] totalWicket;
    public Text[] bestAvg;
    public Text[] bestSr;
    public Text[] bestEconomy;
    public Text[] bestBowlingFig;
    public Text[] playerName;
    /// <summary>
    /// Indexed 0 to 4 in the order wickets, average, strike rate, economy, bowling figures.
    /// </summary>
    public GameObject[] rewardIcon;

    private bool totalWicketBool;
    private bool bestAvgBool;
    private bool bestSrBool;
    private bool bestEconomyBool;
    private bool bestBowlingFigBool;
    

    void Start()
    {
        totalWicket[0].text = "" + DataManager.instance.recordManager.mostWicketInCareer[0].name;
        totalWicket[1].text = "" + DataManager.instance.recordManager.mostWicketInCareer[0].value;
        totalWicket[2].text = "" + DataManager.instance.playerHistory.playerBowlStats.wickets;
        totalWicketBool = CheckRecord(totalWicket[1].text, totalWicket[2].text);
        Debug.Log("total wicket bool  is " + totalWicketBool);

        bestAvg[0].text = "" + DataManager.instance.recordManager.bestBowlingAvgInCareer[0].name;
        bestAvg[1].text = "" + DataManager.instance.recordManager.bestBowlingAvgInCareer[0].value;
        // 100000 is treated as the no-value marker and shown as a dash. The comparison below still
        // uses the raw number, so any record value under 100000 keeps this award off.
        if (DataManager.instance.playerHistory.playerBowlStats.average != 100000)
        {
            bestAvg[2].text = "" + DataManager.instance.playerHistory.playerBowlStats.average.ToString("F2");
        }
        else
        {
            bestAvg[2].text = "-";
        }
        // The player value is passed unformatted rather than taken from the F2 text, so 20.004
        // compares as 20.004 even though 20.00 is shown.
        bestAvgBool = CheckRecord(bestAvg[1].text, "" + DataManager.instance.playerHistory.playerBowlStats.average);
        Debug.Log("best avg bool is " + bestAvgBool);

        bestSr[0].text = "" + DataManager.instance.recordManager.bestBowlingSrInCareer[0].name;
        bestSr[1].text = "" + DataManager.instance.recordManager.bestBowlingSrInCareer[0].value;
        if (DataManager.instance.playerHistory.playerBowlStats.strikeRate != 100000)
        {
            bestSr[2].text = "" + DataManager.instance.playerHistory.playerBowlStats.strikeRate.ToString("F2");
        }
        else
        {
            bestSr[2].text = "-";
        }
        bestSrBool = CheckRecord(bestSr[1].text, "" + DataManager.instance.playerHistory.playerBowlStats.strikeRate);
        Debug.Log("best sr bool is " + bestSrBool);

        bestEconomy[0].text = "" + DataManager.instance.recordManager.bestBowlingEconomyInCareer[0].name;
        bestEconomy[1].text = "" + DataManager.instance.recordManager.bestBowlingEconomyInCareer[0].value;
        if (DataManager.instance.playerHistory.playerBowlStats.economyRate != 100000)
        {
            bestEconomy[2].text = "" + DataManager.instance.playerHistory.playerBowlStats.economyRate.ToString("F2");
        }
        else
        {
            bestEconomy[2].text = "-";
        }
        bestEconomyBool = CheckRecord(bestEconomy[1].text, "" + DataManager.instance.playerHistory.playerBowlStats.economyRate);
        Debug.Log("best economy bool is " + bestEconomyBool);

        bestBowlingFig[0].text = "" + DataManager.instance.recordManager.bestBowlingFig[0].name;
        bestBowlingFig[1].text = "" + DataManager.instance.recordManager.bestBowlingFig[0].value;
        // Here the marker is a bestRun of 100. The comparison string is still built from
        // bestWicket and bestRun, for example 0 / 100 when bestWicket is 0.
        if (DataManager.instance.playerHistory.playerBowlStats.bestRun != 100)
        {
            bestBowlingFig[2].text = "" + DataManager.instance.playerHistory.playerBowlStats.bestWicket + " / " + DataManager.instance.playerHistory.playerBowlStats.bestRun;
        }
        else
        {
            bestBowlingFig[2].text = "-";
        }
        bestBowlingFigBool = CheckRecordWithSlash(bestBowlingFig[1].text, "" + DataManager.instance.playerHistory.playerBowlStats.bestWicket + " / " + DataManager.instance.playerHistory.playerBowlStats.bestRun);
        Debug.Log("best bowling fig is " + bestBowlingFigBool);

        playerName[0].text = DataManager.instance.playerCareer.name;
        playerName[1].text = DataManager.instance.playerCareer.name;
        playerName[2].text = DataManager.instance.playerCareer.name;
        playerName[3].text = DataManager.instance.playerCareer.name;
        playerName[4].text = DataManager.instance.playerCareer.name;

        UpdateRecord();
    }

    void Update()
    {

    }

    /// <summary>
    /// Returns true when the first value is at most the second: record 30 with player 30 gives
    /// true, record 30 with player 25 gives false. Wickets award on true, while average, strike
    /// rate and economy award on false, because lower is better there. Both strings must parse as
    /// numbers or float.Parse throws.
    /// </summary>
    private bool CheckRecord(string s1, string s2)
    {
        float first = float.Parse(s1);
        Debug.Log("float f1 is " + first);
        float second = float.Parse(s2);
        Debug.Log("float f2 is " + second);
        if (first > second)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Both strings need a '/' with a number on each side, or the indexing or parsing throws.
    /// Returns true when the player has more wickets than the record, or the same wickets for fewer
    /// runs: record 6 / 20 against player 6 / 15 gives true, and against 6 / 25 gives false.
    /// </summary>
    private bool CheckRecordWithSlash(string s1, string s2)
    {
        string[] g1 = s1.Split('/');
        float _a1 = float.Parse(g1[0]);
        float _a2 = float.Parse(g1[1]);
        Debug.Log("a1 is " + _a1);
        Debug.Log("a2 is " + _a2);

        string[] g2 = s2.Split('/');
        float _b1 = float.Parse(g2[0]);
        float _b2 = float.Parse(g2[1]);
        Debug.Log("b1 is " + _b1);
        Debug.Log("b2 is " + _b2);

        if (_a1 < _b1)
            return true;
        else if (_a1 > _b1)
            return false;
        else if (_a1 == _b1 && _a2 > _b2)
            return true;
        else
            return false;
    }

    private void UpdateRecord()
    {
        if(totalWicketBool)
        {
            rewardIcon[0].SetActive(true);
        }
        if(!bestAvgBool)
        {
            rewardIcon[1].SetActive(true);
        }
        if(!bestSrBool)
        {
            rewardIcon[2].SetActive(true);
        }
        if(!bestEconomyBool)
        {
            rewardIcon[3].SetActive(true);
        }
        if(bestBowlingFigBool)
        {
            rewardIcon[4].SetActive(true);
        }
    }
}
