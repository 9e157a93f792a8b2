/*
 * Cycles an auto-simulation mode through 0, 1 and 2, updating the button sprite and the MatchSim
 * speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoSimControl : MonoBehaviour {
	private static AutoSimControl instance;
	public AutoSimControl() { instance = this; }
	public static AutoSimControl Instance { get { return instance; } }
	
	public Sprite[] spriteSim;
	public int mode = 0;
	public Button btn;

	void Start(){		
		// The control is hidden unless autosim has been bought.
		if(!DataManager.instance.playerHistory.autosimPurchased)
			gameObject.SetActive(false);
	}

	public void changeMode(){
		mode++;
		// The mode indexes spriteSim, so spriteSim needs at least three sprites.
		if(mode == 3)
			mode = 0;
		Debug.Log("Auto sim Mode changed to "+mode);
		MatchSim.Instance.setSimSpeed(true);
		GetComponent<Image>().sprite = spriteSim[mode];
	}
}
