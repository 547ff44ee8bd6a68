/*
 * Handles the boss's hits and death in Unity. OnCollisionEnter filters colliders by object name,
 * subtracts gun damage from a static HP pool, tints the body by damage stage and awards points. A
 * hit sets a blink timer that Update counts down, flashing the "scorpion-body" renderer between a
 * yellow tone and its pre-hit colour; endBlinkShip then settles on the stage tint held in
 * cr/cg/cb. When HP reaches 0 the handler plays the first blast, sets global music, scene and
 * score state, and sets delayedKill, after which Update runs a timed chain of explosions for five
 * seconds and destroys the object. Start must run first, since it finds the body, picks the hull
 * audio source and sets HP.
 */
using UnityEngine;

[System.Serializable] 

public class EnemyBoss01ColliderHandle: MonoBehaviour {		

	public 	Transform explosionPrefab;
	public 	Transform explosionAltPrefab;
	public 	Transform deathPrefab;
	public	Transform hitEffectPrefab;
	public	AudioClip myClip;
	public	AudioClip myClipCollision;
	public	AudioClip myClipDefeat;
	public	AudioClip myClipAlt;

	/// <summary>
	/// Each counted hit overwrites this with Shooter.gunDamage, or with Shooter.bigGunDamage for
	/// the special shot, before it is subtracted.
	/// </summary>
	public	int			tempHitDamage 	= 30;
	/// <summary>
	/// Scale of the durability adjustment in Start: HP moves by 60% of the start value for each
	/// durability step away from 1.
	/// </summary>
	private	float		shipHPVariance 	= 0.6f;
	/// <summary>
	/// Chooses which channel setColor treats as dominant. Any value other than "r", "g" or "b"
	/// leaves cr/cg/cb unchanged, but setColor still rewrites the material colour.
	/// </summary>
	public	string		colSwitch		= "r";
	private	float		initColValue	= 0.85f;
	private	float		cr;
	private	float		cg;
	private	float		cb;
	/// <summary>
	/// ocr/ocg/ocb hold the body colour captured when a blink begins, and blinkShip alternates back
	/// to them.
	/// </summary>
	private	float		ocr;
	private	float		ocg;
	private	float		ocb;
	/// <summary>
	/// Remaining blink time in seconds, where 0 means not blinking; blinkingstep flips between 0
	/// and 1 on each blinkShip call.
	/// </summary>
	private float 		blinking;
	private int 		blinkingstep;
	private float		blinkfor		= 0.25f;

	public 	int 		pointValue 		= 1000;
	public 	int 		pointHitValue 	= 75;
	private	int			intPointValue;
	/// <summary>
	/// Set to 1 once kill points are awarded, so this instance grants pointValue and counts a kill
	/// at most once.
	/// </summary>
	private	int			intKill 		= 0;
	/// <summary>
	/// Damage stage last tinted (0 none, then 1 to 3 as HP falls), so setColor and the hit effect
	/// run only on the first hit of each stage.
	/// </summary>
	private	int			intDmg 			= 0;
	/// <summary>
	/// Static, so every instance shares one HP pool and each Start resets it. NonSerialized keeps
	/// it out of the inspector.
	/// </summary>
	[System.NonSerialized]
	public static int	shipHP 			= 600;
	/// <summary>
	/// Base HP for the durability scaling and the stage thresholds. The thresholds use this
	/// unadjusted value: with integer division, 11800/3*2 = 7866 and 11800/3 = 3933.
	/// </summary>
	[System.NonSerialized]
	public static int	shipStartHP 	= 11800;		
	public AudioSource	hullSound;
	public GameObject	temptrack;
	/// <summary>
	/// delayedKill set to 1 starts the death sequence in Update; delayedKillCount is the seconds
	/// elapsed in it; delayedKillBoomCount is the index of the next step.
	/// </summary>
	private int			delayedKill;
	private	float		delayedKillCount;
	private	float		delayedKillBoomCount;
	private float		delayedKillDur	= 5;
	private AudioSource	explodeSpeaker;
	/// <summary>
	/// Returns the ability level minus 1, so level 1 maps to 0 and each level above or below adds
	/// or subtracts 1.
	/// </summary>
	public virtual float getAbilSignMult(){
		return EnemyManager.ability-1;
	}
	/// <summary>
	/// Same shape for durability; Start multiplies this by shipHPVariance to scale HP.
	/// </summary>
	public virtual float getDuraSignMult(){
		return EnemyManager.durability-1;
	}
	/// <summary>
	/// Update calls this every frame while blinking, so the colour flips each frame. Step 0 paints
	/// near yellow (1, 1, 0.1); step 1 restores the captured colour.
	/// </summary>
	public virtual void blinkShip(){
		if (blinkingstep == 0)
		{
			Color color = temptrack.renderer.material.color;
			color.r = 1;
			temptrack.renderer.material.color = color;
			
			color = temptrack.renderer.material.color;
			color.g = 1;
			temptrack.renderer.material.color = color;
			
			color = temptrack.renderer.material.color;
			color.b = 0.1f;
			temptrack.renderer.material.color = color;
			
			blinkingstep = 1;
		}
		else
		{
			Color color = temptrack.renderer.material.color;
			color.r = ocr;
			temptrack.renderer.material.color = color;
			
			color = temptrack.renderer.material.color;
			color.g = ocg;
			temptrack.renderer.material.color = color;
			
			color = temptrack.renderer.material.color;
			color.b = ocb;
			temptrack.renderer.material.color = color;
			
			blinkingstep = 0;
		}				
	}
	/// <summary>
	/// Restores the stage tint cr/cg/cb rather than the captured colour, so a stage change made by
	/// the hit that started the blink shows once the blink ends.
	/// </summary>
	public virtual void endBlinkShip(){
		Color color = temptrack.renderer.material.color;
		color.r = cr;
		temptrack.renderer.material.color = color;
		
		color = temptrack.renderer.material.color;
		color.g = cg;
		temptrack.renderer.material.color = color;					
		
		color = temptrack.renderer.material.color;
		color.b = cb;
		temptrack.renderer.material.color = color;			
	}
	/// <summary>
	/// Sets the dominant channel to initColValue plus paroffsetVal and adds offsetVal to the other
	/// two, which accumulates across calls. Example with "r": Start's call gives (0.75, 0.85,
	/// 0.85), and the three stage calls then give (0.9, 0.77, 0.77), (0.95, 0.67, 0.67) and (1.0,
	/// 0.55, 0.55).
	/// </summary>
	public virtual void setColor(float paroffsetVal, float offsetVal){
		switch (colSwitch)
		{
			case "r":
				cr = initColValue + paroffsetVal;
				cg = cg + offsetVal;
				cb = cb + offsetVal;
				break;
			case "g":
				cg = initColValue + paroffsetVal;
				cr = cr + offsetVal;
				cb = cb + offsetVal;
				break;
			case "b":
				cb = initColValue + paroffsetVal;
				cr = cr + offsetVal;
				cg = cg + offsetVal;
				break;
		}
		Color color = temptrack.renderer.material.color;
		color.r = cr;
		temptrack.renderer.material.color = color;
		
		color = temptrack.renderer.material.color;
		color.g = cg;
		temptrack.renderer.material.color = color;					
		
		color = temptrack.renderer.material.color;
		color.b = cb;
		temptrack.renderer.material.color = color;			
	}
	public virtual void Start ()
	{
		// Needs an object named "scorpion-body" in the scene, because setColor below uses it at
		// once.
		temptrack = (GameObject) GameObject.Find("scorpion-body");
		cr = initColValue;
		cg = initColValue;					
		cb = initColValue;
		setColor(-0.1f, 0);	
		shipHP = shipStartHP;
		// Needs at least three AudioSource components; the third, in the order Unity returns them,
		// becomes the hull sound.
		Component[] tempclips2 = GetComponents(typeof(AudioSource));
		hullSound = (AudioSource) tempclips2[2];
		if (GameManage.deeplog == 1) 	Debug.Log("Enemy boss ("+gameObject.name+"): HP@"+shipHP+" I have spawned with script v0.10");
		// Example: durability 2 gives a multiplier of 1, so 11800 + 0.6*11800 = 18880. Durability
		// 0 gives 4720. The int cast truncates.
		shipHP = (int)((float)shipHP + (shipHPVariance*(float)shipHP)*getDuraSignMult());
		Debug.Log("DURA: "+this.name+" ship hp adj to "+shipHP+" by "+(shipHPVariance*getDuraSignMult()*(float)shipStartHP));
	}	
	public virtual void Update ()
	{
		// Blink countdown. When it crosses zero it clamps to 0 and restores the stage tint.
		if (blinking > 0)
		{
			float blinktime = Time.deltaTime;
			blinking = blinking - blinktime;
			blinkShip();
			if (blinking <= 0)
			{
				blinking = 0;
				endBlinkShip();
			}
		}
		
		if (delayedKill == 1) {
			// Position is re-read each frame, so offsets start fresh per step but add up within
			// one step. For example, the last step places its second blast at x-5, z-2 relative to
			// the boss.
			Vector3 position = transform.position;
			Transform explosion3;
			Transform explosion;
			Transform explosion2;	
			// This runs every frame during the death sequence, so a new "TempAudio" object is
			// created each frame. Only three frames attach a source to theirs; the check at the
			// end destroys the others at once and those 2 s later.
			GameObject ga = new GameObject("TempAudio");		
			// Steps fire after 0.7, 1.5, 3, 3.5, 4, 4.5 and 4.75 s, each requiring the previous
			// step's count. Because the checks run in sequence, several steps can fire in one long
			// frame. After 5 s the boss object is destroyed.
			if (delayedKillCount < delayedKillDur) {
				// Restarts the blink whenever it runs out, so the body keeps flashing through the
				// sequence.
				if (blinking == 0) blinking = 1;
				delayedKillCount += Time.deltaTime;
				if ((delayedKillCount > 0.7f) && (delayedKillBoomCount == 0)) {
					delayedKillBoomCount = delayedKillBoomCount + 1;					
					position.z = (position.z + 2);
					explosion = (Transform)(Instantiate(explosionPrefab, position, transform.rotation));
					Destroy(explosion.gameObject, 4);
				}
				if ((delayedKillCount > 1.500f) && (delayedKillBoomCount == 1)) {
					delayedKillBoomCount = delayedKillBoomCount + 1;
					position.z = (position.z - 2);
					explosion = (Transform)(Instantiate(deathPrefab, position, transform.rotation));
					Destroy(explosion.gameObject, 3);
					ga.transform.position = transform.position;	
					explodeSpeaker = (AudioSource)ga.AddComponent(typeof(AudioSource));
					explodeSpeaker.audio.loop = false;
					explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
					explodeSpeaker.audio.maxDistance = 150;
					explodeSpeaker.audio.volume = 0.8f;
					explodeSpeaker.clip = myClipAlt;
					explodeSpeaker.Play();				
				}
				if ((delayedKillCount > 3) && (delayedKillBoomCount == 2)) {
					delayedKillBoomCount = delayedKillBoomCount + 1;
					position.z = (position.z - 5);
					position.x = (position.x - 5);					
					explosion2 = (Transform)(Instantiate(explosionAltPrefab, position, transform.rotation));
					Destroy(explosion2.gameObject, 3);					
				}
				if ((delayedKillCount > 3.500f) && (delayedKillBoomCount == 3)) {
					delayedKillBoomCount = delayedKillBoomCount + 1;
					position.z = (position.z - 5);
					position.x = (position.x + 5);					
					explosion = (Transform)(Instantiate(explosionAltPrefab, position, transform.rotation));
					Destroy(explosion.gameObject, 5);	
					ga.transform.position = transform.position;	
					explodeSpeaker = (AudioSource)ga.AddComponent(typeof(AudioSource));
					explodeSpeaker.audio.loop = false;
					explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
					explodeSpeaker.audio.maxDistance = 150;
					explodeSpeaker.audio.volume = 0.4f;
					explodeSpeaker.clip = myClipAlt;
					explodeSpeaker.Play();								
				}
				if ((delayedKillCount > 4) && (delayedKillBoomCount == 4)) {
					delayedKillBoomCount = delayedKillBoomCount + 1;
					position.z = (position.z - 5);
					position.x = (position.x - 5);					
					explosion2 = (Transform)(Instantiate(explosionAltPrefab, position, transform.rotation));
					Destroy(explosion2.gameObject, 5);					
				}
				if ((delayedKillCount > 4.5f) && (delayedKillBoomCount == 5)) {
					delayedKillBoomCount = delayedKillBoomCount + 1;					
					explosion = (Transform)(Instantiate(deathPrefab, position, transform.rotation));
					Destroy(explosion.gameObject, 5);						
				}
				if ((delayedKillCount > 4.75f) && (delayedKillBoomCount == 6)) {
					delayedKillBoomCount = delayedKillBoomCount + 1;
					position.z = (position.z - 1);
					position.x = (position.x + 5);					
					explosion = (Transform)(Instantiate(explosionAltPrefab, position, transform.rotation));
					Destroy(explosion.gameObject, 4);				
					position.z = (position.z - 1);
					position.x = (position.x - 10);					
					explosion3 = (Transform)(Instantiate(deathPrefab, position, transform.rotation));
					Destroy(explosion3.gameObject, 5);
					ga.transform.position = transform.position;	
					explodeSpeaker = (AudioSource)ga.AddComponent(typeof(AudioSource));
					explodeSpeaker.audio.loop = false;
					explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
					explodeSpeaker.audio.maxDistance = 150;
					explodeSpeaker.audio.volume = 1f;
					explodeSpeaker.clip = myClip;
					explodeSpeaker.Play();				
				}
			}
			else	Destroy(gameObject);
			if (ga.GetComponent(typeof(AudioSource)) == null) Destroy(ga); else Destroy(ga, 2);
		}
	}
	public virtual void  OnCollisionEnter(Collision collision) {
		// Only the player ship and the listed bullet clones count as hits; any other collider only
		// reaches the debug log. Any collision returns at once when the shared HP is 0.
		int collcheck = 0;
		if (shipHP == 0) return;
		if (collision.collider.gameObject.name == "Space_Shooter") 	collcheck = 1;
		if (collision.collider.gameObject.name == "Bullet(Clone)") 	collcheck = 1;
		if (collision.collider.gameObject.name == "PlasmaBullet(Clone)") 	collcheck = 1;
		if (collision.collider.gameObject.name == "PlasmaBulletBlue(Clone)") 	collcheck = 1;						
		if (collision.collider.gameObject.name == "Bullet2(Clone)") 	collcheck = 1;
		if (collision.collider.gameObject.name == "BulletSpecialShot(Clone)") 	collcheck = 1;
		if (collcheck == 1) 
		{
			// Captures the colour only when a new blink starts. A hit during a blink keeps the
			// earlier capture and just renews the 0.25 s timer.
			if (blinking == 0)
			{
				ocr = temptrack.renderer.material.color.r;
				ocg = temptrack.renderer.material.color.g;
				ocb = temptrack.renderer.material.color.b;
			}
			blinking = blinkfor;
			// Uses the first contact for the hit-effect rotation, so at least one contact must be
			// reported.
			ContactPoint contact = collision.contacts[0];
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 position = contact.point;
			Vector3 position2 = transform.position;
			Transform explosion;
			Transform explosion2;
			tempHitDamage = Shooter.gunDamage;	
			if (collision.collider.gameObject.name == "BulletSpecialShot(Clone)") tempHitDamage = Shooter.bigGunDamage;
			shipHP = (shipHP - tempHitDamage);
			// Clamping to 0 lets the destroyed branch below, and the early return on later hits,
			// see exactly 0.
			if (shipHP < 0) shipHP = 0;
			// Each counted hit lowers these shared motion and firing values, with no lower limit
			// here.
			EnemyBoss01MotionManager.motionTime1 = EnemyBoss01MotionManager.motionTime1-0.025f;
			EnemyBoss01MotionManager.zrassaultspacing = EnemyBoss01MotionManager.zrassaultspacing-0.1f;
			EnemyBoss01MotionManager.firingDelay0 = EnemyBoss01MotionManager.firingDelay0-0.01f;
			GameManage.plhits++;		
			// Default award per hit. The kill branch replaces it with pointValue or 0, and the
			// total is added after the stage branches.
			intPointValue = pointHitValue;
			// Picks the stage by remaining HP: 7866 and up is Warning, 3933 and up is Alert, 1 and
			// up is Critical, and 0 is destroyed. Example: a 30-damage hit from 11800 lands in
			// Warning.
			if (shipHP >= shipStartHP/3*2) {				
				if (GameManage.deeplog == 1) Debug.Log("Enemy ("+gameObject.name+") Warning !");
				// The hit effect is placed 85 units along z from the boss position, not at the
				// contact point.
				position2.z = (position2.z + 85);
				if (intDmg != 1) {
					setColor(0.05f, -0.08f);
					explosion2 = (Transform)Instantiate(hitEffectPrefab, position2, rotation);
					Destroy(explosion2.gameObject, 0.5f);		
				}
				intDmg = 1;
				hullSound.clip = myClipCollision;
				hullSound.Play();				
			}
			else if (shipHP >= shipStartHP/3*1) {
				if (GameManage.deeplog == 1) Debug.Log("Enemy ("+gameObject.name+") Alert !");
				position2.z = (position2.z + 85);
				if (intDmg != 2) {
					setColor(0.1f, -0.1f);
					explosion2 = (Transform)Instantiate(hitEffectPrefab, position2, rotation);
					Destroy(explosion2.gameObject, 0.5f);			
				}
				intDmg = 2;
				hullSound.clip = myClipCollision;
				hullSound.Play();
			}
			else if (shipHP >= 1) {
				if (GameManage.deeplog == 1) Debug.Log("Enemy ("+gameObject.name+") Critical Alert !");			
				position2.z = (position2.z + 85);
				if (intDmg != 3) {
					setColor(0.15f, -0.12f);
					explosion2 = (Transform)Instantiate(hitEffectPrefab, position2, rotation);
					Destroy(explosion2.gameObject, 0.5f);		
				}
				intDmg = 3;
				hullSound.clip = myClipCollision;
				hullSound.Play();
			}
			else {				
				Debug.Log("Enemy ("+gameObject.name+") Ship destroyed !");
				explosion = (Transform)Instantiate(deathPrefab, position2, rotation);
				Destroy(explosion.gameObject, 4);					
				explosion2 = (Transform)Instantiate(explosionPrefab, position2, rotation);
				Destroy(explosion2.gameObject, 13);				
				GameObject ga = new GameObject("TempAudio");
				ga.transform.position = transform.position;	
				explodeSpeaker = (AudioSource)ga.AddComponent(typeof(AudioSource));
				explodeSpeaker.audio.loop = false;
				explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
				explodeSpeaker.audio.maxDistance = 350;
				explodeSpeaker.audio.volume = 0.5f;
				explodeSpeaker.clip = myClip;
				explodeSpeaker.Play();
				Destroy(ga, 2);
				// Sets the global music volume and its duration, the scene motion counter, the
				// queued defeat clip with its delay, and the bosskilled flag.
				MusicHandler.setVolume = 0.25f;
				MusicHandler.setVolumeFor = 27;
				Scene01MotionController.movetimecounter = 1783;
				CommunicationHandler.playClipAudio = myClipDefeat;
				CommunicationHandler.playClipDelayed = 7;
				GameManage.bosskilled = 1;
				if (intKill == 0)	{
					intPointValue = pointValue;
					intKill = 1;
					GameManage.plkills++;				
				} else {
					intPointValue = 0;
					if (GameManage.deeplog == 1) Debug.Log("Double kill hit, points only given once");
				}

				// The retag and delayedKill hand off to Update's death sequence. The object itself
				// stays until that sequence ends.
				gameObject.tag = "DeadEnemies";				
				delayedKill = 1;				
			}			
			GameManage.shipPoints = GameManage.shipPoints + intPointValue;
		}
		if (GameManage.deeplog == 1) Debug.Log("Enemy ship ("+gameObject.name+") smashed into "+collision.collider.gameObject.name+" hp left:"+shipHP);
	}
}
