/*
 * Plays the end-of-match award sequence before the World Cup result screen. A MOM segment runs if
 * the player earned it, then a MOS segment if earned, and each segment pays a prize. Start
 * captures both award flags and the money multiplier from DataManager, then launches
 * showAnimations. That coroutine calls goToNextScene only after its segments finish, and
 * goToNextScene loads the champion or runners-up scene. Both segments share the same coin, coin
 * label, bank check and firework objects, so each segment hides them at its end before the next
 * one reuses them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MOS_WC : MonoBehaviour
{

    public GameObject particleFirework;
    public GameObject particleCameraflash;
    public GameObject coin;
    public GameObject coinNumber;
    public GameObject trophy;
    public GameObject trophy_MOM;
    public GameObject MOM;
	public GameObject MOS;
	public GameObject BankCheck;


    bool isMOM;
    bool isMOS;

    int multiplier = -1;


    void Start()
    {

        isMOM = DataManager.instance.matchManger.playerMatch.playerManofTheMatch;
        isMOS = DataManager.instance.isPlayerMOTS;
        multiplier = DataManager.instance.playerCareer.getMoneyMultiplier();
        StartCoroutine(showAnimations());
    }

    public IEnumerator showAnimations()
    {
        // With neither flag set, both blocks are skipped, no prize is paid, and goToNextScene runs
        // at once.
        if (isMOM == true)
        {

            yield return new WaitForSeconds(1.0f);
            trophy_MOM.SetActive(true);

            yield return new WaitForSeconds(0.5f);
            MOM.SetActive(true);

            yield return new WaitForSeconds(0.5f);
            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
            particleFirework.SetActive(true);

            yield return new WaitForSeconds(0.25f);

            yield return new WaitForSeconds(0.5f);
			BankCheck.SetActive(true);
            // The MOM prize is 50 times the multiplier and the MOS prize is 200 times it. With a
            // multiplier of 2, a player with both awards gains 100 and then 400, for a total of
            // 500.
            coinNumber.GetComponent<Text>().text = "" + (multiplier * 50);
            DataManager.instance.playerCareer.increaseMoney(multiplier * 50);

            yield return new WaitForSeconds(3.0f);
            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
            coin.SetActive(true);
            coinNumber.SetActive(true);
            yield return new WaitForSeconds(3.0f);
            coin.SetActive(false);
            coinNumber.SetActive(false);
			BankCheck.SetActive(false);

            // MOM is hidden before the MOS block starts, while trophy_MOM stays active into the
            // next segment.
            MOM.SetActive(false);
        }
        if (isMOS == true)
        {

            if (isMOM == true)
            {
                // When both awards were won, the MOM trophy stays on screen and gets its move
                // trigger before the MOS trophy appears.
                trophy_MOM.GetComponent<Animator>().SetTrigger("move");
            }

            yield return new WaitForSeconds(1.0f);
            trophy.SetActive(true);

            yield return new WaitForSeconds(0.5f);
			MOS.SetActive(true);

            yield return new WaitForSeconds(0.5f);
            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
            particleFirework.SetActive(true);

            yield return new WaitForSeconds(0.25f);
            particleCameraflash.SetActive(true);
            yield return new WaitForSeconds(0.5f);

			BankCheck.SetActive(true);
            coinNumber.GetComponent<Text>().text = "" + (multiplier * 200);
            DataManager.instance.playerCareer.increaseMoney(multiplier * 200);

            yield return new WaitForSeconds(3.0f);
            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
            coin.SetActive(true);
            coinNumber.SetActive(true);
            yield return new WaitForSeconds(3.0f);
            coin.SetActive(false);
            coinNumber.SetActive(false);
			BankCheck.SetActive(false);

			MOS.SetActive(false);
        }
        

        goToNextScene();

    }

    void goToNextScene()
    {
        // The winning side's team id is compared with the player's national team. For example, a
        // player on the away side goes to Champion_WC only when isHomeWinner is false.
        if (DataManager.instance.matchManger.playerMatch.isHomeWinner)
        {
            if (DataManager.instance.matchManger.playerMatch.homeTeamId == DataManager.instance.playerCareer.nationalTeamId)
            {
                Application.LoadLevel("Champion_WC");
            }
            else
            {
                Application.LoadLevel("Runners_Up_WC");
            }
        }
        else {
            if (DataManager.instance.matchManger.playerMatch.awayTeamId == DataManager.instance.playerCareer.nationalTeamId)
            {
                Application.LoadLevel("Champion_WC");
            }
            else
            {
                Application.LoadLevel("Runners_Up_WC");
            }
        }
    }



}
