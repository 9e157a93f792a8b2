//The ranks of the per-match gifts, from the smallest reward to the biggest (Gift.initalizePM's rank id)
public enum GIFT_RANK_DETAILS
{
	GOLD_GIFT_ID = 0,
	DIAMOND_GIFT_ID = 1,
	BAT_BOWL_GIFT_ID = 2,
	BALL_TAMPERING = 3
}
