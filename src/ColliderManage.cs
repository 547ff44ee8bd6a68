/*
 * Drives a player bullet that can home on the target locked by ReticuleScope and decides which
 * contacts destroy it. Unless onlyCollide is 1, Update adopts ReticuleScope.lzgo as trackTarget
 * while a lock exists and enemies are on radar. It then calls radarFollow, which steers through
 * experimentalHoming while the target is within minhomingDistance. Once homing starts, Update
 * refreshes radarFollow on a timer and destroys the bullet if the target vanishes or the game
 * ends.
 */
using UnityEngine;

[System.Serializable]
public class ColliderManage : MonoBehaviour {
	public Transform explosionPrefab;
	public AudioClip myClip;
	private int fcontinue=1;
	
	static public float homingFactor = 1.2f;
	
	/// <summary>
	/// Homing starts only within 35 units, and a homing bullet whose target moves beyond this is
	/// destroyed.
	/// </summary>
	private float minhomingDistance = 35;
	
	private float homingDistance = 2;
	private float homingSuperDistance = 2;
	private float homingFineDistance = 0.6f;

	private int homing = 0;
	
	private GameObject trackTarget;
	
	public float homeRatey = 0.07f;
	public float homeRatex = 0.04f;
	
	private float homeRateActy;
	private float homeRateActx;		
	private float homeRateSuper = 1.1f;
	
	private float boxOffset = 0.005f;
	private float boxOffsetx = 0.005f;

	
	private float homingFor = 0.0f;
	private int homingSuper = 0;
	
	private float homingRefresh = 0.03f;
	private float homingActFactor = 1.2f;
	
	private int priorityTarget = 0;
	
	public float homeFreq = 0.015f;
	public float homeCount = 0.0f;
	private int keepLooking = 0;
	public int onlyCollide = 0;
	
	public virtual void radarFollow(int precalc) {
		
		float distMin = 0;
		// Starts at 999, so with no target the range test fails: the bullet does not start homing,
		// or is destroyed if it already was. A target 20 units away gives 20, which passes.
		float newDistMin = 999;
		homingActFactor = homingFactor;

		if (trackTarget != null) {
					distMin = Vector3.Distance(transform.position,trackTarget.transform.position);
					if (distMin < newDistMin) {newDistMin = distMin;}	
					homingActFactor = homingFactor + 0.6f;

		} else {
					keepLooking = 0;
		}
		
		if (newDistMin <= minhomingDistance ) {
		
			experimentalHoming();
			homing = 1;
		
		} else {
			
			if (homing == 1){
				Destroy(this.gameObject);
			}
			
			homing = 0;
		}
	}
	
	public virtual void Start () {
		homing = 0;
		homeRateActy = homeRatey;
		homeRateActx = homeRatex;
	}
	
	private float drivespeed = 40;
	private float damping = 5;
	
	/// <summary>
	/// drivespeed falls by 1 and damping rises by 10 per second of homing. Slerp clamps its factor
	/// to 1, and with damping at least 5 that factor reaches 1 once Time.time is 0.2 s or more, so
	/// from then on the bullet turns to face the target fully on each call.
	/// </summary>
	public virtual void experimentalHoming () {
		drivespeed -= Time.deltaTime;
		damping += 10 * Time.deltaTime;
	
		if (trackTarget != null) {
			transform.Translate(Vector3.forward*Time.deltaTime*drivespeed);
			Quaternion direction = Quaternion.LookRotation(trackTarget.transform.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, direction, Time.time * damping);
		}
	}

	public virtual void Update () {
		if (onlyCollide == 1) {return;}

		float tHoming = Time.deltaTime;
		// Target pick-up runs only before homing starts. An unlocked reticle leaves priorityTarget
		// as it was.
		if (GameManage.enemyRadar.length > 0 && homing == 0 && GameManage.gameover != 1 ) {
			
			if (ReticuleScope.lzlock == 1) {
				if (ReticuleScope.lzgo != null) {
				priorityTarget = 1;
				trackTarget = ReticuleScope.lzgo;
				} else {
					priorityTarget = 0;
				}
			}
			

			
			if (homingFor >= homingRefresh) {homingFor = 0;}
			homingFor = homingFor + tHoming;
			if (priorityTarget == 1) {
			radarFollow(priorityTarget);
			}
		}
		
		if (homing == 1 && priorityTarget == 1) {
		
			// Steering is refreshed every homingRefresh (0.03 s), and a lost target or game over
			// destroys the bullet.
			if (GameManage.gameover != 1 && trackTarget != null) {
								homingFor += tHoming;
								if (homingFor >= homingRefresh) {
									radarFollow(priorityTarget); //refresh target
									homingFor = 0;
								}
			} else {
				Destroy(this.gameObject);
			}

		}

	}

  public virtual void OnCollisionEnter(Collision collision) {
		ContactPoint contact = collision.contacts[0];
		Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Vector3 pos = contact.point;
		
		// The player ship, pickup zones, checkpoints and other bullets do not consume the bullet;
		// each contact is judged afresh.
		fcontinue = 1;
		if (collision.collider.gameObject.name == "Space_Shooter") {fcontinue = 0;}
		if (collision.collider.gameObject.name == "PointZone") {fcontinue = 0;}
		if (collision.collider.gameObject.name == "HealthZone") {fcontinue = 0;}
		if (collision.collider.gameObject.name == "Checkpoint01") {fcontinue = 0;}
		if (collision.gameObject.tag == "Bullets") {fcontinue = 0;}
		
		if (fcontinue == 1) {
	
	
						Transform explosionInstance;
						// The explosion is removed after 0.25 s, and the bullet is destroyed on
						// any contact not excluded above.
						explosionInstance = Instantiate(explosionPrefab, pos, rot) as Transform;
						Destroy(explosionInstance.gameObject, 0.25f);
				
						if (GameManage.deeplog ==1) {Debug.Log("Shooter Bullet: "+collision.collider.gameObject.name+" Contact enforced");}
					Destroy(this.gameObject);
				 } else {
						Debug.Log("Shooter Bullet: "+collision.collider.gameObject.name+" Contact physics ignored"); 
				}
  }
}
