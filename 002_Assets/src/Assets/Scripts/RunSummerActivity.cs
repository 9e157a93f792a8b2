using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

//The run_summer_activity scene: the summer's events, drawn from Commentary's four lists (coins gained, coins lost,
//skill points gained, skill points lost), shown one after another; the amount each text states adds up in RunTimeData
//for the report (SummerEndReport)
public class RunSummerActivity : MonoBehaviour
{
	public Text activityName;
	public Text[] lines;
	public GameObject continueBtn;
	public float lineDelay = 1f;

	void Start ()
	{
		RunTimeData.instance.ResetReward ();
		activityName.text = SummerActivityManager.instance.activity_list [RunTimeData.instance.activity_selected].activity_name;
		continueBtn.SetActive (false);
		foreach (Text line in lines)
			line.text = string.Empty;
		StartCoroutine (showEvents (drawEvents (SummerActivityManager.instance.commentary, lines.Length)));
	}

	//draws count different events, each from one of the four lists at random, and adds up what they state
	public static List<string> drawEvents (Commentary commentary, int count)
	{
		string[][] lists = { commentary.coin_gain_commentary, commentary.coin_loss_commentary, commentary.skill_gain_commentary, commentary.skill_loss_commentary };
		List<string> events = new List<string> ();
		while (events.Count < count) {
			int kind = Random.Range (0, lists.Length);
			string text = lists [kind] [Random.Range (0, lists [kind].Length)];
			if (events.Contains (text))
				continue;
			events.Add (text);
			addUp (kind, amountIn (text));
		}
		return events;
	}

	//the amount a text states: its last number ("... Cost 3 coins.", "Lose 2 SP")
	public static int amountIn (string text)
	{
		MatchCollection numbers = Regex.Matches (text, "[0-9]+");
		return numbers.Count > 0 ? int.Parse (numbers [numbers.Count - 1].Value) : 0;
	}

	static void addUp (int kind, int amount)
	{
		switch (kind) {
		case 0:
			RunTimeData.instance.coin_gained += amount;
			break;
		case 1:
			RunTimeData.instance.coin_lossed += amount;
			break;
		case 2:
			RunTimeData.instance.skill_gained += amount;
			break;
		default:
			RunTimeData.instance.skill_lossed += amount;
			break;
		}
	}

	IEnumerator showEvents (List<string> events)
	{
		for (int i = 0; i < events.Count; i++) {
			yield return new WaitForSeconds (lineDelay);
			lines [i].text = events [i];
			PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
		}
		continueBtn.SetActive (true);
	}

	public void continueClicked ()
	{
		Application.LoadLevel ("summer_end_report");
	}
}
