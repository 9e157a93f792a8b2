/*
 * Builds the table of nine weekly power training setups on construction. Each helper creates one
 * ConfigPowerTraining and stores week n at index n - 1. From week to week the ball count rises
 * from 6 to 24, the allowed region list grows from two entries to six, and the fielder position
 * ratio falls. The delivery mix shifts from easy to hard, and the star thresholds rise or hold.
 * Weeks 8 and 9 draw their fielder count at random, so two instances can differ.
 */
using UnityEngine;

public class TrainingConfig {
    public ConfigPowerTraining[] powerTrainings;
    /// <summary>
    /// The constructor does all the work, so every new instance holds a complete table of its own.
    /// </summary>
    public TrainingConfig()
    {
        this.PopulatePowerTraining();
    }

    private void PopulatePowerTraining()
    {
        // Nine slots, and each helper writes exactly one, so the table is complete only after all
        // nine calls.
        this.powerTrainings = new ConfigPowerTraining[9];
        this.PopulatePowerTraining1();
        this.PopulatePowerTraining2();
        this.PopulatePowerTraining3();
        this.PopulatePowerTraining4();
        this.PopulatePowerTraining5();
        this.PopulatePowerTraining6();
        this.PopulatePowerTraining7();
        this.PopulatePowerTraining8();
        this.PopulatePowerTraining9();
    }

    private void PopulatePowerTraining1()
    {
        // Each week gets a new object, so editing one entry later does not change another.
        ConfigPowerTraining tempPowerTraining = new ConfigPowerTraining();

        tempPowerTraining.weekNumber = 1;
        // In every week the easy, medium and hard counts add up to numOfBall (here 6 + 0 + 0 = 6);
        // keep that sum when editing a week.
        tempPowerTraining.numOfBall = 6;
        tempPowerTraining.allowedRegion = new int[] { 1, 4 };
        tempPowerTraining.numOfFielder = 1;
        tempPowerTraining.filderPositionRatio = 1.0;
        tempPowerTraining.numOfEasyDelivery = 6;
        tempPowerTraining.numOfMediumDelivery = 0;
        tempPowerTraining.numOfHardDelivery = 0;

        // Keep these in rising order, because GetStarPoint tests the 3-star value first. Here 2, 3
        // and 4 boundaries out of 6 balls earn 1, 2 and 3 stars.
        tempPowerTraining.for1Star = 2;
        tempPowerTraining.for2Star = 3;
        tempPowerTraining.for3Star = 4;

        // Starts at 0, which is below every threshold in the table, so GetStarPoint returns 0
        // until this count is raised.
        tempPowerTraining.numOfBoundary = 0;

        this.powerTrainings[0] = tempPowerTraining;
    }

    private void PopulatePowerTraining2()
    {
        ConfigPowerTraining tempPowerTraining = new ConfigPowerTraining();

        tempPowerTraining.weekNumber = 2;
        tempPowerTraining.numOfBall = 8;
        tempPowerTraining.allowedRegion = new int[] { 1, 2, 4 };
        tempPowerTraining.numOfFielder = 2;
        // The fielder position ratio steps down every week, from 1.0 in week 1 to 0.65 in week 9.
        tempPowerTraining.filderPositionRatio = 0.90;
        tempPowerTraining.numOfEasyDelivery = 6;
        tempPowerTraining.numOfMediumDelivery = 2;
        tempPowerTraining.numOfHardDelivery = 0;

        tempPowerTraining.for1Star = 3;
        tempPowerTraining.for2Star = 4;
        tempPowerTraining.for3Star = 6;

        tempPowerTraining.numOfBoundary = 0;

        this.powerTrainings[1] = tempPowerTraining;
    }

    private void PopulatePowerTraining3()
    {
        ConfigPowerTraining tempPowerTraining = new ConfigPowerTraining();

        tempPowerTraining.weekNumber = 3;
        tempPowerTraining.numOfBall = 10;
        tempPowerTraining.allowedRegion = new int[] { 1, 3, 4 };
        tempPowerTraining.numOfFielder = 2;
        tempPowerTraining.filderPositionRatio = 0.8;
        tempPowerTraining.numOfEasyDelivery = 6;
        tempPowerTraining.numOfMediumDelivery = 3;
        // Week 3 is the first with a hard delivery: 6 + 3 + 1 = 10 balls.
        tempPowerTraining.numOfHardDelivery = 1;

        tempPowerTraining.for1Star = 4;
        tempPowerTraining.for2Star = 5;
        tempPowerTraining.for3Star = 7;

        tempPowerTraining.numOfBoundary = 0;

        this.powerTrainings[2] = tempPowerTraining;
    }

    private void PopulatePowerTraining4()
    {
        ConfigPowerTraining tempPowerTraining = new ConfigPowerTraining();

        tempPowerTraining.weekNumber = 4;
        tempPowerTraining.numOfBall = 12;
        tempPowerTraining.allowedRegion = new int[] { 1, 2, 3, 4 };
        tempPowerTraining.numOfFielder = 2;
        tempPowerTraining.filderPositionRatio = 0.78;
        tempPowerTraining.numOfEasyDelivery = 5;
        tempPowerTraining.numOfMediumDelivery = 5;
        tempPowerTraining.numOfHardDelivery = 2;

        tempPowerTraining.for1Star = 4;
        tempPowerTraining.for2Star = 6;
        tempPowerTraining.for3Star = 8;

        tempPowerTraining.numOfBoundary = 0;

        this.powerTrainings[3] = tempPowerTraining;
    }

    private void PopulatePowerTraining5()
    {
        ConfigPowerTraining tempPowerTraining = new ConfigPowerTraining();

        tempPowerTraining.weekNumber = 5;
        tempPowerTraining.numOfBall = 14;
        // From week 5 on, every region from 1 to 6 is allowed.
        tempPowerTraining.allowedRegion = new int[] { 1, 2, 3, 4, 5, 6 };
        tempPowerTraining.numOfFielder = 3;
        tempPowerTraining.filderPositionRatio = 0.75;
        tempPowerTraining.numOfEasyDelivery = 5;
        tempPowerTraining.numOfMediumDelivery = 5;
        tempPowerTraining.numOfHardDelivery = 4;

        tempPowerTraining.for1Star = 5;
        tempPowerTraining.for2Star = 7;
        // Week 5 needs 11 boundaries out of 14 balls for 3 stars.
        tempPowerTraining.for3Star = 11;

        tempPowerTraining.numOfBoundary = 0;

        this.powerTrainings[4] = tempPowerTraining;
    }

    private void PopulatePowerTraining6()
    {
        ConfigPowerTraining tempPowerTraining = new ConfigPowerTraining();

        tempPowerTraining.weekNumber = 6;
        tempPowerTraining.numOfBall = 16;
        tempPowerTraining.allowedRegion = new int[] { 1, 2, 3, 4, 5, 6 };
        tempPowerTraining.numOfFielder = 3;
        tempPowerTraining.filderPositionRatio = 0.74;
        tempPowerTraining.numOfEasyDelivery = 4;
        tempPowerTraining.numOfMediumDelivery = 5;
        tempPowerTraining.numOfHardDelivery = 7;

        tempPowerTraining.for1Star = 5;
        tempPowerTraining.for2Star = 8;
        tempPowerTraining.for3Star = 13;

        tempPowerTraining.numOfBoundary = 0;

        this.powerTrainings[5] = tempPowerTraining;
    }

    private void PopulatePowerTraining7()
    {
        ConfigPowerTraining tempPowerTraining = new ConfigPowerTraining();

        tempPowerTraining.weekNumber = 7;
        tempPowerTraining.numOfBall = 18;
        tempPowerTraining.allowedRegion = new int[] { 1, 2, 3, 4, 5, 6 };
        tempPowerTraining.numOfFielder = 3;
        tempPowerTraining.filderPositionRatio = 0.72;
        tempPowerTraining.numOfEasyDelivery = 4;
        tempPowerTraining.numOfMediumDelivery = 5;
        tempPowerTraining.numOfHardDelivery = 9;

        tempPowerTraining.for1Star = 6;
        tempPowerTraining.for2Star = 9;
        tempPowerTraining.for3Star = 14;

        tempPowerTraining.numOfBoundary = 0;

        this.powerTrainings[6] = tempPowerTraining;
    }

    private void PopulatePowerTraining8()
    {
        ConfigPowerTraining tempPowerTraining = new ConfigPowerTraining();

        tempPowerTraining.weekNumber = 8;
        tempPowerTraining.numOfBall = 20;
        tempPowerTraining.allowedRegion = new int[] { 1, 2, 3, 4, 5, 6 };
        // Unity's integer Random.Range excludes the upper bound, so this gives 3 or 4 fielders,
        // drawn anew each time a TrainingConfig is built.
        tempPowerTraining.numOfFielder = Random.Range(3,5);
        tempPowerTraining.filderPositionRatio = 0.7;
        tempPowerTraining.numOfEasyDelivery = 4;
        tempPowerTraining.numOfMediumDelivery =6;
        tempPowerTraining.numOfHardDelivery = 10;

        tempPowerTraining.for1Star = 7;
        tempPowerTraining.for2Star = 10;
        tempPowerTraining.for3Star = 16;

        tempPowerTraining.numOfBoundary = 0;

        this.powerTrainings[7] = tempPowerTraining;
    }

    private void PopulatePowerTraining9()
    {
        ConfigPowerTraining tempPowerTraining = new ConfigPowerTraining();

        tempPowerTraining.weekNumber = 9;
        // Week 9 adds four balls instead of two: 4 + 6 + 14 = 24.
        tempPowerTraining.numOfBall = 24;
        tempPowerTraining.allowedRegion = new int[] { 1, 2, 3, 4, 5, 6 };
        // Gives 4 or 5 fielders, since the upper bound is excluded as in week 8.
        tempPowerTraining.numOfFielder = Random.Range(4,6);
        tempPowerTraining.filderPositionRatio = 0.65;
        tempPowerTraining.numOfEasyDelivery = 4;
        tempPowerTraining.numOfMediumDelivery = 6;
        tempPowerTraining.numOfHardDelivery = 14;

        tempPowerTraining.for1Star = 8;
        tempPowerTraining.for2Star = 12;
        // 19 boundaries out of 24 balls for 3 stars is the highest bar in the table.
        tempPowerTraining.for3Star = 19;

        tempPowerTraining.numOfBoundary = 0;

        this.powerTrainings[8] = tempPowerTraining;
    }
}
