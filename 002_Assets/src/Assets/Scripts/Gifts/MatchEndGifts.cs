/*
 * Turns the user's runs and wickets from the finished match into a reward percentage, chosen by
 * career playing role. GetMatchEndGifts loads the user's play info into a field that every
 * threshold check reads, so the Generate methods depend on that assignment having run first.
 * Batsmen and bowlers are scored on one discipline, from 10 to 60 in steps of 10. All-rounders
 * score each discipline from 5 to 30 and the two are summed, up to 60. Each ladder tests the
 * highest threshold first, so the first true check sets the tier.
 */
using System.Collections;
using UnityEngine;
/// <summary>
/// This Script generate gifts for User after match is over
/// </summary>
public class MatchEndGifts {
 
    /// <summary>
    /// Rebuilt as an empty list at the start of each GetMatchEndGifts call.
    /// </summary>
    ArrayList gifts;

    /// <summary>
    /// Cached from the current match by GetMatchEndGifts. Every isXAcheived check reads it, so it
    /// must be set before any Generate method runs.
    /// </summary>
    MatchSim.UserPlayInfo userPlayerInfo;

    public MatchEndGifts()
    {
       
    }

    public ArrayList GetMatchEndGifts()
    {
        gifts = new ArrayList();
        userPlayerInfo = DataManager.instance.matchManger.playerMatch.userPlayInfo;

        // A role that matches none of the three branches computes no percentage at all.
        if (DataManager.instance.playerCareer.playingRole == (int)PLAYING_ROLES.BATSMEN)
        {
            GenerateBattingGift();
        }
        else if (DataManager.instance.playerCareer.playingRole == (int)PLAYING_ROLES.BOWLER)
        {
            GenerateBowlingGift();
        }
        else if (DataManager.instance.playerCareer.playingRole == (int)PLAYING_ROLES.ALL_ROUNDER)
        {
            GenerateAllRounderGift();
        }

        return null;
    }

    void GenerateBattingGift()
    {
        int percentage =0;
        // Checked from 300 runs downward. For example, 180 runs fails the 300, 250 and 200 checks
        // and stops at 150, giving 30. Fewer than 50 runs leaves percentage at 0.
        if (isBattingLvlSixAcheived())
        {
            percentage = 60;
        }
        else if (isBattingLvlFiveAcheived())
        {
            percentage = 50;
        }
        else if (isBattingLvlFourAcheived())
        {
            percentage = 40;
        }
        else if (isBattingLvlThreeAcheived())
        {
            percentage = 30;
        }
        else if (isBattingLvlTwoAcheived())
        {
            percentage = 20;
        }
        else if (isBattingLvlOneAcheived())
        {
            percentage = 10;
        }
    }

    void GenerateBowlingGift()
    {
        int percentage = 0;
        // Wicket thresholds are tested highest first. For example, 6 wickets first passes at the
        // 5-wicket check, giving 30, while 0 or 1 wickets leaves 0.
        if (isBowlingLvlSixAcheived())
        {
            percentage = 60;
        }
        else if (isBowlingLvlFiveAcheived())
        {
            percentage = 50;
        }
        else if (isBowlingLvlFourAcheived())
        {
            percentage = 40;
        }
        else if (isBowlingLvlThreeAcheived())
        {
            percentage = 30;
        }
        else if (isBowlingLvlTwoAcheived())
        {
            percentage = 20;
        }
        else if (isBowlingLvlOneAcheived())
        {
            percentage = 10;
        }
    }

    void GenerateAllRounderGift()
    {
        int percentage = 0;
        // There are two independent ladders, each worth half the single-role scale. For example,
        // 120 runs and 4 wickets gives 10 from batting plus 10 from bowling, 20 in total.
        if (isBattingLvlSixAcheivedForAllRounder())
        {
            percentage = 30;
        }
        else if (isBattingLvlFiveAcheivedForAllRounder())
        {
            percentage = 25;
        }
        else if (isBattingLvlFourAcheivedForAllRounder())
        {
            percentage = 20;
        }
        else if (isBattingLvlThreeAcheivedForAllRounder())
        {
            percentage = 15;
        }
        else if (isBattingLvlTwoAcheivedForAllRounder())
        {
            percentage = 10;
        }
        else if (isBattingLvlOneAcheivedForAllRounder())
        {
            percentage = 5;
        }

        // This adds to the batting result instead of overwriting it, so a bowling-only performance
        // still scores.
        if (isBowlingLvlSixAcheivedForAllRounder())
        {
            percentage += 30;
        }
        else if (isBowlingLvlFiveAcheivedForAllRounder())
        {
            percentage += 25;
        }
        else if (isBowlingLvlFourAcheivedForAllRounder())
        {
            percentage += 20;
        }
        else if (isBowlingLvlThreeAcheivedForAllRounder())
        {
            percentage += 15;
        }
        else if (isBowlingLvlTwoAcheivedForAllRounder())
        {
            percentage += 10;
        }
        else if (isBowlingLvlOneAcheivedForAllRounder())
        {
            percentage += 5;
        }
    }

    /// <summary>
    /// Batting thresholds climb in 50-run steps from 50 to 300. Each is a plain greater-or-equal
    /// test on the cached runs.
    /// </summary>
    bool isBattingLvlOneAcheived()
    {
        return userPlayerInfo.playerBatRun >= 50;
    }
    bool isBattingLvlTwoAcheived()
    {
        return userPlayerInfo.playerBatRun >= 100;
    }
    bool isBattingLvlThreeAcheived()
    {
     return userPlayerInfo.playerBatRun >= 150;
    }
    bool isBattingLvlFourAcheived()
    {
        return userPlayerInfo.playerBatRun >= 200;
    }
    bool isBattingLvlFiveAcheived()
    {
        return userPlayerInfo.playerBatRun >= 250;
    }
    bool isBattingLvlSixAcheived()
    {
        return userPlayerInfo.playerBatRun >= 300;
    }
    /// <summary>
    /// Bowling thresholds are 2, 4, 5, 7, 9 and 10 wickets, so the steps between levels are uneven.
    /// </summary>
    bool isBowlingLvlOneAcheived()
    {
        return userPlayerInfo.playerBowlWicket >= 2;
    }
    bool isBowlingLvlTwoAcheived()
    {
        return userPlayerInfo.playerBowlWicket >= 4;
    }
    bool isBowlingLvlThreeAcheived()
    {
        return userPlayerInfo.playerBowlWicket >= 5;
    }

    bool isBowlingLvlFourAcheived()
    {
        return userPlayerInfo.playerBowlWicket >= 7;
    }

    bool isBowlingLvlFiveAcheived()
    {
        return userPlayerInfo.playerBowlWicket >= 9;
    }

    bool isBowlingLvlSixAcheived()
    {
        return userPlayerInfo.playerBowlWicket >= 10;
    }

    /// <summary>
    /// The all-rounder checks use the same run and wicket thresholds as the single-role checks;
    /// only the percentage each level adds differs.
    /// </summary>
    bool isBattingLvlOneAcheivedForAllRounder()
    {
        return userPlayerInfo.playerBatRun >= 50;
    }
    bool isBattingLvlTwoAcheivedForAllRounder()
    {
        return userPlayerInfo.playerBatRun >= 100;
    }
    bool isBattingLvlThreeAcheivedForAllRounder()
    {
        return userPlayerInfo.playerBatRun >= 150;
    }
    bool isBattingLvlFourAcheivedForAllRounder()
    {
        return userPlayerInfo.playerBatRun >= 200;
    }
    bool isBattingLvlFiveAcheivedForAllRounder()
    {
        return userPlayerInfo.playerBatRun >= 250;
    }
    bool isBattingLvlSixAcheivedForAllRounder()
    {
        return userPlayerInfo.playerBatRun >= 300;
    }
    bool isBowlingLvlOneAcheivedForAllRounder()
    {
        return userPlayerInfo.playerBowlWicket >= 2;
    }
    bool isBowlingLvlTwoAcheivedForAllRounder()
    {
        return userPlayerInfo.playerBowlWicket >= 4;
    }
    bool isBowlingLvlThreeAcheivedForAllRounder()
    {
        return userPlayerInfo.playerBowlWicket >= 5;
    }

    bool isBowlingLvlFourAcheivedForAllRounder()
    {
        return userPlayerInfo.playerBowlWicket >= 7;
    }

    bool isBowlingLvlFiveAcheivedForAllRounder()
    {
        return userPlayerInfo.playerBowlWicket >= 9;
    }

    bool isBowlingLvlSixAcheivedForAllRounder()
    {
        return userPlayerInfo.playerBowlWicket >= 10;
    }
}
