/*
 * Every frame this moves its own object and three obstacles found by name toward negative z. The
 * step alternates between a slow rate and a fast rate every few hundred frames.
 */
using UnityEngine;

// Floor Scroll ....
[System.Serializable]
public class ScrollFloor : MonoBehaviour {
	public float floorCursor = 1.0f;
	public float obsCursor = 1.0f;
	
	//BALANCE CRITERIA as well as the LOOP CRITERIA
	public float floorScroll = 0.015f;
	public float floorScrollHigh = 0.045f;
	public int varySpeed = 300;
	public int varyCount = 0;
	
	// Use this for initialization
	public virtual void Start () {

	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Each object is looked up by name every frame. If one is missing, its variable is null
		// and the position access below throws.
		GameObject obs1 = GameObject.Find("Obstacle1");
		GameObject obs2 = GameObject.Find("Obstacle2");
		GameObject obs3 = GameObject.Find("Obstacle3");
		
		// With varySpeed 300, frames 1 to 300 step 0.015 and frames 301 to 600 step 0.045. At 600
		// the counter resets to 0, so the cycle repeats.
		varyCount = varyCount + 1;
		if (varyCount <= varySpeed) {
			Vector3 floorPos = transform.position;
			floorPos.z = floorPos.z - floorScroll;
			transform.position = floorPos;
			obsCursor = floorScroll;
		} else {
			Vector3 floorPos = transform.position;
			floorPos.z = floorPos.z - floorScrollHigh;
			transform.position = floorPos;
			obsCursor = floorScrollHigh;
		}
		if (varyCount >= varySpeed*2) varyCount = 0;
		
		// The obstacles use the floor's current step plus a fixed extra. On slow frames that gives
		// 0.015, 0.020 and 0.023, so the later obstacles drift ahead.
		Vector3 pos1 = obs1.transform.position;
		pos1.z = pos1.z - obsCursor;
		obs1.transform.position = pos1;
		Vector3 pos2 = obs2.transform.position;
		pos2.z = pos2.z - (obsCursor + 0.005f);
		obs2.transform.position = pos2;
		Vector3 pos3 = obs3.transform.position;
		pos3.z = pos3.z - (obsCursor + 0.008f);
		obs3.transform.position = pos3;
		
	}	
}
