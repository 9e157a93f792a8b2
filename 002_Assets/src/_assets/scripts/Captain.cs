/*
 * Builds batting objectives for the player. Only the innings hook creates one: it chooses a run
 * target from the number of career innings and registers an ObjBatInningsRun with MGObjectives.
 * The ball, over and multiple-over hooks have empty bodies. The nested CCObjective types store
 * their targets and set the text shown to the player, and each checkDone returns false.
 */
using UnityEngine;
using System;

public class Captain : MonoBehaviour {
	
	private static Captain instance;
	public Captain() {
		instance = this;
	}
	
	public static Captain Instance{
		get {
			return instance;
		}
	}
	
	
	public void updateObjectivesForBall() {

	}
	
	// At the end of each over
	public void updateObjectivesForOver() {

	}
	
	// after every multiple overs
	public void updateObjectivesForMultiple() {

	}

	/// <summary>
	/// Picks a random multiple of factor between mn and mx. With 20, 35 and 5, the integer
	/// Random.Range(4, 8) yields 4 to 7, so the result is 20, 25, 30 or 35. Bounds that are not
	/// multiples are divided down by integer division first.
	/// </summary>
	public int getRandomMultiple(int mn, int mx, int factor)
	{
		return UnityEngine.Random.Range(mn/factor,mx/factor+1)*factor;
	}
	
	// Start of the innings
	public void updateObjectivesForInnings() {
		Debug.LogError("showing objective for innings");

		int runForInnings = 0;

		int inns = DataManager.instance.playerCareer.playerBatStats.innings;

		// The target range rises with experience: fewer than 5 innings gives 20 to 35 runs, fewer
		// than 80 gives 75 to 100, and 80 or more gives 80 to 150.
		if(inns < 5) {
			runForInnings = getRandomMultiple(20,35,5);
		}
		else if(inns < 10) {
			runForInnings = getRandomMultiple(30,45,5);
		}
		else if(inns < 20) {
			runForInnings = getRandomMultiple(30,60,5);
		}
        else if (inns < 40) {
			runForInnings = getRandomMultiple(50,75,5);
		}
        else if (inns < 80) {
			runForInnings = getRandomMultiple(75,100,5);
		}
        else
            runForInnings = getRandomMultiple(80,150,5);


		MGObjectives.Instance.addObjective(MGObjectives.CCObjectTypes.Batting, new ObjBatInningsRun(runForInnings));
	}
	
	
	public class ObjBatBallNotOut : CCObjective{
		
		/// <summary>
		/// Sets no textDetail, unlike the other objective types.
		/// </summary>
		public ObjBatBallNotOut() {
			
		}	
		public override bool checkDone ()
		{
			return false;
		}
		
	}
	
	public class ObjBatBallHitRun : CCObjective{
		
		private int run;
		
		public ObjBatBallHitRun(int run) {
			
			this.run = run;
			textDetail = "Get "+run+" in this ball";
		}	
		public override bool checkDone ()
		{
			return false;
		}
		
	}
	
	public class ObjBatOverNotOut : CCObjective{
		
		public ObjBatOverNotOut() {
			
			textDetail = "Don't get out in this over";
		}	
		public override bool checkDone ()
		{
			return false;
		}
		
	}
	public class ObjBatOverHitRun : CCObjective{
		
		private int run;
		
		public ObjBatOverHitRun(int run) {
			
			this.run = run;
			textDetail = "Score "+run+" runs in this over";
		}	
		public override bool checkDone ()
		{
			return false;
		}
		
	}
	public class ObjBatMultipleHitRun : CCObjective{
		
		private int run;
		private int over;
		/// <summary>
		/// Both values only feed the text, so 30 and 5 give "Score 30 runs in 5 overs".
		/// </summary>
		public ObjBatMultipleHitRun(int run, int over) {
			
			this.run = run;
			this.over = over;
			textDetail = "Score "+run+" runs in "+over+" overs";
		}	
		public override bool checkDone ()
		{
			return false;
		}
		
	}
	
	public class ObjBatMultipleRR : CCObjective{
		
		private float targetRR;
		private int over;
		public ObjBatMultipleRR(float targetRR, int over) {
			
			this.targetRR = targetRR;
			this.over = over;
			textDetail = "Bring RR down to "+targetRR+" in "+over+" overs";
		}	
		public override bool checkDone ()
		{
			return false;
		}
		
	}
	public class ObjBatMultipleCR : CCObjective{
		
		private float targetCR;
		private int over;
		public ObjBatMultipleCR(float targetCR, int over) {
			
			this.targetCR = targetCR;
			this.over = over;
			textDetail = "Bring RR down to "+targetCR+" in "+over+" overs";
		}	
		public override bool checkDone ()
		{
			return false;
		}
		
	}
	
	public class ObjBatMultipleNotOut : CCObjective{
		
		private int over;
		public ObjBatMultipleNotOut(int over) {
			
			this.over = over;
			textDetail = "Don't get out in the next "+over+" overs";
		}	
		public override bool checkDone ()
		{
			return false;
		}
		
	}
	
	
	public class ObjBatInningsRun : CCObjective{
		
		private int run;
		
		public ObjBatInningsRun(int run) {
			
			this.run = run;
			textDetail = "Score "+run+" runs in this innings";
		}	
		
		public override bool checkDone ()
		{
			return false;
		}
		
	}
}
