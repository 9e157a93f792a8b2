using UnityEngine;

//This scripts has the additional attributes required for WC Cricket game.
[System.Serializable]
public class OtherAttrOfWC {

    /// <summary>
    /// Match numbering starts at 1, set in the constructor.
    /// </summary>
    public int matchNumber;

    public OtherAttrOfWC()
    {
        matchNumber = 1;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
