/*
 * Holds one shop entry's data (id, name, price, availability, coin pricing flag, image path,
 * color, increase value), all set by the constructor; theImage loads the sprite at imgPath from
 * Resources on every call.
 */
using UnityEngine;

public class SubItem {
	public int id;
	public string name;
	public float price;
	public int availability;
	public bool priceInCoins = true;
	public string imgPath;
	public Color color;
	public int increaseValue;

	public SubItem(int id, string name, float price, int availability, bool priceInCoins, 
	               string imgPath, Color color, int increaseValue){
		this.id=id;
		this.name=name;
		this.price=price;
		this.availability=availability;
		this.priceInCoins=priceInCoins;
		this.imgPath=imgPath;
		this.color=color;
		this.increaseValue=increaseValue;
	}
	public Sprite theImage(){
		return Resources.Load<Sprite> (imgPath);
	}
}
