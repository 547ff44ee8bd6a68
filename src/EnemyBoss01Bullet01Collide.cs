/*
 * Flies a boss shot toward lower z each frame while stepping its x and y toward the object named
 * Space_Shooter, and removes it when the game ends or its depth nears the camera's. Start must run
 * before Update, which reads the target and dead zones that Start sets. On collision, objects
 * tagged Enemies or Bullets are ignored from then on and names starting with Enemy leave the shot
 * alive. Any other hit gets an explosion at the contact point and destroys the shot.
 */
using UnityEngine;

public class EnemyBoss01Bullet01Collide : MonoBehaviour {
	public Transform explosionPrefab;
	public AudioClip myClip;
	static public int shotDamage = 15;
	
	private GameObject trackPlayer;
	private float zrspacing = 1.4f;
	private float zspeedrate = 0.6f;
	private float homeRatey = 0.13f;
	private float homeRatex = 0.07f;
	public int homingCount = 0;
	private float homeRatecapy = 0.025f;
	private float homeRatecapx = 0.025f;
	private int homeRatecapfact = 2;
	
	// Use this for initialization
	void Start () {
		// The dead zone is twice the per-frame step (x: 2 × 0.07 = 0.14), so the shot settles near
		// the target's axis instead of stepping back and forth past it.
		homeRatecapy = homeRatecapfact * homeRatey;
		homeRatecapx = homeRatecapfact * homeRatex;
		// The scene must hold an object with this exact name, since Update reads its position
		// every frame.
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
		// At 60 fps each step equals its rate per frame: z moves 0.6 × 60 = 36 units per second
		// and x moves 4.2.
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
		
			// Example: a camera |z| of 10 and a shot |z| of 9 give 1, which is under 1.4, so the
			// shot is removed.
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
			Physics.IgnoreCollision(collision.collider, this.collider);
		}else{
			var contact = collision.contacts[0];
			var rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			var pos = contact.point;
			var hitname = collision.collider.gameObject.name;
			// Short names are kept whole, so a four-letter name can never equal Enemy.
			var hitsubname = hitname.Length > 5 ? hitname.Substring(0,5) : hitname;
			
			if (hitsubname != "Enemy"){
				Transform explosion2 = (Transform)Instantiate(explosionPrefab, pos, rot);
				Destroy(explosion2.gameObject,0.25f);
				
			    if (GameManage.deeplog==1)
		    	  Debug.Log("Boss Homing Bullet hit "+collision.collider.gameObject.name+", base: "+hitsubname+", contact!");
				
				Destroy(this.gameObject); // destroys missile
			    
			} else {
				if (GameManage.deeplog==1)
		    	  Debug.Log("Boss Homing Bullet friendly fire "+collision.collider.gameObject.name+", base: "+hitsubname+", ignored");
			}
		}
	}
}
