using System;
using System.Collections;

//What the career player owns: cards and durable items (ArrayList of InventoryItem)
[Serializable]
public class Inventory
{
	public Cards cards = new Cards ();
	public ArrayList inventoryItems = new ArrayList ();
}
