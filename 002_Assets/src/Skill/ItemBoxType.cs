using UnityEngine;
using System.Collections;

public class ItemBoxType : MonoBehaviour {

	public ShopDesigner.ShopItemType itemType;

	/// <summary>
	/// Glows only if nothing of this type is equipped (-1) and some bought id belongs to it.
	/// </summary>
	public void CheckForGlow(){
		//Dont show glow if item is already equipped
		if(DataManager.instance.weldaRel.equippedItemTable[itemType]==-1){
		//Check if user has bought any item of this type
		ArrayList idsOfType = ShopDesigner.getInstance ().getIdsOfItemOfType(itemType);
		foreach (int itemId in DataManager.instance.weldaRel.boughtItemTable.Keys) {
			if(idsOfType.Contains(itemId)){
					base.gameObject.GetComponent<ItemImageBox>().glowImage.gameObject.SetActive(true);
				    break;
				}
			}
		}
	}
}
