/*
 * Builds the catalogue of shop items once at start-up and serves it to the rest of the game
 * through a single static instance. Awake publishes the instance. Start creates an empty list per
 * item type in itemTable and then calls generateItemsV2, which turns each inspector definition
 * into one WorldCupItems per image, prices it, and then splices the hand-made premium items into
 * the same lists. Query only after Start has run, because until then itemTable has no keys and
 * every lookup throws. getShopItems hands out the live dictionary, so any change a caller makes is
 * seen by every later query.
 */
using UnityEngine;
using System.Collections;
using GAF.Core;
using SolredexInteractive;
using System.Collections.Generic;

public class ShopDesigner : MonoBehaviour {

    /// <summary>
    /// Set in Awake and not cleared in this class, so it refers to whichever ShopDesigner woke
    /// last; getInstance returns null until one has woken.
    /// </summary>
    static ShopDesigner instance;

    public static ShopDesigner getInstance()
    {
        return instance;
    }

    /// <summary>
    /// The per-type id ranges handed out below, 1000 for BAT up to 6000 for SUNGLASS, are keyed on
    /// these members.
    /// </summary>
    public enum ShopItemType
    {
        BAT=0,
        HELMET=1,
        BALL=2,
        CAP=3,
        SHOE=4,
        SUNGLASS=5
    }

    /// <summary>
    /// Inspector-assigned definition arrays, one per source group; each entry becomes several shop
    /// items, one per sprite in its itemImages.
    /// </summary>
    public ItemDesigner[] batItemDefs;
    public ItemDesigner[] helemetItemDefs;
    public ItemDesigner[] ballItemDefs;
    /// <summary>
    /// Items built from this array are given itemType CAP, but they are numbered and filed under
    /// each definition's own itemType.
    /// </summary>
    public ItemDesigner[] glovesItemDefs;
    public ItemDesigner[] shoeItemDefs;
    public ItemDesigner[] sunglassItemDefs;

    /// <summary>
    /// Read by generateItems, which builds from this one array instead of from the per-type arrays
    /// above.
    /// </summary>
    public ItemDesigner[] designerItems;
    /// <summary>
    /// Ready-made items that are not expanded; generateItemsV2 reprices them and splices them into
    /// itemTable among the generated ones.
    /// </summary>
    public WorldCupItems[] premiumItems;

    /// <summary>
    /// The lists are untyped, so every reader casts entries back to WorldCupItems; keys are added
    /// in Start.
    /// </summary>
    Dictionary<ShopItemType,ArrayList> itemTable = new Dictionary<ShopItemType, ArrayList>();
    Dictionary<ShopItemType, ArrayList> premiumItemTable = new Dictionary<ShopItemType, ArrayList>();

    /// <summary>
    /// Becomes each generated item's matchCount; premium items get specialItemMatchCount in
    /// generateItemsV2 instead.
    /// </summary>
    public int normalItemMatchCount = 3;
    public int specialItemMatchCount = 5;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

	void Start ()
    {
        // Every key must exist before generateItemsV2 runs, since it appends through
        // itemTable[type] and a missing key throws.
        itemTable.Add(ShopItemType.BAT, new ArrayList());
        itemTable.Add(ShopItemType.HELMET, new ArrayList());
        itemTable.Add(ShopItemType.BALL, new ArrayList());
        itemTable.Add(ShopItemType.CAP, new ArrayList());
        itemTable.Add(ShopItemType.SHOE, new ArrayList());
        itemTable.Add(ShopItemType.SUNGLASS, new ArrayList());

        premiumItemTable.Add(ShopItemType.BAT, new ArrayList());
        premiumItemTable.Add(ShopItemType.HELMET, new ArrayList());
        premiumItemTable.Add(ShopItemType.BALL, new ArrayList());
        premiumItemTable.Add(ShopItemType.CAP, new ArrayList());
        premiumItemTable.Add(ShopItemType.SHOE, new ArrayList());
        premiumItemTable.Add(ShopItemType.SUNGLASS, new ArrayList());
    
        // Lists are not cleared before generation, so a second call would append a second full
        // set.
        generateItemsV2();
	}

    /// <summary>
    /// Scans the type's list in order for a matching itemId and returns that entry's overlay
    /// sprite, or null when none matches. Premium items spliced into the list are found too.
    /// </summary>
    public Sprite getItemImageById( ShopItemType itemType, int itemId)
    {
        ArrayList items = itemTable[itemType];
        Sprite sprite = null;
        for (int i = 0; i < items.Count; i++)
        {
            if (((WorldCupItems)items[i]).itemId == itemId)
            {
                sprite = ((WorldCupItems)items[i]).overlay;
                break;
            }
        }
        return sprite;
    }

    /// <summary>
    /// Filters a type's items by the player's playingRole. Role 0 keeps items boosting power,
    /// contact, catch or throw, role 1 keeps accuracy, swing, catch or throw, role 2 keeps
    /// everything, and any other role yields an empty list. For example, an item with only
    /// fieldingThrow 10 passes for all three roles, while one with only power passes for roles 0
    /// and 2.
    /// </summary>
    public ArrayList getIdsOfItemOfType(ShopItemType itemType)
    {
        ArrayList itemIds = new ArrayList();
        ArrayList items= itemTable[itemType];
        for (int i = 0; i < items.Count; i++)
        {
            WorldCupItems item = (WorldCupItems)items[i];
			if(DataManager.instance.playerCareer.playingRole == 0)
			{
				if(item.power > 0 || item.contact >0 || item.fieldingCatch > 0 || item.fieldingThrow >0)
				{
					itemIds.Add(item.itemId);
				}
			}
			else if(DataManager.instance.playerCareer.playingRole == 1)
			{
				if(item.accuracy > 0 || item.swing >0 || item.fieldingCatch > 0 || item.fieldingThrow >0)
				{
					itemIds.Add(item.itemId);
				}
			}
			else if( DataManager.instance.playerCareer.playingRole == 2)
			{
				itemIds.Add(item.itemId);
			}
        }
        // Ids come back as boxed ints in display order.
        return itemIds;
    }

    /// <summary>
    /// For each definition, image i yields one item whose name and sprite come from index i and
    /// whose single boosted attribute is chosen by i, so subItemNames needs at least as many
    /// entries as itemImages. Once all six groups are built, premium items are interleaved into the
    /// lists.
    /// </summary>
    public void generateItemsV2()
    {
        // Each type hands out ids from its own starting value, one per item; e.g. two bat
        // definitions with six images each get ids 1000 to 1011 in definition order. Premium items
        // keep whatever itemId they already carry.
        Dictionary<ShopItemType, int> globalIdCounter = new Dictionary<ShopItemType, int>();
		globalIdCounter.Add(ShopItemType.BAT,1000);
		globalIdCounter.Add(ShopItemType.HELMET,2000);
		globalIdCounter.Add(ShopItemType.BALL,3000);
		globalIdCounter.Add(ShopItemType.CAP,4000);
		globalIdCounter.Add(ShopItemType.SHOE,5000);
		globalIdCounter.Add(ShopItemType.SUNGLASS,6000);

        foreach (ItemDesigner item in batItemDefs)
		{
			for(int i =0;i<item.itemImages.Length;i++)
			{
				WorldCupItems newItem = new WorldCupItems(item);
                newItem.itemType = ShopItemType.BAT;
				newItem.itemName = item.subItemNames[i];
				newItem.attrIncrease = item.attrIncrease;
				newItem.overlay = item.itemImages[i];
				// The counter and, below, the list are chosen by the definition's itemType rather
				// than by the type set on newItem.
				newItem.itemId = globalIdCounter[item.itemType]++;

                // Index selects the boosted attribute: 0 power, 1 contact, 2 accuracy, 3 swing, 4
                // catch, 5 throw. An image at index 6 or above gets no boost, so its enhancement
                // total is zero and only card-effect extras can give it a price.
                switch(i)
				{
				case 0:
					newItem.power = item.attrIncrease;
                    newItem.attributeName = "Power";
                    break;
				case 1:
					newItem.contact = item.attrIncrease;
                    newItem.attributeName = "Contact";
                    break;
				case 2:
					newItem.accuracy = item.attrIncrease;
                    newItem.attributeName = "Accuracy";
                    break;
				case 3:
					newItem.swing = item.attrIncrease;
                    newItem.attributeName = "Swing";
                    break;
				case 4:
					newItem.fieldingCatch = item.attrIncrease;
                    newItem.attributeName = "Catch";
                    break;
				case 5:
					newItem.fieldingThrow = item.attrIncrease;
                    newItem.attributeName = "Throw";
                    break;
				}
                // Priced after the switch because CalculatePriceOfItem sums the attribute fields
                // just set; e.g. attrIncrease 20 gives a total of 20 and a base cost of 20 * 4 =
                // 80 before extras.
                newItem.cost = CalculatePriceOfItem(newItem);
				newItem.matchCount = normalItemMatchCount;

                itemTable[item.itemType].Add(newItem);
            }
		}

        foreach (ItemDesigner item in helemetItemDefs)
        {
            for (int i = 0; i < item.itemImages.Length; i++)
            {
                WorldCupItems newItem = new WorldCupItems(item);
                newItem.itemType = ShopItemType.HELMET;
                newItem.itemName = item.subItemNames[i];
                newItem.attrIncrease = item.attrIncrease;
                newItem.overlay = item.itemImages[i];
                newItem.itemId = globalIdCounter[item.itemType]++;

                switch (i)
                {
                case 0:
                    newItem.power = item.attrIncrease;
                    newItem.attributeName = "Power";
                    break;
                case 1:
                    newItem.contact = item.attrIncrease;
                    newItem.attributeName = "Contact";
                    break;
                case 2:
                    newItem.accuracy = item.attrIncrease;
                    newItem.attributeName = "Accuracy";
                    break;
                case 3:
                    newItem.swing = item.attrIncrease;
                    newItem.attributeName = "Swing";
                    break;
                case 4:
                    newItem.fieldingCatch = item.attrIncrease;
                    newItem.attributeName = "Catch";
                    break;
                case 5:
                    newItem.fieldingThrow = item.attrIncrease;
                    newItem.attributeName = "Throw";
                    break;
                }                
                newItem.cost = CalculatePriceOfItem(newItem);
                newItem.matchCount = normalItemMatchCount;

                itemTable[item.itemType].Add(newItem);
            }
        }

        foreach (ItemDesigner item in ballItemDefs)
        {
            for (int i = 0; i < item.itemImages.Length; i++)
            {
                WorldCupItems newItem = new WorldCupItems(item);
                newItem.itemType = ShopItemType.BALL;
                newItem.itemName = item.subItemNames[i];
                newItem.attrIncrease = item.attrIncrease;
                newItem.overlay = item.itemImages[i];
                newItem.itemId = globalIdCounter[item.itemType]++;

                switch (i)
                {
                case 0:
                    newItem.power = item.attrIncrease;
                    newItem.attributeName = "Power";
                    break;
                case 1:
                    newItem.contact = item.attrIncrease;
                    newItem.attributeName = "Contact";
                    break;
                case 2:
                    newItem.accuracy = item.attrIncrease;
                    newItem.attributeName = "Accuracy";
                    break;
                case 3:
                    newItem.swing = item.attrIncrease;
                    newItem.attributeName = "Swing";
                    break;
                case 4:
                    newItem.fieldingCatch = item.attrIncrease;
                    newItem.attributeName = "Catch";
                    break;
                case 5:
                    newItem.fieldingThrow = item.attrIncrease;
                    newItem.attributeName = "Throw";
                    break;
                }
                newItem.cost = CalculatePriceOfItem(newItem);
                newItem.matchCount = normalItemMatchCount;

                itemTable[item.itemType].Add(newItem);
            }
        }

        foreach (ItemDesigner item in glovesItemDefs)
        {
            for (int i = 0; i < item.itemImages.Length; i++)
            {
                WorldCupItems newItem = new WorldCupItems(item);
                newItem.itemType = ShopItemType.CAP;
                newItem.itemName = item.subItemNames[i];
                newItem.attrIncrease = item.attrIncrease;
                newItem.overlay = item.itemImages[i];
                newItem.itemId = globalIdCounter[item.itemType]++;

                // Only two attributes apply to this group: index 0 catch and index 1 throw. Images
                // from index 2 on get no boost.
                switch (i)
                {
                    case 0:
                        newItem.fieldingCatch = item.attrIncrease;
                        newItem.attributeName = "Catch";
                        break;
                    case 1:
                        newItem.fieldingThrow = item.attrIncrease;
                        newItem.attributeName = "Throw";
                        break;
                }
                newItem.cost = CalculatePriceOfItem(newItem);
                newItem.matchCount = normalItemMatchCount;

                itemTable[item.itemType].Add(newItem);
            }
        }

        foreach (ItemDesigner item in shoeItemDefs)
        {
            for (int i = 0; i < item.itemImages.Length; i++)
            {
                WorldCupItems newItem = new WorldCupItems(item);
                newItem.itemType = ShopItemType.SHOE;
                newItem.itemName = item.subItemNames[i];
                newItem.attrIncrease = item.attrIncrease;
                newItem.overlay = item.itemImages[i];
                newItem.itemId = globalIdCounter[item.itemType]++;

                switch (i)
                {
                case 0:
                    newItem.power = item.attrIncrease;
                    newItem.attributeName = "Power";
                    break;
                case 1:
                    newItem.contact = item.attrIncrease;
                    newItem.attributeName = "Contact";
                    break;
                case 2:
                    newItem.accuracy = item.attrIncrease;
                    newItem.attributeName = "Accuracy";
                    break;
                case 3:
                    newItem.swing = item.attrIncrease;
                    newItem.attributeName = "Swing";
                    break;
                case 4:
                    newItem.fieldingCatch = item.attrIncrease;
                    newItem.attributeName = "Catch";
                    break;
                case 5:
                    newItem.fieldingThrow = item.attrIncrease;
                    newItem.attributeName = "Throw";
                    break;
                }
                newItem.cost = CalculatePriceOfItem(newItem);
                newItem.matchCount = normalItemMatchCount;

                itemTable[item.itemType].Add(newItem);
            }
        }

        foreach (ItemDesigner item in sunglassItemDefs)
        {
            for (int i = 0; i < item.itemImages.Length; i++)
            {
                WorldCupItems newItem = new WorldCupItems(item);
                newItem.itemType = ShopItemType.SUNGLASS;
                newItem.itemName = item.subItemNames[i];
                newItem.attrIncrease = item.attrIncrease;
                newItem.overlay = item.itemImages[i];
                newItem.itemId = globalIdCounter[item.itemType]++;

                // As with the gloves group, only indices 0 and 1 map to catch and throw.
                switch (i)
                {
                    case 0:
                        newItem.fieldingCatch = item.attrIncrease;
                        newItem.attributeName = "Catch";
                        break;
                    case 1:
                        newItem.fieldingThrow = item.attrIncrease;
                        newItem.attributeName = "Throw";
                        break;
                }
                newItem.cost = CalculatePriceOfItem(newItem);
                newItem.matchCount = normalItemMatchCount;

                itemTable[item.itemType].Add(newItem);
            }
        }
        
        // Counts premium items already placed per type, so each type's insertion points advance
        // independently.
        Dictionary<ShopItemType, int> alreadyInsertedValues = new Dictionary<ShopItemType, int>();
        alreadyInsertedValues.Add(ShopItemType.BAT, 0);
        alreadyInsertedValues.Add(ShopItemType.HELMET, 0);
        alreadyInsertedValues.Add(ShopItemType.BALL, 0);
        alreadyInsertedValues.Add(ShopItemType.CAP, 0);
        alreadyInsertedValues.Add(ShopItemType.SHOE, 0);
        alreadyInsertedValues.Add(ShopItemType.SUNGLASS, 0);
        for (int i=0;i<premiumItems.Length;i++)
        {
            // Premium items are repriced from their own attribute fields and given the longer
            // specialItemMatchCount, overwriting whatever cost and matchCount they held.
            premiumItems[i].cost = CalculatePriceOfItem(premiumItems[i]);
            premiumItems[i].matchCount = specialItemMatchCount;
            int alreadyInserted = alreadyInsertedValues[premiumItems[i].itemType];
            // The k-th premium item of a type (k from 0) goes to index (k+1)*6-1, which is 5, 11,
            // 17 and so on. Each insert shifts later entries, so every sixth slot holds a premium
            // item with five generated items between. For example, with 12 bats the first premium
            // goes to index 5, the second to 11, and the list ends with 14 entries.
            int nextIndex = ((alreadyInserted + 1) * 6) - 1;

            // When the list is too short for that slot, the item is appended instead, so surplus
            // premium items collect at the end in premiumItems order.
            if (nextIndex<itemTable[premiumItems[i].itemType].Count)
            {
                itemTable[premiumItems[i].itemType].Insert(nextIndex, premiumItems[i]);
            }
            else
            {
                itemTable[premiumItems[i].itemType].Add(premiumItems[i]);
            }
            alreadyInsertedValues[premiumItems[i].itemType]++;
        }

    }

    /// <summary>
    /// Charges 4 per point plus a surcharge of attrIncrease percent of that base, truncated; e.g.
    /// 10 gives 40 + (int)(40 * 0.10) = 44, and 50 gives 200 + 100 = 300.
    /// </summary>
    private int calculatePriceOfItem(int attrIncrease)
    {
        int cost = attrIncrease * 4;
        cost = cost + (int)(cost * ((float)attrIncrease / 100f));
        return cost;
    }

    /// <summary>
    /// Prices an item from the sum of its six attribute fields, then applies the hybrid multiplier
    /// before adding the flat extras, so the extras are not scaled. Worked example: total 40,
    /// hybrid, two card effects: 40 * 6 = 240, times 1.5 = 360, plus 40 for the cards, plus 20 for
    /// a total above 30, returns 420.
    /// </summary>
    private float CalculatePriceOfItem(WorldCupItems item)
    {
        float cost =0;
        // The per-point rate switches at 25 and 50 while the flat extras switch above 30 and 60;
        // e.g. a total of 26 costs 26 * 6 = 156 with no flat extra.
        int totalEnhancenebts = item.contact + item.power + item.accuracy + item.swing + item.fieldingCatch + item.fieldingThrow;

        //total enhancements less than 25
        if (totalEnhancenebts< 25)
            cost = totalEnhancenebts * 4;
        else if (totalEnhancenebts<50)
            cost = totalEnhancenebts * 6;
        else cost = totalEnhancenebts * 8;

        //extra cost if Hybrid item
        if(item.hybridItem)
        {
            cost *= 1.5f;
        }

        //extra cost if special card associated
        if(item.itemCardEffects!=null)
        {
            // Each card effect adds 20, and exactly three effects add a further 30, so three
            // effects add 90 in all; a null array adds nothing.
            cost += 20 * item.itemCardEffects.Length;
            if (item.itemCardEffects.Length == 3)
                cost += 30;
        }

        //extra cost for premium enhancenement levels
        if (totalEnhancenebts > 60)
            cost += 40;
        else if (totalEnhancenebts > 30)
            cost += 20;
        // Truncated to a whole number although the return type is float; ItemBought later casts
        // cost to int for the deduction.
        return (int)cost;
    }

	/// <summary>
	/// Returns the live table, not a copy. Each list holds generated and premium items interleaved
	/// in display order.
	/// </summary>
	public Dictionary<ShopItemType,ArrayList> getShopItems()
    {
        return itemTable;
    }

	/// <summary>
	/// Builds from designerItems with the same id numbering and attribute switch as
	/// generateItemsV2. It sets no itemType, cost or matchCount on the generated items, and it
	/// places premium items without repricing them.
	/// </summary>
	public void generateItems()
	{
        Dictionary<ShopItemType, int> globalIdCounter = new Dictionary<ShopItemType, int>();
        globalIdCounter.Add(ShopItemType.BAT, 1000);
        globalIdCounter.Add(ShopItemType.HELMET, 2000);
        globalIdCounter.Add(ShopItemType.BALL, 3000);
        globalIdCounter.Add(ShopItemType.CAP, 4000);
        globalIdCounter.Add(ShopItemType.SHOE, 5000);
        globalIdCounter.Add(ShopItemType.SUNGLASS, 6000);

        foreach (ItemDesigner item in designerItems)
		{
			for(int i =0;i<item.itemImages.Length;i++)
			{
				WorldCupItems newItem = new WorldCupItems(item);
				newItem.itemName = item.subItemNames[i];
				newItem.attrIncrease = item.attrIncrease;
				newItem.overlay = item.itemImages[i];
                newItem.itemId = globalIdCounter[item.itemType]++;

                switch (i)
				{
				case 0:
					newItem.power = item.attrIncrease;
                        newItem.attributeName = "Power";
                        break;
				case 1:
					newItem.contact = item.attrIncrease;
                        newItem.attributeName = "Contact";
                        break;
				case 2:
					newItem.accuracy = item.attrIncrease;
                        newItem.attributeName = "Accuracy";
                        break;
				case 3:
					newItem.swing = item.attrIncrease;
                        newItem.attributeName = "Swing";
                        break;
				case 4:
					newItem.fieldingCatch = item.attrIncrease;
                        newItem.attributeName = "Catch";
                        break;
				case 5:
					newItem.fieldingThrow = item.attrIncrease;
                        newItem.attributeName = "Throw";
                        break;
				}
				
				// Filed under the definition's itemType, as in generateItemsV2.
				itemTable[item.itemType].Add(newItem);
            }
		}

        Dictionary<ShopItemType, int> alreadyInsertedValues = new Dictionary<ShopItemType, int>();
        alreadyInsertedValues.Add(ShopItemType.BAT, 0);
        alreadyInsertedValues.Add(ShopItemType.HELMET, 0);
        alreadyInsertedValues.Add(ShopItemType.BALL, 0);
        alreadyInsertedValues.Add(ShopItemType.CAP, 0);
        alreadyInsertedValues.Add(ShopItemType.SHOE, 0);
        alreadyInsertedValues.Add(ShopItemType.SUNGLASS, 0);
        for (int i=0;i<premiumItems.Length;i++)
        {
            int alreadyInserted = alreadyInsertedValues[premiumItems[i].itemType];
            Debug.Log("Already inserted : " + alreadyInserted);
            // Same placement rule as generateItemsV2: index 5, 11, 17 per type, appending when the
            // list is shorter.
            int nextIndex = ((alreadyInserted + 1) * 6) - 1;
            Debug.Log("Next Index : " + nextIndex);
            if (nextIndex<itemTable[premiumItems[i].itemType].Count)
            {
                itemTable[premiumItems[i].itemType].Insert(nextIndex, premiumItems[i]);
            }
            else
            {
                itemTable[premiumItems[i].itemType].Add(premiumItems[i]);
            }
            alreadyInsertedValues[premiumItems[i].itemType]++;
        }

    }
}
