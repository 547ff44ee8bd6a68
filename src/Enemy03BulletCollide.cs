/*
 * Moves an enemy cannon shot along negative z each frame while steering it in x and y toward the
 * object named "Space_Shooter". The shot is removed when the game is over or when its z nears
 * Scene01MotionController.plcamz. On collision it passes through enemies and bullets. Otherwise it
 * explodes and removes itself, unless the hit object's name starts with "Enemy".
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System.Runtime.CompilerServices;

[System.Serializable]
public class Enemy03BulletCollide : MonoBehaviour
{
	#region Field and Constructor
	public Transform explosionPrefab;
	public AudioClip myClip;
	private GameObject trackPlayer;
	private float zrspacing = 0.5f;
	private float zspeedrate = 1;
	public int homingCount;
	private float homeRatey = 0.06f;
	private float homeRatex = 0.02f;
	private float homeRatecapy = 0.05f;
	private float homeRatecapx = 0.05f;
	private int homeRatecapfact = 2;
	private int homeRatecapfactX = 16;
	[System.NonSerialized]
	public static int shotDamage = 40;
	#endregion

	#region Lifecycle Methods	
		public virtual void Start ()
		{
			// These are dead-band half-widths: 2 × 0.06 = 0.12 in y and 16 × 0.02 = 0.32 in x.
			// Inside them the shot stops steering on that axis.
			homeRatecapy = homeRatecapfact * homeRatey;
			homeRatecapx = homeRatecapfactX * homeRatex;
			trackPlayer = GameObject.Find ("Space_Shooter");
		}

		public virtual void Update ()
		{
			float targetz = 0;
			float deltaTime = Time.deltaTime;
			float distZ = 0;
			float distY = 0;
			float distX = 0;
			float distYCap = 0;
			float distXCap = 0;
			float distZCap = 0;
			
			//similized to discrete rate
			distZCap = zspeedrate * 60;
			// Rates are per 60 fps frame, so scaling by 60 and by deltaTime keeps speed
			// independent of frame rate. At 60 fps the steps are 1 in z, 0.02 in x and 0.06 in y.
			distXCap = homeRatex * 60;
			distYCap = homeRatey * 60;
			distZ = deltaTime * distZCap;
			distX = deltaTime * distXCap;
			distY = deltaTime * distYCap;

			//update the position
			if (GameManage.gameover != 1) {
				Vector3 pos = transform.position;
				pos.z = pos.z - distZ;
				transform.position = pos;
				// Each axis takes at most one step, and only outside the band. The band is wider
				// than a 60 fps step, so the shot settles instead of overshooting back and forth.
				if (transform.position.x < trackPlayer.transform.position.x - homeRatecapx) {
					pos = transform.position;
					pos.x = pos.x + distX;
					transform.position = pos;
				} else if (transform.position.x > trackPlayer.transform.position.x + homeRatecapx) {
					pos = transform.position;
					pos.x = pos.x - distX;
					transform.position = pos;
				}
				if (transform.position.y < trackPlayer.transform.position.y - homeRatecapy) {
					pos = transform.position;
					pos.y = pos.y + distY;
					transform.position = pos;
				} else if (transform.position.y > trackPlayer.transform.position.y + homeRatecapy) {
					pos = transform.position;
					pos.y = pos.y - distY;
					transform.position = pos;
				}

				//destroy any thing less than
				targetz = (Mathf.Abs(Scene01MotionController.plcamz) - 
				           Mathf.Abs(transform.position.z));
				if (targetz  < zrspacing) {
					Destroy (gameObject);
				}
			} else {
				Destroy (gameObject);
			}
		}

		public virtual void OnCollisionEnter (Collision collision)
		{
			int gotoExplode = 1;
			if (collision.gameObject.tag == "Enemies") {
				gotoExplode = 0;
			}
			if (collision.gameObject.tag == "Bullets") {
				gotoExplode = 0;
			}
			if (gotoExplode == 0) {
				Physics.IgnoreCollision (collision.collider, collider);
			} else {
				ContactPoint contact = collision.contacts [0];
				Quaternion rotation = Quaternion.FromToRotation (Vector3.up, 
			                                               contact.normal);
				Vector3 position = contact.point;
				string baseStr;
				string matchStr = null;
			
				baseStr = collision.collider.gameObject.name;
				// Names shorter than five characters are compared whole. A name such as
				// "EnemyShip" matches, and the shot survives the contact.
				matchStr = baseStr.Length >= 5 ? baseStr.Substring (0, 5) : baseStr;
				if (matchStr != "Enemy") {
					Transform explosion = null;
					explosion = (Transform)Instantiate (explosionPrefab, position, 
                                 rotation);
					Destroy (explosion.gameObject, 1.4f);
					AudioSource.PlayClipAtPoint (myClip, transform.position);
					if (GameManage.deeplog == 1) {
						Debug.Log ("Miniboss canon bullet hit " +
						collision.collider.gameObject.name + ", base: " + matchStr + ", contact!");
					}
					Destroy (gameObject);
				} else {
					if (GameManage.deeplog == 1) {
						Debug.Log ("Miniboss canon friendly fire " +
						collision.collider.gameObject.name + ", base: " + matchStr + ", ignored");
					}
				}			
			}
		}
	#endregion
}
