/*
 * Plays a timed man-of-the-match award sequence in World Cup mode and pays the player a prize. It
 * then advances the career calendar, saves state and loads the news scene with the news type that
 * fits the tournament stage. Start reads the money multiplier and launches the showAnimations
 * coroutine. That coroutine reveals the objects step by step and ends by calling goToNextScene, so
 * the saves and the scene change happen only after the whole sequence, about nine seconds. The
 * chosen story reaches NewsEvent_WC through DataManager.instance.newsType.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MOM_WC : MonoBehaviour
{

    public GameObject particleFirework;
    public GameObject particleCameraflash;
    public GameObject coin;
    public GameObject coinNumber;
    public GameObject trophy_MOM;
	public GameObject MOM;
	public GameObject BankCheck;

    /// <summary>
    /// Start sets this before it starts the coroutine, so the reward there uses the career
    /// multiplier rather than -1.
    /// </summary>
    int multiplier = -1;
   

	void Start ()
    {
        multiplier = DataManager.instance.playerCareer.getMoneyMultiplier();
        StartCoroutine(showAnimations());	
	}

    public IEnumerator showAnimations()
    {
        yield return new WaitForSeconds(1.0f);
        trophy_MOM.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        MOM.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
        particleFirework.SetActive(true);

        yield return new WaitForSeconds(0.25f);
        particleCameraflash.SetActive(true);         

        yield return new WaitForSeconds(0.5f);        
        BankCheck.SetActive(true);
        // The reward is 50 times the multiplier; for example, a multiplier of 3 shows and adds
        // 150. The label text is set now, but the label only becomes visible three seconds later
        // together with the coin.
        coinNumber.GetComponent<Text>().text = "" + (multiplier * 50);
        DataManager.instance.playerCareer.increaseMoney(multiplier * 50);

        yield return new WaitForSeconds(3.0f);
        PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
        coin.SetActive(true);
        coinNumber.SetActive(true);

        yield return new WaitForSeconds(3.0f);
        coin.SetActive(false);
        coinNumber.SetActive(false);

        goToNextScene();
        
    }

    void goToNextScene()
    {

        // The calendar steps below run before the save calls, so the saved calendar holds the
        // advanced week. The stage checks further down compare against that same new week.
        DataManager.instance.achievements.checkForPageUnlock();
        DataManager.instance.calender.setPlayersWeeklyMatches();

        DataManager.instance.calender.increaseWeek();

        DataManager.instance.calender.setPlayerMatchType();
        DataManager.instance.setCarryOvers();

        DataManager.instance.SavePlayerSeasonStats();
        DataManager.instance.SavePlayerCareerStats();
        DataManager.instance.SavePlayerHistoryStats();
        DataManager.instance.SaveCalender();
        DataManager.instance.SaveCountryManager();
        DataManager.instance.SaveInventory();
        DataManager.instance.SaveAchievements();

        // Each stage is detected from the week just reached, one past that stage's end week.
        // Example with groupEndWeek 3, quarterEndWeek 4 and semiEndWeek 5: week 4 reads the
        // quarterfinal flag, week 5 runs the semifinal check, week 6 runs the final check, and any
        // other week falls through to the man-of-the-match story.
        if (DataManager.instance.calender.playerCurrentTournament.weekNumber == DataManager.instance.calender.playerCurrentTournament.groupEndWeek + 1)
        {
            if (DataManager.instance.squadManager.playerTeamQualifyToQF == true)
            {
                DataManager.instance.newsType = NewsShowController.NewsTypes.QUARTER_FINAL;
                Application.LoadLevel("NewsEvent_WC");
            }
            else {
                // A team that does not qualify is marked out of the World Cup before the news
                // scene loads, together with the OUT_OF_WC news type.
                DataManager.instance.squadManager.playerTeamOutOfWC = true;
                DataManager.instance.newsType = NewsShowController.NewsTypes.OUT_OF_WC;
                Application.LoadLevel("NewsEvent_WC");
            }

        }
        else if (DataManager.instance.calender.playerCurrentTournament.weekNumber > DataManager.instance.calender.playerCurrentTournament.groupEndWeek+1 
            && DataManager.instance.calender.playerCurrentTournament.weekNumber <= DataManager.instance.calender.playerCurrentTournament.quarterEndWeek+1)
        {

            // This stage calls checkPlayerTeamQualifiedForSF before it reads
            // playerTeamQualifyToSF, and the final stage below follows the same pattern.
            DataManager.instance.squadManager.checkPlayerTeamQualifiedForSF();

            if (DataManager.instance.squadManager.playerTeamQualifyToSF == true)
            {
                DataManager.instance.newsType = NewsShowController.NewsTypes.SEMI_FINAL;
                Application.LoadLevel("NewsEvent_WC");
            }
            else {
                DataManager.instance.squadManager.playerTeamOutOfWC = true;
                DataManager.instance.newsType = NewsShowController.NewsTypes.OUT_OF_WC;
                Application.LoadLevel("NewsEvent_WC");
            }

        }
        else if(DataManager.instance.calender.playerCurrentTournament.weekNumber > DataManager.instance.calender.playerCurrentTournament.quarterEndWeek+1
            && DataManager.instance.calender.playerCurrentTournament.weekNumber <= DataManager.instance.calender.playerCurrentTournament.semiEndWeek+1)
        {

            DataManager.instance.squadManager.checkPlayerTeamQualifiedForF();

            if (DataManager.instance.squadManager.playerTeamQualifyToF == true)
            {
                DataManager.instance.newsType = NewsShowController.NewsTypes.FINAL;
                Application.LoadLevel("NewsEvent_WC");
            }
            else {
                DataManager.instance.squadManager.playerTeamOutOfWC = true;
                DataManager.instance.newsType = NewsShowController.NewsTypes.OUT_OF_WC;
                Application.LoadLevel("NewsEvent_WC");
            }

        }
        else {
            // Reached for weeks outside the three knockout windows, such as group-stage weeks, so
            // the news scene shows the man-of-the-match story.
            DataManager.instance.newsType = NewsShowController.NewsTypes.MOTM;
            Application.LoadLevel("NewsEvent_WC");
        }
        
    }

}
