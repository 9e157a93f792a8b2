/*
 * Turns the card selected in MatchSim.Instance into gameplay modifiers: a float multiplier for a
 * match card and a yes/no for an active card. Each new instance replaces the static one, so
 * Instance returns the last one constructed.
 */
using UnityEngine;


public class CardEffect : MonoBehaviour
{
    private static CardEffect instance;
    public CardEffect()
    {
        instance = this;
    }
    public static CardEffect Instance
    {
        get { return instance; }
    }

    internal float getMatchCardEffect(Cards.MatchCards cardMatchCard)
    {
        // A card other than the selected one, or a selected card with no case, gives the neutral
        // multiplier 1; selecting CV_BOOST_BATTING gives 1.2.
        if (MatchSim.Instance.cardMatchCard == cardMatchCard)
            switch (cardMatchCard)
            {
                case Cards.MatchCards.CONTACT_BALL_SPEED_BATTING:
                    return 0.9f;
                case Cards.MatchCards.CV_BOOST_BATTING:
                    return 1.2f;
                case Cards.MatchCards.POWER_BOOST_BATTING:
                    return 1.1f;
                case Cards.MatchCards.CV_BOOST_BOWLING:
                    return 1.2f;
                case Cards.MatchCards.GREEN_INCREASE_BOWLING:
                    return 1.1f;
                case Cards.MatchCards.RED_DECREASE_BOWLING:
                    return 0.9f;
                default: return 1;
            }
        return 1;
    }
    internal bool getActiveCardEffect(Cards.ActiveCards cardActiveCard)
    {
        if (MatchSim.Instance.cardActiveCard == cardActiveCard)
        {
            Debug.LogError("Applying active card: " + cardActiveCard);
            return true;
        }
        return false;
    }
}
