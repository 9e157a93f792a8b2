/*
 * Fills a batting records panel at startup with the tournament record holder, the record value and
 * the player's own figure for five categories. It compares record against player for each and
 * switches on a reward icon for every category where the player's figure is at least the record.
 * Each category uses the same three-slot Text layout and the same numeric check.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleWCRecordForBat : MonoBehaviour {
    public Text[] mostRun;
    public Text[] highestAvg;
    public Text[] highestSr;
    public Text[] fastestCentury;
    public Text[] bestBattingFig;
    public Text[] playerName;
    public GameObject[] rewardIcon;
    bool mostRunBool;
    bool highestAvgBool;
    bool highestSrBool;
    bool fastestCenturyBool;
    bool bestBattingFigBool;
    // Use this for initialization
    void Start() {
        // Slot 0 is the holder's name, slot 1 the record value and slot 2 the player's figure;
        // CheckRecord parses slots 1 and 2 back from this text.
        mostRun[0].text = "" + DataManager.instance.recordManager.mostRunInTournament[0].name;
        mostRun[1].text = "" + DataManager.instance.recordManager.mostRunInTournament[0].value;
        mostRun[2].text = "" + DataManager.instance.playerCareer.playerBatStats.runs;
        mostRunBool = CheckRecord(mostRun[1].text, mostRun[2].text);
        Debug.Log("most run bool is " + mostRunBool);
        highestAvg[0].text = "" + DataManager.instance.recordManager.highestBattingAvgInTournament[0].name;
        highestAvg[1].text = "" + DataManager.instance.recordManager.highestBattingAvgInTournament[0].value;
        // Average and strike rate are shown with two decimals, and that rounded text is what gets
        // compared, so 45.996 both displays and compares as 46.00.
        highestAvg[2].text = "" + DataManager.instance.playerCareer.playerBatStats.average.ToString("F2");
        highestAvgBool = CheckRecord(highestAvg[1].text, highestAvg[2].text);
        Debug.Log("highestavg bool is " + highestAvgBool);

        highestSr[0].text = "" + DataManager.instance.recordManager.highestBattingSrInTournament[0].name;
        highestSr[1].text = "" + DataManager.instance.recordManager.highestBattingSrInTournament[0].value;
        highestSr[2].text = "" + DataManager.instance.playerCareer.playerBatStats.strikeRate.ToString("F2");
        highestSrBool = CheckRecord(highestSr[1].text, highestSr[2].text);
        Debug.Log("highest srbool is " + highestSrBool);

        // These slots show the most centuries in the tournament and compare it with the player's
        // hundreds count.
        fastestCentury[0].text = "" + DataManager.instance.recordManager.mostCenturyInTournament[0].name;
        fastestCentury[1].text = "" + DataManager.instance.recordManager.mostCenturyInTournament[0].value;
        fastestCentury[2].text = "" + DataManager.instance.playerCareer.playerBatStats.hundreds;
        fastestCenturyBool = CheckRecord(fastestCentury[1].text, fastestCentury[2].text);
        Debug.Log("fastest centuray bool is " + fastestCenturyBool);

        bestBattingFig[0].text = "" + DataManager.instance.recordManager.bestBattingFig[0].name;
        bestBattingFig[1].text = "" + DataManager.instance.recordManager.bestBattingFig[0].value;
        // If bestFigure prints as anything float.Parse cannot read, CheckRecord throws and no
        // icons are set.
        bestBattingFig[2].text = "" + DataManager.instance.playerCareer.playerBatStats.bestFigure;

        bestBattingFigBool = CheckRecord(bestBattingFig[1].text, bestBattingFig[2].text);
        Debug.Log("best batting fig is " + bestBattingFigBool);

        playerName[0].text = DataManager.instance.playerCareer.name;
        playerName[1].text = DataManager.instance.playerCareer.name;
        playerName[2].text = DataManager.instance.playerCareer.name;
        playerName[3].text = DataManager.instance.playerCareer.name;
        playerName[4].text = DataManager.instance.playerCareer.name;

        UpdateRecord();


    }

    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// True when the record s1 does not exceed s2, ties included. Record 500 against player 500
    /// gives true, and 500 against 499.5 gives false.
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
    /// Each flag maps to the icon at the same index, 0 to 4. Icons are only turned on, so any that
    /// start active stay active.
    /// </summary>
    void UpdateRecord() {
        if (mostRunBool) {
            rewardIcon[0].SetActive(true);

        }
        if (highestAvgBool) {
            rewardIcon[1].SetActive(true);

        }
        if (highestSrBool) {
            rewardIcon[2].SetActive(true);

        }
        if (fastestCenturyBool) {
            rewardIcon[3].SetActive(true);

        }
        if (bestBattingFigBool) {
            rewardIcon[4].SetActive(true);

        }

    }

}
