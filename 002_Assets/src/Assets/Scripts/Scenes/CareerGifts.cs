using System.Collections;

//Gifts of the career: active cards at milestones of matches played, each given once a career (Home asks
//until none is left), and the coins of a watched video ad
public class CareerGifts
{
	public static readonly int[] MATCH_MILESTONES = { 5, 10, 25, 50, 100 };
	public const int AD_COINS = 20;

	public static ArrayList getCareerGifts()
	{
		ArrayList gifts = new ArrayList();
		CC.Player player = DataManager.instance.playerCareer;
		int given = player.careerGifts;
		if (given < MATCH_MILESTONES.Length && player.playerBatStats.matches >= MATCH_MILESTONES[given])
		{
			Gift gift = new Gift();
			gift.initalizeCard("Play " + MATCH_MILESTONES[given] + " matches", Gift.randomCard(), given + 1);
			player.careerGifts++;
			gifts.Add(gift);
		}
		return gifts;
	}

	public static ArrayList getADGifts()
	{
		ArrayList gifts = new ArrayList();
		Gift gift = new Gift();
		gift.initalizeCoins("Thanks for watching", AD_COINS);
		gifts.Add(gift);
		return gifts;
	}
}
