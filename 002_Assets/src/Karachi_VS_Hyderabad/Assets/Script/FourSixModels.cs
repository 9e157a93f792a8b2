/*
 * Shows a "four" or "six" object when the ball reaches the boundary: the six if the ball is still
 * airborne, otherwise the four. It grows the object while facing the camera, then hides it, and
 * shallStop can end the animation early.
 */
using UnityEngine;
using System.Collections;

public class FourSixModels : MonoBehaviour {
	public GameObject four;
	public GameObject six;
	public GameObject initPos;
	public Transform cameraToLookAt;
	static FourSixModels instance;
	public static FourSixModels Instance{ get{return instance;}}
	public float ScalePerSec = 1.25f;
	// instance
	public FourSixModels ()
	{
		instance = this;
	}
	internal void show ()
	{
		GameObject g;
		if(Ball.Instance.isOnAir){
			g = six;
		}else{
			g = four;
		}
		g.transform.position = initPos.transform.position;
		g.SetActive(true);
		StartCoroutine(scaleUp(g));
		// StartCoroutine runs scaleUp up to its first yield right away, so this reset still lands
		// before the loop first checks shallStop.
		shallStop=false;
	}
	public bool shallStop;
	public IEnumerator scaleUp(GameObject g){
		float p=0;
		float size;
		// p rises by ScalePerSec per second, so the default 1.25 finishes in about 0.8 s.
		while (p<1){
			size = Utility.range(0,1,0,100,p);
			p+=ScalePerSec*Time.deltaTime;
			g.transform.localScale = new Vector3(size,size,g.transform.localScale.z);
			g.transform.LookAt(cameraToLookAt);
			yield return new WaitForEndOfFrame();
			if(shallStop){
				break;
			}
		}
		g.SetActive(false);
	}
}
