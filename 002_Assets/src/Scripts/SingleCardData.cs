using System;

//Description of a card as the shop lists it
[Serializable]
public class SingleCardData
{
	/// <summary>
	/// Unity serializes these public fields by name, so renaming one drops values already stored.
	/// </summary>
	public string cardName;
	public string description;
	public int cardCount;
	public int cardPrice;
}
