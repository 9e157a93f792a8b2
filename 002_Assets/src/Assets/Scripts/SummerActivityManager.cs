/*
 * Builds the fixed catalogue of twelve summer activities and a Commentary instance once, and
 * exposes both through a static instance that survives scene loads. Awake fills activity_list slot
 * by slot and then creates the commentary, so both are ready before Start runs on other objects in
 * the scene. Button labels, the description popup and the end-of-summer report all look entries up
 * by array index.
 */
using UnityEngine;

/// <summary>
/// Plain data record for one activity. activity_id is one-based, while its slot in activity_list is
/// zero-based.
/// </summary>
public class SummerActivity
{
    public int activity_id;
    public string activity_name;
    public string activity_description;
}

public class SummerActivityManager : MonoBehaviour
{
    /// <summary>
    /// Filled in Awake with exactly 12 entries. Slot i holds the activity whose activity_id is i +
    /// 1, so code that indexes this array directly passes a slot number, not an activity_id.
    /// </summary>
    public SummerActivity[] activity_list;
    /// <summary>
    /// Created in Awake and not replaced anywhere in this class; it carries only display sentences.
    /// </summary>
    public Commentary commentary;

    /// <summary>
    /// Set unconditionally in Awake, so if a second manager wakes after a scene load, it replaces
    /// the first as the shared instance.
    /// </summary>
    public static SummerActivityManager instance;

    void Awake()
    {
        instance = this;
        PopulateSummerActivity();
        // A fresh Commentary on each Awake, with its own copies of the sentence arrays.
        commentary = new Commentary();
        DontDestroyOnLoad(this);    // don't destroy this object when transitioning scene
    }

    void Start ()
    {
        
    }
	
	void Update ()
    {
	
	}

    
    void PopulateSummerActivity()
    {
        // Each populate call below writes one fixed slot, so removing a call leaves that slot
        // null, and a later lookup of its name throws NullReferenceException.
        activity_list = new SummerActivity[12];

        PopulateActivityOne();
        PopulateActivityTwo();
        PopulateActivityThree();
        PopulateActivityFour();
        PopulateActivityFive();
        PopulateActivitySix();
        PopulateActivitySeven();
        PopulateActivityEight();
        PopulateActivityNine();
        PopulateActivityTen();
        PopulateActivityEleven();
        PopulateActivityTwelve();
            
    }

    /// <summary>
    /// Each PopulateActivity method builds one entry and stores it at index activity_id - 1; this
    /// one puts id 1 in slot 0.
    /// </summary>
    void PopulateActivityOne()
    {
        SummerActivity x = new SummerActivity();
        x.activity_id = 1;
        x.activity_name = "Family Vacation";
        x.activity_description = "Spend the summer vacationing with your family. Always a good time - except for those times when its not good.";

        // An index of 0 returns this entry, even though its activity_id is 1.
        activity_list[0] = x;
    }

    void PopulateActivityTwo()
    {
        SummerActivity x = new SummerActivity();
        x.activity_id = 2;
        x.activity_name = "Beach Cricket";
        x.activity_description = "Spend the summer playing beach cricket with a local team. Hot sand, cool drinks and a lot of fun. Also blisters, heat stroke and the occasional pulling down of trunks. ";
        activity_list[1] = x;
    }

    void PopulateActivityThree()
    {
        SummerActivity x = new SummerActivity();
        x.activity_id = 3;
        x.activity_name = "Indoor Football";
        x.activity_description = "Spend the summer playing in a indoor football league with your friends. Should be exciting and if you play well enough could end up winning the summer tournament.";
        activity_list[2] = x;
    }

    void PopulateActivityFour()
    {
        SummerActivity x = new SummerActivity();
        x.activity_id = 4;
        x.activity_name = "Fitness training";
        x.activity_description = "Spend the summer in the gym. Working your muscles till they can’t hold up a straw - but, you should come out feeling stronger than ever before. Unless you get injured..";
        activity_list[3] = x;
    }

    void PopulateActivityFive()
    {
        SummerActivity x = new SummerActivity();
        x.activity_id = 5;
        x.activity_name = "Learn to Farm";
        x.activity_description = "Spend the summer on a farm learning how the food you eat is grown. Learn to use an outhouse and milk cows with your own hands.";
        activity_list[4] = x;
    }

    void PopulateActivitySix()
    {
        SummerActivity x = new SummerActivity();
        x.activity_id = 6;
        x.activity_name = "Mountain Climbing";
        x.activity_description = "Spend the summer with your friends trying to climb mountains and mole hills. Try something new and challenge yourself.";
        activity_list[5] = x;
    }

    void PopulateActivitySeven()
    {
        SummerActivity x = new SummerActivity();
        x.activity_id = 7;
        x.activity_name = "Marathon Training";
        x.activity_description = "Spend the summer training for the annual marathon. Will serve you well when motorised transport goes out of fashion.";
        activity_list[6] = x;
    }

    void PopulateActivityEight()
    {
        SummerActivity x = new SummerActivity();
        x.activity_id = 8;
        x.activity_name = "Community Service";
        x.activity_description = "Spend the summer attending helping out your neighbourhood community center. Interact with people in need and enhance your spirit with the selfless good that you do. ";
        activity_list[7] = x;
    }

    void PopulateActivityNine()
    {
        SummerActivity x = new SummerActivity();
        x.activity_id = 9;
        x.activity_name = "Camping with friends";
        x.activity_description = "Spend the summer out camping with your friends in the wilderness. Learn some survival skills and grow a weak mustache in the process. ";
        activity_list[8] = x;
    }

    void PopulateActivityTen()
    {
        SummerActivity x = new SummerActivity();
        x.activity_id = 10;
        x.activity_name = "Scuba diving";
        x.activity_description = "Spend the summer attending a scuba training clinic. Get a feel of what its like being a fish (or a turtle).";
        activity_list[9] = x;
    }

    void PopulateActivityEleven()
    {
        SummerActivity x = new SummerActivity();
        x.activity_id = 11;
        x.activity_name = "Ocean cruise";
        x.activity_description = "Spend the summer cruising around the sea with your family on a cruise ship. Enjoy the sea breeze and endless horizons. Maybe get the courage to wear pink afterwards.";
        activity_list[10] = x;
    }

    void PopulateActivityTwelve()
    {
        SummerActivity x = new SummerActivity();
        x.activity_id = 12;
        x.activity_name = "Swimming competition";
        x.activity_description = "Spend the summer in the community swimming pool. Develop those all important shoulder muscles and washboard abs. No one will call you a princess again. ";
        // Last slot, index 11. An array smaller than 12 would make this assignment throw
        // IndexOutOfRangeException.
        activity_list[11] = x;
    }
}
