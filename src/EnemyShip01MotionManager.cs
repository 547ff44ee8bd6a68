using UnityEngine;

// Enemy approach movements
[System.Serializable]
public class EnemyShip01MotionManager : MonoBehaviour{

public void Start() {
	EnemyManager.enemyCount++;
	toggleHalo(0);		
	trackLeader = null;
	
	// Concatenating with "" turns a null name into an empty string, so null and empty both leave
	// leader tracking off.
	if ((trackEnemy + "") != string.Empty) {
		trackLeader = GameObject.Find(trackEnemy);
		trackingEnemy = 1;
	}
	
	Transform enemyThrustPlume = null;
	// Turn this ship invisible
	GetComponent<Renderer>().enabled = false;
	if (hasThurstPlume == 1) {
		enemyThrustPlume = this.transform.Find("Enemy01ThrustPlume");
		enemyThrustPlume.GetComponent<Renderer>().enabled = false;
	}
		
	// The object must carry at least two AudioSources. The first is the engine and the second is
	// the shot sound.
	engineSound =  GetComponents(typeof(AudioSource))[0] as AudioSource;
	shotSound =  GetComponents(typeof(AudioSource))[1] as AudioSource;


	// Set adjusted values for close range targeting
	tarinccapx = tarincx * tarinccapfact;
	tarinccapy = tarincy * tarinccapfact;


	// Collider "Healthbar" 
	shipHull = GetComponent("Enemy01ColliderHandle") as Enemy01ColliderHandle;
	// Shipspline control
	splineControl = GetComponent("shipSplineAnimator") as shipSplineAnimator;

	


	// Find the active enemy manager, if applicable.
	trackMaster = GameObject.Find("OVRCameraController");
	// This needs a scene object named OVRCameraController that carries an EnemyManager. Both
	// references are released at the end of Start.
	enemyManager = trackMaster.GetComponent("EnemyManager") as EnemyManager;
	
	if (enemyPath != string.Empty) {
		enemyPathData = enemyManager.getPath(enemyPath) as UnityScript.Lang.Array;
		if (enemyPathData.length > 0) {
			isEnemyPath = 1;
			enemyBehavior = "path";
		}
	}
	
	// The spline check runs after the path check. If both names are set, the spline wins:
	// isEnemyPath becomes 2 and enemyPathData is replaced.
	if (enemySplinePath != string.Empty) {
		enemyPathData = enemyManager.getSpline(enemySplinePath) as UnityScript.Lang.Array;
		if (enemyPathData.length > 0) {
			isEnemyPath = 2;
			enemyBehavior = "path";
		}
	}

	// 2014-06-05 : Aggressiveness of enemy variance increases the shot frequency and reaction delay variance
	ShootingEvery 		+= (ShootingEveryVariance * enemyManager.getAggrMult());
	ShootingReactionDelay 	= ShootingReactionDelay * enemyManager.getAggrMult();
	if (GameManage.deeplog == 1) {
		Debug.Log("AGGR:" + name + " shot freq adj :" + ShootingEvery + " brain fart :" + ShootingReactionDelay);
	}
	
	// lockon 1 makes every enemyFire call use projectile2.
	if (EnemyManager.ability >= 1.25f) {
		lockon = 1;
		if (GameManage.deeplog == 1) {
			Debug.Log("ABIL: " + name + " using high homing");
		}
	}

	// 2014-09-07 calibrator ability
	abilMult = enemyManager.getAbilMult();


	// Clean up
	trackMaster = null;
	enemyManager = null;

}

/// <summary>
/// This removes radar entries that match this ship's name. It must run before Destroy so the radar
/// does not keep a dead name.
/// </summary>
public void radarRemove() {
	for (var i = 0 ; i < GameManage.enemyRadar.length ; i++) {
		// Erase entry in indicator array
		if (object.Equals(GameManage.enemyRadar[i], gameObject.name)) {
			GameManage.enemyRadar.RemoveAt(i--);
		}
	}

}


public float zmark = 0.0f;

public int hasCancerousPustule = 0;

// distance how close they come to the player
public float zspacing = 21;
public static float zspacingturbo = 18.145f;
// distance they trigger thruster plumes
private float zrspacing = 1.5f;
// Ship distance (rear detection)
private float zrshipspacing = -0.2f;
private float zrtrackspacing = 3;

// distance they become scary
private float zrassaultspacing = 9.75f;


public static float zdistancefromplayer;

// speed
private float zspeed = 0.355f;
public float splineSpeedFactor = 1.0f;

public float theSpeedThatComesAtStartup = 0.355f;

private float zspeedturbo = 1.335f;

public string enemyPath = string.Empty;
public string enemySplinePath = string.Empty;
private string enemyBehavior = "stalk";
private UnityScript.Lang.Array enemyPathData = new UnityScript.Lang.Array();
private int isEnemyPath = 0;
private float epLegCounter = 0;
private int epLeg = 0;



// TargetX and TargetY are speed at which it goes TO the target
  // in seconds, for default
private float tarspeed = 0.375f;

// TargetX and TargetY are space bounderies before performing reactionary approach
private float tarspace = 1.835f;

// TargetX and TargetY are for target vectors ( 1 is straight at you, 0 is not)
public float tarincx = 0.005f;
public float tarincy = 0.005f;


// TargetX and TargetY are speed caps to avoid overcalibration
private float tarinccapfact = 2f;
private float tarinccapx;
private float tarinccapy;

// lockoncharge. 0 : no lockon, 1 : lockon outright, 2 : lockoncharging
// Don't mess with this, unless you want to change it to 1 and play
// a few levels on bombard mode...
public int lockon = 0;

// Logger : don't mess with this
private float timeexistence = 0.0f;
public int lockonrate = 5;
private int lockoncount = 0;
private int logcharge = 0;
private int started = 0;
private int spawned = 0;

// Enemy Follow Targeting variables
// Will be found in the scene on startup
public GameObject trackMaster;
public EnemyManager enemyManager;

// player whom to follow
public GameObject trackPlayer;
public GameObject trackLeader;

// enemy object names whom to follow
public string trackEnemy;
public string trackFallbackEnemy;


private int trackingEnemy = 0;
private int trackingFallbackEnemy = 0;

public float trackEnemOffsetx = 0.0f;
public float trackEnemOffsety = 0.0f;
public float trackMortOffsetx = 0.0f;
public float trackMortOffsety = 0.0f;

public float followMaxx = 0;
public float followMaxy = 0;
public float followMinx = 0;
public float followMiny = 0;


public float trackEnemOffsetz = 0.0f;

private float targetLastAtx = 0.0f;
private float targetLastAty = 0.0f;

// Enemy Fire variables

// port laser projectile
public Rigidbody projectile;
public Rigidbody projectile2;

public GameObject circleShot;

public float ShootingEvery = 1.0f;
public float ShootingEveryVariance = 1.4f;
private float ShootingReactionDelay = 0.4f;

private float ShootingTmr = 0.8f;
private float ShootingForce = 10f;
public float ShotSeparation = 0.885f;

public AudioClip myClip;

public Vector3 shotPosition;


// Collision Log
// Don't mess with this
public static int CollisionDamage = 40;



// make this object randomly time displace
private float ztimedisplace;
private float ytimedisplace;
private float xtimedisplace;


public AudioClip flyIn;
public AudioClip flyOut;
public AudioClip flyMove;

public int hasThurstPlume = 1;


public AudioSource engineSound;
public AudioSource shotSound;

public string gunType = "gun";
private int gunBeamFired = 0;
private int avoidx = 0;
private int avoidy = 0;

private Enemy01ColliderHandle shipHull;
private int shipHullHP = 1;
private int shipOrigHP = -1;
private shipSplineAnimator splineControl;
private float splineRollCount = 0.0f;

public float spawnDelay = 0.0f;
private float spawnDelayCount = 0.0f;
private float startDelayCount = 0.0f;
private int myIndexSeed = 0;

public GameObject indicatorSpawn;
private GameObject curIndicatorSpawn;
private EnemyIndicatorFollow indicon;

private float abilMult = 0.0f;

public void enemyFire(int shotType) {

	// This reseeds the global Random from the radar index and the x position. Two ships with the
	// same index and whole-number x roll the same values, and every later Random user in the frame
	// shares this seed.
	UnityEngine.Random.seed = (int)Mathf.Abs(this.myIndexSeed*10+this.transform.position.x);


	// TEMPORARY DICE ROLL for # of shots

	var diceRoll = 0.0f;
	var fireChance = 0.0f;

	// The gun fires with a chance of 70 * abilMult out of the integer range 1..99. Example:
	// abilMult 1 fires on rolls up to 70.
	fireChance = (70 * abilMult);


	// Enemy sounds
	shotSound.clip = myClip;
	shotSound.Play();

	if (gunType == "gun") {
		diceRoll = UnityEngine.Random.Range(1,100);
		if (diceRoll <= fireChance) {
			// Rigidbody of enemy projectile
			Rigidbody shot = null;

			// Port shot
			shotPosition.x = transform.position.x;
			shotPosition.y = transform.position.y;
			shotPosition.z = transform.position.z - ShotSeparation;

			// shotType is the lockon value. 0 uses projectile, and anything else uses projectile2.
			if (shotType == 0) 	shot = Instantiate(projectile, shotPosition, transform.rotation) as Rigidbody;
			else 				shot = Instantiate(projectile2, shotPosition, transform.rotation) as Rigidbody;


			Physics.IgnoreCollision(shot.collider, collider);
			// Gun shots are destroyed 3 seconds after they are spawned.
			Destroy(shot.gameObject,3);
		}
	} else if (gunType == "circle") {
		// Circle shot
		shotPosition.x = transform.position.x;
		shotPosition.y = transform.position.y + 0.75f;
		shotPosition.z = transform.position.z;

		GameObject shotObj = null;

		shotObj = Instantiate(circleShot, shotPosition, transform.rotation) as GameObject;

		shotObj.transform.Rotate(270,0,0);
		

	}

}


/// <summary>
/// The Halo component is reached by name and reflection, through its "enabled" property. A ship
/// without a halo only logs under deeplog.
/// </summary>
public void toggleHalo(int tog) {

		// Find halo
		var haloScript = GetComponent("Halo") as Component;

		if (haloScript != null) {
			if (tog == 0) {
				haloScript.GetType().GetProperty("enabled").SetValue(haloScript, false, null);
			} else {
				haloScript.GetType().GetProperty("enabled").SetValue(haloScript, true, null);

			}
		} else {
			if (GameManage.deeplog == 1) {
				Debug.Log(name + " ship has no halo! (toggle attempt to " + tog + ")");
			}
		}
}




// main program
public void Update() {

	// On-frame vector is zero on any event
	// declared AND initalized
	var zdisplace = 0.0f;
	var xdisplace = 0.0f;
	var ydisplace = 0.0f;

	var zrdistancefromplayer = 0.0f;
	var ztardistancefromplayer = 0.0f;

	// Destroy is deferred, so the rest of Update still runs for this frame.
	if (GameManage.gameover == 1) {
		started = 0;
		Destroy(gameObject);
		// Kill it.
	}
	
	if (GameManage.levelstate == 1 && GameManage.gameover != 1) {

	// Move the enemy towards the player, first the z ordinate approach with defined
	// speed, then at a "target vecter" from predefined location
	
		// Check for ship hull corruption and attempt to hold on
	if (shipHull == null) {

		Debug.Log(	name + " : ALERT! No fucking collider?!");
		shipHull = GetComponent("Enemy01ColliderHandle") as Enemy01ColliderHandle;
		
	}

	

	// Check for HP changes in shields and update collision detection shield
	// (if the gameobject exists, which is the case for most instances)
	if (shipHullHP != shipHull.shipHP) {

		// On the first HP change seen after start, the HP seen before it becomes the 100%
		// reference for the indicator. Example: orig 40 and current 30 gives updateRed(0.25).
		if (shipOrigHP == -1 && started == 1) {

			// Sanity check : Did we pick up the highest HP?

			// Function : at Enemy01ColliderHandle
			shipOrigHP = shipHullHP;

			// Update log
			Debug.Log(name + " Motion manager picked up HP " + shipOrigHP);
			
		}

		
		// Update shields
		shipHullHP = shipHull.shipHP;
		if (curIndicatorSpawn != null && shipOrigHP != -1) {
			indicon.updateRed( ( (shipOrigHP-shipHullHP)*1.0f / (shipOrigHP*1.0f) ) );
		}
	}
	
	
	
	// A dead ship returns before any steering or firing. Path and stalk ships drop 2.5 units per
	// second and move 25 units per second along z. Spline ships only tumble in place.
	if (shipHullHP == 0 && GameManage.levelstate == 1 && GameManage.gameover != 1 && started == 1) {
	
		// Dead pilots don't use motion controllers, silly.

		// Terminate spawn finger object
		if (curIndicatorSpawn != null) { 
			Destroy(curIndicatorSpawn);
		}

		// Kill it.
		// Let this thing tumble, please. Completely disabling the spline will kill it.

		splineControl.enableRotation = 0;
		splineControl.speed = 0.075f;

		// Knock down

		var myChaosX = 2.5f * Time.deltaTime;
		var myChaosY = 25 * Time.deltaTime;

	
		var myChaosActX = 0.0f;
		var myChaosActY = 0.0f;
		var myChaosActZ = 0.0f;

		// Chance to roll the other way
		Random.seed = (int)Mathf.Abs(this.myIndexSeed*10+this.transform.position.x);
		var myChaosDir = 0;
		// The integer Range(-5,5) yields -5..4, so 4 of the 10 values take the positive spin.
		myChaosDir = Random.Range(-5,5);
		if (myChaosDir > 0) {
			myChaosActX = Random.Range(60.0f,120f) * Time.deltaTime;
			myChaosActY = Random.Range(60.0f,120f) * Time.deltaTime;
			myChaosActZ = Random.Range(60.0f,120f) * Time.deltaTime;
		} else {
			myChaosActX = Random.Range(-120f,-60.0f) * Time.deltaTime;
			myChaosActY = Random.Range(-120f,-60.0f) * Time.deltaTime;
			myChaosActZ = Random.Range(-120f,-60.0f) * Time.deltaTime;		
		}

		if (isEnemyPath != 2) {
			var fallPosition = transform.position;
			fallPosition.y = this.transform.position.y - myChaosX;
			transform.position = fallPosition;
			fallPosition = transform.position;
			fallPosition.z = this.transform.position.z + myChaosY;
			transform.position = fallPosition;
		}

		this.transform.Rotate(myChaosActX,myChaosActY,myChaosActZ);
		return;

	}

	// zdistancefromplayer is static, so every enemy ship overwrites it and the last one updated
	// this frame wins. Example: plcamz -100 gives |-93| = 93, and an enemy at z -70 gives |93 -
	// 70| = 23.
	zdistancefromplayer = Mathf.Abs(  Mathf.Abs(  Scene01MotionController.plcamz+7    ) - Mathf.Abs(this.transform.position.z)  );
	// This distance is signed and has no +7 offset. The leave checks below depend on that: under
	// 1.5 removes path and stalk ships, and under -80 removes spline ships. Example: plcamz -100
	// and z -70 gives 30.
	zrdistancefromplayer = Mathf.Abs(Scene01MotionController.plcamz) - Mathf.Abs(this.transform.position.z);
	ztardistancefromplayer = 0;

	ztardistancefromplayer = Mathf.Abs(Scene01MotionController.plcamz+7) - Mathf.Abs(this.transform.position.z);
	
	}

	if (GameManage.levelstate == 1 && GameManage.gameover != 1) {
	// By default our target speed is combat max
	if(Scene01MotionController.plturbo==1) {
		tarspace = zspacingturbo;
			
	} else  {	
		tarspace = zspacing;
	}
	
	// Spawning begins at 2.2 times the spacing. That is 46.2 units for the default 21, or about
	// 39.9 in turbo. Spline ships skip the reveal here and show themselves in the spline block.
	if (zdistancefromplayer <= tarspace*2.2f && spawned == 0) {
		
		if (isEnemyPath != 2) {
			if (spawnDelayCount >= spawnDelay) {
			
				if (GameManage.deeplog == 1) {
					Debug.Log("Enemy ship (" + gameObject.name + ") script v0.14: Spawned");
				}
			
			
			
				if (indicatorSpawn != null) {
			
					curIndicatorSpawn = Instantiate(indicatorSpawn, this.transform.position, this.transform.rotation) as GameObject;
				
					indicon = curIndicatorSpawn.GetComponent("EnemyIndicatorFollow") as EnemyIndicatorFollow;
					indicon.enemyAssigned = this.gameObject;
				}
			
			
				shipHull.ignoreCollisions = 0;
				renderer.enabled = true;
				toggleHalo(1);			
				spawned = 1;
				// Make us come in
				engineSound.clip = flyIn;
				engineSound.Play();
			} else {
				Debug.Log(name + " has put spawn on hold @ " + spawnDelayCount);
				spawnDelayCount += Time.deltaTime;
						
			}
		} else {
			spawned = 1;
		}
		
	}
	
	// A nonzero startDelayCount keeps the delay running even if the ship is no longer within
	// tarspace.
	if (zdistancefromplayer <= tarspace || startDelayCount > 0) {
	  if (started == 0) {
		// terminate delay tmr
		if (startDelayCount >= spawnDelay) {
			
			if (GameManage.deeplog == 1) {
			Debug.Log("Enemy ship (" + gameObject.name + "): " + zdistancefromplayer + " from player, start chase");
			}
			// Enemy indicator target, at 3d radar; a ship shot down before it starts stays off it
			if (shipHull.shipHP != 0) GameManage.enemyRadar.push(gameObject.name);
			// The seed is the radar length at this point, after this ship's push if it made one.
			myIndexSeed = GameManage.enemyRadar.length;	

			if (GameManage.deeplog == 1) {
			Debug.Log(name + " My Index Seed base:" + myIndexSeed);	
			}		

			// The enemy keeps the same speed gap to the player that its startup speed had to the
			// player's base speed.
			var ztmpplayerdiff = Ship01MotionManager.zspeed - theSpeedThatComesAtStartup;
			zspeed = Ship01MotionManager.curzspeed - ztmpplayerdiff;
			tarspeed = zspeed;
		

			started = 1;
						
			if (isEnemyPath == 2) {
				// make the enemy move
				splineControl.speed = 0.1f;
				
				if (GameManage.deeplog == 1) {			
					Debug.Log(name + " enemy spawned on spline ");
				}
			}
			
						
			
		} else {
			startDelayCount += Time.deltaTime;
						

			if (isEnemyPath == 2) {
				splineControl.enableMovement = 1;
				splineControl.speed = 0;
			}
			
		}
	  }
	}


	}
	
	
	// Ship has to have started
	if (started == 1) {

	// Isolate our target vector
	var enx = this.transform.position.x;
	var eny = this.transform.position.y;


	// Calculate the amount of movement given during the time

	// Multipliers
	var zdisplacemult = 0.0f;
	var xdisplacemult = 0.0f;
	var ydisplacemult = 0.0f;
	var timedisplace = Time.deltaTime;

    // Time base objectmover
    ztimedisplace = (timedisplace * zdisplacemult);
    xtimedisplace = (timedisplace * xdisplacemult);
    ytimedisplace = (timedisplace * ydisplacemult);

	// Enemies don't always live forever
	timeexistence += timedisplace;
	
	// A zmark of 0 counts as unset.
	if (zmark == 0) {
		zmark = this.transform.position.z;
	}
	
	if (isEnemyPath == 0 || enemyBehavior == "stalk") {
		// Check for assault spacing
	
		if (zrassaultspacing > zdistancefromplayer) {
			ztimedisplace = 0.06f;
			ztimedisplace = (timedisplace * ztimedisplace);
			
			// Reduce assault by item
			tarspeed = (tarspeed ) - ztimedisplace;
			
			if (logcharge == 0) {
				// Leapforward
				if (GameManage.deeplog == 1) {
					Debug.Log(
							 	"Enemy ship (" + gameObject.name + 
							 	"): Chaaaaarge! (" + zrassaultspacing + 
							 	">" + zdistancefromplayer + 
							 	") " + tarspeed + " after " + 
							 	timeexistence
							 );
				}
				engineSound.clip = flyOut;
				engineSound.Play();
				logcharge = 1;
			}
							
			if (tarspeed < 0) {
				tarspeed = 0;
			}

		} 
		
		
		zdisplace = tarspeed;
		// Allows slightly lazy but focused pursuit in X and Y dimensions

		//player position 
		var pPosX = trackPlayer.transform.position.x;
		var pPosY = trackPlayer.transform.position.y;

		// Decide if we want the follow enemy or the player 
		if (trackingEnemy == 1) {
			// if leader enemy is destroyed, use our fallback!
			if (trackLeader == null && trackingFallbackEnemy == 0 && (trackFallbackEnemy + "") != string.Empty) {
				trackLeader = GameObject.Find(trackFallbackEnemy);
				trackingFallbackEnemy = 1;
			}

			// If we don't have a valid leader, continue with last known position
			if (trackLeader != null) {

				// During "target lock", follow enemy
				pPosX = trackLeader.transform.position.x;
				pPosY = trackLeader.transform.position.y;

				targetLastAtx = trackLeader.transform.position.x;
				targetLastAty = trackLeader.transform.position.y;

				// Apply offset
				pPosX += trackEnemOffsetx;
				pPosY += trackEnemOffsety;
				
			} else {
				// Continue to move based on last known location
				if (trackMortOffsetx != 0)
					pPosX = targetLastAtx + trackMortOffsetx;
				if (trackMortOffsety != 0)
					pPosY = targetLastAty + trackMortOffsety;

			}
		}

		// The dead zone is tarinccapfact times the step on each side. With the defaults that is
		// 0.01, which keeps the ship from jittering across the target.
		if (enx < (pPosX - tarinccapx)) {
			xdisplace = tarincx;
		} else if (enx > (pPosX + tarinccapx)) {
			xdisplace = -tarincx;
		}

		if (eny < (pPosY - tarinccapy)) {
			ydisplace = tarincy;
		} else if (eny > (pPosY + tarinccapy)) {
			ydisplace = -tarincy;
		}

		// If desired, follow limits can improve smart target tracking
		if (followMaxx != 0) {
			if (this.transform.position.x >= followMaxx && xdisplace > 0) {
				xdisplace = 0;
			}
		}

		if (followMinx != 0) {
			if (this.transform.position.x <= followMinx && xdisplace < 0) {
				xdisplace = 0;
			}
		}

		if (followMaxy != 0) {
			if (this.transform.position.y >= followMaxy && ydisplace > 0) {
				ydisplace = 0;
			}
		}

		if (followMiny != 0) {
			if (this.transform.position.y <= followMiny && ydisplace < 0) {
				ydisplace = 0;
			}
		}

		// Shooting timer
		if (gunType == "gun" || gunType == "circle") {
			ShootingTmr += timedisplace;
			// Stalk firing only happens while the ship is no more than 0.2 units past the player's
			// plane.
			if (ShootingTmr > ShootingEvery && ztardistancefromplayer > zrshipspacing) {
				ShootingTmr = 0;

				// Enemy fire
				if (GameManage.enemiesfire == 1) {
					enemyFire(lockon);
				}
			}
		}
		
	}
		var epLegTim = 0.0f;
		var epLegRotOverrideX = 0.0f;
		var epLegRotOverrideY = 0.0f;
		var epLegRotOverrideZ = 0.0f;
		
		var lrLegMod = 0;
		var epLegShootControl = 0;

		if (isEnemyPath == 1) {

			// A path leg holds: [0] duration in s, [1] type (0 is scripted, anything else stalks),
			// [2..4] x, y, z per-frame displacement, [5..7] total rotation over the leg, [8] shoot
			// flag. Example: 90 degrees over a 2 s leg turns 45 degrees per second.
			var epLegArray = enemyPathData[epLeg] as UnityScript.Lang.Array;
			var epLegDurationOverride = System.Convert.ToSingle(epLegArray[0]);
			
			var overrideLegType = System.Convert.ToInt32(epLegArray[1]);
			epLegShootControl = System.Convert.ToInt32(epLegArray[8]);
			if (epLegDurationOverride > epLegCounter) {
				
				// Active leg of final target path
				// Increment for next loop
				epLegCounter += Time.deltaTime;
				
				if (overrideLegType == 0) {
					xdisplace = System.Convert.ToSingle(epLegArray[2]);
					ydisplace = System.Convert.ToSingle(epLegArray[3]);
					zdisplace = System.Convert.ToSingle(epLegArray[4]);
					
					
					epLegTim = System.Convert.ToSingle(epLegArray[5]);
					if (epLegTim != 0) {
						epLegRotOverrideX = ((epLegTim / epLegDurationOverride) * Time.deltaTime);
						lrLegMod = 1;
					}
						
					epLegTim = System.Convert.ToSingle(epLegArray[6]);
					if (epLegTim != 0) {
						epLegRotOverrideY = ((epLegTim / epLegDurationOverride) * Time.deltaTime);
						lrLegMod = 1;
					}
					epLegTim = System.Convert.ToSingle(epLegArray[7]);
					if (epLegTim != 0) {
						epLegRotOverrideZ = ((epLegTim / epLegDurationOverride) * Time.deltaTime);
						lrLegMod = 1;
					}
					
					if (lrLegMod == 1) {
						this.transform.Rotate(epLegRotOverrideX,epLegRotOverrideY,epLegRotOverrideZ);
					}
					enemyBehavior = "path";
				} else {
					enemyBehavior = "stalk";
				}
				
				
				if (epLegShootControl == 1) {
					switch (gunType) {
						case "gun":
							ShootingTmr += timedisplace;
							if (ShootingTmr > ShootingEvery) {
							ShootingTmr = 0;
								if (GameManage.enemiesfire == 1) {
									enemyFire(lockon);
								}
								
							}
						break;

						case "circle":
							ShootingTmr += timedisplace;
							if (ShootingTmr > ShootingEvery) {
							ShootingTmr = 0;
								if (GameManage.enemiesfire == 1) {
									enemyFire(lockon);
								}
								
							}
						break;

						
						case "beam":

							if (gunBeamFired == 0) {
								gunBeamFired = 1;

								Component[] ebCom = null;
								ebCom = GetComponentsInChildren(typeof(EnemyBeamController));
							
								foreach (EnemyBeamController ebs in ebCom) {
									ebs.fireBeam();
								}

							
								shotSound.clip = myClip;
								shotSound.Play();
							
							}
						break;
					}
					
				}  else {
					switch (gunType) {
						case "gun":
							// Outside shooting legs, the timer is held at the interval so the
							// first frame of a shooting leg fires at once.
							ShootingTmr = ShootingEvery;
						break;

						case "circle":
							ShootingTmr = ShootingEvery;
						break;

						case "beam":
							if (gunBeamFired == 1) {
								gunBeamFired = 0;

								Component[] ebCom = null;
								ebCom = GetComponentsInChildren(typeof(EnemyBeamController));
							
								foreach (EnemyBeamController ebs in ebCom) {
									ebs.stopBeam();
								}
								shotSound.Stop();
						}
						break;
					}
				}
				
			} else {
				epLegCounter = 0;
				epLeg += 1;
				if (GameManage.deeplog == 1) {
					Debug.Log(name + " change " + enemyPath + " path leg to " + epLeg);
				}
				engineSound.clip = flyMove;
				engineSound.Play();
				// Once past the last leg, isEnemyPath 0 sends the ship back to the stalk block
				// from the next frame.
				if (epLeg >= enemyPathData.length) {
					Debug.Log(name + " Path has ended! Disable and return to standard motion");
					isEnemyPath = 0;

				}
			}
		
		} 
		
		if (isEnemyPath == 2) {

			// A spline leg holds: [0] end progress, [1] speed, [2] roll time in s, [3..5] total
			// rotation during the roll, [6] shoot flag. epLegCounter is spline progress here, not
			// time.
			var epLegArray = enemyPathData[epLeg] as UnityScript.Lang.Array;
			var epLegDurationOverride = System.Convert.ToSingle(epLegArray[0]);
			
			epLegShootControl = System.Convert.ToInt32(epLegArray[6]);

			epLegCounter = splineControl.progressMade;
			// We use epLegCounter for radial distance along spline here.
			
			
			if (!renderer.enabled) {
				if (GameManage.deeplog == 1) {
					Debug.Log(name + " Spline Renderer Spawn & indicator");
				}
				if (indicatorSpawn != null) {
			
					curIndicatorSpawn = Instantiate(indicatorSpawn, this.transform.position, this.transform.rotation) as GameObject;
				
					indicon = curIndicatorSpawn.GetComponent("EnemyIndicatorFollow") as EnemyIndicatorFollow;
					indicon.enemyAssigned = this.gameObject;
				}
				
				
				toggleHalo(1);
				renderer.enabled = true;
				
				shipHull.ignoreCollisions = 0;
			}

			
			// Progress of exactly 1 destroys the ship, and the destroy only takes effect after
			// this frame.
			if (epLegCounter == 1) {
				radarRemove();
				Destroy(gameObject);
			}
			
			
			if (epLegDurationOverride > epLegCounter) {
				
				// Active leg of final target path
				
				splineControl.enableMovement = 1;

				// Set ally spline speed as sped up
				var epLegMoveOverride = System.Convert.ToSingle(epLegArray[1]);
				
				epLegMoveOverride *= splineSpeedFactor;
				splineControl.speed =  epLegMoveOverride;

				// override rotation
				splineControl.enableRotationPitch = 1;
				splineControl.enableRotationYaw = 1;
				splineControl.enableRotationRoll = 1;

				var rollTmrMax = 0.0f;
				rollTmrMax = System.Convert.ToSingle(epLegArray[2]);


				epLegTim = System.Convert.ToSingle(epLegArray[3]);
				// All three axes are gated by the roll time. X turns off spline pitch, Y turns off
				// roll, and Z turns off yaw.
				if (rollTmrMax != 0) {
					epLegRotOverrideX = ((epLegTim / rollTmrMax) * Time.deltaTime);
					lrLegMod = 1;
					splineControl.enableRotationPitch = 0;
				}
					
				epLegTim = System.Convert.ToSingle(epLegArray[4]);
				if (rollTmrMax != 0) {
					epLegRotOverrideY = ((epLegTim / rollTmrMax) * Time.deltaTime);
					lrLegMod = 1;
					splineControl.enableRotationRoll = 0;
				}
				epLegTim = System.Convert.ToSingle(epLegArray[5]);
				if (rollTmrMax != 0) {
					epLegRotOverrideZ = ((epLegTim / rollTmrMax) * Time.deltaTime);
					lrLegMod = 1;
					splineControl.enableRotationYaw = 0;
				}
				
				if (lrLegMod == 1) {
					splineRollCount += Time.deltaTime;
					splineControl.enableRotation = 0;
					// Manual rotation stops once the roll time has passed, and the leg keeps
					// moving.
					if (!(splineRollCount > rollTmrMax)) {
						this.transform.Rotate(epLegRotOverrideX,epLegRotOverrideY,epLegRotOverrideZ);
					}
				} else {
					splineControl.enableRotation = 1;
					splineRollCount = 0;
				}
				
				
				
				if (epLegShootControl == 1) {
					switch (gunType) {
						case "gun":
							ShootingTmr += timedisplace;
							if (ShootingTmr > ShootingEvery) {
							ShootingTmr = 0;
								if (GameManage.enemiesfire == 1) {
									enemyFire(lockon);
								}
							}
						break;
						
						case "circle":
							ShootingTmr += timedisplace;
							if (ShootingTmr > ShootingEvery) {
							ShootingTmr = 0;
								if (GameManage.enemiesfire == 1) {
									enemyFire(lockon);
								}
							}
						break;

						
						case "beam":

							if (gunBeamFired == 0) {
								gunBeamFired = 1;

								Component[] ebCom = null;
								ebCom = GetComponentsInChildren(typeof(EnemyBeamController));
							
								foreach (EnemyBeamController ebs in ebCom) {
									ebs.fireBeam();
								}

							
								shotSound.clip = myClip;
								shotSound.Play();
							
							}
						break;
					}
					
				}  else {
					switch (gunType) {
						case "gun":
							// Spline legs start the timer short by the reaction delay, so the first
							// shot comes that much after a shooting leg begins.
							ShootingTmr = ShootingEvery - ShootingReactionDelay;
						break;

						case "circle":
							ShootingTmr = ShootingEvery - ShootingReactionDelay;
						break;
						
						case "beam":
							if (gunBeamFired == 1) {
								gunBeamFired = 0;

								Component[] ebCom = null;
								ebCom = GetComponentsInChildren(typeof(EnemyBeamController));
							
								foreach (EnemyBeamController ebs in ebCom) {
									ebs.stopBeam();
								}

								shotSound.Stop();
						}
						break;
					}
				}
				
			} else {
			
				epLegCounter = 0;
				epLeg += 1;
				if (GameManage.deeplog == 1) {
					Debug.Log(name + " change " + enemyPath + " SPLINE path leg to " + epLeg);
				}
				engineSound.clip = flyMove;
				engineSound.Play();

				
				// Reset rotation override capabilites
				splineRollCount = 0;
								
				if (epLeg >= enemyPathData.length) {
					Debug.Log(name + " SPLINE Path has ended! Disable controller and destroy");
					radarRemove();							
					isEnemyPath = 0;
					
					enemyBehavior = "stalk";
					
					// Movement is stopped before the deferred destroy, because the displacement
					// below still runs this frame.
					splineControl.enableMovement = 0;

					Destroy(gameObject);

				}
			}
		
		} 
		
		// Path and stalk ships leave once within 1.5 units of the player's plane. Spline ships
		// leave only once they are 80 units beyond it.
		if (zrdistancefromplayer < zrspacing && isEnemyPath != 2) {		
			
		
			if (GameManage.deeplog == 1) {
			Debug.Log("Enemy survived (" + gameObject.name + "): Leave after " + timeexistence + "s");
			}
			// Assume we've moved past, remove ourselves from target range			
			radarRemove();		
			
			Destroy(gameObject);
		}

		if (zrdistancefromplayer < -80 && isEnemyPath == 2) {		
			
		
			if (GameManage.deeplog == 1) {
			Debug.Log("Enemy spline survived (" + gameObject.name + "): Leave after " + timeexistence + "s");
			}
			// Assume we've moved past, remove ourselves from target range			
			radarRemove();		
			
			Destroy(gameObject);
		}

		
		// multipliy these by the timedisplace to make it touchdown time, sick
		ztimedisplace = (zdisplace * 60);
		xtimedisplace = (xdisplace * 60);
		ytimedisplace = (ydisplace * 60);

		 zdisplacemult = ztimedisplace;
		 xdisplacemult = xtimedisplace;
		 ydisplacemult = ytimedisplace;
	
	
		// Time base objectmover
		timedisplace = Time.deltaTime;
    	ztimedisplace = (timedisplace * zdisplacemult);
    	xtimedisplace = (timedisplace * xdisplacemult);
    	// The y result is kept in ydisplacemult, and the position update below reads it from
    	// there.
    	ydisplacemult = (timedisplace * ydisplacemult);


		// Oof, displacements
		var movedPosition = transform.position;
		movedPosition.z = this.transform.position.z + ztimedisplace;
		movedPosition.x = this.transform.position.x + xtimedisplace;
		movedPosition.y = this.transform.position.y + ydisplacemult;
		transform.position = movedPosition;
		

	}
}


}
