/*
 * Places a pool of Fielder instances around the ground and picks preset field layouts by over
 * number. setFieldingFor turns on every cached fielder and waits two frames. It then places
 * countShort fielders inside the inner circle and countLong fielders out toward the boundary,
 * spreading each group evenly between two angles, and hides the rest. setFieldCommon resets
 * fielders through FielderAI and swaps which preset GameObject is active, and positions come from
 * the CommonInfo transforms.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FieldSetup : MonoBehaviour {

	
	private static FieldSetup instance;
	
	public bool isCacheEnabled;
	public List<Fielder> cacheFielders;
	public Fielder prefabFielder;
	
	public Fielder playerWC;
	
	public static FieldSetup Instance{
		get {
			return instance;
		}
	}
	public GameObject[] listStart;
	public GameObject[] listMid;
	public GameObject[] listEnd;
	GameObject[] targetList;
	/// <summary>
	/// Index into targetList of the preset now shown, which stays -1 until setFieldCommon first
	/// runs.
	/// </summary>
	int cr = -1;


    public FieldSetup()
    {
		instance = this;
	}
	
	/// <summary>
	/// countShort + countLong must not exceed the number of cached fielders, because each placed
	/// fielder takes the next pool entry.
	/// </summary>
	public IEnumerator setFieldingFor(int countShort, int countLong, float angle1, float angle2) {
		
		Debug.LogError("countShort: "+countShort);
		Debug.LogError("countLong: "+countLong);

		if(isCacheEnabled) {
			if(cacheFielders == null || (cacheFielders!= null && cacheFielders.Count == 0)) {
                for (int i = 0; i < 10; i++)
                {
					cacheFielders.Add(createFielder());
				}
			}
		}
		
		
		for (int i = 0; i < cacheFielders.Count; i++)
        {
			cacheFielders[i].gameObject.SetActive(true);
		}
		
		// gap to place new roles in filders
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		int n = 0;

		for (int i = 0; i < countShort; i++)
        {	
			// Angles are spread evenly: angle1 -60, angle2 60 and a count of 3 give a step of 60,
			// so -60, 0 and 60.
			float ta = angle1;
			// if one it will come center
			if(countShort == 1)
				ta = angle1*0.5f + angle2*0.5f;
			else
				ta = angle1 + ((angle2-angle1)/(countShort-1))*i;
			
			Vector3 fieldStraight = (CommonInfo.Instance.fieldCenter.position) - CommonInfo.Instance.midStump.position;
			fieldStraight.Normalize();
			float minD = (CommonInfo.Instance.zeroCircle.position - CommonInfo.Instance.fieldCenter.position).magnitude;			
			float maxD = (CommonInfo.Instance.innerCircle.position - CommonInfo.Instance.fieldCenter.position).magnitude;
			// Short fielders sit between half the zero-circle radius and the inner-circle radius
			// from the field centre, along the stump-to-centre line before rotation.
			fieldStraight *= Random.Range(minD*0.5f,maxD);
			Vector3 fp = CCUtility.RotatePointAroundPivot((fieldStraight + CommonInfo.Instance.fieldCenter.position) , CommonInfo.Instance.fieldCenter.position , Quaternion.Euler(0,ta,0));
			
			cacheFielders[n].switchPosition(fp);
			n++;
		}
		
		for (int i = 0; i < countLong; i++)
        {
			float ta = angle1;
			// if one it will come center
			if(countLong == 1)
				ta = angle1*0.5f + angle2*0.5f;
			else
				ta = angle1 + ((angle2-angle1)/(countLong-1))*i;
		
			Vector3 fieldStraight = (CommonInfo.Instance.fieldCenter.position) - CommonInfo.Instance.midStump.position;
			fieldStraight.Normalize();
			float minD = (CommonInfo.Instance.innerCircle.position - CommonInfo.Instance.fieldCenter.position).magnitude;			
			float maxD = (CommonInfo.Instance.boundaryPos.position - CommonInfo.Instance.fieldCenter.position).magnitude;
			// Long fielders sit in the outer half of the ring between the inner circle and the
			// boundary.
			fieldStraight *= Random.Range(minD+(maxD - minD)*0.5f,maxD);			
			Vector3 fp = CCUtility.RotatePointAroundPivot((fieldStraight + CommonInfo.Instance.fieldCenter.position) , CommonInfo.Instance.fieldCenter.position , Quaternion.Euler(0,ta,0));
			cacheFielders[n].switchPosition(fp);
			
			n++;
		}
		
		// Pool entries past n were not placed this time, so they are hidden.
		for (int i = n; i < cacheFielders.Count; i++)
        {
			cacheFielders[i].gameObject.SetActive(false);
		}
		
	}


	
	public Fielder createFielder() {
		Fielder f = Instantiate(prefabFielder) as Fielder;
		// Cleared so the fielder's Start does not overwrite the positionStart that switchPosition
		// gives it.
		f.AutoSetInitPos = false;
		f.gameObject.SetActive(false);
		f.transform.SetParent(transform);
		return f;
	}

	public void setFieldCommon(int over) {
		FielderAI.resetDirectlyStatic();
		
		// The old index is read from the previous targetList, so this must run before targetList
		// is reassigned below.
		if(cr != -1)
		{
			targetList[cr].SetActive(false);
		}
		
		int c ;
		
		// An over below 15 uses the start presets, above 35 the end presets, and 15 to 35
		// inclusive the mid presets.
		if(over < 15)
		{
			c = Random.Range(0,listStart.Length);
			targetList = listStart;
		}
		else if(over > 35)
		{
			c = Random.Range(0,listEnd.Length);
			targetList = listEnd;
		}
		else
		{
			c = Random.Range(0,listMid.Length);
			targetList = listMid;
		}
		
		// if first time off all
		if(cr == -1)
		{
			for(int i = 0 ; i < listStart.Length; i++)
			{
				listStart[i].SetActive(false);
			}

			for(int i = 0 ; i < listMid.Length; i++)
			{
				listMid[i].SetActive(false);
			}

			for(int i = 0 ; i < listEnd.Length; i++)
			{
				listEnd[i].SetActive(false);
			}
			
			targetList[c].SetActive(true);
		}
		else
			targetList[c].SetActive(true);
		
		cr = c ;
	}
}
