/*
 * Shows the equipped item of each type on the home screen and lights up panels and the inventory
 * button when an empty slot could be filled from bought items. Start maps the panel array by index
 * to six item types in the order BAT, BALL, HELMET, SHOE, CAP, SUNGLASS, so the array needs six
 * entries in that order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HomeSceneItemDisplay : MonoBehaviour {

	public TinyItemPanel[] tinyItemPanels;
	
	public GameObject inventoryButtonGlow;

	private Dictionary<ShopDesigner.ShopItemType, TinyItemPanel> tinyItemPanelsTable = new Dictionary<ShopDesigner.ShopItemType, TinyItemPanel> ();


	void Start () {
		this.tinyItemPanelsTable.Add (ShopDesigner.ShopItemType.BAT, tinyItemPanels [0]);
		this.tinyItemPanelsTable.Add (ShopDesigner.ShopItemType.BALL, tinyItemPanels [1]);
		this.tinyItemPanelsTable.Add (ShopDesigner.ShopItemType.HELMET, tinyItemPanels [2]);
		this.tinyItemPanelsTable.Add (ShopDesigner.ShopItemType.SHOE, tinyItemPanels [3]);
		this.tinyItemPanelsTable.Add (ShopDesigner.ShopItemType.CAP, tinyItemPanels [4]);
		this.tinyItemPanelsTable.Add (ShopDesigner.ShopItemType.SUNGLASS, tinyItemPanels [5]);
		this.CheckForGlow ();
	}
	

	/// <summary>
	/// On the first enable this runs before Start, while the panel table is still empty, so only
	/// Start's own call reaches the panels then.
	/// </summary>
	void OnEnable(){
		CheckForGlow ();
	}

	public void CheckForGlow(){
		
		// A stored id of -1 marks an empty slot; types without a panel are ignored.
		foreach(ShopDesigner.ShopItemType itemType in DataManager.instance.weldaRel.equippedItemTable.Keys){
			if(DataManager.instance.weldaRel.equippedItemTable[itemType]!=-1){
				
				int itemId = DataManager.instance.weldaRel.equippedItemTable[itemType];
				if(this.tinyItemPanelsTable.ContainsKey(itemType)){
					this.tinyItemPanelsTable[itemType].setItemImage(itemType,itemId);
				}
				
			}else{
				if(this.tinyItemPanelsTable.ContainsKey(itemType)){
					this.tinyItemPanelsTable[itemType].setNoneImage();
				}
				
			}
		}
		
		bool hasGlowed = false;
		
		// For each panel whose slot is empty, a single bought item of that type is enough to make
		// it glow.
		foreach(ShopDesigner.ShopItemType itemType in this.tinyItemPanelsTable.Keys){
			if(DataManager.instance.weldaRel.equippedItemTable[itemType]==-1){
				
				ArrayList matchingItemIds = ShopDesigner.getInstance().getIdsOfItemOfType(itemType);
				
				foreach(int itemId in DataManager.instance.weldaRel.boughtItemTable.Keys){
					if(matchingItemIds.Contains(itemId)){
						
						this.tinyItemPanelsTable[itemType].glow();	
						glowBoxOfType(itemType);
						hasGlowed = true;
						break;
					}
				}
			}
			
			
			
		}
		
		// This method only switches the button glow on, never off.
		if (hasGlowed && this.inventoryButtonGlow != null) {
			this.inventoryButtonGlow.SetActive (true);
		}

	}

	private void glowBoxOfType(ShopDesigner.ShopItemType type){
	}


	void Update () {
	}
}
