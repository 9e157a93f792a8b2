/*
 * Serializable data for a shop item: type, name, six images, six sub-item names, cost and
 * attribute bonus.
 */
using UnityEngine;

[System.Serializable]
public class ItemDesigner  {

	public ShopDesigner.ShopItemType itemType;

	public string itemName=string.Empty;
	public Sprite[] itemImages=new Sprite[6];
	public float cost;
	public string[] subItemNames = new string[6];
	public int attrIncrease;

	public bool IAP;


}
