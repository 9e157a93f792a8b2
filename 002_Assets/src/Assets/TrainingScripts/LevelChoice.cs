using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelChoice : MonoBehaviour {
       // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void LockState()
    {

    }

    void StarUpdate()
    {

    }
    public void RandomStarGenarate()
    {
        
        StarUpdate();
    }

    /// <summary>
    /// Both public entry points end in StarUpdate, so any change to the star display belongs there.
    /// </summary>
    public void GetStarInfo()
    {
        
        StarUpdate();
    }

}
