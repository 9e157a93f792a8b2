using System;

//A durable item; its condition (percent) wears down by match
[Serializable]
public class InventoryItem
{
	public int id;
	public int condition = 100;
}
