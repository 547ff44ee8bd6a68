/*
 * Tracks damage for a miniboss ship, tints it by damage tier and runs a timed death sequence.
 * OnCollisionEnter counts hits only from the player ship and from named player bullets. For each
 * hit it subtracts gun damage from the static shipHP, flashes the ship and adds points, and at
 * zero it starts the kill. Update animates the flash. Once delayedKill is set, Update spawns
 * staggered explosions and sounds over three seconds before destroying the object. Start must run
 * first, because it sets the hit points, the base colour and the hull AudioSource that hits play
 * through.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

[System.Serializable]
public class Enemy03ColliderHandle : MonoBehaviour
{
	#region Fields and Constructor
	public Transform explosionPrefab;
	public Transform explosionAltPrefab;
	public Transform hitEffectPrefab;
	public AudioClip myClip;
	public AudioClip myClipAlt;
	public AudioClip myClipCollision;
	public int tempHitDamage = 30;
	/// <summary>
	/// Picks which channel setColor drives up with damage, while the other two are shifted by the
	/// offset. Any value other than "r", "g" or "b" leaves the tint unchanged.
	/// </summary>
	public string colSwitch = "r";
	private float initColValue = 0.85f;
	private float cr;
	private float cg;
	private float cb;
	/// <summary>
	/// Colour saved when a flash begins, so blinkShip can alternate back to it.
	/// </summary>
	private float ocr;
	private float ocg;
	private float ocb;
	/// <summary>
	/// Seconds of flashing left. Zero means not flashing, and OnCollisionEnter checks this to
	/// decide whether to save the colour.
	/// </summary>
	private float blinking;
	private int blinkingstep;
	private float blinkfor = 0.25f;
	private float shipHPVariance = 0.15f;
	/// <summary>
	/// Static, so every instance of this class reads and writes one shared value.
	/// </summary>
	[System.NonSerialized]
	public static int shipHP = 16500;
	[System.NonSerialized]
	public static int shipStartHP = 2000;
	public int pointValue = 250;
	public int pointHitValue = 50;
	private int intPointValue;
	private int intKill;
	private int intDmg;
	public AudioSource hullSound;
	private int delayedKill;
	/// <summary>
	/// Seconds elapsed in the death sequence. delayedKillBoomCount counts which of its seven
	/// explosion steps have fired.
	/// </summary>
	private float delayedKillCount;
	private float delayedKillBoomCount;
	private float delayedKillDur = 3;
	private AudioSource explodeSpeaker;
	#endregion
	#region Supporting Methods
		public virtual float getAbilSignMult ()
		{
			// Zero-centred multiplier from the durability setting: durability 2 gives 1, and
			// durability 0 gives -1.
			return EnemyManager.ability - 1;
		}

		public virtual float getDuraSignMult ()
		{
			return EnemyManager.durability - 1;
		}
	#endregion

	#region Ship Colour Methods
	/// <summary>
	/// Varies the color of a ship if hit
	/// </summary>
		public virtual void blinkShip ()
		{
			// Called every frame while flashing, so the ship alternates each frame between yellow
			// (1, 1, 0) and the saved colour.
			Color color = renderer.material.color;
			if (blinkingstep == 0) {
				color.r = 1.0f;
				color.g = 1.0f;
				color.b = 0;
				renderer.material.color = color;
				blinkingstep = 1;
			} else {
				color.r = ocr;
				color.g = ocg;
				color.b = ocb;
				renderer.material.color = color;
				blinkingstep = 0;
			}
		}
	/// <summary>
	/// Method to end ship color blink..
	/// </summary>
		public virtual void endBlinkShip ()
		{
			// Restores the damage tint held in cr, cg and cb, not the colour saved when the flash
			// began, so a tier change made by the hit persists.
			Color color = renderer.material.color;
			color.r = cr;
			color.g = cg;
			color.b = cb;
			renderer.material.color = color;
		}
        /// <summary>
        /// varies the color of ship depending on damage sustained
        /// good for appearance... to visually show player how much more
        /// needs to be done to destory the ship
        /// </summary>
		public virtual void setColor (float paroffsetVal, float offsetVal)
		{
			if (colSwitch == "r") {
				// The driven channel is set absolutely while the others accumulate. With "r", the
				// three tiers give red 0.9, 0.95 and 1.0, and green and blue 0.77, 0.67 and 0.55.
				cr = initColValue + paroffsetVal; //e.g. 0.15 = Critical, 0.1 = Alert, 0.05 = Warning
				cg += offsetVal;
				cb += offsetVal;
			} else if (colSwitch == "g") {
				cg = initColValue + paroffsetVal;
				cr += offsetVal;
				cb += offsetVal;
			} else if (colSwitch == "b") {
				cb = initColValue + paroffsetVal;
				cr += offsetVal;
				cg += offsetVal;
			}
			Color color = renderer.material.color;
			color.r = cr;
			color.g = cg;
			color.b = cb;
			renderer.material.color = color;
		}

	
	#endregion
	#region Main Lifecycle Methods

	/// <summary>
	/// Initialize the health of the ship as
	/// well as default material color.
	/// </summary>
		public virtual void Start ()
		{
			// Base for the tier thresholds. It is not scaled by durability, so the thresholds stay
			// at 12332 and 6166 hit points.
			shipStartHP = 18500;
			cr = initColValue;
			cg = initColValue;
			cb = initColValue;
			setColor (0, 0);
			shipHP = shipStartHP;
			Component[] clips = GetComponents (typeof(AudioSource));
			// Takes the third AudioSource on the object, so the object needs at least three.
			hullSound = (AudioSource)clips [2];
			
			// Scales by ±15 %. With a multiplier of 1, 18500 becomes 18500 + 2775 = 21275; with -1
			// it becomes 15725.
			shipHP = (int)(shipHP + shipHPVariance * getDuraSignMult () * shipHP);
			Debug.Log ("DURA: " + name + " ship hp adj to " + shipHP + " by " + (shipHPVariance * getDuraSignMult () * shipStartHP));
		}

		/// <summary>
		/// Removes every entry equal to this object's name from GameManage.enemyRadar, duplicates
		/// included.
		/// </summary>
		public virtual void radarRemove ()
		{
			int i = 0;
			// Removing at i shifts the later entries down, so i steps back to check the entry that
			// moved into its slot.
			for (i = 0; i < GameManage.enemyRadar.length; i++) {
				if (object.Equals (GameManage.enemyRadar [i], gameObject.name)) {
					GameManage.enemyRadar.RemoveAt (i--);
				}
			}
		}

		public virtual void Update ()
		{
			float deltaTime = 0;
			// Animate the color change
			if (blinking > 0) {
				deltaTime = Time.deltaTime;
				blinking -= deltaTime;
				blinkShip ();
				// Once the countdown crosses zero it is clamped and the damage tint is restored,
				// so the flash ends on a defined colour whichever step it was on.
				if (!(blinking > 0)) {
					blinking = 0;
					endBlinkShip ();
				}
			}
			
			if (delayedKill == 1) {
				//vars for boom scene effects
				Vector3 bPos = transform.position;
				Transform hitExplosion = null;
				Transform hitExplosion2 = null;
				// Created on every frame of the death sequence; the check at the end destroys it at
				// once unless a sound was attached to it, and then 2 s later.
				GameObject TempAudioHostDied = new GameObject ("TempAudio");
				if (delayedKillCount < delayedKillDur) {
					// Keeps the ship flashing throughout the death sequence. Each time the
					// one-second flash runs out, it is restarted here.
					if (blinking == 0) {
						blinking = 1;
					}
					//do a timer
					delayedKillCount += Time.deltaTime;
					// Each step fires once, in order, when the timer passes its threshold and the
					// counter matches. Explosions come at 0.7, 1.5, 2.25, 2.5, 2.6, 2.7 and 2.85
					// s, with sounds at 1.5 and 2.85 s. Because the checks run in sequence, one
					// long frame can fire several steps whose thresholds it has passed.
					if (delayedKillCount > 0.7f && delayedKillBoomCount == 0) { 
						delayedKillBoomCount = delayedKillBoomCount + 1;
						hitExplosion = (Transform)Instantiate (explosionPrefab, 
              bPos, 
              transform.rotation);
						Destroy (hitExplosion.gameObject, 2);
					}
					if (delayedKillCount > 1.5f && delayedKillBoomCount == 1) { 
						delayedKillBoomCount = delayedKillBoomCount + 1;
						hitExplosion = (Transform)Instantiate (explosionAltPrefab, 
              bPos, 
              transform.rotation);
						Destroy (hitExplosion.gameObject, 3);
						// get an audio device
						TempAudioHostDied.transform.position = transform.position;
						// The sound plays from a separate object placed at the ship, so it can
						// continue after the ship is destroyed.
						explodeSpeaker = (AudioSource)TempAudioHostDied.AddComponent (typeof(AudioSource));
						explodeSpeaker.audio.loop = false;
						explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
						explodeSpeaker.audio.maxDistance = 150;
						explodeSpeaker.audio.volume = 0.8f;
						explodeSpeaker.clip = myClipAlt;
						explodeSpeaker.Play ();
					}
					if (delayedKillCount > 2.25f && delayedKillBoomCount == 2) { 
						delayedKillBoomCount = delayedKillBoomCount + 1;
// Boom Booms
						hitExplosion = (Transform)Instantiate (explosionPrefab, 
              bPos, 
              transform.rotation);
						Destroy (hitExplosion.gameObject, 3);
					}
					if (delayedKillCount > 2.5f && delayedKillBoomCount == 3) { 
						delayedKillBoomCount = delayedKillBoomCount + 1;
// Boom Booms
						hitExplosion = (Transform)Instantiate (explosionAltPrefab, 
              bPos, 
              transform.rotation);
						Destroy (hitExplosion.gameObject, 1);
					}
					if (delayedKillCount > 2.6f && delayedKillBoomCount == 4) { 
						delayedKillBoomCount = delayedKillBoomCount + 1;
// Boom Booms
						hitExplosion = (Transform)Instantiate (explosionPrefab, 
              bPos, 
              transform.rotation);
						Destroy (hitExplosion.gameObject, 4);
					}
					if (delayedKillCount > 2.7f && delayedKillBoomCount == 5) { 
						delayedKillBoomCount = delayedKillBoomCount + 1;
// Boom Booms
						hitExplosion = (Transform)Instantiate (explosionAltPrefab, 
              bPos, 
              transform.rotation);
						Destroy (hitExplosion.gameObject, 1);
					}
					if (delayedKillCount > 2.85f && delayedKillBoomCount == 6) { 
						delayedKillBoomCount = delayedKillBoomCount + 1;
// Boom Booms
						hitExplosion = (Transform)Instantiate (explosionAltPrefab, 
              bPos, 
              transform.rotation);
						Destroy (hitExplosion.gameObject, 2);
						hitExplosion2 = (Transform)Instantiate (explosionPrefab, 
              bPos, 
              transform.rotation);
						Destroy (hitExplosion2.gameObject, 3);
						
						// get an audio device
						TempAudioHostDied.transform.position = transform.position;
						explodeSpeaker = (AudioSource)TempAudioHostDied.AddComponent (typeof(AudioSource));
						explodeSpeaker.audio.loop = false;
						explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
						explodeSpeaker.audio.maxDistance = 150;
						explodeSpeaker.audio.volume = 1;
						explodeSpeaker.clip = myClip;
						explodeSpeaker.Play ();
					}
				} else {
					// After delayedKillDur (3 s), the ship itself is removed.
					Destroy (gameObject);
				}
				if (TempAudioHostDied.GetComponent (typeof(AudioSource)) == null) Destroy (TempAudioHostDied); else Destroy (TempAudioHostDied, 2);
			}
		}
	#endregion

	#region More Collision Physics
	/// <summary>
	/// run time logic
	/// </summary>
	/// <param name="collision">Collision.</param>
		public virtual void OnCollisionEnter (Collision collision)
		{
			int gotoExplode = 0;
			// Hits after the ship reaches zero are ignored, so a destroyed ship is not hit again
			// during its death sequence.
			if (shipHP == 0) {
				return;
			}
			// Only these exact object names count as hits. Anything else skips to the log at the
			// end.
			if (collision.collider.gameObject.name == "Space_Shooter") {
				gotoExplode = 1;
			}
			if (collision.collider.gameObject.name == "PlasmaBullet(Clone)") {
				gotoExplode = 1;
			}
			if (collision.collider.gameObject.name == "PlasmaBulletBlue(Clone)") {
				gotoExplode = 1;
			}
			if (collision.collider.gameObject.name == "Bullet(Clone)") {
				gotoExplode = 1;
			}
			if (collision.collider.gameObject.name == "Bullet2(Clone)") {
				gotoExplode = 1;
			}
			if (collision.collider.gameObject.name == "BulletSpecialShot(Clone)") {
				gotoExplode = 1;
			}
			if (gotoExplode == 1) {
					// Saves the colour only when not already flashing. Otherwise a second hit
					// mid-flash could save the yellow flash colour as the one to return to.
					if (blinking == 0) {
						ocr = renderer.material.color.r;
						ocg = renderer.material.color.g;
						ocb = renderer.material.color.b;
					}
					blinking = blinkfor;
					ContactPoint contactHit = collision.contacts [0];
					Quaternion hitRot = Quaternion.FromToRotation (Vector3.up, 
			                            contactHit.normal);
					Vector3 hitPoint = contactHit.point;
					Vector3 bulletpos = transform.position;
					Transform hitEffect = null;
					Transform hitExplosion = null;

					// Special shots use Shooter.bigGunDamage. Every other listed hitter, the
					// player ship included, deals Shooter.gunDamage.
					tempHitDamage = Shooter.gunDamage;
					if (collision.collider.gameObject.name == "BulletSpecialShot(Clone)") {
						tempHitDamage = Shooter.bigGunDamage;
					}
					shipHP = shipHP - tempHitDamage;
					
					if (shipHP < 0) {
						shipHP = 0;
					}
					
					GameManage.plhits++;

			//scale down points by redefining the value
		intPointValue = pointHitValue;
					GameObject AudioHostDied;
					AudioSource aSpeaker;
					// Uses integer division: with shipStartHP at 18500, 18500 / 3 = 6166. The
					// tiers are therefore 12332 and up, 6166 to 12331, 1 to 6165, and 0.
					if (shipHP >= shipStartHP / 3 * 2) {
					if (GameManage.deeplog == 1) {
						Debug.Log ("Enemy (" + gameObject.name + ") Warning !");
					}
					// The hit effect spawns 85 units along z from the ship's position, not at the
					// contact point.
					bulletpos.z = bulletpos.z + 85;
					// intDmg records the last tier entered. The tint change and hit effect run
					// once per tier, while the hull sound plays on every hit.
					if (intDmg != 1) {
						setColor (0.05f, -0.08f);
						hitEffect = (Transform)Instantiate (hitEffectPrefab, 
				              bulletpos, 
				              hitRot);
						Destroy (hitEffect.gameObject, 0.5f);
					}
					intDmg = 1;
					hullSound.clip = myClipCollision;
					hullSound.Play ();
				} else {
					if (shipHP >= shipStartHP / 3 * 1) {
						if (GameManage.deeplog == 1) {
							Debug.Log ("Enemy (" + gameObject.name + ") Alert !");
						}
						bulletpos.z = bulletpos.z + 85;
						if (intDmg != 2) {
							setColor (0.1f, -0.1f);
							hitEffect = (Transform)Instantiate (hitEffectPrefab, 
						               bulletpos, 
						               hitRot);
							Destroy (hitEffect.gameObject, 0.5f);
						}
						intDmg = 2;
						hullSound.clip = myClipCollision;
						hullSound.Play ();
					} else {
						if (shipHP >= 1) {
							if (GameManage.deeplog == 1) {
								Debug.Log ("Enemy (" + gameObject.name + ") Critical Alert !");
							}
							bulletpos.z = bulletpos.z + 85;
							if (intDmg != 3) {
								setColor (0.15f, -0.12f);
								hitEffect = (Transform)Instantiate (hitEffectPrefab, 
						               bulletpos, 
						               hitRot);
								Destroy (hitEffect.gameObject, 0.5f);
							}
							intDmg = 3;
							hullSound.clip = myClipCollision;
							hullSound.Play ();
						} else {
							//*hide/destory object *well.. hide it now...
							Debug.Log ("Enemy (" + gameObject.name + ") Ship destroyed !");
							// The explosion sits 10 units along z from the ship, and the hit
							// effect another 85 beyond it.
							bulletpos.z = bulletpos.z + 10;
							hitExplosion = (Transform)Instantiate (explosionPrefab, 
						               bulletpos, 
						               hitRot);
							Destroy (hitExplosion.gameObject, 4);
							bulletpos.z = bulletpos.z + 85;
							hitEffect = (Transform)Instantiate (hitEffectPrefab, 
				              bulletpos, 
				              hitRot);
							Destroy (hitEffect.gameObject, 4);
							AudioHostDied = new GameObject ("TempAudio");
							AudioHostDied.transform.position = transform.position;
							aSpeaker = (AudioSource)AudioHostDied.AddComponent (typeof(AudioSource));
							aSpeaker.audio.loop = false;
							aSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
							aSpeaker.audio.maxDistance = 250;
							aSpeaker.audio.volume = 0.8f;
							aSpeaker.clip = myClip;
							aSpeaker.Play ();

							GameManage.minibosskilled = 1;
							radarRemove ();
							Destroy (AudioHostDied, 2);
							// The retag and delayedKill hand the ship over to the death sequence
							// in Update.
							gameObject.tag = "DeadEnemies";
							delayedKill = 1;
							// intKill makes the kill reward and the plkills count apply only once.
							if (intKill == 0) {
								intPointValue = pointValue;
								intKill = 1;
								GameManage.plkills++;
							} else {
								intPointValue = 0;
								if (GameManage.deeplog == 1) {
									Debug.Log ("Double kill hit, points only given once");
								}
							}
						}
					}
				}
				GameManage.shipPoints += intPointValue;
			}
			// Logs every collision, including ones that were not counted as hits.
			if (GameManage.deeplog == 1) {
				Debug.Log ("Enemy ship (" + gameObject.name 
				+ ") smashed into " + collision.collider.gameObject.name
				+ " hp left:" + shipHP);
			}
		}
	#endregion
}
