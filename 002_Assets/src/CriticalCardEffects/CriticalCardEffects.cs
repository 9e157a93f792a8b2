/*
 * Shows a critical-card effect. StartCriticalEffect sets the card image to the sprite for the
 * given active card type, then runs a coroutine that shows the panel after 0.25 s and the card 0.7
 * s after that. A card type without a case keeps whatever sprite was shown before. Nothing here
 * hides the panel or card again.
 */
using UnityEngine;
using System.Collections;

public class CriticalCardEffects : MonoBehaviour {
	public GameObject panel;
	public GameObject card;
	public Sprite contactBoost;
	public Sprite gapFinder;
	public Sprite noBoundaries;
	public Sprite notOut;
	public Sprite perfectAccuracy;
	public Sprite swingBoost;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Total delay before the card appears is 0.95 s, counted in scaled time.
	/// </summary>
	public IEnumerator CriticalCard()
	{
		yield return new WaitForSeconds(0.25f);
		panel.SetActive(true);
		yield return new WaitForSeconds(0.7f);
		card.SetActive(true);
		yield return 0;
	}

	public void StartCriticalEffect(Cards.ActiveCards activeCardType)
	{
		switch(activeCardType)
		{
			case Cards.ActiveCards.CONTACT_BOOST_BATTING:
				card.gameObject.GetComponent<UnityEngine.UI.Image>().sprite =  contactBoost;
				break;
			case Cards.ActiveCards.GAP_FINDER_BATTING:
				card.gameObject.GetComponent<UnityEngine.UI.Image>().sprite =  gapFinder;
				break;
			case Cards.ActiveCards.NO_BOUNDARIES_BOWLING:
				card.gameObject.GetComponent<UnityEngine.UI.Image>().sprite =  noBoundaries;
				break;
			case Cards.ActiveCards.NOTOUT_BATTING:
				card.gameObject.GetComponent<UnityEngine.UI.Image>().sprite =  notOut;
				break;
			case Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING:
				card.gameObject.GetComponent<UnityEngine.UI.Image>().sprite =  perfectAccuracy;
				break;
			case Cards.ActiveCards.SWING_BOOST_BOWLING:
				card.gameObject.GetComponent<UnityEngine.UI.Image>().sprite =  swingBoost;
				break;
		}

		// Runs as a coroutine on this component, so the object must be active for the panel and
		// card to appear.
		StartCoroutine(CriticalCard());
	}
}
