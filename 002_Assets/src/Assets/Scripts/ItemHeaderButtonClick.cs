/*
 * Handles a category header click by playing a navigation sound and asking the shop to show that
 * item type.
 */
using UnityEngine;

public class ItemHeaderButtonClick : MonoBehaviour {
	
	public ShopDesigner.ShopItemType itemHeader;

	void Start () 
	{
	}
	
	void Update () 
	{
	}

	public void ItemHeaderClicked(){
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.BTN_NAVIGATE2);
		WorldCupShop.getInstance ().ItemHeaderSelect (itemHeader);
	}

}
