/*
 * Fills a bowling records panel at startup. For each of five categories it writes the tournament
 * record holder's name, the record value and the player's own figure into a three-slot Text array.
 * It then compares record with player and keeps the result in a flag, and UpdateRecord turns on
 * the matching reward icon. Total wickets win when the record is not above the player's count.
 * Average, strike rate and economy win when the record is strictly higher. Bowling figures use a
 * wickets-then-runs comparison.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleWCRecordForBall : MonoBehaviour {
    public Text[] totalWicket;
    public Text[] bestAvg;
    public Text[] bestSr;
    public Text[] bestEconomy;
    public Text[] bestBowlingFig;
    public Text[] playerName;
    public GameObject[] rewardIcon;
    bool totalWicketBool;
    bool bestAvgBool;
    bool bestSrBool;
    bool bestEconomyBool;
    bool bestBowlingFigBool;
    // Use this for initialization
    void Start() {
        // Slot 0 holds the holder's name, slot 1 the record value and slot 2 the player's figure.
        // Every category below uses this layout, so each Text array needs at least three entries.
        totalWicket[0].text = "" + DataManager.instance.recordManager.mostWicketInTournament[0].name;
        totalWicket[1].text = "" + DataManager.instance.recordManager.mostWicketInTournament[0].value;
        totalWicket[2].text = "" + DataManager.instance.playerCareer.playerBowlStats.wickets;
        // Parses the two texts just written, so both must print as numbers float.Parse can read; a
        // parse failure throws and the rest of Start does not run.
        totalWicketBool = CheckRecord(totalWicket[1].text, totalWicket[2].text);
        Debug.Log("total wicket bool  is " + totalWicketBool);

        bestAvg[0].text = "" + DataManager.instance.recordManager.bestBowlingAvgInTournament[0].name;
        bestAvg[1].text = "" + DataManager.instance.recordManager.bestBowlingAvgInTournament[0].value;
        // When the average equals 100000, a dash is shown in place of a number.
        if (DataManager.instance.playerCareer.playerBowlStats.average != 100000) {
            bestAvg[2].text = "" + DataManager.instance.playerCareer.playerBowlStats.average.ToString("F2");
        } else {
            bestAvg[2].text = "-";
        }

        // The raw average is passed, not the two-decimal text, so the check sees full precision.
        // It also sees 100000 when the dash is shown: any record value up to 100000 then gives
        // true, and no icon appears.
        bestAvgBool = CheckRecord(bestAvg[1].text, "" + DataManager.instance.playerCareer.playerBowlStats.average);
        Debug.Log("best avg bool is " + bestAvgBool);

        bestSr[0].text = "" + DataManager.instance.recordManager.bestBowlingSrInTournament[0].name;
        bestSr[1].text = "" + DataManager.instance.recordManager.bestBowlingSrInTournament[0].value;
        if (DataManager.instance.playerCareer.playerBowlStats.strikeRate != 100000) {
            bestSr[2].text = "" + DataManager.instance.playerCareer.playerBowlStats.strikeRate.ToString("F2");
        } else {
            bestSr[2].text = "-";
        }

        bestSrBool = CheckRecord(bestSr[1].text, "" + DataManager.instance.playerCareer.playerBowlStats.strikeRate);
        Debug.Log("best sr bool is " + bestSrBool);

        bestEconomy[0].text = "" + DataManager.instance.recordManager.bestBowlingEconomyInTournament[0].name;
        bestEconomy[1].text = "" + DataManager.instance.recordManager.bestBowlingEconomyInTournament[0].value;

        if (DataManager.instance.playerCareer.playerBowlStats.economyRate != 100000) {
            bestEconomy[2].text = "" + DataManager.instance.playerCareer.playerBowlStats.economyRate.ToString("F2");
        } else {
            bestEconomy[2].text = "-";
        }

        bestEconomyBool = CheckRecord(bestEconomy[1].text, "" + DataManager.instance.playerCareer.playerBowlStats.economyRate);
        Debug.Log("best economy bool is " + bestEconomyBool);

        bestBowlingFig[0].text = "" + DataManager.instance.recordManager.bestBowlingFig[0].name;
        bestBowlingFig[1].text = "" + DataManager.instance.recordManager.bestBowlingFig[0].value;
        // A bestRun of 100 shows a dash, but the wickets / runs text is still built and compared
        // below.
        if (DataManager.instance.playerCareer.playerBowlStats.bestRun != 100) {
            bestBowlingFig[2].text = "" + DataManager.instance.playerCareer.playerBowlStats.bestWicket + " / " + DataManager.instance.playerCareer.playerBowlStats.bestRun;
        } else {
            bestBowlingFig[2].text = "-";
        }

        // Built with the same " / " layout as the display so CheckRecordWithSlash can split it at
        // the slash. The record text in slot 1 must also contain a slash, or reading the second
        // part of its split throws.
        bestBowlingFigBool = CheckRecordWithSlash(bestBowlingFig[1].text, "" + DataManager.instance.playerCareer.playerBowlStats.bestWicket + " / " + DataManager.instance.playerCareer.playerBowlStats.bestRun);
        Debug.Log("best bowling fig is " + bestBowlingFigBool);

        // playerName needs five entries, one per category row.
        playerName[0].text = DataManager.instance.playerCareer.name;
        playerName[1].text = DataManager.instance.playerCareer.name;
        playerName[2].text = DataManager.instance.playerCareer.name;
        playerName[3].text = DataManager.instance.playerCareer.name;
        playerName[4].text = DataManager.instance.playerCareer.name;

        // Runs last because it reads the five flags set above.
        UpdateRecord();


    }

    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// Returns true when the record s1 is not greater than s2, so a tie counts as true. For
    /// example, record 12 against 12 gives true, and record 12 against 11 gives false.
    /// </summary>
    bool CheckRecord(string s1, string s2) {
        float f1 = float.Parse(s1);
        Debug.Log("float f1 is " + f1);
        float f2 = float.Parse(s2);
        Debug.Log("float f2 is " + f2);
        if (f1 > f2) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Compares two "wickets / runs" texts. It returns true when the record s1 has fewer wickets
    /// than s2, or the same wickets and more runs. For example, "4 / 30" against "4 / 25" gives
    /// true, and "4 / 25" against itself gives false.
    /// </summary>
    bool CheckRecordWithSlash(string s1, string s2) {
        string[] abc = s1.Split('/');
        // The spaces around the slash parse fine, since float.Parse's default style allows leading
        // and trailing white space.
        float a1 = float.Parse(abc[0]);
        float a2 = float.Parse(abc[1]);
        Debug.Log("a1 is " + a1);
        Debug.Log("a2 is " + a2);
        string[] cb = s2.Split('/');
        float b1 = float.Parse(cb[0]);
        float b2 = float.Parse(cb[1]);
        Debug.Log("b1 is " + b1);
        Debug.Log("b2 is " + b2);

        if (a1 < b1) {
            return true;
        } else if (a1 > b1) {
            return false;
        } else if (a1 == b1 && a2 > b2) {
            return true;
        }
        return false;


    }


    /// <summary>
    /// Icons 0 and 4 show when their check is true. Icons 1 to 3 show when it is false, that is,
    /// when the record is strictly greater than the player's average, strike rate or economy. Icons
    /// are only switched on here, never off.
    /// </summary>
    void UpdateRecord() {
        if (totalWicketBool) {
            rewardIcon[0].SetActive(true);
        }
        if (!bestAvgBool) {
            rewardIcon[1].SetActive(true);
        }
        if (!bestSrBool) {
            rewardIcon[2].SetActive(true);
        }
        if (!bestEconomyBool) {
            rewardIcon[3].SetActive(true);
        }
        if (bestBowlingFigBool) {
            rewardIcon[4].SetActive(true);
        }
    }
}
