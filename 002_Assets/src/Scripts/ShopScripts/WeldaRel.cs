/*
 * Tracks the player's shop inventory and loadout: boughtItemTable maps an item id to the matches
 * it can still be used for, and equippedItemTable maps each of six slot types to an item id or -1
 * for an empty slot. Buying, gifting and the starter packs add match counts, while
 * ConsumeItemForSingleMatch spends one match per equipped item and frees slots that reach zero.
 * calculateSkillWeldaRel sums the equipped items' stats from ShopDesigner into playerSkillWC,
 * which the getters read. Equip, unequip and consume changes therefore show in the getters only
 * after it runs. Gifts take two steps: giftTemporaryItems picks a pending item, and ConfirmGifting
 * grants it and saves through DataManager.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[Serializable]
public class WeldaRel
{
	/// <summary>
	/// Item id to remaining matches; entries are removed when consumption brings their count to 0.
	/// </summary>
	public Dictionary<int, int> boughtItemTable = new Dictionary<int, int> ();
	/// <summary>
	/// Value is the equipped item id or -1 for an empty slot; ConsumeItemForSingleMatch indexes all
	/// six keys directly, so a missing key would throw KeyNotFoundException.
	/// </summary>
	public Dictionary<ShopDesigner.ShopItemType, int> equippedItemTable = new Dictionary<ShopDesigner.ShopItemType, int> ();

	public ArrayList boughtItemList;
	public ArrayList equippedItemList;

	/// <summary>
	/// Name and id of the item picked by giftTemporaryItems, held until ConfirmGifting; normal and
	/// premium gifts keep separate pairs so both can be pending at once.
	/// </summary>
	private string temporaryItemName = string.Empty;
	private string temporaryItemNamePremium = string.Empty;

	public WCShopSkill playerSkillWC;

	/// <summary>
	/// Id 0 means no gift is pending: ConfirmGifting grants nothing for it and resets the id to 0
	/// after granting.
	/// </summary>
	int temporaryId;
	int temporaryIdPremium;

	public WeldaRel ()
	{
		reInit ();
	}

	/// <summary>
	/// Resets the two ArrayLists, empties all six slots and replaces the skill totals;
	/// boughtItemTable is left as it is.
	/// </summary>
	public void reInit() {
		boughtItemList = new ArrayList ();
		equippedItemList = new ArrayList ();
		equippedItemList.Add (-1);
		equippedItemList.Add (-1);
		equippedItemList.Add (-1);
		equippedItemList.Add (-1);
		equippedItemList.Add (-1);
		equippedItemList.Add (-1);

		// Clear has to come first because Dictionary.Add throws on a key that already exists.
		equippedItemTable.Clear ();
		equippedItemTable.Add (ShopDesigner.ShopItemType.BAT, -1);
		equippedItemTable.Add (ShopDesigner.ShopItemType.HELMET, -1);
		equippedItemTable.Add (ShopDesigner.ShopItemType.BALL, -1);
		equippedItemTable.Add (ShopDesigner.ShopItemType.CAP, -1);
		equippedItemTable.Add (ShopDesigner.ShopItemType.SHOE, -1);
		equippedItemTable.Add (ShopDesigner.ShopItemType.SUNGLASS, -1);

		playerSkillWC = new WCShopSkill ();
	}

	/// <summary>
	/// Same slot and skill reset as reInit, but it keeps boughtItemTable and both ArrayLists.
	/// </summary>
	public void reinitAfterNewGame(){
		equippedItemTable.Clear ();

		equippedItemTable.Add (ShopDesigner.ShopItemType.BAT, -1);
		equippedItemTable.Add (ShopDesigner.ShopItemType.HELMET, -1);
		equippedItemTable.Add (ShopDesigner.ShopItemType.BALL, -1);
		equippedItemTable.Add (ShopDesigner.ShopItemType.CAP, -1);
		equippedItemTable.Add (ShopDesigner.ShopItemType.SHOE, -1);
		equippedItemTable.Add (ShopDesigner.ShopItemType.SUNGLASS, -1);

		playerSkillWC = new WCShopSkill ();
	}

	/// <summary>
	/// Dictionary.Add throws ArgumentException if itemId is already owned; addItemToBoughtList and
	/// the pack methods merge counts instead.
	/// </summary>
	public void buyItem(int itemId, int matchCount) {
		boughtItemTable.Add (itemId, matchCount);
	}

	/// <summary>
	/// Overwrites whatever held the item's slot; skills stay as they were until
	/// calculateSkillWeldaRel runs.
	/// </summary>
	public void equipItem(WorldCupItems item) {
		equippedItemTable [item.itemType] = item.itemId;
	}

	public float getPowerSkill(){
		return playerSkillWC.powerSkill;
	}

	public float getTimingSkill(){
		return playerSkillWC.timingSkill;
	}

	public float getAccuracySkill(){
		return playerSkillWC.accuracySkill;
	}

	public float getSwingSkill(){
		return playerSkillWC.swingSkill;
	}

	public float getCatchSkill(){
		return playerSkillWC.catchSkill;
	}

	public float getThrowSkill(){
		return playerSkillWC.throwSkill;
	}

	/// <summary>
	/// Returns the live dictionary of the current skill object, so edits by a caller stick until
	/// the next calculateSkillWeldaRel replaces it.
	/// </summary>
	public Dictionary<Cards.ActiveCards, float> getActiveCardEffectsBat(){
		return playerSkillWC.activeCardEffectBat;
	}
	
	public Dictionary<Cards.ActiveCards, float> getActiveCardEffectsBowl(){
		return playerSkillWC.activeCardEffectBowl;
	}

	/// <summary>
	/// Spends one match of each equipped item, slot by slot. Example: a bat equipped with 2 matches
	/// left drops to 1 after the first call; after the second it reaches 0, the BAT slot goes back
	/// to -1 and its id leaves boughtItemTable. An equipped id that is absent from boughtItemTable
	/// throws KeyNotFoundException.
	/// </summary>
	public void ConsumeItemForSingleMatch(){
		if(equippedItemTable[ShopDesigner.ShopItemType.BAT] != -1){
			int itemId = equippedItemTable[ShopDesigner.ShopItemType.BAT];
			boughtItemTable[itemId] -=1;
			if (boughtItemTable[itemId] == 0) {
				equippedItemTable[ShopDesigner.ShopItemType.BAT] = -1;
				boughtItemTable.Remove (itemId);
			}
		}

		if(equippedItemTable[ShopDesigner.ShopItemType.BALL] != -1){
			int itemId = equippedItemTable[ShopDesigner.ShopItemType.BALL];
			boughtItemTable[itemId] -=1;
			if (boughtItemTable[itemId] == 0) {
				equippedItemTable[ShopDesigner.ShopItemType.BALL] = -1;
				boughtItemTable.Remove (itemId);
			}
		}

		if(equippedItemTable[ShopDesigner.ShopItemType.HELMET] != -1){
			int itemId = equippedItemTable[ShopDesigner.ShopItemType.HELMET];
			boughtItemTable[itemId] -=1;
			if (boughtItemTable[itemId] == 0) {
				equippedItemTable[ShopDesigner.ShopItemType.HELMET] = -1;
				boughtItemTable.Remove (itemId);
			}
		}

		if(equippedItemTable[ShopDesigner.ShopItemType.SHOE] != -1){
			int itemId = equippedItemTable[ShopDesigner.ShopItemType.SHOE];
			boughtItemTable[itemId] -=1;
			if (boughtItemTable[itemId] == 0) {
				equippedItemTable[ShopDesigner.ShopItemType.SHOE] = -1;
				boughtItemTable.Remove (itemId);
			}
		}

		if(equippedItemTable[ShopDesigner.ShopItemType.CAP] != -1){
			int itemId = equippedItemTable[ShopDesigner.ShopItemType.CAP];
			boughtItemTable[itemId] -=1;
			if (boughtItemTable[itemId] == 0) {
				equippedItemTable[ShopDesigner.ShopItemType.CAP] = -1;
				boughtItemTable.Remove (itemId);
			}
		}

		if(equippedItemTable[ShopDesigner.ShopItemType.SUNGLASS] != -1){
			int itemId = equippedItemTable[ShopDesigner.ShopItemType.SUNGLASS];
			boughtItemTable[itemId] -=1;
			if (boughtItemTable[itemId] == 0) {
				equippedItemTable[ShopDesigner.ShopItemType.SUNGLASS] = -1;
				boughtItemTable.Remove (itemId);
			}
		}

		// Recalculates so the totals stop counting items that were unequipped above.
		calculateSkillWeldaRel ();
	}

	/// <summary>
	/// Rebuilds the totals from a new WCShopSkill rather than adjusting the old one. For each
	/// non-empty slot it scans that slot type's list in ShopDesigner for the matching itemId and
	/// adds that item's stats; contact feeds timingSkill. Example: a bat with power 3 and a helmet
	/// with power 2 add 5 to powerSkill.
	/// </summary>
	public void calculateSkillWeldaRel(){
		Dictionary<ShopDesigner.ShopItemType, ArrayList> shopItems = ShopDesigner.getInstance ().getShopItems ();
		WCShopSkill skill = new WCShopSkill ();
		foreach (ShopDesigner.ShopItemType key in equippedItemTable.Keys) {
			if(equippedItemTable[key] != -1){
				int itemId = equippedItemTable[key];
				ArrayList items = shopItems[key];
				for (int i = 0; i < items.Count; i++) {
					WorldCupItems item = (WorldCupItems)items[i];
					if(item.itemId == itemId){
						skill.powerSkill += item.power;
						skill.timingSkill += item.contact;
						skill.accuracySkill += item.accuracy;
						skill.swingSkill += item.swing;
						skill.catchSkill += item.fieldingCatch;
						skill.throwSkill += item.fieldingThrow;
						if(item.itemCardEffects != null) {
							for(int j=0; j<item.itemCardEffects.Length; j++){
								if(item.itemCardEffects[j] != null){
									// Effects are added only for card names already present as
									// keys in the new skill's dictionaries; other names are
									// skipped, and one effect can count toward both bat and bowl.
									if(skill.activeCardEffectBat.ContainsKey(item.itemCardEffects[j].activeCardName)){
										skill.activeCardEffectBat[item.itemCardEffects[j].activeCardName]+= item.itemCardEffects[j].activeCardEffect;
									}
									if(skill.activeCardEffectBowl.ContainsKey(item.itemCardEffects[j].activeCardName)){
										skill.activeCardEffectBowl[item.itemCardEffects[j].activeCardName]+= item.itemCardEffects[j].activeCardEffect;
									}
								}
							}
						}
					}
				}
			}
		}
		// Swapped in only when the sum is complete, so the getters never read a half-summed
		// object.
		playerSkillWC = skill;
	}

	/// <summary>
	/// Like equipItem, this leaves skills unchanged until calculateSkillWeldaRel runs.
	/// </summary>
	internal void unequipItem (WorldCupItems displayItem)
	{
		equippedItemTable[displayItem.itemType] = -1;
	}

	/// <summary>
	/// Chooses a random candidate for the player's role and stores it as pending without granting
	/// it. Random.Range with int bounds excludes the upper bound, so index runs from 0 to Count-1.
	/// With no candidates, the indexing at temp[0] throws. Returns the chosen item's overlay sprite
	/// for display.
	/// </summary>
	public Sprite giftTemporaryItems(bool isPremium){
		List<WorldCupItems> temp = new List<WorldCupItems> ();
		int index = -1;
		if(!isPremium){
			GetNormalItemsToGift(temp);
			index = UnityEngine.Random.Range (0, temp.Count);
			temporaryId = temp[index].itemId;
			temporaryItemName = temp[index].itemName;
		}
		else{
			GetPremiumItemsToGift(temp);
			index = UnityEngine.Random.Range (0, temp.Count);
			temporaryIdPremium = temp[index].itemId;
			temporaryItemNamePremium = temp[index].itemName;
		}
		return temp[index].overlay;
	}

	/// <summary>
	/// Reads the name stored by the last giftTemporaryItems call of that kind; ConfirmGifting
	/// doesn't clear it.
	/// </summary>
	public string getTemporaryItemName(bool isPremium){
		if(!isPremium){
			return temporaryItemName;
		}
		else{
			return temporaryItemNamePremium;
		}
	}

	/// <summary>
	/// Grants the pending gift as 2 matches, merged into any existing count, so 3 left becomes 5.
	/// Resetting the id to 0 makes a second call grant nothing. Saves through DataManager in every
	/// case.
	/// </summary>
	public void ConfirmGifting(bool isPremium){
		if(!isPremium){
			if(temporaryId != 0){
				if(boughtItemTable.ContainsKey(temporaryId)){
					boughtItemTable[temporaryId] += 2;
				}else{
					boughtItemTable.Add(temporaryId, 2);
				}
			}
			temporaryId = 0;
		}else{
			if(temporaryIdPremium != 0){
				if(boughtItemTable.ContainsKey(temporaryIdPremium)){
					boughtItemTable[temporaryIdPremium] += 2;
				}else{
					boughtItemTable.Add(temporaryIdPremium, 2);
				}
			}
			temporaryIdPremium = 0;
		}
		DataManager.instance.SaveWeldaRel ();
	}

	/// <summary>
	/// Appends to the passed list. Roles 0 and 1 each keep items with a positive value in their own
	/// two stats or in either fielding stat; any other role takes every item.
	/// </summary>
	private void GetNormalItemsToGift(List<WorldCupItems> itemsToGift){
		Dictionary<ShopDesigner.ShopItemType, ArrayList> shopItems = ShopDesigner.getInstance ().getShopItems ();
		if(DataManager.instance.playerCareer.playingRole == 0){
			foreach (ShopDesigner.ShopItemType key in shopItems.Keys) {
					ArrayList items = shopItems[key];
					for (int i = 0; i < items.Count; i++) {
						if(((WorldCupItems)items[i]).power > 0 || ((WorldCupItems)items[i]).contact > 0 
						   || ((WorldCupItems)items[i]).fieldingCatch > 0 || ((WorldCupItems)items[i]).fieldingThrow > 0){
							itemsToGift.Add((WorldCupItems)items[i]);
						}
					}
				}
		}else if(DataManager.instance.playerCareer.playingRole == 1){
			foreach (ShopDesigner.ShopItemType key in shopItems.Keys) {
				ArrayList items = shopItems[key];
				for (int i = 0; i < items.Count; i++) {
					if(((WorldCupItems)items[i]).accuracy > 0 || ((WorldCupItems)items[i]).swing > 0 
					   || ((WorldCupItems)items[i]).fieldingCatch > 0 || ((WorldCupItems)items[i]).fieldingThrow > 0){
						itemsToGift.Add((WorldCupItems)items[i]);
					}
				}
			}
		}else{
			foreach (ShopDesigner.ShopItemType key in shopItems.Keys) {
				ArrayList items = shopItems[key];
				for (int i = 0; i < items.Count; i++) {
					itemsToGift.Add((WorldCupItems)items[i]);
				}
			}
		}
	}

	/// <summary>
	/// Filters ShopDesigner.premiumItems by slot type. Role 0 takes items of the enum's zero-valued
	/// type that have power or contact. Role 1 takes BALL items with accuracy or swing. Other roles
	/// take both types with no stat check.
	/// </summary>
	private void GetPremiumItemsToGift(List<WorldCupItems> itemsToGift){
		if(DataManager.instance.playerCareer.playingRole == 0){
			for (int i = 0; i < ShopDesigner.getInstance().premiumItems.Length; i++) {
				if(ShopDesigner.getInstance().premiumItems[i].itemType == default(ShopDesigner.ShopItemType)){
					if(ShopDesigner.getInstance().premiumItems[i].power > 0 || ShopDesigner.getInstance().premiumItems[i].contact > 0){
						itemsToGift.Add(ShopDesigner.getInstance().premiumItems[i]);
					}
				}
			}
		}else if(DataManager.instance.playerCareer.playingRole == 1){
			for (int i = 0; i < ShopDesigner.getInstance().premiumItems.Length; i++) {
				if(ShopDesigner.getInstance().premiumItems[i].itemType == ShopDesigner.ShopItemType.BALL){
					if(ShopDesigner.getInstance().premiumItems[i].accuracy > 0 || ShopDesigner.getInstance().premiumItems[i].swing > 0){
						itemsToGift.Add(ShopDesigner.getInstance().premiumItems[i]);
					}
				}
			}
		}else{
			for (int i = 0; i < ShopDesigner.getInstance().premiumItems.Length; i++) {
				if(ShopDesigner.getInstance().premiumItems[i].itemType == ShopDesigner.ShopItemType.BALL 
				   || ShopDesigner.getInstance().premiumItems[i].itemType == default(ShopDesigner.ShopItemType)){
					itemsToGift.Add(ShopDesigner.getInstance().premiumItems[i]);
				}
			}
		}
	}

	/// <summary>
	/// Adds count to an owned item or creates the entry, so repeated grants accumulate instead of
	/// throwing.
	/// </summary>
	public void addItemToBoughtList(int id, int count){
		if(boughtItemTable.ContainsKey(id)){
			boughtItemTable[id] += count;
		}else{
			boughtItemTable.Add(id, count);
		}
	}

	/// <summary>
	/// Grants six role-dependent items, each with ShopDesigner's normalItemMatchCount matches.
	/// Owned items get the matches added rather than going through buyItem, which would throw on an
	/// existing key.
	/// </summary>
	public void setStarterPack() {
		ArrayList items = new ArrayList ();
		if(DataManager.instance.playerCareer.playingRole == 0){
			items.Add (1000);	//technique
			items.Add (2001);	//shirt
			items.Add (3000);	//wrist band
			items.Add (5001);	//boot
			items.Add (4000);	//glove
			items.Add (6001);	//sunglass
		}else if(DataManager.instance.playerCareer.playingRole == 1){
			items.Add (1002);	//bat grip
			items.Add (2003);	//shirt
			items.Add (3002);	//wrist band
			items.Add (5003);	//boot
			items.Add (4000);	//glove
			items.Add (6001);	//sunglass
		}else{
			items.Add (1000);	//technique
			items.Add (2001);	//shirt
			items.Add (3002);	//wrist band
			items.Add (5003);	//boot
			items.Add (4000);	//glove
			items.Add (6001);	//sunglass
		}
		
		for (int i = 0; i < items.Count; i++) {
			if(boughtItemTable.ContainsKey((int)items[i])){
				boughtItemTable[(int)items[i]] += ShopDesigner.getInstance().normalItemMatchCount;
			}else{
				buyItem ((int)items[i], ShopDesigner.getInstance().normalItemMatchCount);
			}
		}
	}

	/// <summary>
	/// Same merge as setStarterPack, with four items per role.
	/// </summary>
	public void setWorldCupPack() {
		ArrayList items = new ArrayList ();
		if(DataManager.instance.playerCareer.playingRole == 0){
			items.Add (8001);	//helmet
			items.Add (8015);	//bag - common
			items.Add (8029);	//glove
			items.Add (8035);	//boot
		}else if(DataManager.instance.playerCareer.playingRole == 1){
			items.Add (8002);	//balltech
			items.Add (8016);	//bag - common
			items.Add (8029);	//glove
			items.Add (8035);	//boot
		}else{
			items.Add (8001);	//helmet
			items.Add (8016);	//bag - common
			items.Add (8029);	//glove
			items.Add (8035);	//boot
		}
		for (int i = 0; i < items.Count; i++) {
			if(boughtItemTable .ContainsKey((int)items[i])){
				boughtItemTable[(int)items[i]] += ShopDesigner.getInstance().normalItemMatchCount;
			}else{
				buyItem ((int)items[i], ShopDesigner.getInstance().normalItemMatchCount);
			}
		}
	}

	/// <summary>
	/// True as soon as one slot holds an id other than -1; false when all six are empty.
	/// </summary>
	public bool isAnyItemEquipped() {
		bool isEquipped = false;
		foreach (ShopDesigner.ShopItemType key in equippedItemTable.Keys) {
			if(equippedItemTable[key] != -1){
				isEquipped = true;
				break;
			}
		}
		return isEquipped;
	}
}
