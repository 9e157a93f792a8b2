using UnityEngine;

//A premium shop item's button: what the description box shows of it (set in the Inspector)
public class APremiumItem : MonoBehaviour {

	public string itemName;
	public string itemPrice;
	public string itemDescription;
}
