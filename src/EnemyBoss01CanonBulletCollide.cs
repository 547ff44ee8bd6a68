/*
 * Moves a boss cannon shot straight toward lower z at 40 units per second, with no homing. It
 * removes the shot when the game ends or when its depth gets within 0.5 of the camera's. On
 * collision, objects tagged Enemies or Bullets are ignored for that pair, and names starting with
 * Enemy leave the shot alive. Other hits spawn an explosion kept for 1.4 seconds, play myClip
 * where the shot is, and destroy the shot.
 */
using UnityEngine;

public class EnemyBoss01CanonBulletCollide : MonoBehaviour {
	public Transform explosionPrefab;
	public AudioClip myClip;
	static public int shotDamage = 40;
	public int homingCount = 0;
	
	private float zrspacing = 0.5f;
	private float zspeedrate = 40;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		var zr = 0.0f;
		var deltaTime = Time.deltaTime;
		float movement=0;
		float movementsideways=0;
		float movementupdwn =0;
		/*
		zrspacing: spacing behind the last camera position.
		zspeedrate: meaning move speed back distance tigger drop per second at MAX Speed
		*/
		
		movement = deltaTime * zspeedrate;

		// Here zspeedrate is already per second: at 0.02 s per frame the shot moves 0.8.
		if (GameManage.gameover != 1){
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - movement);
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
			// Only the first five characters are compared, so a name like Enemy_Turret matches and
			// the shot survives the hit.
			var hitsubname = hitname.Length > 5 ? hitname.Substring(0,5) : hitname;
			
			if (hitsubname != "Enemy"){
				Transform explosion2 = (Transform)Instantiate(explosionPrefab, pos, rot);
				Destroy(explosion2.gameObject,1.4f);
				AudioSource.PlayClipAtPoint(myClip, transform.position);
			    if (GameManage.deeplog==1)
		    	  Debug.Log("Boss canon bullet hit "+collision.collider.gameObject.name+", base: "+hitsubname+", contact!");
				
				Destroy(this.gameObject); // destroys missile
			    
			} else {
				if (GameManage.deeplog==1)
		    	  Debug.Log("Boss canon friendly fire "+collision.collider.gameObject.name+", base: "+hitsubname+", ignored");
			}
		}
	}
}
