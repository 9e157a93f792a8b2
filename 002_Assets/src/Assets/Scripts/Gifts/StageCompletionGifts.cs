/// <summary>
/// Holds one Gift per tournament stage. The constructor creates each of the four with Gift's
/// parameterless constructor, calling each setter exactly once. GetEligibilityGift returns the
/// stored instance for the given stage, so repeated calls for the same stage on one
/// StageCompletionGifts share a single object. A stage value outside the four enum members falls
/// through every branch and returns null.
/// </summary>
public class StageCompletionGifts {
    public enum STAGE_NAME
    {
        QUARTER_FINAL,
        SEMI_FINAL,
        FINAL,
        WORLD_CUP_CHAMPION}

    Gift quarterFinalQualificationGift;
    Gift semiFinalQualificationGift;
    Gift finalQualificationGift;
    Gift worldCupChamptionGift;

    public StageCompletionGifts()
    {
        SetQuarterFinalQualificationGift();
        SetSemiFinalQualificationGift();
        SetFinalQualificationGift();
        SetWorldCupCampionGift();
    }

    private void SetQuarterFinalQualificationGift()
    {
        quarterFinalQualificationGift = new Gift();
    }

    private void SetSemiFinalQualificationGift()
    {
        semiFinalQualificationGift = new Gift();
    }

    private void SetFinalQualificationGift()
    {
        finalQualificationGift = new Gift();
    }

    private void SetWorldCupCampionGift()
    {
        worldCupChamptionGift = new Gift();
    }

    public Gift GetEligibilityGift(STAGE_NAME stage)
    {
        if (stage == STAGE_NAME.QUARTER_FINAL)
        {
            return quarterFinalQualificationGift;
        }
        else if (stage == STAGE_NAME.SEMI_FINAL)
        {
            return semiFinalQualificationGift;
        }
        else if (stage == STAGE_NAME.FINAL)
        {
            return finalQualificationGift;
        }
        else if (stage == STAGE_NAME.WORLD_CUP_CHAMPION)
        {
            return worldCupChamptionGift;
        }

        return null;
    }
}
