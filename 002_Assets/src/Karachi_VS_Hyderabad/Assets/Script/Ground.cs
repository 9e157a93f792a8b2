using UnityEngine;
public class Ground : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{

	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnTriggerEnter(Collider other )
	{
		// Only a hit ball landing uncaught and untouched by a fielder stops being airborne.
		if(other.gameObject.GetComponent<Ball>() && Ball.Instance.isBallHitStarted && !Fielder.caughtBall)			
			if(!Fielder.FielderCollided)
				if(other.gameObject.GetComponent<Ball>())Ball.Instance.isOnAir = false;



	}


}
