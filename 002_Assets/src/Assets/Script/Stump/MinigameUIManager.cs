using UnityEngine;

//The minigame canvas's panels: hidden together when a delivery starts
public class MinigameUIManager : MonoBehaviour
{
	static MinigameUIManager instance;
	public static MinigameUIManager Instance { get { return instance; } }

	public GameObject[] minigameUIs;

	void Awake ()
	{
		instance = this;
	}

	public void hideMinigameUI ()
	{
		if (minigameUIs == null)
			return;
		foreach (GameObject ui in minigameUIs)
			ui.SetActive (false);
	}
}
