/*
 * Holds the skill bonuses that one shop item grants: batting, bowling and fielding values, plus
 * active-card bonuses kept in separate batting and bowling maps. The constructor zeroes every
 * value and seeds each map with three card keys, so callers can index those keys directly.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class WCShopSkill
{
	//Skills affected by this item
	public float powerSkill;
	public float timingSkill;
	public float accuracySkill;

	//Bowling skill
	public float swingSkill;

	//Fielding skill
	public float catchSkill;
	public float throwSkill;

	//Active card shop skill
	public Dictionary<Cards.ActiveCards,float> activeCardEffectBat=new Dictionary<Cards.ActiveCards, float>();
	public Dictionary<Cards.ActiveCards,float> activeCardEffectBowl=new Dictionary<Cards.ActiveCards, float>();

	public WCShopSkill(){
		powerSkill=0;
		timingSkill=0 ;
		accuracySkill=0;

		swingSkill=0;

		catchSkill=0;
		throwSkill=0;

		// Dictionary.Add throws on a repeated key, so each card is added to each map only once.
		activeCardEffectBat.Add(Cards.ActiveCards.CONTACT_BOOST_BATTING,0);
		activeCardEffectBat.Add(Cards.ActiveCards.GAP_FINDER_BATTING,0);
		activeCardEffectBat.Add(Cards.ActiveCards.NOTOUT_BATTING,0);

		activeCardEffectBowl.Add(Cards.ActiveCards.NO_BOUNDARIES_BOWLING,0);
		activeCardEffectBowl.Add(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING,0);
		activeCardEffectBowl.Add(Cards.ActiveCards.SWING_BOOST_BOWLING,0);
	}

}
