using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//The card shop panel: before the match (cardTracker 1) it lists the match cards of the player's role, in the
//match (cardTracker 2) the active cards; CardCountTextSet shows each card's name and how many the player holds
public class ShopCardScript : MonoBehaviour
{
	public int cardTracker;
	public Text[] nameTexts, countTexts;
	public Text coinText;

	public void CardCountTextSet ()
	{
		Cards cards = DataManager.instance.inventory.cards;
		int role = DataManager.instance.playerCareer.playingRole;
		List<string> names = new List<string> ();
		List<int> counts = new List<int> ();
		if (cardTracker == 1) {
			foreach (Cards.MatchCards c in cards.getMatchCardTypesByRole (role)) {
				names.Add (cards.getMatchCardName (c));
				counts.Add (cards.getMatchCardCount (c));
			}
		} else {
			foreach (Cards.ActiveCards c in cards.getActiveCardTypesByRole (role)) {
				names.Add (cards.getActiveCardName (c));
				counts.Add (cards.getActiveCardCount (c));
			}
		}
		for (int i = 0; i < countTexts.Length; i++) {
			bool used = i < names.Count;
			countTexts [i].gameObject.SetActive (used);
			nameTexts [i].gameObject.SetActive (used);
			if (used) {
				nameTexts [i].text = names [i];
				countTexts [i].text = counts [i].ToString ();
			}
		}
		coinText.text = DataManager.instance.playerCareer.money.ToString ();
	}
}
