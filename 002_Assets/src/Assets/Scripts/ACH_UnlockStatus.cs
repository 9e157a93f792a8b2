namespace CC
{
	//Values of Achievement.newUnlockedAchievements
	public enum ACH_UnlockStatus
	{
		LOCKED = 0,
		UNLOCKED = 1
	}
}
