/*
 * Lays out a 13 by 16 grid of hit markers copied from a template and colours them red, green or
 * yellow for each delivery. Each marker belongs to the first cluster whose row and column bounds
 * contain it. assignMarkerType turns the auto-sim score, the bowler's skills and form, and a
 * passed accuracy into red and green counts. It then resets every marker to yellow and hidden, and
 * places reds and greens cluster by cluster using each cluster's red and green weights.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BowlMarker : MonoBehaviour {
	[System.Serializable]
	public class ScoreToRGY{		
		public int[] autoSimScores;
		public int rMin, rMax;
		public int gMin, gMax;
	}
	[System.Serializable]	
	public class MarkerCluster{
		public string name;		
		public int rBottom, cBottom, rTop, cTop;
		public int green, red;
		public int angleZone1, angleZone2 = 360;
		[HideInInspector]
		public ArrayList markers = new ArrayList();
		public bool isBoldOutPossible;
	}
	private static BowlMarker instance;
	public BowlMarker() { instance = this; }
	public static BowlMarker Instance { get { return instance; } }

	public ScoreToRGY[] scoreToRGY;
	
	public MarkerCluster[] clusters;
	public Material materialR, materialG, materialY;

	public GameObject hitMarkerContainer;
	public GameObject hitMarker;
	public GameObject[][] markers;	
	
	/// <summary>
	/// 13 rows by 16 columns gives 208 markers.
	/// </summary>
	private int rowNumber = 13, colNumber = 16;
	private int totalMarkers;

    public bool enableCardEffect = true;

    public float skillAccuracy, skillSwing, formBowling, formBowlingLive;
    public int numMatches;

    void Start () {		
		generateHitMarkers();
	}

    void OnEnable()
    {       
    }
    IEnumerator testAssignMent() {
			
		while(true) {
			yield return new WaitForSeconds(5);
		}
	}
	
	public void prepareMarkers(int autoSimScore, float accuracy){		
		assignMarkerType(autoSimScore, accuracy);
	}
	
	void showACell(int rs, int cs){
		// Random.Range with ints excludes its upper bound, so the rs by cs block starts below rTop
		// - rs and cTop - cs.
		MarkerCluster cell = clusters[Random.Range(0,clusters.Length)];
		int top = cell.rTop - rs;
		int left = cell.cTop - cs;
		top = Random.Range(cell.rBottom, top); left = Random.Range(cell.cBottom,left);
		for(int i = top; i < top + rs; i++){
			for(int j = left; j < left + cs; j++){
				markers[i][j].renderer.enabled = true;
			}
		}
	}
	
	void testLightUpCluster(MarkerCluster mc){
		clearMarkerTypes();
		foreach(GameObject go in mc.markers){
			setMarkerType(0, go);
		}
	}

    private void generateHitMarkers()
    {
        totalMarkers = rowNumber * colNumber;
        this.markers = new GameObject[this.rowNumber][];
        for (int i = 0; i < this.rowNumber; i++)
        {
            this.markers[i] = new GameObject[this.colNumber];
            for (int j = 0; j < 16; j++)
            {
                if (i == 0 && j == 0)
                {
                    // Cell (0,0) reuses the template itself, so the template must sit at the
                    // grid's first corner.
                    this.markers[i][j] = this.hitMarker;
                    this.markers[i][j].renderer.enabled = false;
                    this.insertMarkerToCluster(this.hitMarker, i, j);
                }
                else
                {
                    Vector3 position = this.hitMarker.transform.position;
                    // Each column steps one marker width in -x and each row one width in +y, both
                    // scaled by the parent's scale.
                    position.x -= this.hitMarker.transform.localScale.x * this.hitMarker.transform.parent.localScale.x * (float)j;
                    position.y += this.hitMarker.transform.localScale.x * this.hitMarker.transform.parent.localScale.y * (float)i;
                    GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.hitMarker, position, Quaternion.identity);
                    gameObject.transform.parent = this.hitMarkerContainer.transform;
                    gameObject.transform.localScale = this.hitMarker.transform.localScale;
                    this.markers[i][j] = gameObject;
                    this.markers[i][j].renderer.enabled = false;
                    this.insertMarkerToCluster(gameObject, i, j);
                }
            }
        }
    }
    private void insertMarkerToCluster(GameObject marker, int r, int c)
    {
        MarkerCluster[] array = this.clusters;
        for (int i = 0; i < array.Length; i++)
        {
            BowlMarker.MarkerCluster markerCluster = array[i];
            // Only the first matching cluster gets the marker. Cells outside every cluster join
            // none and are never picked by assignMode.
            if (r >= markerCluster.rBottom && r <= markerCluster.rTop && c >= markerCluster.cBottom && c <= markerCluster.cTop)
            {
                markerCluster.markers.Add(marker);
                marker.GetComponent<HitMarkerCollision>().markerCluster = markerCluster;
                break;
            }
        }
    }
	
	public void assignMarkerType(int autoSimScore, float accuracy){
		// Scores 3 and 5 are looked up as 2 and 4.
		if(autoSimScore == 3)
			autoSimScore = 2;
		else if(autoSimScore == 5)
			autoSimScore = 4;		
        float a = skillAccuracy * 0.7f + skillSwing * 0.3f;
        float b = formBowling;
        float c = formBowlingLive;
        // With both forms at 100, den equals a. For example, accuracy skill 80 and swing skill 60
        // give a = 74, so den = 74 before the blend below.
        float den = a * 0.8f + (b/100*0.5f + c/100*0.5f) * (a*0.2f);
        den = den * 0.49f + accuracy * 0.51f;
        float greenMul = Utility.range(60,100, 1f,1.2f,den);
        float redMul = Utility.range(0,60, 1.2f,1f,den);

        if(enableCardEffect){
            float cardMultiplier = CardEffect.Instance.getMatchCardEffect(Cards.MatchCards.GREEN_INCREASE_BOWLING);
            greenMul *= cardMultiplier;
            cardMultiplier = CardEffect.Instance.getMatchCardEffect(Cards.MatchCards.RED_DECREASE_BOWLING);
            redMul *= cardMultiplier;
        }

		// Negative scores shift 5% from red to green; scores 4 and 6 shift 5% the other way.
		if(autoSimScore < 0){       
            greenMul *= 1.05f;
            redMul *= 0.95f;
        }
        else if(autoSimScore == 4 || autoSimScore == 6){
            greenMul *= 0.95f;
            redMul *= 1.05f;
        }
        float redPer = -1, greenPer = -1, yellowPer = -1;
		
		// The first row that lists the score sets both percentages. If no row lists it, both stay
		// -1 and assignMode places nothing.
		foreach(ScoreToRGY s in scoreToRGY){
			foreach(int eachASS in s.autoSimScores){
				if(eachASS == autoSimScore){
					redPer = Random.Range(s.rMax, s.rMin);
					greenPer = Random.Range(s.gMax, s.gMin);
					break;
				}
			}
			if(redPer != -1){
                greenPer *= greenMul;
                redPer *= redMul;
                // Green absorbs any excess over 100, so red 40 and green 70 become red 40 and
                // green 60.
                if (redPer + greenPer > 100)
                {
                    greenPer -= ((redPer + greenPer) - 100);
                }
                break;
            }
		}
		// The factor truncates 208 / 100 to 2, doubling the percentages into marker counts. Red 40
		// and green 60 give 80 and 120, leaving 8 yellow.
		greenPer *= (int)(totalMarkers / 100f);
		redPer *= (int)(totalMarkers / 100f);
		yellowPer = totalMarkers - redPer - greenPer;
		clearMarkerTypes();
		Dictionary<object, float> chanceDensity = new Dictionary<object, float>();		
        foreach (MarkerCluster e in clusters)
        {
            chanceDensity.Add(e, e.red);
        }
		// Reds are placed before greens, and each cluster is weighted by its own red or green
		// value.
		assignMode(0, (int)redPer, chanceDensity);
        chanceDensity.Clear();
        foreach (MarkerCluster e in clusters)
        {
            chanceDensity.Add(e, e.green);
        }
		assignMode(1, (int)greenPer, chanceDensity);
	}
	void assignMode(int mode, int numInstance, Dictionary<object, float> matrix){		
		// Each placement draws a cluster by weight and tries up to five random markers for one
		// still yellow. On the fifth try it scans the cluster, and if nothing yellow is found it
		// draws another cluster.
		for(int i = 0; i < numInstance; i++){
			GameObject sourceMarker;
			do{
				MarkerCluster mc = (MarkerCluster)Utility.chooseFromDensity(matrix);
				int counter = 0;
				do{				
					sourceMarker = (GameObject)mc.markers[Random.Range(0, mc.markers.Count)];
					counter++;
					if(counter == 5){
						sourceMarker = null;
						foreach(GameObject go in mc.markers){
							if(go.renderer.material == materialY){ sourceMarker = go; break; }
						}
					}
				}while(sourceMarker != null && sourceMarker.renderer.material != materialY && counter < 5);
			}while(sourceMarker == null);

            this.setMarkerType(mode, sourceMarker);						
		}
	}

    void clearMarkerTypes()
    {
        foreach (GameObject[] markerRow in markers)
            foreach (GameObject marker in markerRow)
            {
                // Resetting every marker to yellow and hiding it gives each delivery a fresh
                // layout.
                setMarkerType(2, marker);
                marker.renderer.enabled = false;
            }
    }

    void setMarkerType(int mode, GameObject target)
    {
        if (target != null)
        {
            if (mode == 0)
            {
                target.renderer.material = materialR;
                target.GetComponent<HitMarkerCollision>().markerType = HitMarkerCollision.MarkerType.RED;
            }
            else if (mode == 1)
            {
                target.renderer.material = materialG;
                target.GetComponent<HitMarkerCollision>().markerType = HitMarkerCollision.MarkerType.GREEN;
            }
            else
            {
                target.renderer.material = materialY;
                target.GetComponent<HitMarkerCollision>().markerType = HitMarkerCollision.MarkerType.YELLOW;
            }
        }
    }	
}
