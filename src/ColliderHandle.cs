/*
 * Handles the player ship's damage from collisions and enemy beams. Hit points live in the static
 * shipHP, and damage shows as a material tint, a red blink, warning audio and loss of shot level.
 * OnCollisionEnter sends each contact to collisionReceive. That method drops harmless colliders by
 * name or tag, picks damage from the bullet type and subtracts it unless damage is off or a shield
 * absorbs it, then plays a warning tier or destroys the ship at zero. Beams are handled in
 * OnCollisionStay on timers that OnCollisionExit clears. setColor and resetColor keep the tint in
 * cr/cg/cb, while a blink saves the current colour in ocr/ocg/ocb and Update counts it down.
 */
using UnityEngine;

[System.Serializable]
public class ColliderHandle : MonoBehaviour {
	public Transform explosionPrefab;
	public Transform hitEffectPrefab;
	public AudioClip myClipExplode;
	public AudioClip myClipWarning;
	public AudioClip myClipAlert;
	public AudioClip myClipCritical;
	public AudioClip myClipShipCollision;
	public AudioClip myClipBulletCollision;
	public AudioClip myClipDeath;
	public AudioClip shipLevelDown;
	public GameObject trackCam;
	/// <summary>
	/// These are beam timers. tempBeamCounter paces damage ticks against tempBeamRate, and
	/// tempBeamActionCounter paces shot-level loss and shield removal against tempBeamActionRate
	/// (0.6 s).
	/// </summary>
	private int tempBeamDamage=1;
	private float tempBeamRate=0.03f;
	private float tempBeamActionRate=0.6f;
	private float tempBeamCounter=0.03f;
	private float tempBeamActionCounter;
	/// <summary>
	/// Shared by all instances and written from outside: values 1 to 4 ask Update to rebuild the
	/// tint at that damage level, and 0 means no request is pending.
	/// </summary>
	static public int setcolor;
	/// <summary>
	/// Static, so a hit whose collider matches none of the damage names in collisionReceive reuses
	/// the value left by the previous hit, or 11 before any hit.
	/// </summary>
	static public int tempHitDamage = 11;
	/// <summary>
	/// Hit points shared by every instance and clamped at 0 after each subtraction; reaching 0 is
	/// what sends collisionReceive into its destroy branch.
	/// </summary>
	static public int shipHP = 100;
	/// <summary>
	/// Picks the channel that setColor holds near initColValue (r, g or b); any other value makes
	/// setColor just write the unchanged cr, cg, cb.
	/// </summary>
	public string colSwitch="g";
	private float initColValue =0.8f;
	private float cr;
	private float cg;
	private float cb;
	public AudioSource collisionSound;
	/// <summary>
	/// Last warning tier that tinted the ship (1 to 3), so each tier's setColor offset is applied
	/// once rather than on every hit in that tier.
	/// </summary>
	private int intDmg;

	/// <summary>
	/// Colour captured when a blink starts, shown again on the blink's off frames.
	/// </summary>
	private float ocr;
	private float ocg;
	private float ocb;
	private float blinking = 0.0f;
	private int blinkingstep = 0;
	private float blinkfor = 0.25f;

	/// <summary>
	/// Compared exactly with the collider's GameObject name to recognise beams.
	/// </summary>
	private string[] possibleBeams = {"plasmaBeamBossCenter","plasmaBeamBossLeft","plasmaBeamBossRight","PlasmaBeam","PlasmaBeamLong","plasmaBeamMedium"};

	private EnemyBeamController beamController;


	/// <summary>
	/// Alternates on each call between a red flash (1, 0.1, 0.1) and the saved ocr/ocg/ocb, so
	/// being called every frame from Update makes the ship flicker on alternate frames. Each
	/// channel is copied, changed and written back because material.color returns a copy.
	/// </summary>
	public virtual void blinkShip () {
		if (blinkingstep == 0) {
		Color withRed = renderer.material.color;
		withRed.r = 1.0f;
		renderer.material.color = withRed;
		Color withGreen = renderer.material.color;
		withGreen.g = 0.1f;
		renderer.material.color = withGreen;
		Color withBlue = renderer.material.color;
		withBlue.b = 0.1f;
		renderer.material.color = withBlue;
		blinkingstep = 1;
		} else {
		Color withRed = renderer.material.color;
		withRed.r = ocr; //let the logic in setColor control this color
		renderer.material.color = withRed;
		Color withGreen = renderer.material.color;
		withGreen.g = ocg;
		renderer.material.color = withGreen;
		Color withBlue = renderer.material.color;
		withBlue.b = ocb;
		renderer.material.color = withBlue;
		blinkingstep = 0;
		}
	}
	
	/// <summary>
	/// Ends a blink with cr/cg/cb, the tint tracked by setColor, rather than the ocr/ocg/ocb
	/// snapshot, so a tier change made during the blink is what remains.
	/// </summary>
	public virtual void endBlinkShip () {
		Color withRed = renderer.material.color;
		withRed.r = cr;
		renderer.material.color = withRed;
		Color withGreen = renderer.material.color;
		withGreen.g = cg;
		renderer.material.color = withGreen;
		Color withBlue = renderer.material.color;
		withBlue.b = cb;
		renderer.material.color = withBlue;
	}

	/// <summary>
	/// Sets the chosen channel to initColValue plus paroffsetVal and adds offsetVal to the other
	/// two, which accumulate across calls. With colSwitch g after resetColor, setColor(-0.1, 0.1)
	/// gives cg 0.7, cr 0.9, cb 0.9. A second identical call gives cg 0.7, cr 1.0, cb 1.0.
	/// </summary>
	public virtual void setColor(float paroffsetVal, float offsetVal) {
		
		switch (colSwitch) {
			case "r":
				cr = initColValue + paroffsetVal;
				cg = cg + offsetVal;
				cb = cb + offsetVal;
			break;
			
			case "g":
				cg= initColValue + paroffsetVal;
				cr = cr + offsetVal;
				cb = cb + offsetVal;
			break;
			
			case "b":
				cb = initColValue + paroffsetVal;
				cr = cr + offsetVal;
				cg = cg + offsetVal;
			break;
		
		}
				Color withRed = renderer.material.color;
				withRed.r = cr;
				renderer.material.color = withRed;
				Color withGreen = renderer.material.color;
				withGreen.g = cg;
				renderer.material.color = withGreen;
				Color withBlue = renderer.material.color;
				withBlue.b = cb;
				renderer.material.color = withBlue;
	}

	/// <summary>
	/// Returns all channels to initColValue (0.8) and writes them through setColor with zero
	/// offsets, clearing any accumulated tint.
	/// </summary>
	public virtual void resetColor() {
				cr = initColValue;
				cg = initColValue;
				cb = initColValue;
				setColor(0,0);
	}

	public virtual void Start () {
		resetColor();
		// Takes the first AudioSource on this object for hit sounds, so the object needs at least
		// one. Warnings play instead through the audio of the object found as OVRCameraController.
		Component[] sounds = GetComponents(typeof(AudioSource));
		collisionSound = (AudioSource)sounds[0];
		trackCam =  GameObject.Find("OVRCameraController");
	}

	public virtual void Update () {
		
		// Each level resets first so its offsets don't stack on the old tint, then clears setcolor
		// so the request is handled once. With colSwitch g, level 4 gives cg 0.5, cr 1.0, cb 1.0.
		if (setcolor == 1){
			resetColor();
			if (GameManage.deeplog ==1) {Debug.Log("Color Reset L1");}
			setcolor = 0;
		}
		
		if (setcolor == 2){
			resetColor();
			setColor(-0.1f, 0.1f);
			if (GameManage.deeplog ==1) {Debug.Log("Color Reset L2");}
			setcolor = 0;
		}
		
		if (setcolor == 3){
			resetColor();
			setColor(-0.2f, 0.2f);
			if (GameManage.deeplog ==1) {Debug.Log("Color Reset L3");}
			setcolor = 0;
		}
		if (setcolor == 4){
			resetColor();
			setColor(-0.3f, 0.2f);
			if (GameManage.deeplog ==1) {Debug.Log("Color Reset L4");}
			setcolor = 0;
		}
			// Counts the blink down by frame time and flashes each frame. When it runs out,
			// blinking is pinned to 0, which the hit code reads as "no blink running" before
			// taking a fresh colour snapshot.
			if (blinking > 0) {
				float delta = Time.deltaTime ;
				blinking -= delta;
				blinkShip();
				if (blinking <= 0) {
					blinking = 0;
					endBlinkShip();
				}
		}
	}

	/// <summary>
	/// Runs every physics step while a collider stays in contact. For a recognised beam it reads
	/// damageRate and shotDamage from the beam's EnemyBeamController and applies damage on timers
	/// rather than once per contact.
	/// </summary>
	public virtual void OnCollisionStay(Collision collision) {
		int isBeam = 0;
		
				for(int i=0; i < possibleBeams.Length; i++) {
					if (collision.collider.gameObject.name == possibleBeams[i]) {        
						isBeam = 1;
						beamController = collision.collider.gameObject.GetComponent<EnemyBeamController>();
						tempBeamRate = beamController.damageRate;
						tempBeamDamage = beamController.shotDamage;
					}
				}
		
				if (isBeam == 1) {
					// With no hit points left, the contact goes to collisionReceive, whose beam
					// exception lets the destroy branch run.
					if (shipHP == 0) {
						collisionReceive(collision);
					}
					else {
						tempBeamCounter += Time.deltaTime;
						tempBeamActionCounter += Time.deltaTime;
						
						// With damageRate 0.03 and 0.02 s per call, the counter reads 0.02 and
						// then 0.04. Damage therefore lands on every second call, and the counter
						// restarts at 0.
						if (tempBeamCounter >= tempBeamRate) {
							if (GameManage.deeplog ==1) {Debug.Log(name+": Apply beam damage! ("+tempBeamCounter+")");}
							
								// The snapshot is taken only when no blink is running, so a
								// renewed blink keeps the real colour instead of capturing the red
								// flash.
								if (blinking == 0) {
								ocr = renderer.material.color.r;
								ocg = renderer.material.color.g;
								ocb = renderer.material.color.b;
								}
								blinking = blinkfor;
							
								// No HP is lost while damage is switched off or the shield is up.
								if (GameManage.damageexists ==1 && GameManage.wdShield == 0) {
									shipHP = shipHP - tempBeamDamage;
								}
								if (shipHP < 0) {shipHP = 0;}


								GameManage.plhitsvs ++;


								trackCam.audio.clip = myClipWarning;
								trackCam.audio.Play();
								tempBeamCounter = 0;
						}
						
						// Every 0.6 s of contact the beam halves the shot level (5 becomes 2, and
						// 2 or 3 become 1) and knocks down any shield. A shield therefore holds a
						// beam only until the first such tick.
						if (tempBeamActionCounter >= tempBeamActionRate) {
							if (GameManage.shotLevel > 1) {
								GameManage.shotLevel= (int)Mathf.Floor(GameManage.shotLevel /2);
								if (GameManage.shotLevel < 1) {GameManage.shotLevel = 1;}
								if (GameManage.deeplog ==1) {Debug.Log("Level down at hit, shot level: "+GameManage.shotLevel);}

								Sfx2Handler.playClipAudio = shipLevelDown;
								Sfx2Handler.playClip = 1;
								
							}

							if (GameManage.wdShield == 1) {
								GameManage.wdShieldKilled = 1;
								GameManage.wdShield = 0;
							}

							tempBeamActionCounter = 0;
						}
						
					}

				}
	}
	
	/// <summary>
	/// Resets both timers so the next beam contact starts from zero instead of resuming.
	/// </summary>
	public virtual void OnCollisionExit(Collision collision) {
				tempBeamCounter = 0;
				tempBeamActionCounter = 0;
	}
 
 public virtual void OnCollisionEnter(Collision collision) {
		collisionReceive(collision);
 }
 
 /// <summary>
 /// Shared path for new contacts and for beam contact at zero HP: it decides whether the collider
 /// can hurt the ship, then applies one hit.
 /// </summary>
 public virtual void collisionReceive(Collision collision) {
 
 				int fbase = 1;

				// fbase 1 means harmful. Player bullets, beams, point and health zones, powerups
				// and checkpoints are cleared, but a beam counts again once shipHP is 1 or less.
				if (collision.collider.gameObject.name == "Bullet(Clone)") {fbase = 0;}
				int tempBossBeam = 0;
				for(int i=0; i < possibleBeams.Length; i++) {
					if (collision.collider.gameObject.name == possibleBeams[i]) {        
						fbase = 0;
						tempBossBeam = 1;
					}
				}
				if (tempBossBeam == 1 && shipHP <= 1) {
					fbase = 1;
				}
				if (collision.collider.gameObject.name == "PointZone") {fbase = 0;}
				if (collision.collider.gameObject.name == "HealthZone") {fbase = 0;}
				if (collision.collider.gameObject.tag == "Powerups") {fbase = 0;}
				if (collision.collider.gameObject.name == "Checkpoint01") {fbase = 0;}

				if (fbase == 1) {

						if (blinking == 0) {
						ocr = renderer.material.color.r;
						ocg = renderer.material.color.g;
						ocb = renderer.material.color.b;
						}
						blinking = blinkfor;
	
					// The first contact point gives a position and a rotation that turns an
					// effect's up axis onto the surface normal; both are used only if the ship is
					// destroyed.
					ContactPoint contact = collision.contacts[0];
					Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
					Vector3 pos = contact.point;

						// Each branch below sets tempHitDamage, either from that bullet type's
						// static shotDamage or from a fixed value, and plays the bullet sound.
						// Anything tagged Enemies deals 40 and plays the ship-collision sound.
						if (collision.collider.gameObject.name == "EnemyProtonBullet") {
							tempHitDamage = 30;
							collisionSound.clip = myClipBulletCollision;
							collisionSound.Play();
						}
						
						if (collision.collider.gameObject.name == "EnemyBullet(Clone)" ||
							collision.collider.gameObject.name == "EnemyBulletHoming(Clone)" ||
							collision.collider.gameObject.name == "EnemyProtonBullet(Clone)" ||
							collision.collider.gameObject.name == "EnemyProtonBulletHoming(Clone)") 
						{
							
								
							tempHitDamage = EnemyBulletCollide.shotDamage;
							if (GameManage.deeplog ==1) {Debug.Log("Colliding with standard enemy bullet ("+collision.collider.gameObject.name+"), fetch damage:"+tempHitDamage);}
							collisionSound.clip = myClipBulletCollision;
							collisionSound.Play();
						}

						if (collision.collider.gameObject.name == "EnemyBullet02(Clone)" ||
							collision.collider.gameObject.name == "EnemyProtonBulletHeavy1(Clone)") 
						{
							tempHitDamage = Enemy02BulletCollide.shotDamage;
							if (GameManage.deeplog ==1) {Debug.Log("Colliding with premium enemy bullet, fetch damage:"+tempHitDamage);}
							collisionSound.clip = myClipBulletCollision;
							collisionSound.Play();
						}

						
						if (collision.collider.gameObject.name == "EnemyBossBullet01(Clone)" ||
							collision.collider.gameObject.name == "EnemyOrbBulletHeavy1(Clone)") 
						{
							tempHitDamage = EnemyBoss01Bullet01Collide.shotDamage;
							if (GameManage.deeplog ==1) {Debug.Log("Colliding with boss homing bullet, fetch damage:"+tempHitDamage);}
							collisionSound.clip = myClipBulletCollision;
							collisionSound.Play();
						}
						if (collision.collider.gameObject.name == "EnemyBossBullet02(Clone)") {
							tempHitDamage = EnemyBoss01Bullet02Collide.shotDamage;
							if (GameManage.deeplog ==1) {Debug.Log("Colliding with boss std bullet, fetch damage:"+tempHitDamage);}
							collisionSound.clip = myClipBulletCollision;
							collisionSound.Play();
						}
						if (collision.collider.gameObject.name == "EnemyBullet03Special(Clone)") {
							tempHitDamage = Enemy03BulletCollide.shotDamage;
							if (GameManage.deeplog ==1) {Debug.Log("Colliding with miniboss canon, fetch damage:"+tempHitDamage);}
							collisionSound.clip = myClipBulletCollision;
							collisionSound.Play();
						}
						if (collision.collider.gameObject.name == "EnemyCanonBullet(Clone)") {
							tempHitDamage = EnemyBoss01CanonBulletCollide.shotDamage;
							if (GameManage.deeplog ==1) {Debug.Log("Colliding with boss canon, fetch damage:"+tempHitDamage);}
							collisionSound.clip = myClipBulletCollision;
							collisionSound.Play();
						}
						
						if (collision.collider.gameObject.name == "EnemyBullet03(Clone)") {
							tempHitDamage = 20;
							if (GameManage.deeplog ==1) {Debug.Log("Colliding with homing enemy bullet, fetch damage:"+tempHitDamage);}
							collisionSound.clip = myClipBulletCollision;
							collisionSound.Play();
						}

						if (collision.gameObject.tag == "Enemies") {
							tempHitDamage = 40;
							if (GameManage.deeplog ==1) {Debug.Log("Colliding with standard enemy ship, fetch damage:"+tempHitDamage);}
							collisionSound.clip = myClipShipCollision;
							collisionSound.Play();
						}
						
						// Damage is checked before the shield is cleared, so a shielded hit costs
						// no HP but uses up the shield.
						if (GameManage.damageexists ==1 && GameManage.wdShield == 0) {
							shipHP = shipHP - tempHitDamage;
						}
						if (GameManage.wdShield == 1) {
							GameManage.wdShieldKilled = 1;
							GameManage.wdShield = 0;
						}
						if (shipHP < 0) {shipHP = 0;}


						GameManage.plhitsvs ++;

						//level down at hits
						if (GameManage.shotLevel > 1) {
							GameManage.shotLevel= (int)Mathf.Floor(GameManage.shotLevel /2);
							if (GameManage.shotLevel < 1) {GameManage.shotLevel = 1;}
							if (GameManage.deeplog ==1) {Debug.Log("Level down at hit, shot level: "+GameManage.shotLevel);}
	
							Sfx2Handler.playClipAudio = shipLevelDown;
							Sfx2Handler.playClip = 1;
							
						}

						// The tiers by remaining HP are above 90, above 60, above 30, 1 or more,
						// and otherwise destroyed. For example, a ship at 100 HP hit by an enemy
						// ship loses 40 and lands at 60. That fails the above-60 test, so it gets
						// the alert sound and setColor(-0.15, 0.1).
						if (shipHP > 90) {
							if (GameManage.deeplog ==1) {Debug.Log("Your Ship: Warning !");}
							pos.z = pos.z +30;
							trackCam.audio.clip = myClipWarning;
							trackCam.audio.Play();
						}
						else if (shipHP > 60) {
							if (GameManage.deeplog ==1) {Debug.Log("Your Ship: Warning 2!");}
							pos.z = pos.z +30;
							trackCam.audio.clip = myClipWarning;
							trackCam.audio.Play();

							if (intDmg !=1) setColor(-0.1f, 0.05f);
							intDmg = 1;
						}
						else if (shipHP > 30) {
							if (GameManage.deeplog ==1) {Debug.Log("Your Ship: Alert !");}
							pos.z = pos.z +31;
							trackCam.audio.clip = myClipAlert;
							trackCam.audio.Play();
							if (intDmg !=2) setColor(-0.15f, 0.1f);
							intDmg = 2;
						} else if (shipHP >= 1) {
							if (GameManage.deeplog ==1) {Debug.Log("Your Ship: Critical Alert !");}
							pos.z = pos.z +32;
							trackCam.audio.clip = myClipCritical;
							trackCam.audio.Play();
							if (intDmg !=3) setColor(-0.2f, 0.15f);
							intDmg = 3;
							
						} else {
							
							CommunicationHandler.playClipAudio = myClipDeath;
							CommunicationHandler.playClip = 1;

							Debug.Log("Your Ship has been destroyed !");
							Instantiate(explosionPrefab, pos, rot);
							Instantiate(hitEffectPrefab, pos, rot);
							// PlayClipAtPoint uses its own temporary source, so the explosion
							// sound keeps playing after this object is destroyed.
							AudioSource.PlayClipAtPoint(myClipExplode, transform.position);
							
							// Sets the global game-over flag before the ship object is destroyed.
							GameManage.gameover = 1;
							Destroy(this.gameObject);
						}
	
				 }
  }
}
