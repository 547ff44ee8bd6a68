/*
 * Moves a boss shot toward lower z while stepping its x and y toward the object named
 * Space_Shooter. It destroys the shot when the game ends or when the shot comes within 1.4 of the
 * camera depth in Scene01MotionController.plcamz. Start fills in the dead zones and the target
 * that Update depends on, so it must run first. Collisions with the Enemies or Bullets tags are
 * turned off for that pair, and names beginning with Enemy leave the shot alive. Any other hit
 * leaves a 0.25-second explosion and removes the shot.
 */
using UnityEngine;

public class EnemyBoss01Bullet02Collide : MonoBehaviour {
	public Transform explosionPrefab;
	public AudioClip myClip;
	static public int shotDamage = 10;
	
	private GameObject trackPlayer;
	private float zrspacing = 1.4f;
	private float zspeedrate = 1.1f;
	private float homeRatey = 0.08f;
	private float homeRatex = 0.08f;
	public int homingCount = 0;
	private float homeRatecapy = 0.025f;
	private float homeRatecapx = 0.025f;
	private int homeRatecapfact = 2;
	
	// Use this for initialization
	void Start () {
		// The dead zone is 2 × 0.08 = 0.16 on each axis; inside it the shot holds that coordinate
		// rather than overshooting by a full step.
		homeRatecapy = homeRatecapfact * homeRatey;
		homeRatecapx = homeRatecapfact * homeRatex;
		trackPlayer = GameObject.Find("Space_Shooter");
	}
	
	// Update is called once per frame
	void Update () {
		var zr = 0.0f;
		
		var deltaTime = Time.deltaTime;
		float movement=0;
		float movementsideways=0;
		float movementupdwn =0;
		/*
		Ratey:  meaning amount axis drop per second at MAX Speed
		zrspacing: spacing behind the last camera position.
		zspeedrate: meaning move speed back distance tigger drop per second at MAX Speed
		*/
		
		movement = deltaTime * (zspeedrate * 60);
		// Scaling by 60 makes the rates per-frame amounts at 60 fps: z advances 1.1 × 60 = 66
		// units per second, and x and y advance 4.8.
		movementsideways = deltaTime * (homeRatex * 60);
		movementupdwn = deltaTime * (homeRatey * 60);

		if (GameManage.gameover != 1){
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - movement);
			if (transform.position.x < trackPlayer.transform.position.x - homeRatecapx) { 
				/* move up to close of userx */
				transform.position = new Vector3(transform.position.x + movementsideways, transform.position.y, transform.position.z);
			}else if (transform.position.x > trackPlayer.transform.position.x + homeRatecapx) { 
				/* move down to close of userx */
				transform.position = new Vector3(transform.position.x - movementsideways, transform.position.y, transform.position.z);
			}
			if (transform.position.y < trackPlayer.transform.position.y - homeRatecapy) { 
				/* move up to close of usery */
				transform.position = new Vector3(transform.position.x, transform.position.y + movementupdwn, transform.position.z);
			}else if (transform.position.y > trackPlayer.transform.position.y + homeRatecapy) { 
				/* move down to close of usery */
				transform.position = new Vector3(transform.position.x, transform.position.y - movementupdwn, transform.position.z);
			}

			// Example: a camera |z| of 20 and a shot |z| of 19 give 1, which is under 1.4, so the
			// shot is destroyed.
			zr = Mathf.Abs(Scene01MotionController.plcamz)-Mathf.Abs(transform.position.z);
			if (zr < zrspacing) {
				Destroy(this.gameObject);
			}
		}else{
			Destroy(this.gameObject);		
		}
	}

	void OnCollisionEnter(Collision collision) {
		var destScoreAward = 1;
		if (collision.gameObject.tag == "Enemies"){
			destScoreAward = 0;
		}
		if (collision.gameObject.tag == "Bullets"){
			destScoreAward = 0;
		}
		if (destScoreAward == 0){
			// After this call the pair never collides again, so no explosion or destroy happens
			// for it.
			Physics.IgnoreCollision(collision.collider, this.collider);
		}else{
			var contact = collision.contacts[0];
			var rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			var pos = contact.point;
			var hitname = collision.collider.gameObject.name;
			var hitsubname = hitname.Length > 5 ? hitname.Substring(0,5) : hitname;
			
			if (hitsubname != "Enemy"){
				
				Transform explosion2 = (Transform)Instantiate(explosionPrefab, pos, rot);
				Destroy(explosion2.gameObject,0.25f);
				
			    if (GameManage.deeplog==1)
		    	  Debug.Log("Boss Rush Bullet hit "+collision.collider.gameObject.name+", base: "+hitsubname+", contact!");
				
				Destroy(this.gameObject); // destroys missile
			    
			} else {
				// A hit on an Enemy-named object neither destroys the shot nor ignores the
				// collider.
				if (GameManage.deeplog==1)
		    	  Debug.Log("Boss Rush Bullet fire "+collision.collider.gameObject.name+", base: "+hitsubname+", ignored");
			}
		}
	}
}
