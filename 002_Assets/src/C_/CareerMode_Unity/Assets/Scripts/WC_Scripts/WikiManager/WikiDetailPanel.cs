/*
 * Shows one wiki item's upper-cased name and its description, with an image loaded from Resources
 * by the item's lowercased name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Cricket.Career.Wiki;


public class WikiDetailPanel : MonoBehaviour
{
	public Text title;
	public Text description;
	public Image image;

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void PopulatePanel (WikiItem wikiItem)
	{
		title.text = wikiItem.name.ToUpper ();
		
		description.text = wikiItem.description;

		image.sprite = Resources.Load<Sprite> ("HomeScreen/WC/Wiki/Items/" + wikiItem.name.ToLower ());
		
	}
}
