/*
 * Runs the player ship's weapons every frame. Holding Fire1 spawns timed volleys of primary
 * projectiles, and the number of guns drops as ship HP falls. Fire2 releases a nine-projectile
 * secondary burst once a charge timer has filled. Update advances that timer, mirrors
 * GameManage.wdRapidReload into a shorter recharge interval, and drives the charge bar's textures
 * and its "_Cutoff" shader value. createSecondaryShot sorts GameManage.enemyRadar by distance and
 * publishes the chosen enemy names in the static secondaryShotTargets and secondaryShotTarStatus
 * lists. Start must run before Update, because it caches the second AudioSource and the bar
 * objects that Update uses.
 */
using UnityEngine;

public class Shooter : MonoBehaviour {

	public Rigidbody projectile;
	public Rigidbody projectile2;
	public Rigidbody projectile3;
	public GameObject splprojectile;

	public Rigidbody projectileSpecial1;
	public Rigidbody projectileSpecial2;
	public Rigidbody projectileSpecial3;
	public Rigidbody projectileSpecial4;
	public Rigidbody projectileSpecial5;
	public Rigidbody projectileSpecial6;
	public Rigidbody projectileSpecial7;
	public Rigidbody projectileSpecial8;
	public Rigidbody projectileSpecial9;

	public GameObject pulverizerDistanceSource;

	/// <summary>
	/// Forward z offset for spawned shots. Update overwrites it with 1.5 or 0 before every volley,
	/// so the inspector value only lasts until the first volley.
	/// </summary>
	public float ShotSeparation = 2.6f;
	/// <summary>
	/// Forward speed given to projectiles, shared by every instance. Update resets it to 200 or 90
	/// on each volley.
	/// </summary>
	public static int ShootingForce = 50;

	public AudioClip myClip;
	public AudioClip myClipBig;

	public AudioClip shipPulverizerCharged;
	public AudioClip shipPulverizerDischarged;
	
	public Vector3 shotPosition;
	public Vector3 bigShotPosition;
	
	/// <summary>
	/// Start copies setGunDamage into this, but createShot recomputes it as 30 + 5 × level on every
	/// primary shot.
	/// </summary>
	public static int gunDamage = 30;
	public int setGunDamage = 30;
	public static int bigGunDamage = 180;
	
	/// <summary>
	/// Stays 0 until the first completed interval of a held Fire1. That first completion only flips
	/// it to 1, so the very first trigger pull fires nothing.
	/// </summary>
	private int firstShot = 0;
	private int baseDamage = 30;
	[System.NonSerialized]
	public static int gunActive = 0;
	
	private int gunCount = 3;
	
	/// <summary>
	/// Seconds between volleys while Fire1 is held, which gives about six volleys per second.
	/// </summary>
	private float shotInterval = .1625f;
	private float shotTimer;
	
	//prefs
	private int secondaryShotReady = 1;
	private int secondaryShotTex = 1;
	private int secondaryShotRapidTex = 1;
	[System.NonSerialized]
	public static int secondaryShotRapid = 0;
	private int lastSecondaryShotRapid = 0;
	
	/// <summary>
	/// Starts equal to secondaryShotInterval, so the secondary burst is available at once.
	/// </summary>
	private float secondaryShotTimer = 15;
	
	private float secondaryShotRapidInterval = 5;
	private float secondaryShotInterval = 15;
	/// <summary>
	/// Seconds cut from the recharge interval per GameManage.shotLevel; for example, level 4 gives
	/// 15 − 4 × 0.5 = 13 s.
	/// </summary>
	private float secondaryShotDec = .5f;
	
	[System.NonSerialized]
	public static int secondaryShotCounter;
	
	[System.NonSerialized]
	public static UnityScript.Lang.Array secondaryShotTargets = new UnityScript.Lang.Array();
	
	[System.NonSerialized]
	public static UnityScript.Lang.Array secondaryShotTarStatus = new UnityScript.Lang.Array();
	
	public AudioSource shotSound;
	
	private GameObject trackPulvBar;
	private GameObject trackPulvBarBase;
	
	private float pulvBarRate;
 	private float pulvBarLastRate = -1;
 	public float trackPulvBarScale;
 	public float trackPulvBarActScale;
 	public float trackPulvBarCenter;
 	public float trackPulvBarActCenter;
 	
 	public Texture texture0;
	public Texture texture1;
	public Texture rapidReloadTex0;
	public Texture rapidReloadTex1;
	
	private float secondaryShotTimerBackup;
 	
	public virtual void Start ()
	{
		gunDamage = setGunDamage;
		Component[] audios;
	    audios = GetComponents(typeof(AudioSource));
	    // Takes the second AudioSource on this object, so at least two must be attached or the
	    // index throws.
	    shotSound = (AudioSource)audios[1];
	    // Both bar objects are looked up by name, and the scale read below fails if
	    // "PulverizerBar" is absent.
	    trackPulvBar = GameObject.Find("PulverizerBar");
	    trackPulvBarBase = GameObject.Find("PulverizerBarBase");
	    trackPulvBarScale = trackPulvBar.transform.localScale.z;
	    Debug.Log("Pulver Bar Original Scale:"+trackPulvBarScale);
	    trackPulvBarCenter = trackPulvBar.transform.localPosition.y;
	    Debug.Log("Pulver Bar Original Y:"+trackPulvBarCenter);
	    // Seeds the counter with 15; Fire2 needs it above zero unless free offence is on, and each
	    // burst increments it.
	    secondaryShotCounter = (int)secondaryShotInterval;
	    secondaryShotRapid = 0;
	}

	public virtual void createSecondaryShot()
	{
		float currentSecInterval = 0;
		currentSecInterval = secondaryShotInterval - GameManage.shotLevel*secondaryShotDec;
		if (secondaryShotRapid == 1) currentSecInterval = secondaryShotRapidInterval;
		// This is the real charge check: a Fire2 press made before the timer reaches the current
		// interval returns here without firing.
		if (!(secondaryShotTimer < currentSecInterval))
		{
			// Clearing the timer and ready flag makes Update show the bar charging again.
			secondaryShotTimer = 0;
			secondaryShotReady = 0;
			secondaryShotCounter++;
			
			UnityScript.Lang.Array xOffsets = new UnityScript.Lang.Array();
			
			UnityScript.Lang.Array zOffsets = new UnityScript.Lang.Array();
			
			// One target slot per projectile. When the reticule is locked, its object takes the
			// first slot and eight remain.
			int maxTargets = 9;
			
			// comparedTarget is never reassigned, so only an entry whose name is empty takes the
			// else branch below.
			string comparedTarget = "";
			
			secondaryShotTargets = new UnityScript.Lang.Array();
			
			secondaryShotTarStatus = new UnityScript.Lang.Array();
			
			if (((ReticuleScope.lzlock == 1) && (ReticuleScope.lzgo != null)))
			{
				maxTargets = 8;
				secondaryShotTargets.push(ReticuleScope.lzgo.name);
				secondaryShotTarStatus.push(0);
			}
			
			
			float f0 = 0;
			float f1 = 0;
			GameObject g0 = null;
	        GameObject g1 = null;
			
			// radar refers to GameManage.enemyRadar itself, so the sort below reorders the shared
			// list.
			UnityScript.Lang.Array radar = GameManage.enemyRadar;
			
			// Bubble sort of GameManage.enemyRadar in place by distance from
			// pulverizerDistanceSource, nearest first. After a swap the pass starts again from the
			// first pair. Every name must resolve to a live object or Find returns null and this
			// throws.
			for (int xs = 0; xs < (radar.Count-1); xs++)
			{
			  g0 = GameObject.Find(System.Convert.ToString(radar[xs+0]));
			  f0 = Vector3.Distance(pulverizerDistanceSource.transform.position, g0.transform.position);
			  g1 = GameObject.Find(System.Convert.ToString(radar[xs+1]));
			  f1 = Vector3.Distance(pulverizerDistanceSource.transform.position, g1.transform.position);
			  // A swap happens only when strictly nearer, so equal distances never swap and the
			  // restarting sort ends.
			  if (!(f1 >= f0))
			  {
				string farther = System.Convert.ToString(radar[xs]);
				radar[xs] = radar[xs+1];
				radar[xs+1] = farther;
				// Setting xs to -1 lets the loop increment bring it back to 0.
				xs = -1;
			  }
			}
			
			
			// Cycles through the sorted radar and wraps to the start, so with few enemies the
			// nearest ones repeat. For example, radar [A, B] fills nine slots as A, B, A, B, A, B,
			// A, B, A. A wrap costs one pass without adding a target. An empty radar exits after
			// one pass.
			int radarIndex = 0;
			int passes = 0;
			while (maxTargets > 0)
			{
				if (radar.Count == 0) maxTargets = 0;
				// Caps the loop at 30 passes, which stops it even if no entry can be added.
				if (passes >= 30)
				{
					Debug.Log("*** ERROR SA EMERGENCY LOOK BREAK ***");
					maxTargets = 0;
				}
				
				if ((radar.Count-1) >= radarIndex)
				{
					if (System.Convert.ToString(radar[radarIndex]) != comparedTarget)
					{
						if(GameManage.deeplog == 1)
						{  
							// This debug distance is measured from the ship, not from
							// pulverizerDistanceSource as in the sort.
							g0 = GameObject.Find(System.Convert.ToString(radar[radarIndex]));
							f0 = Vector3.Distance(transform.position, g0.transform.position);
							Debug.Log("SA add aux target "+maxTargets+" : "+radar[radarIndex]+ " @ "+f0);

						}
						
						secondaryShotTarStatus.push(0);
						secondaryShotTargets.push(radar[radarIndex]);
						maxTargets--;
					}
					else
					{
						if (radar.Count == 1)
						{
							secondaryShotTarStatus.push(0);
							secondaryShotTargets.push(radar[radarIndex]);
							maxTargets--;
							if(GameManage.deeplog == 1) Debug.Log("*** ADDED SINGLE LOCKED ON TO PREVENT INF LOOP ***");
						}	
					}
					radarIndex++;
				}
				else
				{
					radarIndex = 0;
				}
			
				passes++;
			}
			
			// Nine spawn offsets: eight points around a ring plus the centre. The zOffsets values
			// are added to y at spawn.
			xOffsets.Push(.75f);
			zOffsets.Push(1);
			xOffsets.Push(-.75f);
			zOffsets.Push(1);
			xOffsets.Push(1);
			zOffsets.Push(.5f);
			xOffsets.Push(-1);
			zOffsets.Push(.5f);
			xOffsets.Push(1);
			zOffsets.Push(-.5f);
			xOffsets.Push(-1);
			zOffsets.Push(-.5f);
			xOffsets.Push(.75f);
			zOffsets.Push(-1);
			xOffsets.Push(-.75f);
			zOffsets.Push(-1);
			xOffsets.Push(0);
			zOffsets.Push(0);
			
			Rigidbody shot = null;
				
			// Each projectile is slower and nearer than the next. s = 0 spawns 3 units back at
			// ShootingForce − 10; s = 8 spawns 5 units ahead at ShootingForce + 6.
			int motionOffset = -10;
			int proximityOffset = -3;
			
			shotSound.clip = myClipBig;
			shotSound.Play ();
			// The discharge sound is handed to Sfx2Handler through its static fields rather than
			// played here.
			Sfx2Handler.playClipAudio = shipPulverizerDischarged;
			Sfx2Handler.playClip = 1;
			
			// Each projectile only gets a straight forward velocity here; the target list is
			// stored in the statics and not used by this loop.
			for (int s = 0; s < 9; s++)
			{
				float xOffsetAux = System.Convert.ToSingle(xOffsets[s]);
				float zOffsetAux = System.Convert.ToSingle(zOffsets[s]);
			
			    bigShotPosition.x = transform.position.x + xOffsetAux;
			    bigShotPosition.y = transform.position.y + zOffsetAux;
			    bigShotPosition.z = transform.position.z + ShotSeparation;
			    bigShotPosition.z = bigShotPosition.z + proximityOffset;
			    shot = (Rigidbody) Instantiate (projectileSpecial1, bigShotPosition, transform.rotation);
			    if (GameManage.deeplog == 1) Debug.Log ("Make SA bullet no "+s);
			    shot.velocity = transform.TransformDirection (Vector3.forward * (ShootingForce+motionOffset));
			    // Keeps the projectile from colliding with the ship that spawned it.
			    Physics.IgnoreCollision(shot.collider, collider);
			    Destroy (shot.gameObject, 2.5f);
			    
			    motionOffset = motionOffset + 2;
			    proximityOffset++;
			}	
		}
	}
	
	public virtual void Update ()
	{
	
		float deltaTime = Time.deltaTime;
	
		// Clamps the timer just past 15 s so it stops growing once charged.
		secondaryShotTimer = secondaryShotTimer + deltaTime;
		if(!(secondaryShotTimer<secondaryShotInterval)) secondaryShotTimer = secondaryShotInterval+.001f;
		
		// Follows the rapid-reload powerup and swaps the bar texture to match.
		if (GameManage.wdRapidReload != secondaryShotRapid)
		{
			Debug.Log("WDA Rapid reload status change to:"+GameManage.wdRapidReload);
			secondaryShotRapid = GameManage.wdRapidReload;
			
			if (secondaryShotRapid == 1)
			{
				trackPulvBar.renderer.material.mainTexture = rapidReloadTex1;
			}
			else
			{
				trackPulvBar.renderer.material.mainTexture = rapidReloadTex0;
			}	
		}
		
		float currentSecInterval = 0;
		
		currentSecInterval = secondaryShotInterval - GameManage.shotLevel*secondaryShotDec;
		if (secondaryShotRapid == 1) currentSecInterval = secondaryShotRapidInterval;
		
		// If rapid reload turns on while already charged, the timer is set to exactly 5 s. That
		// keeps the bar full, with a cutoff of 0.
		if (secondaryShotRapid != lastSecondaryShotRapid)
		{
			if (secondaryShotRapid == 1)
			{
				if (secondaryShotReady == 1) secondaryShotTimer = secondaryShotRapidInterval;
			}
			lastSecondaryShotRapid = secondaryShotRapid;	
		}
		
		
		// While charging, reaching the current interval sets the timer to the full 15 s, marks the
		// burst ready, plays the charged sound and swaps the bar base texture.
		if (secondaryShotReady == 0)
		{
			secondaryShotTimerBackup = secondaryShotTimer;
			
			if (!(secondaryShotTimer < currentSecInterval))
			{
				secondaryShotTimer = secondaryShotInterval;
				secondaryShotReady = 1;
				
				Sfx2Handler.playClipAudio = shipPulverizerCharged;
				Sfx2Handler.playClip = 1;
				
				trackPulvBarBase.renderer.material.mainTexture = texture1;
				secondaryShotTex = 1;
				
			}	
		}
		
		// pulvBarRate is only compared with its value from the last frame.
		pulvBarRate = secondaryShotTimer/currentSecInterval;
		if (!(pulvBarRate <= 1)) pulvBarRate = 1;
		
		if (pulvBarRate != pulvBarLastRate)
		{
			if (((secondaryShotReady == 0)&&(secondaryShotTex == 1)))
			{
				trackPulvBarBase.renderer.material.mainTexture = texture0;
				secondaryShotTex = 0;
			}

			// Fraction of the charge still missing. With a 15 s interval and the timer at 6 s this
			// is 0.6, and it falls to 0 when full.
			float rawScale = (currentSecInterval - (secondaryShotTimer))/currentSecInterval;
			
			trackPulvBar.transform.renderer.material.SetFloat("_Cutoff", rawScale);
		}
		
	
	    
	    // Weapon input is read only while GameManage.levelstate is 1.
	    if (GameManage.levelstate == 1)
	    {
	    // Priming shotTimer to a full interval makes a volley fire on the same frame the button
	    // goes down.
	    if(Input.GetButtonDown("Fire1")) shotTimer = shotInterval;
		
		
		if(Input.GetButtonDown("Fire2"))
		{
		  if(gunActive == 1)
		  {
			if (((secondaryShotCounter > 0)||(GameManage.freeOffence == 1)))
			{
				// IF OUT OF AMMO, ONLY EXTEND FREE SECONDARY SHOTS ONLY IF FREE OFFENSE IS ACTIVE.
				createSecondaryShot();
				// The counter is incremented on every accepted press, including presses made while
				// still charging, when createSecondaryShot fires nothing.
				GameManage.SAextendTimer++;
			}
		  }
		}
		
		if(Input.GetButton("Fire1"))
		{
		shotTimer += deltaTime;
		if(!(shotTimer<shotInterval))
		{
		if((firstShot == 1)&&(gunActive == 1))
		{
			
			
			// Turbo spawns shots further ahead and faster.
			if (Scene01MotionController.plturbo == 1)
			{
				ShotSeparation = 1.5f;
				ShootingForce = 200;
			}
			else
			{
				ShotSeparation = 0;
				ShootingForce = 90;
			}
			
			// HP above 100 gives three guns, 30–100 gives two, and 1–29 gives one. At 0 or below,
			// gunCount keeps its last value.
			if (ColliderHandle.shipHP > 100) gunCount = 3;
			else if (ColliderHandle.shipHP >= 30) gunCount = 2;
			else if (ColliderHandle.shipHP >= 1) gunCount = 1;
			
			 if(gunCount == 3)
			 {
				createShot(-.25f, "green");
				createShot(0, "blue");
				createShot(.25f, "green");
			 }
			 else if(gunCount == 2)
			 {
				createShot(-.35f, "green");
				createShot(.35f, "green");
			 }
			 else if(gunCount == 1)
			 {
				createShot(0, "blue");
			 }
			 
			 // The spread powerup adds an extra assist projectile to each volley.
			 if(GameManage.shotSpread == 1)
			 {
			 	createAssistShot();
			 }
			
		}
		else
		{
		firstShot = 1;	
		}
		
		// Reset after each volley, including the non-firing first one.
		shotTimer = 0;
		
		}
		}
		}
	
	}

	/// <summary>
	/// Spawns splprojectile 5 units past the shot separation. It gets no velocity here and is
	/// removed after 0.75 s.
	/// </summary>
	public virtual void createAssistShot ()
	{
		GameObject nshot;
		shotPosition.x = transform.position.x;
		shotPosition.y = transform.position.y;
		shotPosition.z = transform.position.z + ShotSeparation+5;
		nshot = (GameObject) Instantiate (splprojectile, shotPosition, transform.rotation);
		
		Destroy (nshot, .75f);
	}
	
	public virtual void createShot (float xoffset, string shottype)
	{
		int shotLevelDamageSum = 0;
		shotLevelDamageSum = GameManage.shotLevel;
		
		// Energize counts as six extra shot levels. At level 2 damage is 30 + 8 × 5 = 70 instead
		// of 40.
		if (GameManage.wdEnergize == 1) 
			shotLevelDamageSum = GameManage.shotLevel + 6;
			
		gunDamage = baseDamage + (shotLevelDamageSum * 5);
	    
		Rigidbody shot = null;
	    shotPosition.x = transform.position.x + xoffset;
	    shotPosition.y = transform.position.y;
	    shotPosition.z = transform.position.z + ShotSeparation;
	    
	    // Green shots spawn 1 unit ahead; a positive offset uses projectile, and zero or negative
	    // uses projectile3. Blue shots spawn 2 units ahead as projectile2.
	    if (shottype == "green")
	    {
			shotPosition.z = shotPosition.z+1;
		    if (!(xoffset <= 0))
		    {
		    	shot = (Rigidbody) Instantiate (projectile, shotPosition, transform.rotation);
		    }
		    else
		    {
		    	shot = (Rigidbody) Instantiate (projectile3, shotPosition, transform.rotation);
		    }
		    shot.velocity = transform.TransformDirection (Vector3.forward * ShootingForce);	
		}
		else if (shottype == "blue")
		{
			shotPosition.z = shotPosition.z+2;
			shot = (Rigidbody) Instantiate (projectile2, shotPosition, transform.rotation);
			shot.velocity = transform.TransformDirection (Vector3.forward * ShootingForce);
		}
		
		shotSound.clip = myClip;
		shotSound.Play ();
		Physics.IgnoreCollision(shot.collider, collider);
		// Counts every primary projectile, so a three-gun volley adds 3.
		GameManage.plshots+=1;
	    Destroy (shot.gameObject, 0.75f);
	}
	
}
