using UnityEngine;
using UnityEngine.UI;

//One attribute box of the item description panel: the skill's icon and the increase ("+N")
public class AttributeDisplay : MonoBehaviour {

	public Image icon;
	public Text value;

	public void displayAttribute(Sprite attributeIcon, string text)
	{
		icon.sprite = attributeIcon;
		value.text = text;
	}
}
