/*
 * Applies the summer's results to the saved career and shows them. Start adds the net coins,
 * splits the net skill change between the two skills of each area the player's role covers, writes
 * each share into a Text field and saves, then schedules the reveal. Those Text fields are both
 * display and source, since the save and animation methods parse the shares back out of them. Bars
 * are filled from skill values read before the save, so the later animations run from the old
 * value to the new one. Halving Time.timeScale stretches every Invoke delay, WaitForSeconds wait
 * and deltaTime-based fill.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class SummerEndReport : MonoBehaviour
{
    public Text coin_gained;
    public Text coin_lossed;

    public Text skill_one;
    public Text skill_two;
    public Text skill_gain;
    public Text skill_loss;
    /// <summary>
    /// timing and power receive the batting shares, and accuracy and swing the bowling shares. Each
    /// holds signed text that must stay parseable by int.Parse and float.Parse.
    /// </summary>
    public Text timing;
    public Text power;
    public Text accuracy;
    public Text swing;

    public GameObject player_panel;
    public GameObject skill_info_panel;
    public GameObject batting_panel;
    public GameObject balling_panel;
    public GameObject money_panel;

    /// <summary>
    /// Each bar needs an Image whose fillAmount shows skill / 100, and an Animator with green,
    /// white and red triggers.
    /// </summary>
    public GameObject powerBar;
    public GameObject timingBar;
    public GameObject accuracyBar;
    public GameObject swingBar;
    public GameObject playerName;
    public GameObject activityName;
    public GameObject continueBtn;

    void Start()
    {
        // At 0.5, the one-second Invokes below fire after two real seconds, and the bar fills and
        // drains take twice as long.
        Time.timeScale = 0.5f;
        continueBtn.SetActive(false);
        coin_gained.text = "+" + RunTimeData.instance.coin_gained;
        coin_lossed.text = "-" + RunTimeData.instance.coin_lossed;
        // Runs before any skill is touched, so coins are stored even for a role value that matches
        // none of the three branches.
        saveDataCoin();
       
        // Set before the skill shares are saved, so these fills show the old values that the later
        // animations start from.
        accuracyBar.GetComponent<Image>().fillAmount = DataManager.instance.playerCareer.getAccuracySkill() / 100f;
        swingBar.GetComponent<Image>().fillAmount = DataManager.instance.playerCareer.getSwingSkill() / 100f;
        powerBar.GetComponent<Image>().fillAmount = DataManager.instance.playerCareer.getPlacementSkill() / 100f;
        timingBar.GetComponent<Image>().fillAmount = DataManager.instance.playerCareer.getContactSkill() / 100f;

        // Net change: for example, 7 gained and 2 lost give 5. It may be negative.
        int skill_total = RunTimeData.instance.skill_gained - RunTimeData.instance.skill_lossed;

        playerName.GetComponent<Text>().text = DataManager.instance.playerCareer.name;
        // activity_selected must be a slot index from 0 to 11 here; the -1 set on cancel is out of
        // range.
        activityName.GetComponent<Text>().text = SummerActivityManager.instance.activity_list[RunTimeData.instance.activity_selected].activity_name;

        skill_gain.text = "+" + RunTimeData.instance.skill_gained;
        skill_loss.text = "-" + RunTimeData.instance.skill_lossed;

        bool isBatsMan = false;
        bool isBowler = false;
        bool isBalanced = false;
        // Role 0 is treated as batting, 1 as bowling and 2 as both. Any other value updates and
        // shows no skill.
        if (DataManager.instance.playerCareer.playingRole == 0)
            isBatsMan = true;
        if (DataManager.instance.playerCareer.playingRole == 1)
            isBowler = true;
        if (DataManager.instance.playerCareer.playingRole == 2)
            isBalanced = true;

        if (isBatsMan)
        {
            player_panel.GetComponent<Animator>().SetTrigger("left_to_right");
            batting_panel.GetComponent<Animator>().SetTrigger("bat_top");
            money_panel.GetComponent<Animator>().SetTrigger("money_high");

            Debug.LogError("S: " + skill_total);
            Debug.LogError("D: " + (skill_total % 2));
            // C# remainder keeps the dividend's sign, and division truncates toward zero. So 5
            // halves to 2 with a random extra point to timing or power (+3 and +2), and -5 halves
            // to -2 with the extra -1 on one side (-3 and -2).
            if (skill_total % 2 > 0) // odd number
            {
                skill_total = skill_total / 2;
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    timing.text = "+" + (skill_total + 1);
                    power.text = "+" + skill_total;
                }
                else
                {
                    timing.text = "+" + skill_total;
                    power.text = "+" + (skill_total + 1);
                }
            }
            else if (skill_total % 2 < 0)
            {
                skill_total = skill_total / 2;
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    timing.text = "" + (skill_total - 1);
                    power.text = "" + skill_total;
                }
                else
                {
                    timing.text = "" + skill_total;
                    power.text = "" + (skill_total - 1);
                }
            }
            else
            {
                skill_total = skill_total / 2;
                // Even totals split equally: 4 into +2 and +2, -4 into -2 and -2. Zero shows +0 on
                // both.
                timing.text = (skill_total >= 0) ? "+" + skill_total : "" + skill_total;
                power.text = (skill_total >= 0) ? "+" + skill_total : "" + skill_total;
            }
            // Must follow the text assignments, since it parses power and timing to get the
            // shares.
            saveDataBatting();
            Invoke("showBatting", 1f);
        }
        else if (isBowler)
        {
            player_panel.GetComponent<Animator>().SetTrigger("left_to_right");
            balling_panel.GetComponent<Animator>().SetTrigger("ball_top");
            money_panel.GetComponent<Animator>().SetTrigger("money_high");

            Debug.LogError("S: " + skill_total);
            Debug.LogError("D: " + (skill_total % 2));
            // Same split as the batting branch, with the extra point going to accuracy or swing.
            if (skill_total % 2 > 0) // odd number
            {
                skill_total = skill_total / 2;
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    accuracy.text = "+" + (skill_total + 1);
                    swing.text = "+" + skill_total;
                }
                else
                {
                    accuracy.text = "+" + skill_total;
                    swing.text = "+" + (skill_total + 1);
                }

            }
            else if (skill_total % 2 < 0)
            {
                skill_total = skill_total / 2;
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    accuracy.text = "" + (skill_total - 1);
                    swing.text = "" + skill_total;
                }
                else
                {
                    accuracy.text = "" + skill_total;
                    swing.text = "" + (skill_total - 1);
                }
            }
            else
            {
                skill_total = skill_total / 2;
                accuracy.text = (skill_total >= 0) ? "+" + skill_total : "" + skill_total;
                swing.text = (skill_total >= 0) ? "+" + skill_total : "" + skill_total;
            }
            saveDataBowling();
            Invoke("showBowling", 1f);
        }
        else if (isBalanced)
        {
            player_panel.GetComponent<Animator>().SetTrigger("left_to_right");
            batting_panel.GetComponent<Animator>().SetTrigger("bat_top");
            balling_panel.GetComponent<Animator>().SetTrigger("ball_under_bat");
            money_panel.GetComponent<Animator>().SetTrigger("money_low");

            int odd_skill = 0;
            int net_skill = 0;
            // First split between batting and bowling. Both outcomes of the random check assign
            // the same values, so bowling always receives the larger share: 5 becomes 2 for
            // batting and 3 for bowling, and -5 becomes -2 and -3.
            if (skill_total % 2 > 0) // odd number
            {
                skill_total = skill_total / 2;
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    odd_skill = skill_total;
                    net_skill = skill_total + 1;
                }
                else
                {
                    odd_skill = skill_total;
                    net_skill = skill_total + 1;
                }

            }
            else if (skill_total % 2 < 0)
            {
                skill_total = skill_total / 2;
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    odd_skill = skill_total;
                    net_skill = skill_total - 1;
                }
                else
                {
                    odd_skill = skill_total;
                    net_skill = skill_total - 1;
                }
            }
            else
            {
                skill_total = skill_total / 2;
                odd_skill = skill_total;
                net_skill = skill_total;
            }

            //batting
            skill_total = odd_skill;

            // Each share is split again between timing and power. From a net of 5, batting gets 2,
            // shown as +1 and +1.
            if (skill_total % 2 > 0) // odd number
            {
                skill_total = skill_total / 2;
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    timing.text = "+" + (skill_total + 1);
                    power.text = "+" + skill_total;
                }
                else
                {
                    timing.text = "+" + skill_total;
                    power.text = "+" + (skill_total + 1);
                }
            }
            else if (skill_total % 2 < 0)
            {
                skill_total = skill_total / 2;
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    timing.text = "" + (skill_total - 1);
                    power.text = "" + skill_total;
                }
                else
                {
                    timing.text = "" + skill_total;
                    power.text = "" + (skill_total - 1);
                }
            }
            else
            {
                skill_total = skill_total / 2;
                timing.text = (skill_total >= 0) ? "+" + skill_total : "" + skill_total;
                power.text = (skill_total >= 0) ? "+" + skill_total : "" + skill_total;
            }

            //bowling
            skill_total = net_skill;

            // Bowling's 3 from the same net of 5 becomes +2 and +1, in random order between
            // accuracy and swing.
            if (skill_total % 2 > 0) // odd number
            {
                skill_total = skill_total / 2;
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    accuracy.text = "+" + (skill_total + 1);
                    swing.text = "+" + skill_total;
                }
                else
                {
                    accuracy.text = "+" + skill_total;
                    swing.text = "+" + (skill_total + 1);
                }

            }
            else if (skill_total % 2 < 0)
            {
                skill_total = skill_total / 2;
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    accuracy.text = "" + (skill_total - 1);
                    swing.text = "" + skill_total;
                }
                else
                {
                    accuracy.text = "" + skill_total;
                    swing.text = "" + (skill_total - 1);
                }
            }
            else
            {
                skill_total = skill_total / 2;
                accuracy.text = (skill_total >= 0) ? "+" + skill_total : "" + skill_total;
                swing.text = (skill_total >= 0) ? "+" + skill_total : "" + skill_total;
            }

            // Both saves parse their texts, so they run only after all four fields are set. Each
            // also calls SavePlayerCareerStats.
            saveDataBatting();
            saveDataBowling();

            // Both reveals fire at the same moment, and each enables the continue button.
            Invoke("showBatting", 1f);
            Invoke("showBowling", 1f);
        }
    }

    /// <summary>
    /// Adds the power share to placementSkill and the timing share to contactSkill, then calls
    /// setSkills and saves the career. float.Parse accepts the leading plus sign.
    /// </summary>
    void saveDataBatting()
    {
        DataManager.instance.playerCareer.placementSkill += float.Parse(power.text);
        DataManager.instance.playerCareer.contactSkill += float.Parse(timing.text);
        DataManager.instance.playerCareer.setSkills();
        DataManager.instance.SavePlayerCareerStats();
    }

    /// <summary>
    /// Picks the animation from the sign of each share: it fills up for a gain and drains for a
    /// loss, and a zero share leaves its bar as it is. The target is read after the save, so it is
    /// the new skill value.
    /// </summary>
    void batAnim()
    {
        if (int.Parse(timing.text) > 0)
            StartCoroutine(incTheSkill(timingBar, DataManager.instance.playerCareer.getContactSkill()));
        else if(int.Parse(timing.text) < 0)
            StartCoroutine(decAnim(timingBar.transform, DataManager.instance.playerCareer.getContactSkill()));

        if (int.Parse(power.text) > 0)
            StartCoroutine(incTheSkill(powerBar, DataManager.instance.playerCareer.getPlacementSkill()));
        else if (int.Parse(power.text) < 0)
            StartCoroutine(decAnim(powerBar.transform, DataManager.instance.playerCareer.getPlacementSkill()));
    }


    /// <summary>
    /// Mirror of saveDataBatting for accuracySkill and swingSkill.
    /// </summary>
    void saveDataBowling()
    {
        DataManager.instance.playerCareer.accuracySkill += float.Parse(accuracy.text);
        DataManager.instance.playerCareer.swingSkill += float.Parse(swing.text);
        DataManager.instance.playerCareer.setSkills();
        DataManager.instance.SavePlayerCareerStats();
    }

    /// <summary>
    /// Same sign rule as batAnim, applied to the accuracy and swing bars.
    /// </summary>
    void bowlAnim()
    {
        if (int.Parse(accuracy.text) > 0)
            StartCoroutine(incTheSkill(accuracyBar, DataManager.instance.playerCareer.getAccuracySkill()));
        else if (int.Parse(accuracy.text) < 0)
            StartCoroutine(decAnim(accuracyBar.transform, DataManager.instance.playerCareer.getAccuracySkill()));

        if (int.Parse(swing.text) > 0)
            StartCoroutine(incTheSkill(swingBar, DataManager.instance.playerCareer.getSwingSkill()));
        else if (int.Parse(swing.text) < 0)
            StartCoroutine(decAnim(swingBar.transform, DataManager.instance.playerCareer.getSwingSkill()));
    }

    /// <summary>
    /// Net coins go into money, which is also copied to coinsCarryOver, and both career and history
    /// are saved. For example, 10 gained and 4 lost add 6.
    /// </summary>
    void saveDataCoin()
    {
        DataManager.instance.playerCareer.money += RunTimeData.instance.coin_gained - RunTimeData.instance.coin_lossed;
        DataManager.instance.playerHistory.coinsCarryOver = DataManager.instance.playerCareer.money;
        DataManager.instance.SavePlayerCareerStats();
        DataManager.instance.SavePlayerHistoryStats();
    }

    /// <summary>
    /// Pops the two batting labels, starts their bar animations through a zero-delay Invoke, and
    /// shows the continue button.
    /// </summary>
    void showBatting()
    {
        timing.GetComponent<Animator>().SetTrigger("popup_effect");
        power.GetComponent<Animator>().SetTrigger("popup_effect");
        Invoke("batAnim", 0f);
        continueBtn.SetActive(true);
    }

    void showBowling()
    {
        accuracy.GetComponent<Animator>().SetTrigger("popup_effect");
        swing.GetComponent<Animator>().SetTrigger("popup_effect");
        Invoke("bowlAnim", 0f);
        continueBtn.SetActive(true);
    }

    /// <summary>
    /// Fills the bar by one full bar per scaled second, and the loop ends only once the fill passes
    /// skillVal / 100, where it snaps to that value. For example, going from 0.40 to 0.45 takes
    /// about 0.05 scaled seconds. It then alternates white and green triggers, ending on the fourth
    /// white.
    /// </summary>
    IEnumerator incTheSkill(GameObject theSkill, float skillVal)
    {
        GameObject slider = theSkill;
        yield return new WaitForSeconds(0.2f);
        slider.gameObject.GetComponent<Animator>().SetTrigger("green");

        yield return new WaitForSeconds(0.1f);
        while (true)
        {
            slider.GetComponent<Image>().fillAmount += 1f * Time.deltaTime;

            if (slider.GetComponent<Image>().fillAmount > skillVal / 100)
            {
                slider.GetComponent<Image>().fillAmount = skillVal / 100;
                break;
            }
            yield return new WaitForEndOfFrame();
        }

        slider.gameObject.GetComponent<Animator>().SetTrigger("white");
        yield return new WaitForSeconds(0.5f);
        slider.gameObject.GetComponent<Animator>().SetTrigger("green");
        yield return new WaitForSeconds(0.5f);
        slider.gameObject.GetComponent<Animator>().SetTrigger("white");
        yield return new WaitForSeconds(0.5f);
        slider.gameObject.GetComponent<Animator>().SetTrigger("green");
        yield return new WaitForSeconds(0.5f);
        slider.gameObject.GetComponent<Animator>().SetTrigger("white");
        yield return new WaitForSeconds(0.5f);
        slider.gameObject.GetComponent<Animator>().SetTrigger("green");
        yield return new WaitForSeconds(0.5f);
        slider.gameObject.GetComponent<Animator>().SetTrigger("white");
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Turns the bar red, plays the health-decrease sound, and drains it at one full bar per scaled
    /// second until it reaches val / 100, where it is clamped. It ends red when the new value is 20
    /// or less, and white otherwise.
    /// </summary>
    IEnumerator decAnim(Transform slider, float val)
    {
        slider.gameObject.GetComponent<Animator>().SetTrigger("white");
        yield return new WaitForSeconds(0.2f);
        slider.gameObject.GetComponent<Animator>().SetTrigger("red");
        yield return new WaitForSeconds(0.1f);
        PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_HEALTH_DECREASE);
        while (true)
        {
            slider.GetComponent<Image>().fillAmount -= 1f * Time.deltaTime;
            if (slider.GetComponent<Image>().fillAmount <= val / 100)
            {
                slider.GetComponent<Image>().fillAmount = val / 100;
                break;
            }
           
            yield return new WaitForEndOfFrame();
        }

        if (val <= 20)
        {
            slider.gameObject.GetComponent<Animator>().SetTrigger("red");
        }
        else
        {
            slider.gameObject.GetComponent<Animator>().SetTrigger("white");
        }
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Leaves the report for the Home scene. The coin and skill changes have already been saved in
    /// Start by then.
    /// </summary>
    public void continueClicked()
    {
        Application.LoadLevel("Home");
    }
}
