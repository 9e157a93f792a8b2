using UnityEngine;
using UnityEngine.UI;
using System.Collections;

//The fixtures list of the standings screen: one row per PlayerFixtureMatch (week, competition, teams, result).
//type 1 is the player's own fixtures, the one list the game makes.
public class ScrollableList : MonoBehaviour
{
	public GameObject itemPrefab;
	public Transform content;

	public void createFixtures (ArrayList fixtures, int type)
	{
		for (int i = content.childCount - 1; i >= 0; i--)
			Destroy (content.GetChild (i).gameObject);
		Country country = DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId);
		foreach (PlayerFixtureMatch fixture in fixtures) {
			GameObject row = (GameObject)Instantiate (itemPrefab);
			row.transform.SetParent (content, false);
			row.SetActive (true);
			Match m = fixture.match;
			string home = country.getTeam (m.homeTeamId).name, away = country.getTeam (m.awayTeamId).name;
			row.transform.GetChild (0).GetComponent<Text> ().text = "Week " + fixture.week;
			row.transform.GetChild (1).GetComponent<Text> ().text = fixture.competition;
			row.transform.GetChild (2).GetComponent<Text> ().text = home + " vs " + away;
			row.transform.GetChild (3).GetComponent<Text> ().text = m.matchPlayed ? (m.isHomeWinner ? home : away) + " won" : "";
		}
	}
}
