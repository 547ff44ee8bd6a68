/*
 * Drives a two-segment boss enemy from approach through a scripted assault to its death. Start
 * looks up the segments, weapons and beam drivers by name and scales the timings from EnemyManager
 * aggression values, so it has to run before the first Update. Each frame, Update sums the segment
 * colliders' HP, changes phase and sub-phase at fixed HP thresholds, and plays a sink-and-spin
 * death once phase 1 reaches zero. Movement is a two-state machine: sequence 1 sways inside a box,
 * and sequence 2 charges and then recedes. Its motionFire flag gates a separate firing state
 * machine that calls fireBeam and enemyFire.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class EnemyBoss02Manager : MonoBehaviour
{
	/// <summary>
	/// Filled once with the z position on the first started frame while it is still zero.
	/// </summary>
	public float zmark;

	public string startSpline = string.Empty;

	/// <summary>
	/// Base spacing used when turbo is off. The boss spawns within 2.5 times this distance and
	/// starts within 1 times it; with 45 that is 112.5 and 45. It is static, so every instance
	/// shares it.
	/// </summary>
	[NonSerialized]
	public static float zspacing = 45f;

	[NonSerialized]
	public static float zspacingturbo = 45f;

	/// <summary>
	/// If the camera-to-boss z difference drops below this value, Update logs that the boss
	/// survived, sets bosskilled to -1 and destroys the boss.
	/// </summary>
	private float zrspacing = 1.5f;

	/// <summary>
	/// Firing runs only while the player-to-boss z gap is above this value.
	/// </summary>
	private float zrshipspacing = -0.2f;

	/// <summary>
	/// Lock-on counting runs only while the z gap is above this value.
	/// </summary>
	private float zrtrackspacing = 3f;

	/// <summary>
	/// Update raises zrassaultspacing to at least this value every frame.
	/// </summary>
	private float zrassaultspacingmin = 55f;

	/// <summary>
	/// The assault branch starts once zdistancefromplayer falls below this value. A recede ends
	/// once the distance passes this value minus 1.4 (60.6 at 62).
	/// </summary>
	[NonSerialized]
	public static float zrassaultspacing = 62f;

	/// <summary>
	/// Distance at which the charge in motion sequence 2 stops closing in and fires its charge
	/// shots.
	/// </summary>
	private float zchargespacing = 28f;

	/// <summary>
	/// Seconds the boss must stay inside the charge box before motion sequence 2 begins.
	/// </summary>
	private float zchargehold = 0.9f;

	private float zchargeholdcount;

	/// <summary>
	/// Set to 1 when the assault begins and not cleared here, so the assault branch keeps running
	/// after the distance grows again.
	/// </summary>
	private int zassaulting;

	/// <summary>
	/// Counted down by dt while positive, and tarspeed is held at 0 meanwhile. Only after it
	/// reaches zero does the branch that lowers tarspeed by 7.2 per second run.
	/// </summary>
	private float zrassaultduration = 9999f;

	/// <summary>
	/// Per-frame z step at 60 fps. Update multiplies it by 60 and by dt, so -1.035 moves about
	/// -62.1 units per second.
	/// </summary>
	[NonSerialized]
	public static float zspeed = -1.035f;

	[NonSerialized]
	public static float zspeedturbo = 1.335f;

	[NonSerialized]
	public static int CollisionDamage = 40;

	public AudioClip ramPlayer;

	public Transform ramCharge;

	/// <summary>
	/// Absolute difference between the player's and the boss's absolute z, recomputed every frame.
	/// Because it is static, the last boss to update sets the value every reader sees.
	/// </summary>
	[NonSerialized]
	public static float zdistancefromplayer;

	/// <summary>
	/// Current z step in the same per-60-fps-frame units as zspeed. The assault and charge logic
	/// overwrite it every frame.
	/// </summary>
	private float tarspeed = 0.375f;

	private float tarspace = 1.835f;

	/// <summary>
	/// Sway step per 60 fps frame. Motion sequence 1 multiplies x by 7 and y by 6, so the initial
	/// 0.017 gives 0.119 per frame, about 7.1 units per second. Start shifts both steps by
	/// tarincvar times the ability sign multiplier.
	/// </summary>
	private float tarincx = 0.017f;

	private float tarincy = 0.015f;

	private float tarincvar = 0.005f;

	/// <summary>
	/// Offsets added to the camera position captured when the assault begins. With the camera at
	/// (0,0), the sway box spans x -6..6 and y -14..3, because y uses the range minus 1 and the low
	/// bound plus 1.
	/// </summary>
	private float tarincxrange = 6f;

	private float tarincyrange = 4f;

	private float tarincxrangelow = -6f;

	private float tarincyrangelow = -15f;

	/// <summary>
	/// Charge-box offsets, nested inside the sway box. With the camera at (0,0), the box spans x
	/// -2..2 and y -14..-12, so the boss must sway near the bottom centre before it can charge.
	/// </summary>
	private float tarincxrangech = 2f;

	private float tarincyrangech = -12f;

	private float tarincxrangechlow = -2f;

	private float tarincyrangechlow = -14f;

	private float incxstart;

	private float incystart;

	/// <summary>
	/// 1 while the sway heads toward the upper bound and 0 while it heads toward the lower bound.
	/// The flip happens on a frame that moves nothing.
	/// </summary>
	private int xdir = 1;

	private int ydir = 1;

	private float xupper;

	private float yupper;

	private float xlower;

	private float ylower;

	private float xupperch;

	private float yupperch;

	private float xlowerch;

	private float ylowerch;

	/// <summary>
	/// When 1 and the z gap exceeds zrtrackspacing, lockoncount cycles from 1 up to lockonrate,
	/// where it resets to 0, and ShootingForce becomes 50.
	/// </summary>
	public int lockon;

	/// <summary>
	/// Guards the box setup so it runs only on the first assault frame. Nothing here clears it.
	/// </summary>
	private int logcharge;

	private float timeexistence;

	public int lockonrate = 5;

	private int lockoncount;

	/// <summary>
	/// Set once the boss is inside the charge box after motionTime1 has passed. It freezes the sway
	/// and starts the hold count.
	/// </summary>
	private int chproceed;

	/// <summary>
	/// 0 until the attack routine begins. It gates all movement, firing and the capture of the
	/// original HP.
	/// </summary>
	private int started;

	public GameObject trackPlayer;

	public Rigidbody projectile;

	public Rigidbody projectile2;

	public Rigidbody projectile3;

	public Rigidbody rapidProjectile1;

	public Rigidbody rapidProjectile2;

	public Rigidbody rapidProjectile3;

	public GameObject canonProjectile;

	/// <summary>
	/// Seconds since the firing machine last changed state or fired. It starts at 1.7, so the first
	/// wait in sequence 0 is already satisfied.
	/// </summary>
	private float ShootingTmr = 1.7f;

	private float ShootingForce = 10f;

	public float ShotSeparation = 0.885f;

	public AudioClip myClip;

	public AudioClip myClipRapid;

	public AudioClip myClipLarge;

	public AudioClip flyIn;

	public Vector3 shotPosition;

	private float ztimedisplace;

	private float ytimedisplace;

	private float xtimedisplace;

	/// <summary>
	/// Firing state: 0 waits firingDelay0; 1 fires the centre beam firingCount1 times; 2 waits
	/// firingDelay2; 3 fires the side beams; 5 fires the small cannons or circle shots firingCount4
	/// times and then returns to 0. Only the charge in motion sequence 2 sets state 4, which fires
	/// the large cannon.
	/// </summary>
	private int firingSequence;

	/// <summary>
	/// Shots fired in the current firing state. Each transition resets it, and enemyFire case 2
	/// also reads it to choose the projectile.
	/// </summary>
	private int firingCount;

	private float firingDelay0min = 0.6f;

	[NonSerialized]
	public static float firingDelay0 = 1f;

	private float firingDelay1 = 1f;

	private int firingCount1 = 1;

	private float firingDelay2;

	private float firingDelay3 = 1f;

	private int firingCount3 = 1;

	private float firingDelay4 = 1f;

	private int firingCount4 = 2;

	private float firingDelayCharge = 0.7f;

	private int firingCountCharge = 1;

	private float firingSequenceChargeSway = 0.005f;

	private float firingVariance = 0.2f;

	/// <summary>
	/// 1 means sway and hold; 2 means charge toward the player and then recede.
	/// </summary>
	private int motionSequence = 1;

	/// <summary>
	/// The firing machine runs only while this is 1. Sequence 2 sets it to 0 until the boss is
	/// within charge distance.
	/// </summary>
	private int motionFire = 1;

	private float motionTimer;

	private float motionTime1min = 3f;

	/// <summary>
	/// Seconds of swaying before a charge may begin. Start assigns it outright, so each boss that
	/// starts overwrites the shared static. Update keeps it at least 3.
	/// </summary>
	[NonSerialized]
	public static float motionTime1 = 6f;

	private float motionTime1var = 2f;

	/// <summary>
	/// 1 while the charge advances. Firing state 4 sets it to 0 after the charge shots so the boss
	/// recedes; reaching the assault spacing sets it back to 1.
	/// </summary>
	private int motionDir2 = 1;

	private int spawned;

	public AudioSource engineSound;

	public AudioSource shotSound;

	/// <summary>
	/// Speed magnitude while charging. Starting at 0.2 it moves about 12 units per second, and
	/// Start adds 0.4 times the standard aggression multiplier.
	/// </summary>
	private float chargeRate = 0.2f;

	private float chargeRateVar = 0.4f;

	/// <summary>
	/// Last seen total HP. It starts at 1, so the first frame almost always sees a change and
	/// refreshes it.
	/// </summary>
	private int shipHullHP = 1;

	/// <summary>
	/// -1 until captured. It is the denominator for the health indicator.
	/// </summary>
	private int shipOrigHP = -1;

	private GameElementFade shipIndication;

	public EnemyManager enemyManager;

	public GameObject trackMaster;

	public GameObject indicatorSpawn;

	private GameObject curIndicatorSpawn;

	private EnemyIndicatorFollow indicon;

	public string segmentOneName;

	public string segmentTwoName;

	public string weaponBaseName;

	private GameObject segmentOne;

	private GameObject segmentOneVulnerable;

	private GameObject segmentTwo;

	private GameObject currentDamageSegment;

	/// <summary>
	/// 2 while segment two is alive and its HP counts toward the total; 1 once segment two is at
	/// zero, after which only segment one counts.
	/// </summary>
	private int currentSegmentPhase = 2;

	private GameObject weaponOne;

	private GameObject weaponTwo;

	private GameObject weaponBig;

	private GameObject beamCanonCenter;

	private GameObject beamCanonLeft;

	private GameObject beamCanonRight;

	private EnemyBeamDriver bcCenter;

	private EnemyBeamDriver bcLeft;

	private EnemyBeamDriver bcRight;

	private EnemyBoss02SegmentCollider segmentOneColl;

	private EnemyBoss02SegmentCollider segmentTwoColl;

	private EnemyBoss02SegmentCollider currentColl;

	private shipSplineAnimator shipSpline;

	private float countDeath;

	/// <summary>
	/// 0 or 1 within the current phase. In phase 2 it flips at segment two HP 4000, which removes
	/// the small turrets; in phase 1 it flips at segment one HP 2000, which raises the charge shots
	/// to 4.
	/// </summary>
	private int subPhase;

	public Transform destructionPrefab;

	public AudioClip destructionSound;

	/// <summary>
	/// Set when a side beam is switched on, so the side beams are switched off at most once before
	/// they are fired again.
	/// </summary>
	private int stopBeams;

	private int stopBeamCenter;

	private int beamMult = 1;

	/// <summary>
	/// Alternates the small-cannon shots between weaponOne (1) and weaponTwo (2).
	/// </summary>
	private int smallCanonAt = 1;

	/// <summary>
	/// Latched when a charge gets within 0.02 inside zchargespacing, so the side beams are shut off
	/// only once per charge. It resets when the recede completes.
	/// </summary>
	private int chargeCanonAt;

	/// <summary>
	/// 1 until the death sequence blows up the large weapon, which keeps the blast from repeating
	/// each frame.
	/// </summary>
	private int stopCanon = 1;

	/// <summary>
	/// Spawns a shot by type. Type 1 is a rapid shot 1.4 above and 1.4 toward -z from the large
	/// weapon. Type 2 alternates the small cannons, only in phase 2 sub-phase 0, using projectile 1
	/// or 2 by firingCount. Type 3 fires a cannon shell with a short muzzle flash.
	/// </summary>
	public virtual void enemyFire(int shottype, float xoffset)
	{
		Rigidbody rigidbody = null;
		// Starts from the boss position; each case then replaces it with its weapon's position.
		shotPosition.x = base.transform.position.x;
		shotPosition.y = base.transform.position.y;
		shotPosition.z = base.transform.position.z;
		switch (shottype)
		{
		case 1:
		{
			shotPosition.x = weaponBig.transform.position.x;
			shotPosition.y = weaponBig.transform.position.y + 1.4f;
			shotPosition.z = weaponBig.transform.position.z - 1.4f;
			shotSound.clip = myClipRapid;
			shotSound.Play();
			UnityEngine.Object shot = UnityEngine.Object.Instantiate(rapidProjectile1, shotPosition, base.transform.rotation);
			rigidbody = shot as Rigidbody;
			break;
		}
		case 2:
			if (currentSegmentPhase == 2 && subPhase == 0)
			{
				shotSound.clip = myClipRapid;
				shotSound.Play();
				if (firingCount == 0)
				{
					if (smallCanonAt == 1)
					{
						UnityEngine.Object shot = UnityEngine.Object.Instantiate(rapidProjectile1, weaponOne.transform.position, base.transform.rotation);
						rigidbody = shot as Rigidbody;
						smallCanonAt = 2;
					}
					else
					{
						UnityEngine.Object shot = UnityEngine.Object.Instantiate(rapidProjectile1, weaponTwo.transform.position, base.transform.rotation);
						rigidbody = shot as Rigidbody;
						smallCanonAt = 1;
					}
				}
				if (firingCount == 1)
				{
					if (smallCanonAt == 1)
					{
						UnityEngine.Object shot = UnityEngine.Object.Instantiate(rapidProjectile2, weaponOne.transform.position, base.transform.rotation);
						rigidbody = shot as Rigidbody;
						smallCanonAt = 2;
					}
					else
					{
						UnityEngine.Object shot = UnityEngine.Object.Instantiate(rapidProjectile2, weaponTwo.transform.position, base.transform.rotation);
						rigidbody = shot as Rigidbody;
						smallCanonAt = 1;
					}
				}
				// Small-cannon shots are removed after 3 seconds.
				UnityEngine.Object.Destroy(rigidbody.gameObject, 3f);
			}
			break;
		case 3:
		{
			shotSound.clip = myClip;
			shotSound.Play();
			GameObject shell = null;
			shotPosition.x = weaponBig.transform.position.x;
			shotPosition.y = weaponBig.transform.position.y + 1.4f;
			shotPosition.z = weaponBig.transform.position.z - 1.4f;
			// The shell lasts 5 seconds, and the flash, spawned 0.4 higher, lasts 0.25 seconds.
			shell = (UnityEngine.Object.Instantiate(canonProjectile, shotPosition, base.transform.rotation) as GameObject);
			UnityEngine.Object.Destroy(shell.gameObject, 5f);
			Transform flash = null;
			shotPosition.y = weaponBig.transform.position.y + 1.8f;
			flash = (UnityEngine.Object.Instantiate(destructionPrefab, shotPosition, base.transform.rotation) as Transform);
			UnityEngine.Object.Destroy(flash.gameObject, 0.25f);
			break;
		}
		}
	}

	/// <summary>
	/// Sets a beam driver's fire flag and its sweep targets. Switching a beam on also raises
	/// stopBeams or stopBeamCenter so that later code knows to switch it off.
	/// </summary>
	public virtual void fireBeam(string beam, float rx, float ry, int fire)
	{
		switch (beam)
		{
		case "left":
			if (fire == 1)
			{
				stopBeams = 1;
			}
			bcLeft.fireBeam = fire;
			bcLeft.commandSweepX = rx;
			bcLeft.commandSweepY = ry;
			break;
		case "right":
			if (fire == 1)
			{
				stopBeams = 1;
			}
			bcRight.fireBeam = fire;
			bcRight.commandSweepX = rx;
			bcRight.commandSweepY = ry;
			break;
		case "center":
			// The centre driver is destroyed when segment two falls, so centre commands are
			// ignored outside phase 2.
			if (currentSegmentPhase == 2)
			{
				if (fire == 1)
				{
					stopBeamCenter = 1;
				}
				bcCenter.fireBeam = fire;
				bcCenter.commandSweepX = rx;
				bcCenter.commandSweepY = ry;
			}
			break;
		}
	}

	public virtual void Start()
	{
		// Takes the engine sound from the first AudioSource on the object and the shot sound from
		// the second.
		object[] components = GetComponents(typeof(AudioSource));
		engineSound = (AudioSource)components[0];
		shotSound = (AudioSource)components[1];
		segmentOne = GameObject.Find(segmentOneName);
		// The "Vulnerable" variant of segment one is what shows while segment two still stands;
		// the solid segment one replaces it in phase 1.
		segmentOneVulnerable = GameObject.Find(RuntimeServices.op_Addition(segmentOneName, "Vulnerable"));
		segmentTwo = GameObject.Find(segmentTwoName);
		currentDamageSegment = segmentTwo;
		weaponOne = GameObject.Find(RuntimeServices.op_Addition(weaponBaseName, "SmallLeft"));
		weaponTwo = GameObject.Find(RuntimeServices.op_Addition(weaponBaseName, "SmallRight"));
		weaponBig = GameObject.Find(RuntimeServices.op_Addition(weaponBaseName, "Large"));
		segmentOneColl = (EnemyBoss02SegmentCollider)segmentOne.GetComponent("EnemyBoss02SegmentCollider");
		segmentTwoColl = (EnemyBoss02SegmentCollider)segmentTwo.GetComponent("EnemyBoss02SegmentCollider");
		currentColl = segmentTwoColl;
		beamCanonCenter = GameObject.Find("BossBeamCenterDriver");
		beamCanonLeft = GameObject.Find("BossBeamLeftDriver");
		beamCanonRight = GameObject.Find("BossBeamRightDriver");
		bcCenter = (EnemyBeamDriver)beamCanonCenter.GetComponent("EnemyBeamDriver");
		bcLeft = (EnemyBeamDriver)beamCanonLeft.GetComponent("EnemyBeamDriver");
		bcRight = (EnemyBeamDriver)beamCanonRight.GetComponent("EnemyBeamDriver");
		trackMaster = GameObject.Find("OVRCameraController");
		enemyManager = (EnemyManager)trackMaster.GetComponent("EnemyManager");
		currentSegmentPhase = 2;
		if (startSpline != string.Empty)
		{
			shipSpline = (shipSplineAnimator)GetComponent("shipSplineAnimator");
		}
		// Scales the timing from aggression. For example, if getAggrMult returns 1, motionTime1
		// becomes 8 and firing delays 1, 3 and 4 each become 1.2.
		motionTime1 = 6f + motionTime1var * enemyManager.getAggrMult();
		UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("AGGR:", base.name), " charge freq adj :"), motionTime1));
		firingDelay1 += firingVariance * enemyManager.getAggrMult();
		firingDelay3 += firingVariance * enemyManager.getAggrMult();
		firingDelay4 += firingVariance * enemyManager.getAggrMult();
		firingSequenceChargeSway *= EnemyManager.aggressivity;
		chargeRate += chargeRateVar * enemyManager.getAggrMultStd();
		UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("AGGR:", base.name), " attacks adj :"), firingDelay1), ","), firingDelay2), ","), firingDelay3), ","), firingDelay4), " rate "), chargeRate));
		tarincx += tarincvar * enemyManager.getAbilSignMult();
		tarincy += tarincvar * enemyManager.getAbilSignMult();
		UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ABIL:", base.name), " adj rates : "), tarincx), ","), tarincy), string.Empty));
		// At an aggression of 1.75 or more, each charge fires one extra cannon shot, 2 instead of
		// 1.
		if (!(EnemyManager.aggressivity < 1.75f))
		{
			firingCountCharge++;
			UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("AGGR:", base.name), " using +1 charge shot"));
		}
		// Hides the turret display until the boss spawns.
		EnemyBoss02Turret.showturret = 0;
	}

	/// <summary>
	/// Spawns the ramCharge effect 10 units toward -z and 1 unit above the boss.
	/// </summary>
	public virtual void energyCharge()
	{
		Vector3 position = base.transform.position;
		position.z -= 10f;
		position.y += 1f;
		UnityEngine.Object.Instantiate(ramCharge, position, base.transform.rotation);
	}

	public virtual void Update()
	{
		Vector3 explosionPos = default(Vector3);
		float z = 0f;
		float zgap = 0f;
		// These public statics are clamped to their minimums every frame before use.
		if (!(motionTime1 > motionTime1min))
		{
			motionTime1 = 3f;
		}
		if (!(zrassaultspacing > zrassaultspacingmin))
		{
			zrassaultspacing = zrassaultspacingmin;
		}
		if (!(firingDelay0 > firingDelay0min))
		{
			firingDelay0 = firingDelay0min;
		}
		if (GameManage.gameover == 1)
		{
			started = 0;
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		// Sums the HP of the segments that can currently take damage; segment two counts only in
		// phase 2.
		int totalHP = 0;
		totalHP += segmentOneColl.shipHP;
		if (currentSegmentPhase == 2)
		{
			totalHP += segmentTwoColl.shipHP;
		}
		if (shipHullHP != totalHP)
		{
			// Original HP is captured on the first change after the attack starts, as the total
			// before it: the change's damage is added back to the segments' HP. It is the
			// denominator for the health indicator. For example, 8000 + 3000 gives 11000, and a
			// hull of 5500 shows 0.5 red.
			if (shipOrigHP == -1 && started == 1)
			{
				shipOrigHP = shipHullHP - totalHP;
				if (currentSegmentPhase == 2)
				{
					shipOrigHP += segmentTwoColl.shipHP;
					UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(base.name, " Motion manager picked up Segment Two HP "), segmentTwoColl.shipHP));
				}
				shipOrigHP += segmentOneColl.shipHP;
				UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(base.name, " Motion manager picked up Segment One HP "), segmentOneColl.shipHP));
				UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(base.name, " Motion manager picked up TOTAL HP "), shipOrigHP));
			}
			shipHullHP = 0;
			shipHullHP = totalHP;
			explosionPos = default(Vector3);
			if (currentSegmentPhase == 2)
			{
				// Losing the small turrets speeds up the charges by 1 second (never below 3),
				// speeds up the beam sweeps, and raises the charge shots to 2.
				if (subPhase == 0 && segmentTwoColl.shipHP <= 4000)
				{
					subPhase = 1;
					Transform blastLeft = null;
					Transform blastRight = null;
					explosionPos = weaponOne.transform.position;
					blastLeft = (UnityEngine.Object.Instantiate(destructionPrefab, explosionPos, base.transform.rotation) as Transform);
					UnityEngine.Object.Destroy(blastLeft.gameObject, 3f);
					explosionPos = weaponTwo.transform.position;
					blastRight = (UnityEngine.Object.Instantiate(destructionPrefab, explosionPos, base.transform.rotation) as Transform);
					UnityEngine.Object.Destroy(blastRight.gameObject, 3f);
					engineSound.clip = destructionSound;
					engineSound.Play();
					UnityEngine.Debug.Log(RuntimeServices.op_Addition(base.name, " Nooo! You destroyed my TURRETS! "));
					UnityEngine.Object.Destroy(weaponOne);
					UnityEngine.Object.Destroy(weaponTwo);
					motionTime1 -= 1f;
					if (!(motionTime1 >= motionTime1min))
					{
						motionTime1 = motionTime1min;
					}
					bcRight.sweepRate *= 1.2f;
					bcLeft.sweepRate *= 1.2f;
					bcCenter.sweepRate *= 1.1f;
					firingCountCharge = 2;
				}
				// When segment two dies, the boss enters phase 1. Segment one becomes solid and
				// collidable, and the centre beam is removed. A taller box is built from the last
				// assault centre, so with the camera at (0,0) y runs -25..-1. Motion restarts at
				// sequence 1 with the y direction heading down.
				if (segmentTwoColl.shipHP <= 0)
				{
					UnityEngine.Debug.Log(RuntimeServices.op_Addition(base.name, " Nooo! You destroyed my FOUNDATION! I'll fucking get you now, asshole!"));
					segmentOne.transform.renderer.enabled = true;
					segmentOneVulnerable.transform.renderer.enabled = false;
					if (stopBeamCenter == 1)
					{
						UnityEngine.Object.Destroy(beamCanonCenter);
						stopBeamCenter = 0;
					}
					currentSegmentPhase = 1;
					segmentOneColl.ignoreCollisions = 0;
					subPhase = 0;
					xupper = incxstart + tarincxrange;
					xlower = incxstart + tarincxrangelow;
					yupper = incystart + (tarincyrange - 5f);
					ylower = incystart + (tarincyrangelow - 10f);
					ydir = 0;
					motionSequence = 1;
					motionTimer = 0f;
					UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Using a box: uX: ", xupper), " uY:"), yupper), " lX:"), xlower), " lY"), ylower));
					firingCount4 = 3;
					bcRight.sweepRate *= 1.1f;
					bcLeft.sweepRate *= 1.1f;
					firingCountCharge = 3;
					foreach (GameElementFade fade in segmentOne.GetComponentsInChildren(typeof(GameElementFade)))
					{
						fade.fadeIn = 0.01f;
					}
				}
			}
			else if (subPhase == 0 && segmentOneColl.shipHP <= 2000)
			{
				subPhase = 1;
				UnityEngine.Debug.Log(RuntimeServices.op_Addition(base.name, " Seriously?!?!?! My Canon TOO? You're dead, dude."));
				firingCountCharge = 4;
			}
			UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(base.name, " Motion manager picked up UPDATED HP "), shipHullHP));
			// Shows the fraction of HP lost. For example, an original HP of 11000 and a hull of
			// 2750 give 0.75.
			if (curIndicatorSpawn != null && shipOrigHP != -1)
			{
				indicon.updateRed((shipOrigHP - shipHullHP) * 1f / (shipOrigHP * 1f));
			}
		}
		// Death branch: it runs every frame once the phase 1 total reaches zero and returns before
		// any movement or firing.
		if (shipHullHP == 0 && currentSegmentPhase == 1)
		{
			if (stopBeams == 1)
			{
				fireBeam("left", 0f, 0f, 0);
				fireBeam("right", 0f, 0f, 0);
				stopBeams = 0;
			}
			if (stopCanon == 1)
			{
				Transform blastCanon = null;
				blastCanon = (UnityEngine.Object.Instantiate(destructionPrefab, weaponBig.transform.position, base.transform.rotation) as Transform);
				UnityEngine.Object.Destroy(weaponBig);
				UnityEngine.Object.Destroy(blastCanon.gameObject, 5f);
				stopCanon = 0;
			}
			countDeath += Time.deltaTime;
			// After 5.5 seconds it requests destruction with a 0.1 second delay, and it repeats
			// the request each frame until the object is gone.
			if (!(countDeath < 5.5f))
			{
				UnityEngine.Object.Destroy(base.gameObject, 0.1f);
			}
			if (curIndicatorSpawn != null)
			{
				UnityEngine.Object.Destroy(curIndicatorSpawn);
			}
			// The wreck sinks 2.5 units per second and drifts 5 units per second toward +z.
			float sinkStep = 2.5f * Time.deltaTime;
			float driftStep = 5f * Time.deltaTime;
			float spinX = 0f;
			float spinY = 0f;
			float spinZ = 0f;
			// Seeds the global random generator with the rounded absolute sum of x and y, so the
			// spin depends on the current position; this also resets the shared random state. The
			// integer range gives -5..4, so values 1..4 spin positive and -5..0 spin negative,
			// about 3 to 6 degrees per second on each axis.
			UnityEngine.Random.seed = (int)Mathf.Abs(Mathf.Round(base.transform.position.x + base.transform.position.y));
			float spinSign = 0f;
			spinSign = UnityEngine.Random.Range(-5, 5);
			if (!(spinSign <= 0f))
			{
				spinX = UnityEngine.Random.Range(3f, 6f) * Time.deltaTime;
				spinY = UnityEngine.Random.Range(3f, 6f) * Time.deltaTime;
				spinZ = UnityEngine.Random.Range(3f, 6f) * Time.deltaTime;
			}
			else
			{
				spinX = UnityEngine.Random.Range(-6f, -3f) * Time.deltaTime;
				spinY = UnityEngine.Random.Range(-6f, -3f) * Time.deltaTime;
				spinZ = UnityEngine.Random.Range(-6f, -3f) * Time.deltaTime;
			}
			Vector3 sinkPosition = base.transform.position;
			sinkPosition.y = base.transform.position.y - sinkStep;
			base.transform.position = sinkPosition;
			Vector3 driftPosition = base.transform.position;
			driftPosition.z = base.transform.position.z + driftStep;
			base.transform.position = driftPosition;
			base.transform.Rotate(spinX, spinY, spinZ);
			return;
		}
		// z is measured against the camera and zgap against the tracked player. Both use absolute
		// z values, so they assume both objects sit on the same side of the origin.
		zdistancefromplayer = Mathf.Abs(Mathf.Abs(trackPlayer.transform.position.z) - Mathf.Abs(base.transform.position.z));
		z = Mathf.Abs(Scene01MotionController.plcamz) - Mathf.Abs(base.transform.position.z);
		zgap = Mathf.Abs(trackPlayer.transform.position.z) - Mathf.Abs(base.transform.position.z);
		if (GameManage.levelstate == 1 && GameManage.gameover != 1)
		{
			if (Scene01MotionController.plturbo == 1)
			{
				tarspace = zspacingturbo;
			}
			else
			{
				tarspace = zspacing;
			}
			// Spawn happens once, within 2.5 times tarspace. It shows the vulnerable and
			// foundation skins, reveals the turret, and starts the entry spline if one is set.
			if (!(zdistancefromplayer > tarspace * 2.5f) && spawned == 0)
			{
				UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Enemy boss v0.6 (", base.gameObject.name), ") script v0.10: Spawned"));
				segmentOne.transform.renderer.enabled = false;
				segmentOneVulnerable.transform.renderer.enabled = true;
				segmentTwo.transform.renderer.enabled = true;
				EnemyBoss02Turret.showturret = 1;
				spawned = 1;
				if (startSpline != string.Empty)
				{
					UnityEngine.Debug.Log(RuntimeServices.op_Addition(base.name, " (BOSS) spawned on entry spline!"));
					shipSpline.enableMovement = 1;
					shipSpline.speed = 0.06f;
					shipSpline.enableRotation = 0;
				}
			}
			// On the spline path, the attack begins only after the spline reports progress 1. Only
			// this path increments minibosscount and creates the health indicator.
			if (startSpline != string.Empty && spawned == 1 && started == 0)
			{
				if (shipSpline.progressMade == 1)
				{
					UnityEngine.Debug.Log(RuntimeServices.op_Addition(base.name, " (BOSS) has completed entry spline, begin attack routine!"));
					shipSpline.enableMovement = 0;
					started = 1;
					GameManage.minibosscount++;
					engineSound.clip = flyIn;
					engineSound.Play();
					// Turbo states 0 and -1 use the normal speed. Any other value leaves tarspeed
					// unchanged.
					switch (Scene01MotionController.plturbo)
					{
					case 1:
						tarspeed = zspeedturbo;
						break;
					case 0:
						tarspeed = zspeed;
						break;
					case -1:
						tarspeed = zspeed;
						break;
					}
					foreach (GameElementFade fade in segmentTwo.GetComponentsInChildren(typeof(GameElementFade)))
					{
						fade.fadeIn = 0.01f;
					}
					if (indicatorSpawn != null)
					{
						curIndicatorSpawn = (UnityEngine.Object.Instantiate(indicatorSpawn, base.transform.position, base.transform.rotation) as GameObject);
						indicon = (EnemyIndicatorFollow)curIndicatorSpawn.GetComponent("EnemyIndicatorFollow");
						indicon.enemyAssigned = base.gameObject;
					}
				}
			}
			else if (!(zdistancefromplayer > tarspace) && started == 0 && startSpline == string.Empty)
			{
				engineSound.clip = flyIn;
				engineSound.Play();
				switch (Scene01MotionController.plturbo)
				{
				case 1:
					tarspeed = zspeedturbo;
					break;
				case 0:
					tarspeed = zspeed;
					break;
				case -1:
					tarspeed = zspeed;
					break;
				}
				started = 1;
				foreach (GameElementFade fade in segmentTwo.GetComponentsInChildren(typeof(GameElementFade)))
				{
					fade.fadeIn = 0.01f;
				}
			}
		}
		float x = base.transform.position.x;
		float y = base.transform.position.y;
		float xstep = 0f;
		float ystep = 0f;
		float zstep = 0f;
		float dt = Time.deltaTime;
		float zdisplace = dt * ztimedisplace;
		float xdisplace = dt * xtimedisplace;
		float ydisplace = dt * ytimedisplace;
		if (started == 1)
		{
			GameManage.minibosshp = shipHullHP;
			timeexistence += dt;
			if (zmark == 0f)
			{
				zmark = base.transform.position.z;
			}
			// Lock-on counting happens only while the player is still more than zrtrackspacing
			// ahead in z.
			if (lockon == 1 && !(zgap <= zrtrackspacing))
			{
				lockoncount++;
				ShootingForce = 50f;
				if (lockonrate == lockoncount)
				{
					lockoncount = 0;
				}
			}
			// Assault entry: the first frame captures the camera position as the centre of the
			// sway and charge boxes.
			if (zrassaultspacing > zdistancefromplayer || zassaulting == 1)
			{
				if (logcharge == 0)
				{
					zassaulting = 1;
					if (GameManage.deeplog == 1)
					{
						UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Enemy ship (", base.gameObject.name), "): Begin stopped assault! ("), zrassaultspacing), ">"), zdistancefromplayer), " go for "), zrassaultduration), "s) "), tarspeed), " after "), timeexistence));
					}
					logcharge = 1;
					incxstart = Scene01MotionController.plcamx;
					incystart = Scene01MotionController.plcamy;
					if (currentSegmentPhase == 2)
					{
						xupper = incxstart + tarincxrange;
						xlower = incxstart + tarincxrangelow;
						yupper = incystart + (tarincyrange - 1f);
						ylower = incystart + (tarincyrangelow + 1f);
					}
					else
					{
						xupper = incxstart + tarincxrange;
						xlower = incxstart + tarincxrangelow;
						yupper = incystart + (tarincyrange - 1f);
						ylower = incystart + (tarincyrangelow + 1f);
					}
					xupperch = incxstart + tarincxrangech;
					xlowerch = incxstart + tarincxrangechlow;
					yupperch = incystart + tarincyrangech;
					ylowerch = incystart + tarincyrangechlow;
					UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Using a box: uX: ", xupper), " uY:"), yupper), " lX:"), xlower), " lY"), ylower));
					UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Charge box: uX: ", xupperch), " uY:"), yupperch), " lX:"), xlowerch), " lY"), ylowerch));
				}
				// Once the hold duration runs out, tarspeed is lowered by 7.2 per second on each
				// frame, and the motion sequences below may still overwrite it.
				if (!(zrassaultduration > 0f))
				{
					if (tarspeed == 0f && GameManage.deeplog == 1)
					{
						UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Enemy ship (", base.gameObject.name), "): End stopped assault! ("), zrassaultduration), ") "), tarspeed), " after "), timeexistence));
					}
					ztimedisplace = 7.2f;
					zdisplace = dt * ztimedisplace;
					tarspeed -= zdisplace;
				}
				else
				{
					tarspeed = 0f;
					zrassaultduration -= dt;
				}
				motionTimer += dt;
				int motionStep = motionSequence;
				// Sequence 1 holds z and bounces x and y between the box bounds. Each overshoot
				// flips the direction on the next frame.
				if (motionStep == 1)
				{
					tarspeed = 0f;
					motionFire = 1;
					if (chproceed == 0)
					{
						if (xdir == 1)
						{
							if (!(x >= xupper))
							{
								xstep = tarincx * 7f;
							}
							else
							{
								xdir = 0;
							}
						}
						else if (!(x <= xlower))
						{
							xstep = (0f - tarincx) * 7f;
						}
						else
						{
							xdir = 1;
						}
						if (ydir == 1)
						{
							if (!(y >= yupper))
							{
								ystep = tarincy * 6f;
							}
							else
							{
								ydir = 0;
							}
						}
						else if (!(y <= ylower))
						{
							ystep = (0f - tarincy) * 6f;
						}
						else
						{
							ydir = 1;
						}
					}
					// After motionTime1 seconds of swaying, the charge starts only once the boss
					// is strictly inside the charge box. It then holds for zchargehold seconds,
					// with the engine clip played on the first hold frame, before switching to
					// sequence 2.
					if (!(motionTimer < motionTime1))
					{
						if (!(x >= xupperch) && !(x <= xlowerch) && !(y >= yupperch) && !(y <= ylowerch))
						{
							if (chproceed == 0)
							{
								zchargeholdcount = 0f;
							}
							chproceed = 1;
						}
						if (chproceed == 1)
						{
							// A zero count marks the first hold frame, which is why the clip plays
							// only once per hold.
							if (zchargeholdcount == 0f)
							{
								engineSound.clip = flyIn;
								engineSound.Play();
								zchargeholdcount += dt;
							}
							else
							{
								zchargeholdcount += dt;
								if (!(zchargeholdcount < zchargehold))
								{
									motionSequence = 2;
									motionTimer = 0f;
									if (GameManage.deeplog == 1)
									{
										UnityEngine.Debug.Log("Boss going to motion sequence 2");
									}
									zchargeholdcount = 0f;
									chproceed = 0;
								}
							}
						}
					}
				}
				else if (motionStep == 2)
				{
					motionFire = 0;
					if (motionDir2 == 1)
					{
						// Inside charge distance, the boss nearly stops, sways slightly in x and
						// forces firing state 4. That state later sets motionDir2 to 0 to start
						// the recede.
						if (!(zdistancefromplayer >= zchargespacing))
						{
							tarspeed = -0.001f;
							xstep = firingSequenceChargeSway;
							motionFire = 1;
							// Entering the charge sequence starts its shot count from zero.
							if (firingSequence != 4) firingCount = 0;
							firingSequence = 4;
							if (!(zdistancefromplayer >= zchargespacing - 0.02f) && chargeCanonAt == 0)
							{
								chargeCanonAt = 1;
								if (stopBeams == 1)
								{
									fireBeam("left", 0f, 0f, 0);
									fireBeam("right", 0f, 0f, 0);
									stopBeams = 0;
								}
								firingSequence = 4;
								motionFire = 1;
								if (GameManage.deeplog == 1)
								{
									UnityEngine.Debug.Log("Boss rush & fire done, recede!");
								}
							}
						}
						else
						{
							// Outside charge distance, it moves at -chargeRate and switches off
							// the centre beam once.
							tarspeed = 0f - chargeRate;
							if (stopBeamCenter == 1)
							{
								fireBeam("center", 0f, 0f, 0);
								stopBeamCenter = 0;
							}
						}
					}
					else
					{
						// The recede moves at 0.8, about 48 units per second. Once the distance
						// passes zrassaultspacing minus 1.4, it stops and returns to sequence 1
						// with the charge latch cleared.
						tarspeed = 0.8f;
						if (!(zdistancefromplayer <= zrassaultspacing - 1.4f))
						{
							tarspeed = 0f;
							motionSequence = 1;
							motionTimer = 0f;
							motionDir2 = 1;
							chargeCanonAt = 0;
							if (GameManage.deeplog == 1)
							{
								UnityEngine.Debug.Log("Boss Receding complete. Going to sequence 1. ");
							}
						}
					}
				}
			}
			zstep = tarspeed;
			ShootingTmr += dt;
			// Firing needs a positive z gap above zrshipspacing, the global enemies-fire flag and
			// motionFire.
			if (!(zgap <= zrshipspacing) && GameManage.enemiesfire == 1 && motionFire == 1)
			{
				int fireStep = firingSequence;
				if (fireStep == 0)
				{
					if (!(ShootingTmr < firingDelay0))
					{
						firingSequence = 1;
						ShootingTmr = 0f;
					}
				}
				else if (fireStep == 1)
				{
					if (firingCount < firingCount1)
					{
						if (!(ShootingTmr < firingDelay1))
						{
							fireBeam("center", -25f, 6f, 1);
							firingCount++;
							ShootingTmr = 0f;
						}
					}
					else
					{
						firingSequence = 2;
						ShootingTmr = 0f;
						firingCount = 0;
					}
				}
				else if (fireStep == 2)
				{
					if (!(ShootingTmr < firingDelay2))
					{
						firingSequence = 3;
						ShootingTmr = 0f;
					}
				}
				else if (fireStep == 3)
				{
					if (firingCount < firingCount3)
					{
						if (!(ShootingTmr < firingDelay3))
						{
							fireBeam("left", 5f, 15f, 1);
							fireBeam("right", 5f, -15f, 1);
							firingCount++;
							ShootingTmr = 0f;
						}
					}
					else
					{
						// State 3 jumps straight to 5; state 4 is entered only from a charge.
						firingSequence = 5;
						ShootingTmr = 0f;
						firingCount = 0;
					}
				}
				else if (fireStep == 4)
				{
					if (firingCount < firingCountCharge)
					{
						if (!(ShootingTmr < firingDelayCharge))
						{
							UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Firing sequence CHG fire (", firingSequence), ","), ShootingTmr), ")"));
							enemyFire(3, 0f);
							firingCount++;
							ShootingTmr = 0f;
						}
					}
					else
					{
						UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Moving to firing sequence 0 (", firingSequence), ","), ShootingTmr), ")"));
						firingSequence = 0;
						ShootingTmr = 0f;
						firingCount = 0;
						// Finishing the charge shots switches the charge to its recede.
						motionDir2 = 0;
					}
				}
				else if (fireStep == 5)
				{
					if (firingCount < firingCount4)
					{
						if (!(ShootingTmr < firingDelay4))
						{
							// With the small turrets in place it fires from both sides; otherwise
							// it fires the large weapon's rapid shot.
							if (currentSegmentPhase == 2)
							{
								UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Firing sequence 4(case 5) fire (", firingSequence), ","), ShootingTmr), ")"));
								enemyFire(2, 1.5f);
								enemyFire(2, -1.5f);
								firingCount++;
								ShootingTmr = 0f;
							}
							else
							{
								UnityEngine.Debug.Log(RuntimeServices.op_Addition(base.name, " within range, emit circle shot"));
								enemyFire(1, 0f);
								firingCount++;
								ShootingTmr = 0f;
							}
						}
					}
					else
					{
						UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Moving to firing sequence 0 (", firingSequence), ","), ShootingTmr), ")"));
						firingSequence = 0;
						ShootingTmr = 0f;
						firingCount = 0;
					}
				}
			}
			if (!(z >= zrspacing))
			{
				UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Enemy boss survived (", base.gameObject.name), "): Leave after "), timeexistence), "s, ***SHOULD NEVER HAPPEN***"));
				GameManage.bosskilled = -1;
				UnityEngine.Object.Destroy(base.gameObject);
			}
			// Steps are tuned per 60 fps frame, so multiplying by 60 and by dt makes them
			// frame-rate independent. A step of 0.8 moves 0.8 per frame at dt 1/60 and 1.6 at dt
			// 1/30.
			ztimedisplace = zstep * 60f;
			xtimedisplace = xstep * 60f;
			ytimedisplace = ystep * 60f;
			zdisplace = dt * ztimedisplace;
			xdisplace = dt * xtimedisplace;
			ydisplace = dt * ytimedisplace;
			// Each axis is applied separately, and each reads back the position the previous axis
			// wrote.
			Vector3 zPosition = base.transform.position;
			zPosition.z = base.transform.position.z + zdisplace;
			base.transform.position = zPosition;
			Vector3 xPosition = base.transform.position;
			xPosition.x = base.transform.position.x + xdisplace;
			base.transform.position = xPosition;
			Vector3 yPosition = base.transform.position;
			yPosition.y = base.transform.position.y + ydisplace;
			base.transform.position = yPosition;
		}
	}
}
