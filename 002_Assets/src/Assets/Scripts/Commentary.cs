/*
 * Holds four pools of event text, for coin gains, coin losses, skill gains and skill losses. They
 * sit in a plain class that SummerActivityManager creates in Awake and exposes as its commentary
 * field. ActivityEvent, declared alongside, is a component whose Start and Update do nothing.
 */
using UnityEngine;

/// <summary>
/// Adding this component changes nothing beyond its presence on the GameObject, since both
/// callbacks are empty.
/// </summary>
public class ActivityEvent : MonoBehaviour
{
	void Start ()
    {
    }
	
	void Update ()
    {
	
	}
}

/// <summary>
/// Not a MonoBehaviour, so it is built with new rather than added to a GameObject. Each instance
/// gets its own four arrays from the field initialisers.
/// </summary>
public class Commentary
{
    /// <summary>
    /// Seven entries, indices 0 to 6. The coin amount in each sentence is text only, and nothing in
    /// this class parses it.
    /// </summary>
    public string[] coin_gain_commentary = new string[]
    {
        "Won the lottery! Then lost the ticket.. Mom consoles you. Collect 5 coin.",
        "Found a rather empty wallet in the street. Still, gain 5 coin.",
        "Stopped a dog that was running away. Happy owner rewards you with 8 coins.",
        "Found gold on the beach! A gold tooth that is. Collect 8 coins. ",
        "Sat still for one & half hours. Won second prize in the ‘Sitting Still’ contest. Collect 8 coins.",
        "You have won third-place in a beauty contest. Collect 12 coins.",
        "Sold an autographed cricket bat. Collect 15 coins."
    };
    /// <summary>
    /// Seven entries, indices 0 to 6, each naming a coin cost as text.
    /// </summary>
    public string[] coin_loss_commentary = new string[]
    {
        "Lost a bet on what came first, the chicken or the egg? Lose 2 coins.",
        "Bet your friend that unicorns are real. You lost. Hand over 3 coins.",
        "Bought a bag of magic beans with the words ‘CricketMust+’.  Spent 4 coins.",
        "Pay school fees. Spend 4 coins.",
        "Bought a ‘Realistic Ocean Sounds’ device. Opened the box to find a seashell. Spent 4 coins.",
        "Went to ‘The Greatest Bat Ever!’ exhibition. It was a full of ugly flying stuffed mammals. Cost of entry 4 coins.",
        "Excitedly bought a fossilized dinosaur bone. Turned out to be a 12 year old chicken drumstick. Cost 3 coins."
    };
    /// <summary>
    /// Four entries, indices 0 to 3. The trailing comma after the last one adds no element.
    /// </summary>
    public string[] skill_gain_commentary = new string[]
    {
        "Had an epiphany about what cricket really is while visiting an insect exhibit at the museum. Gain 1 sp",
        "After have recurring dreams about running down an endless cricket pitch, you feel more at ease while on the color. Gain 2 sp",
        "Helped some neighborhood kids learn some proper cricketing techniques. Gain 1 sp",
        "Found an old Sega console with Brian Lara Cricket at an old thrift store. Oh happy days. Gain 2 sp",

    };
    /// <summary>
    /// Thirteen entries, indices 0 to 12, the largest of the four pools.
    /// </summary>
    public string[] skill_loss_commentary = new string[]
    {
        "Sprained your wrist trying to squat a mosquito. Lose 2 Skill points.",
        "Twisted your ankle while trying to run away from a make believe tea party. Lose 3 SP",
        "Pulled a muscle in your arm while trying to pull out your lucky charm from a storm drain. Lose 2 SP",
        "Pulled a muscle in your back while doing situps. Lose 1 SP",
        "Fractured your jaw trying to chew some ‘CricketMust+’ chewing gum. Lose 1 SP",
        "Fractured your fingers teaching your little cousin on how to use chopsticks. Lose 1 SP",
        "Severe head wound from accidentally falling off a trampoline. Lose 1 SP",
        "Ruptured your appendix during a terrifying roller coaster ride. Lose 1 SP",
        "Broke a tooth by walking into a pillar while looking at a pretty girl on the street. Lose 1 SP",
        "Got a black eye trying to catch a grape. Lose 1 SP",
        "Burned your eyebrows trying to light a birthday candle. Lose 1 SP",
        "Broke a nail trying to finger tap dance.Lose 1 SP",
        "Chipped your front tooth during a bottled water chugging contest.Lose 1 SP"
        
    };
}
