/*
 * Credits the player with in-game money for an invite (+10) or a post (+100), saves the updated
 * stats through DataManager, then plays a short "+N" popup. Both public handlers follow the same
 * path: show the popup object, set its label, add the money, save, and start the shared coroutine,
 * which later hides the object again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Cricket.Career.Wiki;
using System.Collections.Generic;

public class FB_GiftingUI : MonoBehaviour
{
    public GameObject textObj;
    public GameObject theObject;

    void Start()
    {

    }

    void Update()
    {

    }

    public void invited()
    {
        theObject.SetActive(true);
        textObj.GetComponent<Text>().text = "+10";
        DataManager.instance.playerCareer.money += 10;
        // The career save runs after the money change so the new total is what gets stored,
        // followed by the carry-over and history saves.
        DataManager.instance.SavePlayerCareerStats();
        DataManager.instance.setCarryOvers();
        DataManager.instance.SavePlayerHistoryStats();

        StartCoroutine(showAnim());
    }

    public void posted()
    {
        theObject.SetActive(true);
        textObj.GetComponent<Text>().text = "+100";
        DataManager.instance.playerCareer.money += 100;
        DataManager.instance.SavePlayerCareerStats();
        DataManager.instance.setCarryOvers();
        DataManager.instance.SavePlayerHistoryStats();

        StartCoroutine(showAnim());
    }

    /// <summary>
    /// Timeline from the call: cheer sound, then gain sound and "active" at 0.3 s, "stay" at 0.4 s,
    /// "deactive" at 3.4 s, and hidden at 3.6 s.
    /// </summary>
    IEnumerator showAnim()
    {
        PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
        yield return new WaitForSeconds(0.3f);
        PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
        textObj.GetComponent<Animator>().SetTrigger("active");
        yield return new WaitForSeconds(0.1f);
        textObj.GetComponent<Animator>().SetTrigger("stay");
        yield return new WaitForSeconds(3.0f);
        textObj.GetComponent<Animator>().SetTrigger("deactive");
        yield return new WaitForSeconds(0.2f);
        theObject.SetActive(false);
    }
}
