/*
 * Holds one week's power training setup and turns its boundary count into a star score.
 */
using UnityEngine;

public class ConfigPowerTraining{
    public int weekNumber;
    public int numOfBall;
    public int[] allowedRegion;
    public int numOfFielder;
    public double filderPositionRatio;
    public int numOfEasyDelivery;
    public int numOfMediumDelivery;
    public int numOfHardDelivery;
    public int for1Star;
    public int for2Star;
    public int for3Star;
    public int numOfBoundary;


    /// <summary>
    /// Tests the 3-star threshold first, so the highest tier met wins. With thresholds 2, 3 and 4,
    /// four boundaries give 3 stars, three give 2, and one gives 0.
    /// </summary>
    public int GetStarPoint()
    {
        int star_point = 0;

        if (this.numOfBoundary>=this.for3Star)
        {
            star_point = 3;
        }
        else if (this.numOfBoundary >= this.for2Star)
        {
            star_point = 2;
        }
        else if (this.numOfBoundary >= this.for1Star)
        {
            star_point = 1;
        }

        return star_point;
    }
}
