using UnityEngine;
using UnityEngine.UI;

public class SingleCardEffect : MonoBehaviour {

    public Text cardName;
    public Text cardEffect;
    public Image cardImage;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// chance is shown as given with a percent sign, e.g. 15 gives "15%".
    /// </summary>
    public void populateCardEffectRow(Sprite cardSprite, string name , float chance)
    {
        cardEffect.text = chance + "%";
        cardImage.sprite = cardSprite;
        cardName.text = name;
        
    }
}
