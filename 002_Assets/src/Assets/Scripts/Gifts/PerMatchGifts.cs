/*
 * Builds the list of per-match achievement gifts for the user from the current match's play info,
 * chosen by career playing role. getPerMatchGifts replaces the shared static list, then runs the
 * batting checks, the bowling checks, or both for an all-rounder. Each check appends at most one
 * gift per achievement. Every gift gets a 1-to-100 random roll that decides which of two opposite
 * flag pairs is passed to initalizePM. A call can yield zero to three gifts: one for batting, plus
 * a hat-trick gift and a wicket-count gift.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// This Script generate gifts for User after match is over
/// </summary>
public class PerMatchGifts{

    /// <summary>
    /// This list is static and shared by all callers. Each getPerMatchGifts call assigns a fresh
    /// list, so a list returned earlier is not cleared, but it is no longer the one being filled.
    /// </summary>
    public static ArrayList gifts;

    public PerMatchGifts()
    {

    }

    /// <summary>
    /// Returns an empty list when the role matches none of the three branches or no threshold is
    /// reached.
    /// </summary>
    public static ArrayList getPerMatchGifts()
    {
        gifts = new ArrayList();

        if (DataManager.instance.playerCareer.playingRole == (int)PLAYING_ROLES.BATSMEN)
        {
            checkBattingGifts();
        }
        else if (DataManager.instance.playerCareer.playingRole == (int)PLAYING_ROLES.BOWLER)
        {
            checkBowlingGifts();
        }
        else if (DataManager.instance.playerCareer.playingRole == (int)PLAYING_ROLES.ALL_ROUNDER)
        {
            // For an all-rounder, the batting gift, if any, is added before the bowling gifts.
            checkBattingGifts();
            checkBowlingGifts();
        }

        return gifts;
    }

    static void checkBowlingGifts()
    {
        // The hat-trick gift is separate from the wicket-count chain below, so one match can earn
        // both.
        if (DataManager.instance.matchManger.playerMatch.userPlayInfo.hattrick > 0)
        {
            Gift giftTemp = new Gift();
            // Random.Range with integer arguments excludes the upper bound, giving 1 to 100. Rolls
            // of 1–66 pass false, true and rolls of 67–100 pass true, false, roughly a
            // two-in-three split.
            int percent = Random.Range(1, 101);
            if (percent <= 66)
            {
                giftTemp.initalizePM("Perform a hat-trick", (int)GIFT_RANK_DETAILS.BAT_BOWL_GIFT_ID, false, true);
            }
            else
            {
                giftTemp.initalizePM("Perform a hat-trick", (int)GIFT_RANK_DETAILS.BAT_BOWL_GIFT_ID, true, false);
            }

            gifts.Add(giftTemp);
        }

        // Wicket counts 3, 4 and 5 are matched exactly, and 6 or more falls to the last branch.
        // Fewer than 3 wickets adds no wicket gift.
        if (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket == 3)
        {
            Gift giftTemp = new Gift();
            int percent = Random.Range(1, 101);
            if (percent <= 66)
            {
                giftTemp.initalizePM("Take 3 wickets in a match", (int)GIFT_RANK_DETAILS.GOLD_GIFT_ID, false, true);
            }
            else
            {
                giftTemp.initalizePM("Take 3 wickets in a match", (int)GIFT_RANK_DETAILS.GOLD_GIFT_ID, true, false);
            }
            gifts.Add(giftTemp);
        }
        else if (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket == 4)
        {
            Gift giftTemp = new Gift();
            int percent = Random.Range(1, 101);
            if (percent <= 66)
            {
                giftTemp.initalizePM("Take 4 wickets in a match", (int)GIFT_RANK_DETAILS.DIAMOND_GIFT_ID, false, true);
            }
            else
            {
                giftTemp.initalizePM("Take 4 wickets in a match", (int)GIFT_RANK_DETAILS.DIAMOND_GIFT_ID, true, false);
            }
            gifts.Add(giftTemp);
        }
        else if (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket == 5)
        {
            Gift giftTemp = new Gift();
            int percent = Random.Range(1, 101);
            if (percent <= 66)
            {
                giftTemp.initalizePM("Take 5 wickets in a match", (int)GIFT_RANK_DETAILS.BAT_BOWL_GIFT_ID, false, true);
            }
            else
            {
                giftTemp.initalizePM("Take 5 wickets in a match", (int)GIFT_RANK_DETAILS.BAT_BOWL_GIFT_ID, true, false);
            }
            gifts.Add(giftTemp);
        }
        else if (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket >= 6)
        {
            Gift giftTemp = new Gift();
            int percent = Random.Range(1, 101);
            if (percent <= 66)
            {
                // The description embeds the actual count; for example, 7 wickets gives "Take 7
                // wickets in a match".
                giftTemp.initalizePM("Take " + DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket+" wickets in a match", (int)GIFT_RANK_DETAILS.BALL_TAMPERING, false, true);
            }
            else
            {
                giftTemp.initalizePM("Take " + DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket + " wickets in a match", (int)GIFT_RANK_DETAILS.BALL_TAMPERING, true, false);
            }
            gifts.Add(giftTemp);
        }
    }

    static void checkBattingGifts()
    {
        // Run bands are half-open, so exactly one band or none matches. For example, 149 runs
        // lands in the 100–149 band and gets the century gift, 150 moves to the next band, and
        // fewer than 50 gives nothing.
        if (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun >= 50 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun < 100)
        {
            Gift giftTemp = new Gift();
            int percent = Random.Range(1, 101);
            if (percent <= 66)
            {
                giftTemp.initalizePM("Score half-century in a match", (int)GIFT_RANK_DETAILS.GOLD_GIFT_ID, false, true);
            }
            else
            {
                giftTemp.initalizePM("Score half-century in a match", (int)GIFT_RANK_DETAILS.GOLD_GIFT_ID, true, false);
            }
            
            gifts.Add(giftTemp);
        }
        else if (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun >= 100 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun < 150)
        {
            Gift giftTemp = new Gift();
            int percent = Random.Range(1, 101);
            if (percent <= 66)
            {
                giftTemp.initalizePM("Score century in a match", (int)GIFT_RANK_DETAILS.DIAMOND_GIFT_ID, false, true);
            }
            else
            {
                giftTemp.initalizePM("Score century in a match", (int)GIFT_RANK_DETAILS.DIAMOND_GIFT_ID, true, false);
            }
            gifts.Add(giftTemp);
        }
        else if (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun >= 150 && DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun < 200)
        {
            Gift giftTemp = new Gift();
            int percent = Random.Range(1, 101);
            if (percent <= 66)
            {
                giftTemp.initalizePM("Score 150 in a match", (int)GIFT_RANK_DETAILS.BAT_BOWL_GIFT_ID, false, true);
            }
            else
            {
                giftTemp.initalizePM("Score 150 in a match", (int)GIFT_RANK_DETAILS.BAT_BOWL_GIFT_ID, true, false);
            }
            gifts.Add(giftTemp);
        }
        else if (DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun >= 200)
        {
            // This band has no upper bound, so every score of 200 or more uses the BALL_TAMPERING
            // rank.
            Gift giftTemp = new Gift();
            int percent = Random.Range(1, 101);
            if (percent <= 66)
            {
                giftTemp.initalizePM("Score double-hundred in a match", (int)GIFT_RANK_DETAILS.BALL_TAMPERING, false, true);
            }
            else
            {
                giftTemp.initalizePM("Score double-hundred in a match", (int)GIFT_RANK_DETAILS.BALL_TAMPERING, true, false);
            }
            gifts.Add(giftTemp);
        }
    }
}
