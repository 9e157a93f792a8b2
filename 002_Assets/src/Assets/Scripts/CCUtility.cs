/*
 * Chooses where AI and simulated shots should go on a cricket field, launches the ball there, and
 * provides shared coroutine helpers for delays, ball resets and tweens. Positions become bearings
 * in degrees around a pivot, measured from world +z and growing toward +x up to 360.
 * findFielderAngles fills listFa with the active fielders' bearings in ascending order, and the
 * findGaps overloads turn neighbouring pairs in listFa into gaps in listGap, widest first. The
 * shot methods then pick a gap or a fielder and aim near it. The coroutines report completion by
 * triggering the RoutineEvent fields, so callers must start them with StartCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class CCUtility : MonoBehaviour
{
	/// <summary>
	/// Set by the constructor, so Instance returns the most recently constructed component, or null
	/// before one exists.
	/// </summary>
	private static CCUtility instance;

	/// <summary>
	/// Pairs a fielder with its bearing from the pivot given to the last findFielderAngles call.
	/// </summary>
	private class FielderAngle {
		public float angle;
		public Fielder fielder;
		
		public FielderAngle(float angle, Fielder fielder) {
			this.angle = angle;
			this.fielder = fielder;
		}
	}
	private class FielderAngleComparer : IComparer
	{ 
		/// <summary>
		/// Ascending order; the difference is truncated to int, so bearings less than one degree
		/// apart compare as equal and their relative order is unspecified.
		/// </summary>
		public int Compare(object x, object y)
		{
			return (int)(((FielderAngle)x).angle - ((FielderAngle)y).angle);
		}
	}
	
	/// <summary>
	/// Angular width between two neighbouring entries of listFa; index and index + 1 are the pair
	/// that bounds it.
	/// </summary>
	private class Gap {
		public float gap;
		public int index; // index of fielder adjacent to the left
		
		public Gap(float gap, int index) {
			this.gap = gap;
			this.index = index;
		}
	}
	private class GapComparer : IComparer
	{ 
		/// <summary>
		/// Descending order, so listGap[0] is the widest gap; the int truncation makes gaps within
		/// one degree of each other tie.
		/// </summary>
		public int Compare(object x, object y)
		{
			return (int)(((Gap)y).gap - ((Gap)x).gap);
		}
	}
	
	/// <summary>
	/// Fielder bearings in ascending order. Every findFielderAngles call rebuilds it, and
	/// findGaps() and the shot methods read it, so a later call overwrites what an earlier caller
	/// indexed.
	/// </summary>
	public ArrayList listFa = new ArrayList();
	/// <summary>
	/// Gaps from the last findGaps call, widest first; each Gap.index points into listFa as it
	/// stood at that call.
	/// </summary>
	public ArrayList listGap = new ArrayList();

	/// <summary>
	/// Fired by delay, skipFrame and skipFixedUpdate alike, so listeners cannot tell which of them
	/// finished.
	/// </summary>
	public RoutineEvent eventCommon = new RoutineEvent();
	public RoutineEvent eventAIHitBallForRun = new RoutineEvent();
	public RoutineEvent eventBallReset = new RoutineEvent();
	public RoutineEvent eventBallTrailReset = new RoutineEvent();

	public CCUtility() {
		instance = this;
	}
	
	public static CCUtility Instance {
		get {
			return instance;
		}
	}

	/// <summary>
	/// Acos gives 0..180 from +z, and targets with smaller x than the pivot are mirrored to 360
	/// minus that. Example: a target along +x gives 90, along -x gives 270, and along +z gives 0.
	/// </summary>
	public float calcShotAngle(Vector3 pivot, Vector3 target) {
		Vector3 forward = new Vector3(0, 0, 1);
		forward.Normalize();
		
		Vector3 vt = target - pivot;
		vt.Normalize();
		
		float targetAngle = Mathf.Acos(Vector3.Dot(forward, vt)) * Mathf.Rad2Deg;
		if(target.x < pivot.x) {
			targetAngle = 360 - targetAngle;
		}
		return targetAngle;
	}
	
	public CommonInfo.ShotType calcShotType(Vector3 pivot, Vector3 target) {
		CommonInfo.ShotType shotType = CommonInfo.ShotType.OFF;
		
		float targetAngle = calcShotAngle(pivot, target);
		
		// Arcs: within 30 degrees either side of +z is STRAIGHT, over 30 up to 180 is OFF, and
		// between 180 and 330 is LEG; for example, 250 gives LEG.
		if(targetAngle <= 30 || targetAngle >= 330){
			shotType = CommonInfo.ShotType.STRAIGHT;
		}
		else if(targetAngle > 30 && targetAngle <= 180)
		{
			shotType = CommonInfo.ShotType.OFF;
		}
		else if(targetAngle < 330 && targetAngle > 180)
		{
			shotType = CommonInfo.ShotType.LEG;
		}
		return shotType;
	}

	/// <summary>
	/// Returns a signed bearing in -180..180 at the midpoint of a randomly chosen gap, with
	/// autoSimScore choosing the gap ranks: 7 the two widest, 6 or -2 the three widest, 4 the four
	/// widest, -1 the two narrowest, and any other value rank 4 onward. Any exception, such as
	/// listGap[0] on an empty list, falls back to a random integer bearing from -180 to 179.
	/// </summary>
	internal float decideBattingPlacement(int autoSimScore, Vector3 pivot) {
		try{
			findGaps(pivot);
			FielderAngle f1 = null;
			FielderAngle f2 = null;
			
			int gapNo = UnityEngine.Random.Range(0, listGap.Count);
			
			float devAngle = 0.5f;
			
			if(autoSimScore == -1) {
				gapNo = UnityEngine.Random.Range(listGap.Count - 2, listGap.Count);
				float d = UnityEngine.Random.Range(0.85f, 0.6f);
				devAngle = UnityEngine.Random.Range(0, 100) < 50 ? -d : d;
			}
			else if(autoSimScore == 7 ) {
				gapNo = UnityEngine.Random.Range(0, 2);
			}
			else if(autoSimScore == 6 || autoSimScore == -2) {
				gapNo = UnityEngine.Random.Range(0, 3);
			}
			else if(autoSimScore == 4) {
				gapNo = UnityEngine.Random.Range(0, 4);
			}
			else {
				gapNo = UnityEngine.Random.Range(4, listGap.Count);
				float d = UnityEngine.Random.Range(0.85f, 0.6f);
				devAngle = UnityEngine.Random.Range(0, 100) < 50 ? -d : d;
			}
			
			// Example: a gap between fielders at 200 and 240 averages to 220, which the check
			// below turns into -140.
			int index = ((Gap)listGap[gapNo]).index;
			f1 = (FielderAngle)listFa[index];
			f2 = (FielderAngle)listFa[index + 1];
			float average = f1.angle * 0.5f + f2.angle * 0.5f ;
			
			if(average > 180) {
				average = -(360 - average);
			}
			
			return average;
		}
		catch {
			return UnityEngine.Random.Range(-180, 180);
		}
	}
	
	/// <summary>
	/// Searches bearings 180..360 when the ball is left of the field center, and 0..180 otherwise.
	/// Gap ranks run from minGapNo to maxGapNo, each clamped to listGap; for example, with 5 gaps,
	/// minGapNo 1 and maxGapNo 10 give Range(1, 5), which is ranks 1 to 4. With no gap in that
	/// half, it falls back to getRandomPoint over the same arc.
	/// </summary>
	public void playGapShot(Vector3 ballPosition, ref Vector3 hitTarget, int maxGapNo, int minGapNo, float minDistance, float maxDistance) {
		float a1, a2;
		if(ballPosition.x < CommonInfo.Instance.fieldCenter.position.x) {
			a1 = 180;
			a2 = 360;
		}
		else {
			a1 = 0;
			a2 = 180;
		}
		
		findGaps(ballPosition, a1, a2);
		FielderAngle f1 = null;
		FielderAngle f2 = null;
		
		if(listGap.Count == 0) {
			hitTarget = getRandomPoint((int)a1, (int)a2, minDistance, maxDistance);
			return;
		}
		int gapNo = UnityEngine.Random.Range(UnityEngine.Mathf.Min(minGapNo, listGap.Count - 1), UnityEngine.Mathf.Min(listGap.Count, maxGapNo + 1));
		int index = ((Gap)listGap[gapNo]).index;
		f1 = (FielderAngle)listFa[index];
		f2 = (FielderAngle)listFa[index + 1];
		
		Vector3 playGap1 = f1.fielder.transform.position - ballPosition;
		playGap1.y = 0;
		Vector3 playGap2 = f2.fielder.transform.position - ballPosition;
		playGap2.y = 0;
		float r = UnityEngine.Random.Range(0, 100) / 100f;
		// Both weights are non-negative, so the blended direction lies between the two fielder
		// directions; the raw vectors are blended, so the farther fielder pulls harder.
		hitTarget = playGap1 * r + playGap2 * (1 - r);
		hitTarget.Normalize();
		hitTarget = hitTarget * UnityEngine.Random.Range(minDistance, maxDistance);
		hitTarget = ballPosition + hitTarget;
	}
	
	/// <summary>
	/// Like playGapShot, but over the caller's arc and with any gap rank. With r at 0.5 and unit
	/// vectors, the direction bisects the two fielders.
	/// </summary>
	public void playGapShotBetweenAngles(Vector3 ballPosition, ref Vector3 hitTarget, int a1, int a2, float minDistance, float maxDistance) {
		findGaps(ballPosition, a1, a2);

		if(listGap.Count == 0) {
			hitTarget = getRandomPoint(a1, a2, minDistance, maxDistance);
		}
		else {
			FielderAngle f1 = null;
			FielderAngle f2 = null;

			int gapNo = UnityEngine.Random.Range(0, listGap.Count);
			int index = ((Gap)listGap[gapNo]).index;
			f1 = (FielderAngle)listFa[index];
			f2 = (FielderAngle)listFa[index + 1];
			
			Vector3 playGap1 = f1.fielder.transform.position - ballPosition;
			playGap1.y = 0;
			Vector3 playGap2 = f2.fielder.transform.position - ballPosition;
			playGap2.y = 0;
			
			float r = UnityEngine.Random.Range(0, 100) / 100f;
			r = 0.5f;
			hitTarget = playGap1.normalized * r + playGap2.normalized * (1 - r);
			hitTarget.Normalize();
			float d = UnityEngine.Random.Range(minDistance, maxDistance);
			hitTarget = hitTarget * d;
			hitTarget = ballPosition + hitTarget;
		}
	}

	/// <summary>
	/// Neighbours in the sorted listFa are neighbours around the field, which the findGaps
	/// overloads rely on.
	/// </summary>
	public void findFielderAngles(Vector3 pivot) {
		listFa.Clear();
		Fielder[] list = (Fielder[])UnityEngine.Object.FindObjectsOfType(typeof(Fielder));
		foreach(Fielder f in list) {
			float fieldAngle = findFielderAngle(pivot, f);
			listFa.Add(new FielderAngle(fieldAngle, f));
		}
		
		listFa.Sort(new FielderAngleComparer());
	}
	
	/// <summary>
	/// Same bearing as calcShotAngle, except the mirror test uses the fielder's localPosition.x
	/// rather than its x offset from pivot; the two agree when those have the same sign.
	/// </summary>
	private static float findFielderAngle(Vector3 pivot, Fielder f) {
		Vector3 forward = new Vector3(0, 0, 1);
		forward.Normalize();
		Vector3 v = f.transform.position - pivot;
		v.Normalize();
		
		float angle = Mathf.Acos(Vector3.Dot(forward, v)) * Mathf.Rad2Deg;
		if(f.transform.localPosition.x < 0) {
			angle = 360 - angle;
		}
		return angle;
	}
	
	/// <summary>
	/// Records the gap between each neighbouring pair in listFa. No entry covers the wrap from the
	/// last bearing past 360 back to the first. Pairs whose upper fielder lies at 190..210 are left
	/// out.
	/// </summary>
	public void findGaps(Vector3 pivot) {
		findFielderAngles(pivot);
		
		listGap.Clear();
		for(int i = 0; i < listFa.Count - 1; i++) {
			float a = ((FielderAngle)listFa[i + 1]).angle;
			
			if(a >= 190 && a <= 210) continue;
			
			float gap = ((FielderAngle)listFa[i + 1]).angle - ((FielderAngle)listFa[i]).angle;
			listGap.Add(new Gap(gap, i));
		}
		
		listGap.Sort(new GapComparer());
	}

	/// <summary>
	/// Keeps only gaps whose two fielders both lie within angle1..angle2. If either bound is
	/// negative, bearings are shifted down by 360 before the test; for example, bounds -90..0
	/// accept a fielder at 300 as -60. The stored width uses the unshifted bearings.
	/// </summary>
	public void findGaps(Vector3 pivot, float angle1, float angle2) {
		findFielderAngles(pivot);
		
		listGap.Clear();
		for(int i = 0; i < listFa.Count - 1; i++) {
			float a1 = ((FielderAngle)listFa[i]).angle;
			float a2 = ((FielderAngle)listFa[i + 1]).angle;
			
			if(angle1 < 0 || angle2 < 0) {
				a1 = a1 - 360;
				a2 = a2 - 360;
			}

			if(a1 >= angle1 && a1 <= angle2 &&
			   a2 >= angle1 && a2 <= angle2){
				float gap = ((FielderAngle)listFa[i + 1]).angle - ((FielderAngle)listFa[i]).angle;
				listGap.Add(new Gap(gap, i));
			}
		}
		
		listGap.Sort(new GapComparer());
	}
	
	/// <summary>
	/// Reuses the current listFa without recomputing bearings, so findFielderAngles must already
	/// have run for the intended pivot.
	/// </summary>
	public void findGaps() {
		listGap.Clear();
		for(int i = 0; i < listFa.Count - 1; i++) {
			float gap = ((FielderAngle)listFa[i + 1]).angle - ((FielderAngle)listFa[i]).angle;

			float a = ((FielderAngle)listFa[i + 1]).angle;
			if(a >= 190 && a <= 210) continue;
			
			listGap.Add(new Gap(gap, i));
		}
		
		listGap.Sort(new GapComparer());
	}
	
	/// <summary>
	/// Bearings 0..180 from the ball count as the off side, and any fielder standing exactly at the
	/// bowler's position is excluded. The Any check makes sure a match exists before the retry
	/// loop, which could otherwise never finish; with no match, a random point at 0.3..0.8 of the
	/// boundary radius in that half is used.
	/// </summary>
	public void selectFielder(ref Vector3 target, bool offSide) {
		Fielder[] list = (Fielder[])UnityEngine.Object.FindObjectsOfType(typeof(Fielder));
		
		bool offSideP = false;
		if(!list.Any(f => f.transform.position != CommonInfo.Instance.bowler.transform.position &&
		   (findFielderAngle(Ball.Instance.transform.position, f) >= 0 && findFielderAngle(Ball.Instance.transform.position, f) <= 180) == offSide)) {
			target = offSide ? getRandomPoint(0, 180, 0.3f, 0.8f) : getRandomPoint(180, 360, 0.3f, 0.8f);
			return;
		}
		// Draws with replacement until both tests pass, so the loop may repeat many times when few
		// fielders qualify.
		do {
			int r = UnityEngine.Random.Range(0, list.Length);
			target = list[r].transform.position;
			float tAngle = findFielderAngle(Ball.Instance.transform.position, list[r]);
			if(tAngle >= 0 && tAngle <=  180)
			{
				offSideP = true;
			}
			else
			{
				offSideP = false;
			}
			offSideP =  offSideP == offSide;
		}
		while(target == CommonInfo.Instance.bowler.transform.position || !offSideP);
	}
	
	/// <summary>
	/// Picks uniformly among fielders whose bearing is within angle1..angle2 inclusive; the bounds
	/// are compared directly against 0..360 bearings, with no wrap-around.
	/// </summary>
	public void selectFielder(ref Vector3 target, int angle1, int angle2) {
		Fielder[] list = (Fielder[])UnityEngine.Object.FindObjectsOfType(typeof(Fielder));
		ArrayList list2 = new ArrayList();
		foreach(Fielder f in list) {
			float fAngle = findFielderAngle(Ball.Instance.transform.position, f);
			if(fAngle >= angle1 && fAngle <= angle2) {
				list2.Add(f);
			}
		}
		
		if(list2.Count == 0) {
			Vector3 p = getRandomPoint(angle1, angle2, 0.3f, 0.8f);
			target = p;
		}
		else {
			int r = UnityEngine.Random.Range(0, list2.Count);
			target = ((Fielder)list2[r]).transform.position;
		}
	}

	/// <summary>
	/// The weight r is in 0.1..1, so the angle runs from angle1 to 0.1·angle1 + 0.9·angle2; for
	/// example, 0 and 180 give 0..162. The angle rotates the center-to-boundaryPos direction, and
	/// the length is a random fraction minDistance..maxDistance of the boundary radius.
	/// </summary>
	public Vector3 getRandomPoint(int angle1, int angle2, float minDistance, float maxDistance) {
		float r = UnityEngine.Random.Range(0.1f, 1f);
		float angle = angle1 * r + angle2 * (1 - r);
		Vector3 v1 = CommonInfo.Instance.boundaryPos.position - CommonInfo.Instance.fieldCenter.position;
		v1 = rotateVectorY(angle, v1);
		float d = UnityEngine.Random.Range(minDistance, maxDistance);
		
		float magnitude = Vector3.Distance(CommonInfo.Instance.fieldCenter.position, CommonInfo.Instance.boundaryPos.position) * d;
		v1 = v1.normalized * magnitude + CommonInfo.Instance.fieldCenter.position;
		
		return v1;
	}
	
	/// <summary>
	/// Positive a turns +z toward +x; for example, 90 maps (0,0,1) to (1,0,0), matching the
	/// bearings above.
	/// </summary>
	public static Vector3 rotateVectorY(float a , Vector3 v) {
		v = Quaternion.Euler(0, a, 0) * v;
		return v;
	}

	/// <summary>
	/// The inverted accuracy goes through Utility.range to give one deviation. Each shifted axis
	/// gets that same amount with its own random sign.
	/// </summary>
	public void addGlitchToVector(float accuracy, float maxDeviation, bool ignoreY, ref Vector3 point) {
		accuracy = 1 - accuracy;
		float deviation = Utility.range(0,100, 0, maxDeviation, accuracy);
		
		point.x += UnityEngine.Random.Range(0, 100) < 50  ? deviation : -deviation;
		point.z += UnityEngine.Random.Range(0, 100) < 50  ? deviation : -deviation;
		if(!ignoreY) point.y += UnityEngine.Random.Range(0, 100) < 50  ? deviation : -deviation;
	}

	/// <summary>
	/// These three helpers each wait once, then fire eventCommon, and do nothing unless run with
	/// StartCoroutine.
	/// </summary>
	public IEnumerator delay(float sec) {
		yield return new WaitForSeconds(sec);
		eventCommon.trigger();
	}
	
	public IEnumerator skipFrame() {
		yield return new WaitForEndOfFrame();
		eventCommon.trigger();
	}
	
	public IEnumerator skipFixedUpdate() {
		yield return new WaitForFixedUpdate();
		eventCommon.trigger();
	}
	
	public IEnumerator resetBall() {
		yield return StartCoroutine(Ball.Instance.reset());
		eventBallReset.trigger();
	}
	
	/// <summary>
	/// run -1 aims toward a fielder, on the off side with 65 percent odds; 6 aims past the boundary
	/// on the ball's side; 4 aims into one of the two widest gaps in the ball's half; any other
	/// value uses gap ranks 1 to 10. timeMultiplier sets flight time per unit of distance and is
	/// scaled by timeScale.
	/// </summary>
	public IEnumerator AIHitBallForRun(int run, float timeScale) {
		yield return 0;
		
		Vector3 ballPos = Ball.Instance.transform.position;
		Vector3 batPos = CommonInfo.Instance.batPos.position;
	
		bool offSide = UnityEngine.Random.Range(0, 100) < 65 ? true : false;
		
		float timeMultiplier = 0.3f;
		
		Vector3 target = Vector3.zero;
		if(run == -1) {
			Instance.selectFielder(ref target, offSide);
			
			// The ball position is flattened to the fielder's height, and the target moves to
			// 75..100 percent of the way along that line.
			Vector3 dir = Ball.Instance.transform.position;
			dir.y = target.y;
			float d = Vector3.Distance(dir, target) * UnityEngine.Random.Range(0.75f, 1f);
			target = (target - dir).normalized * d + dir;
			
			addGlitchToVector(UnityEngine.Random.Range(0.01f, 1f), 0.5f, true, ref target);
			
			timeMultiplier = UnityEngine.Random.Range(0.5f, 0.7f);
		}
		else if(run == 6) {
			// Boundary radius plus up to one unit puts the landing point beyond the boundary.
			float bd = Vector3.Distance(CommonInfo.Instance.boundaryPos.position, CommonInfo.Instance.fieldCenter.position) + UnityEngine.Random.Range(0f, 1f);
			if(Ball.Instance.transform.position.x < CommonInfo.Instance.fieldCenter.position.x) {
				target.Set(-1, 0, UnityEngine.Random.Range(-1f, 1f));
			}
			else {
				target.Set(1, 0, UnityEngine.Random.Range(-1f, 1f));
			}
			target.Normalize();
			target *= bd;
			target = CommonInfo.Instance.fieldCenter.position + target;
		}
		else if(run == 4) {
			Instance.playGapShot(ballPos, ref target, 1, 0, 0.1f, 2f);
			timeMultiplier = UnityEngine.Random.Range(0.25f, 0.2f);
		}
		else {
			Instance.playGapShot(ballPos, ref target, 10, 1, 0.1f, 1.5f);
			timeMultiplier = UnityEngine.Random.Range(0.5f, 0.22f);
		}
		
		timeMultiplier *= timeScale;
		// The launch runs on its own, so eventAIHitBallForRun fires 0.14 seconds before the ball
		// is pushed.
		StartCoroutine(addForceAfterDelay(0.14f, target, ballPos, timeMultiplier));
		eventAIHitBallForRun.trigger();
	}
	
	/// <summary>
	/// Solves s = v·t + ½·g·t² for v, with t = |s|·timeMultiplier, and applies m·v as an impulse.
	/// Example: s = (0,0,10) and multiplier 0.3 give t = 3; with g = (0,-9.81,0), v ≈
	/// (0,14.7,3.33). s is measured from ballPos, captured before the delay.
	/// </summary>
	private IEnumerator addForceAfterDelay(float delay, Vector3 target, Vector3 ballPos, float timeMultiplier) {
		Vector3 impulse = new Vector3();
		yield return new WaitForSeconds(delay);
		
		Vector3 s = target - ballPos;
		float t = s.magnitude * timeMultiplier; //DEPEND on mag
		float m = Ball.Instance.rigidbody.mass;
		impulse = (m/t) * (s - (0.5f * Physics.gravity * t * t));
		
		Ball.Instance.rigidbody.AddForce(impulse, ForceMode.Impulse);
	}
	
	public static Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Quaternion angle) {
		return angle * (point - pivot) + pivot;
	}
	
	/// <summary>
	/// Elapsed time advances by Time.deltaTime, so a changed Time.timeScale alters the real length
	/// of the tween.
	/// </summary>
	public IEnumerator tweenTransformScale(Transform transform, Vector3 baseScale, float targetScale, float duration, AnimationCurve curve) {
		Vector3 currentScale = transform.localScale;
		
		float currentDurarion = 0;
		while(currentDurarion <= duration) {
			transform.localScale = (curve.Evaluate(currentDurarion/duration)) * baseScale;
			yield return new WaitForEndOfFrame();
			currentDurarion += Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Starting elapsed at a random point between skipMin and skipMax puts objects sharing one
	/// curve out of step.
	/// </summary>
	public IEnumerator tweenTransformScale(Transform transform, Vector3 baseScale, float targetScale, float duration, AnimationCurve curve, float skipMin, float skipMax) {
		Vector3 currentScale = transform.localScale;
		
		float currentDurarion = UnityEngine.Random.Range(skipMax, skipMin);
		while(currentDurarion <= duration) {
			transform.localScale = (curve.Evaluate(currentDurarion/duration)) * baseScale;
			yield return new WaitForEndOfFrame();
			currentDurarion += Time.deltaTime;
		}
	}
	
	/// <summary>
	/// With the trail time zeroed while the ball is hidden and moved, the jump draws no streak.
	/// timeTrail is restored only after Ball.reset finishes.
	/// </summary>
	public IEnumerator BallTrailReset(Vector3 position, float timeTrail){
		yield return 0;
		
		Ball.Instance.gameObject.SetActive(false);
		Ball.Instance.trailRender.time = 0;
		
		Ball.Instance.transform.position = position;
		Ball.Instance.gameObject.SetActive(true);
		yield return StartCoroutine(Ball.Instance.reset());
		
		Ball.Instance.trailRender.time = timeTrail;
		eventBallTrailReset.trigger();
	}
	
	/// <summary>
	/// Elapsed is counted in scaled time, so lowering timeScale stretches the tween in real
	/// seconds; for example, at 0.5 each real second adds 0.5.
	/// </summary>
	public IEnumerator tweenTimeScale(float targetTimeScale, float duration, AnimationCurve curve) {
		yield return 0;
		float ct = Time.timeScale;
		float del = targetTimeScale - ct;
		
		float currentDurarion = 0;
		
		while(currentDurarion <= duration) {
			Time.timeScale = ct + del * curve.Evaluate(currentDurarion/duration);
			yield return new WaitForEndOfFrame();
			currentDurarion += Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Values other than 1, 2 and 3 get th; for example, 4 gives 4th.
	/// </summary>
	public string getPositionString(int p) {
		string position;
		if(p == 1) {
			position = "1st";
		}
		else if(p == 2) {
			position = "2nd";
		}
		else if(p == 3) {
			position = "3rd";
		}
		else {
			position = p + "th";
		}
		return position;
	}
}
