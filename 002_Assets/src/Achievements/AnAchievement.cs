/*
 * Serializable record for one achievement card: its names, image paths for the locked, unlocked
 * and background art, and two flags. setAnAch fills every text field and resets both flags to
 * false.
 */
using UnityEngine;

[System.Serializable]
public class AnAchievement
{    
    public string name;
    public string unlockName;
    public string cardLockedImgPath;
    public string bgImgPath;
    public string cardUnLockedImgPath;
    public bool unlocked;
    public bool unlockable;
    public AnAchievement()
    {
    }

    public void setAnAch(string name,string unlockName,string cardLockedImgPath,string cardUnLockedImgPath,string bgImgPath)
    {
        this.name = name;
        this.unlockName = unlockName;
        this.cardLockedImgPath = cardLockedImgPath;
        this.cardUnLockedImgPath = cardUnLockedImgPath;
        this.bgImgPath = bgImgPath;
		unlocked = false;
		unlockable=false;
	}
}
