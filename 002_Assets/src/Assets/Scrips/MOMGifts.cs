using System.Collections;

//The gift of a man-of-the-match award: an active card of the player's role, two on every fifth award
public class MOMGifts
{
	public static ArrayList getMOMGifts()
	{
		ArrayList gifts = new ArrayList();
		int mom = DataManager.instance.playerCareer.mom;
		Gift gift = new Gift();
		gift.initalizeCard("Man of the match", Gift.randomCard(), mom > 0 && mom % 5 == 0 ? 2 : 1);
		gifts.Add(gift);
		return gifts;
	}
}
