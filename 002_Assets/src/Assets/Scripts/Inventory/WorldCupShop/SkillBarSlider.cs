using UnityEngine;
using UnityEngine.UI;

public class SkillBarSlider : MonoBehaviour
{

	//Component links
	public Image biggerBar;
	public Image smallerBar;
	public Text barValueText;


	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void setValue(float value){
		biggerBar.gameObject.SetActive(false);
		// Values are capped at 100 and scaled to a 0-1 fill, so 150 fills the bar and shows 100.
		smallerBar.fillAmount=Mathf.Min(100f,value)/100f;

		//Fill the text
		barValueText.text=Mathf.Min(100f,value)+"";
		barValueText.color=WorldCupInventory.getInstance().normalTextYellow;
	}

	public void previewValue(float currentValue,float newValue){
		//Show preview of value once the new value is selected
		biggerBar.gameObject.SetActive(true);

		// The bigger bar always takes the larger value, so the gain shows in green or the loss in
		// red.
		if(newValue>currentValue){
			//Display the bigger bar as green
			biggerBar.color=Color.green;
			biggerBar.fillAmount=Mathf.Min(100,newValue)/100f;
			smallerBar.fillAmount=Mathf.Min(100,currentValue)/100f;

			barValueText.color = WorldCupInventory.getInstance().textIncreasedColor;
		}else if (newValue<currentValue){
			biggerBar.color=Color.red;
			biggerBar.fillAmount=Mathf.Min(100,currentValue)/100f;
			smallerBar.fillAmount=Mathf.Min(100,newValue)/100f;

			barValueText.color = WorldCupInventory.getInstance().textDecreaseColor;
		}else{
			// Equal values need no difference bar.
			biggerBar.gameObject.SetActive(false);
			smallerBar.fillAmount=Mathf.Min(100,newValue)/100f;

			//set text color as yellow
			barValueText.color=WorldCupInventory.getInstance().normalTextYellow;
		}

		//set the text value
		barValueText.text=Mathf.Min(100,newValue)+"";
	}

}
