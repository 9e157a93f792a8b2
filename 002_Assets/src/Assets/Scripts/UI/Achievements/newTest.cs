using UnityEngine;
using UnityEngine.UI;

//An achievement card that flips from its locked face to its unlocked one. AchScreen gives it both faces
//(texts, image resource paths); a = false starts the flip after delay seconds: the card turns edge-on,
//shows the unlocked face and turns back. a = true: nothing to flip.
public class newTest : MonoBehaviour
{
	public string lockText;
	public string unlockText;
	public string lockImage;
	public string unlockImg;
	public float delay;
	public bool a = true;
	public float flipTime = 0.4f;

	float turned;

	void Update()
	{
		if (a)
			return;
		if (delay > 0)
		{
			delay -= Time.deltaTime;
			return;
		}
		float half = flipTime / 2f;
		bool wasFirstHalf = turned < half;
		turned += Time.deltaTime;
		if (wasFirstHalf && turned >= half)
			showUnlocked();
		float width = turned >= flipTime ? 1f : Mathf.Abs(turned - half) / half;
		transform.localScale = new Vector3(width, 1, 1);
		if (turned >= flipTime)
		{
			turned = 0;
			a = true;
		}
	}

	void showUnlocked()
	{
		GetComponent<Image>().sprite = (Sprite)Resources.Load(unlockImg, typeof(Sprite));
		GetComponentInChildren<Text>().text = unlockText;
		GetComponentInChildren<Outline>().enabled = false;
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
	}
}
