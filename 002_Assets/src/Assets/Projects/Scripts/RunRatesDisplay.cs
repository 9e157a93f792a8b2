/*
 * Shows MatchSim's run rates to two decimals (7.5 shows as 7.50) in a panel reached through the
 * static Instance, which the last Awake sets.
 */
using UnityEngine;
using UnityEngine.UI;

//The run rates beside the scoreboard: current, and in the chase the required one
public class RunRatesDisplay : MonoBehaviour
{
	static RunRatesDisplay instance;
	public static RunRatesDisplay Instance { get { return instance; } }

	public GameObject panel;
	public Text currentRateText, requiredRateText;

	void Awake ()
	{
		instance = this;
	}

	public void enableVisibility (bool visible)
	{
		panel.SetActive (visible);
	}

	public void updateRunRates ()
	{
		currentRateText.text = "CRR: " + string.Format ("{0:0.00}", MatchSim.Instance.getRunRate ());
		float required = MatchSim.Instance.getRequiredRunRate ();
		// A negative required rate hides its line, though the line's text is still written.
		requiredRateText.gameObject.SetActive (required >= 0);
		requiredRateText.text = "RRR: " + string.Format ("{0:0.00}", required);
	}
}
