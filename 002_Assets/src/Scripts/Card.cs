/*
 * Shop button behaviour: buy charges the player for one match card when activeCard is NONE,
 * otherwise for one active card.
 */
using UnityEngine;

public class Card : MonoBehaviour {

	public Cards.ActiveCards activeCard;
	public Cards.MatchCards matchCard;

	// Use this for initialization
	void Start () {
	
	}

	public void buy(){
		if (activeCard.Equals (Cards.ActiveCards.NONE)) {
			DataManager.instance.inventory.cards.buyMatchCard (matchCard);
		} else {
			DataManager.instance.inventory.cards.buyActiveCard (activeCard);
		}
	}
}
