/// <summary>
/// Drives a boss enemy each frame. At Start it hides its body parts, then shows them once the
/// player's ship comes close along z, and begins moving when the player is closer still. Its
/// assault alternates between two phases: sweeping inside a box placed around the player's camera
/// position, and charging in on z and then receding. Meanwhile a timed firing sequence spawns
/// projectiles through enemyFire. Health comes from the static EnemyBoss01ColliderHandle.shipHP and
/// is shown on a spawned indicator; at zero the boss falls and spins. Many tuning values are
/// static, so all instances share them, and Start rescales some of them from the enemy manager's
/// aggression multiplier.
/// </summary>
[global::System.Serializable]
public class EnemyBoss01MotionManager : global::UnityEngine.MonoBehaviour {
	
	/// <summary>
	/// Set to the boss's z on the first started frame if it is still 0.
	/// </summary>
	public float zmark;
	
	/// <summary>
	/// Once the camera's |z| minus the boss's |z| drops below 1.5, the boss is logged as survived
	/// and destroyed.
	/// </summary>
	private float zrspacing = 1.5F;
	
	/// <summary>
	/// Firing happens only while the player's |z| minus the boss's |z| is above -0.2.
	/// </summary>
	private float zrshipspacing = -0.2F;
	
	/// <summary>
	/// Lock-on counting runs only while that same z difference is above this value.
	/// </summary>
	private float zrtrackspacing = 3;
	
	/// <summary>
	/// Floor that Update clamps the static zrassaultspacing to on each frame.
	/// </summary>
	private float zrassaultspacingmin = 40;
	
	/// <summary>
	/// During the charge the boss slows when the distance drops below 14, and turns back once it is
	/// below 13.98.
	/// </summary>
	private float zchargespacing = 14;
	
	/// <summary>
	/// Seconds the charge is held after energyCharge before the boss switches to motion sequence 2;
	/// zchargeholdcount accumulates frame time toward it.
	/// </summary>
	private float zchargehold = 0.9F;
	
	private float zchargeholdcount;
	
	/// <summary>
	/// Latches to 1 when the assault begins, so the assault branch keeps running even if the
	/// distance later grows past zrassaultspacing.
	/// </summary>
	private int zassaulting;
	
	/// <summary>
	/// While positive, it counts down each assault frame and tarspeed is held at 0. After that,
	/// tarspeed falls by 7.2 × deltaTime each frame. In both cases the motion switch then
	/// overwrites tarspeed.
	/// </summary>
	private float zrassaultduration = 9999F;
	
	public global::UnityEngine.AudioClip ramPlayer;
	
	public global::UnityEngine.Transform ramCharge;
	
	[global::System.NonSerialized()]
	public static float zdistancefromplayer;
	
	/// <summary>
	/// Z step per 1/60 s, scaled by 60 × deltaTime when applied. For example, -1.6 moves -96 units
	/// per second at any frame rate.
	/// </summary>
	private float tarspeed = 0.375F;
	
	/// <summary>
	/// Chosen from zspacing or zspacingturbo. With 85, the parts appear once the distance is 425 or
	/// less (5 × 85) and motion starts once it is 85 or less.
	/// </summary>
	private float tarspace = 1.835F;
	
	/// <summary>
	/// Sweep steps are scaled by 7 for x and 6 for y, giving 0.119 and 0.09 per 1/60 s.
	/// </summary>
	private float tarincx = 0.017F;
	
	private float tarincy = 0.015F;
	
	/// <summary>
	/// Box half-sizes: the sweep box spans ±9 in x and +6/−8 in y, and the charge box spans ±6 in x
	/// and ±4 in y, around the camera position taken when the assault starts.
	/// </summary>
	private float tarincxrange = 9;
	
	private float tarincyrange = 7;
	
	private float tarincxrangech = 6;
	
	private float tarincyrangech = 4;
	
	private float incxstart;
	
	private float incystart;
	
	/// <summary>
	/// 1 means the sweep moves toward the upper bound and 0 toward the lower; each flips when the
	/// position reaches that edge.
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
	/// While lockon is 1 and z is above zrtrackspacing, lockoncount goes up each frame and wraps to
	/// 0 on reaching lockonrate, and ShootingForce becomes 50.
	/// </summary>
	public int lockon;
	
	/// <summary>
	/// Ensures the assault setup, including the box capture, runs only once.
	/// </summary>
	private int logcharge;
	
	private float timeexistence;
	
	public int lockonrate = 5;
	
	private int lockoncount;
	
	/// <summary>
	/// Becomes 1 when the boss is inside the charge box after motionTime1 has elapsed; it is
	/// cleared after the charge hold ends.
	/// </summary>
	private int chproceed;
	
	/// <summary>
	/// 0 until the distance reaches tarspace. Motion, firing and HP capture all depend on it being
	/// 1.
	/// </summary>
	private int started;
	
	public global::UnityEngine.GameObject trackPlayer;
	
	public global::UnityEngine.Rigidbody projectile;
	
	public global::UnityEngine.Rigidbody projectile2;
	
	public global::UnityEngine.Rigidbody projectile3;
	
	public global::UnityEngine.Rigidbody rapidProjectile1;
	
	public global::UnityEngine.Rigidbody rapidProjectile2;
	
	public global::UnityEngine.Rigidbody rapidProjectile3;
	
	public global::UnityEngine.Rigidbody canonProjectile;
	
	/// <summary>
	/// Accumulates frame time and is reset at each step of the firing sequence.
	/// </summary>
	private float ShootingTmr = 1.7F;
	
	private float ShootingForce = 10F;
	
	public float ShotSeparation = 0.885F;
	
	public global::UnityEngine.AudioClip myClip;
	
	public global::UnityEngine.AudioClip myClipRapid;
	
	public global::UnityEngine.AudioClip myClipLarge;
	
	public global::UnityEngine.AudioClip flyIn;
	
	public global::UnityEngine.Vector3 shotPosition;
	
	/// <summary>
	/// These hold the previous frame's increment × 60; the early _z, _x and _y in Update are
	/// recomputed before use.
	/// </summary>
	private float ztimedisplace;
		
	private float ytimedisplace;
	
	private float xtimedisplace;
	
	/// <summary>
	/// Firing state: 0 waits firingDelay0; 1 fires firingCount1 single shots, firingDelay1 apart; 2
	/// waits firingDelay2; 3 fires firingCount3 paired rapid shots; 4 fires one cannon shot and
	/// returns to 0.
	/// </summary>
	private int firingSequence;
	
	/// <summary>
	/// Also selects the projectile variant in enemyFire, so it stays between 0 and 2.
	/// </summary>
	private int firingCount;
	
	private float firingDelay0min = 0.6F;
	
	private float firingDelay1 = 0.5F;
	
	private int firingCount1 = 2;
	
	private float firingDelay2 = 1.2F;
	
	private float firingDelay3 = 0.4F;
	
	private int firingCount3 = 3;
	
	private float shotFreqVar = 0.2F;
	
	[global::System.NonSerialized()]
	public static float firingDelay0 = 1.1F;
	
	/// <summary>
	/// 1 is the box sweep and charge wind-up; 2 is the charge forward and recede.
	/// </summary>
	private int motionSequence = 1;
	
	/// <summary>
	/// Firing gate: 0 while charging, and set back to 1 when the charge turns around so the cannon
	/// shot can go.
	/// </summary>
	private int motionFire = 1;
	
	private float motionTimer;
	
	private float motionTime1min = 4;
	
	private float motionTime1var = 3;
	
	[global::System.NonSerialized()]
	public static float motionTime1 = 6F;
	
	/// <summary>
	/// 1 while charging toward the player, 0 while receding.
	/// </summary>
	private int motionDir2 = 1;
	
	private int spawned;
	
	public global::UnityEngine.AudioSource engineSound;
	
	public global::UnityEngine.AudioSource shotSound;
	
	private EnemyBoss01ColliderHandle shipHull;
	
	/// <summary>
	/// Last seen value of the static HP. Starting at 1 means the first different value triggers an
	/// update.
	/// </summary>
	private int shipHullHP = 1;
	
	/// <summary>
	/// -1 until the first HP change after start, which captures the full HP used for the indicator
	/// ratio.
	/// </summary>
	private int shipOrigHP = -1;
	
	private GameElementFade shipIndication;
	
	public EnemyManager enemyManager;
	
	public global::UnityEngine.GameObject trackMaster;
	
	public global::UnityEngine.GameObject indicatorSpawn;
	
	private global::UnityEngine.GameObject curIndicatorSpawn;
	
	private EnemyIndicatorFollow indicon;
	
	[global::System.NonSerialized()]
	public static float zspacing = 85F;
	
	[global::System.NonSerialized()]
	public static float zspacingturbo = 45F;
	
	[global::System.NonSerialized()]
	public static float zrassaultspacing = 52F;
	
	[global::System.NonSerialized()]
	public static float zspeed = -1.035F;
	
	[global::System.NonSerialized()]
	public static float zspeedturbo = 1.335F;
	
	[global::System.NonSerialized()]
	public static int CollisionDamage = 40;
	
	/// <summary>
	/// Spawns one projectile at the boss's position and plays its sound. Type 1 fires from 4 units
	/// higher, choosing a variant by firingCount. Type 2 fires offset by xoffset in x and 2 toward
	/// −z. Type 3 fires the cannon 2 toward −z. Callers pass types 1 to 3 and keep firingCount
	/// between 0 and 2, so p is set before its collider is used.
	/// </summary>
	public virtual void enemyFire(int shottype, float xoffset) {
		global::UnityEngine.Rigidbody p = null;
		shotPosition.x = this.transform.position.x;
		shotPosition.y = this.transform.position.y;
		shotPosition.z = this.transform.position.z;
		switch (shottype) {
			case 1: {
				this.shotSound.clip = this.myClip;
				this.shotSound.Play();
				this.shotPosition.y = (this.transform.position.y + 4);
				if (this.firingCount==0) {
					p = ((global::UnityEngine.Rigidbody)(global::UnityEngine.Object.Instantiate(this.projectile, this.shotPosition, this.transform.rotation)));
				}
				if (this.firingCount==1) {
					p = ((global::UnityEngine.Rigidbody)(global::UnityEngine.Object.Instantiate(this.projectile2, this.shotPosition, this.transform.rotation)));
				}
				if (this.firingCount==2) {
					p = ((global::UnityEngine.Rigidbody)(global::UnityEngine.Object.Instantiate(this.projectile3, this.shotPosition, this.transform.rotation)));
				}
				break;
			}
			case 2: {
				this.shotSound.clip = this.myClipRapid;
				this.shotSound.Play();
				this.shotPosition.x = (this.transform.position.x + xoffset);
				this.shotPosition.z = (this.transform.position.z - 2);
				if (this.firingCount==0) {
					p = ((global::UnityEngine.Rigidbody)(global::UnityEngine.Object.Instantiate(this.rapidProjectile1, this.shotPosition, this.transform.rotation)));
				}
				if (this.firingCount==1) {
					p = ((global::UnityEngine.Rigidbody)(global::UnityEngine.Object.Instantiate(this.rapidProjectile2, this.shotPosition, this.transform.rotation)));
				}
				if (this.firingCount==2) {
					p = ((global::UnityEngine.Rigidbody)(global::UnityEngine.Object.Instantiate(this.rapidProjectile3, this.shotPosition, this.transform.rotation)));
				}
				break;
			}
			case 3: {
				this.shotSound.clip = this.myClipLarge;
				this.shotSound.Play();
				this.shotPosition.z = (this.transform.position.z - 2);
				p = ((global::UnityEngine.Rigidbody)(global::UnityEngine.Object.Instantiate(this.canonProjectile, this.shotPosition, this.transform.rotation)));
				break;
			}
		}
		// Keeps the projectile from hitting the boss that fired it, and destroys it after 3 s.
		global::UnityEngine.Physics.IgnoreCollision(p.collider, this.collider);
		global::UnityEngine.Object.Destroy(p.gameObject, 3);
	}
	
	/// <summary>
	/// Assumes at least two AudioSources, the first used for the engine and the second for shots.
	/// Example: with an aggression multiplier of 1, aggr is 0.2, firingDelay1 becomes 0.7 and
	/// motionTime1 becomes 9.
	/// </summary>
	public virtual void Start() {
		global::UnityEngine.Component[] tmpcom;
		tmpcom = this.GetComponents(typeof(global::UnityEngine.AudioSource));
		this.engineSound = ((global::UnityEngine.AudioSource)(tmpcom[0]));
		this.shotSound = ((global::UnityEngine.AudioSource)(tmpcom[1]));
		global::UnityEngine.Transform child;
		child = null;
		child = this.transform.Find("scorpion-body");
		child.renderer.enabled = false;
		child = this.transform.Find("scorpion-cannon");
		child.renderer.enabled = false;
		child = this.transform.Find("scorpion-hitzone");
		child.renderer.enabled = false;
		// The EnemyManager is found on the object named OVRCameraController, so that object must
		// exist before Start runs.
		this.shipHull = ((EnemyBoss01ColliderHandle)(this.GetComponent("EnemyBoss01ColliderHandle")));
		this.trackMaster = global::UnityEngine.GameObject.Find("OVRCameraController");
		this.enemyManager = ((EnemyManager)(this.trackMaster.GetComponent("EnemyManager")));
		float aggr = (this.shotFreqVar * this.enemyManager.getAggrMult());
		this.firingDelay1+= aggr;
		this.firingDelay2 += aggr;
		this.firingDelay3 += aggr;
		// The static motionTime1 is set anew from its 6 s base by every boss that runs Start.
		motionTime1 = 6F + (this.motionTime1var * this.enemyManager.getAggrMult());
		global::UnityEngine.Debug.Log((((("AGGR:" + this.name) + " charge freq adj :") + motionTime1) + " shot adj:") + aggr);
	}
	
	/// <summary>
	/// Spawns the ramCharge effect 10 units toward −z and 1 unit up from the boss.
	/// </summary>
	public virtual void energyCharge() {
		global::UnityEngine.Vector3 chargePosition = this.transform.position;
		chargePosition.z = (chargePosition.z - 10);
		chargePosition.y = (chargePosition.y + 1);
		global::UnityEngine.GameObject go = ((global::UnityEngine.GameObject)(global::UnityEngine.Object.Instantiate(this.ramCharge, chargePosition, this.transform.rotation) as global::UnityEngine.GameObject));
	}
	
	/// <summary>
	/// Per-frame order: clamp the shared statics; handle game over or HP changes; if dead, fall and
	/// return; measure distances; spawn or start; then move and fire.
	/// </summary>
	public virtual void Update() {
		global::UnityEngine.Vector3 pos;
		pos = new global::UnityEngine.Vector3();
		float xinc = 0;
		float yinc = 0;
		float zinc = 0;
		float xcur = 0;
		float ycur = 0;
		float zcur = 0;
		float z = 0;
		// The replacement value 3 is itself below the 4 threshold, so motionTime1 stays 3 until
		// some Start reassigns it.
		if ((!(motionTime1> this.motionTime1min))) {
			motionTime1 = 3;
		}
		if ((!(zrassaultspacing> this.zrassaultspacingmin))) {
			zrassaultspacing = this.zrassaultspacingmin;
		}
		if ((!(firingDelay0> this.firingDelay0min))) {
			EnemyBoss01MotionManager.firingDelay0 = this.firingDelay0min;
		}
		// Destruction is deferred to the end of the frame; resetting started makes the motion
		// block below skip its work in the meantime.
		if (global::GameManage.gameover == 1) {
			this.started = 0;
			global::UnityEngine.Object.Destroy(this.gameObject);
		}
		else {
			if ((!((this.shipHullHP)==(EnemyBoss01ColliderHandle.shipHP)))) {
				// The original HP is captured only once, on the first HP change after started is
				// set, as the HP seen before that change. Before that, the indicator is not updated.
				if ((((this.shipOrigHP)==(-1)) && ((this.started)==(1)))) {
					this.shipOrigHP = this.shipHullHP;
					global::UnityEngine.Debug.Log((((this.name + " Motion manager picked up HP ") + this.shipOrigHP)));
				}
				this.shipHullHP = EnemyBoss01ColliderHandle.shipHP;
				if ((!((this.curIndicatorSpawn)==(null)))) {
					if ((!((this.shipOrigHP)==(-1)))) {
						// Ratio of HP lost. For example, an original HP of 100 with 25 left gives
						// 0.75.
						this.indicon.updateRed((((this.shipOrigHP - this.shipHullHP)*1F) / (((this.shipOrigHP)*1F))));
					}
				}
			}
			// When dead the boss drops 2.5 units per second, moves 5 units per second in +z, and
			// spins.
			if ((((this.shipHullHP)==(0)))) {
				if ((!((this.curIndicatorSpawn)==(null)))) {
					global::UnityEngine.Object.Destroy(this.curIndicatorSpawn);
				}
				float droptd = 2.5F*global::UnityEngine.Time.deltaTime;
				float dropz = 5*global::UnityEngine.Time.deltaTime;
				float xrot = 0;
				float yrot = 0;
				float zrot = 0;
				// The seed comes from the rounded |x + y|, so the spin sign depends on position.
				// The integer Range(-5, 5) yields -5 to 4, and only 1 to 4 give positive spin.
				global::UnityEngine.Random.seed = ((int)(global::UnityEngine.Mathf.Abs(global::UnityEngine.Mathf.Round((this.transform.position.x + this.transform.position.y)))));
				int p;
				p = ((int)(global::UnityEngine.Random.Range(-5, 5)));
				if ((p>0)) {
					xrot = global::UnityEngine.Random.Range(3F, 6F)*global::UnityEngine.Time.deltaTime;
					yrot = global::UnityEngine.Random.Range(3F, 6F)*global::UnityEngine.Time.deltaTime;
					zrot = global::UnityEngine.Random.Range(3F, 6F)*global::UnityEngine.Time.deltaTime;
				}
				else {
					xrot = global::UnityEngine.Random.Range(-6F, -3F)*global::UnityEngine.Time.deltaTime;
					yrot = global::UnityEngine.Random.Range(-6F, -3F)*global::UnityEngine.Time.deltaTime;
					zrot = global::UnityEngine.Random.Range(-6F, -3F)*global::UnityEngine.Time.deltaTime;
				}
				pos = this.transform.position;
				pos.y = (this.transform.position.y - droptd);
				this.transform.position = pos;
				pos = this.transform.position;
				pos.z = (this.transform.position.z + dropz);
				this.transform.position = pos;
				this.transform.Rotate(xrot, yrot, zrot);
				return;
			}
			// zcur is measured from the camera's z and z from the tracked player's;
			// zdistancefromplayer is the absolute value of the latter.
			EnemyBoss01MotionManager.zdistancefromplayer = global::System.Math.Abs(global::UnityEngine.Mathf.Abs(this.trackPlayer.transform.position.z) - global::UnityEngine.Mathf.Abs(this.transform.position.z));
			zcur = global::UnityEngine.Mathf.Abs(global::Scene01MotionController.plcamz) - global::UnityEngine.Mathf.Abs(this.transform.position.z);
			z = global::UnityEngine.Mathf.Abs(this.trackPlayer.transform.position.z) - global::UnityEngine.Mathf.Abs(this.transform.position.z);
		}
		if (((global::GameManage.levelstate==1) && (!((global::GameManage.gameover==1))))) {
			if ((global::Scene01MotionController.plturbo==1)) {
				this.tarspace = EnemyBoss01MotionManager.zspacingturbo;
			}
			else {
				this.tarspace = EnemyBoss01MotionManager.zspacing;
			}
			// The parts appear once the distance is within 5 × tarspace; the indicator is spawned
			// only if a prefab is assigned.
			if ((((!(EnemyBoss01MotionManager.zdistancefromplayer > (this.tarspace*5)))) && ((this.spawned==0)))) {
				global::UnityEngine.Debug.Log((("Enemy boss v0.6 (" + this.gameObject.name) + ") script v0.10: ") + "Spawned");
				global::UnityEngine.Transform foundpart = null;
				foundpart = this.transform.Find("scorpion-cannon");
				foundpart.renderer.enabled = true;
				foundpart = this.transform.Find("scorpion-body");
				foundpart.renderer.enabled = true;
				this.spawned = 1;
				if ((!((this.indicatorSpawn)==(null)))) {
					this.curIndicatorSpawn = ((global::UnityEngine.GameObject)(global::UnityEngine.Object.Instantiate(this.indicatorSpawn, this.transform.position, this.transform.rotation)));
					this.indicon = ((EnemyIndicatorFollow)(this.curIndicatorSpawn.GetComponent("EnemyIndicatorFollow")));
					this.indicon.enemyAssigned = this.transform.gameObject;
				}
			}
			// Starting resets the shared HP to shipStartHP and sets the speed by turbo state. A
			// plturbo value other than -1, 0 or 1 leaves tarspeed unchanged.
			if (((!(EnemyBoss01MotionManager.zdistancefromplayer > this.tarspace)) && ((this.started==0)))) {
				EnemyBoss01ColliderHandle.shipHP = EnemyBoss01ColliderHandle.shipStartHP;
				this.engineSound.clip = this.flyIn;
				this.engineSound.Play();
				global::UnityEngine.Transform foundpart = null;
				foundpart = this.transform.Find("scorpion-hitzone");
				foundpart.renderer.enabled = true;
				switch (global::Scene01MotionController.plturbo) {
					case 1: {
						this.tarspeed = EnemyBoss01MotionManager.zspeedturbo;
						break;
					}
					case 0: {
						this.tarspeed = EnemyBoss01MotionManager.zspeed;
						break;
					}
					case -1: {
						this.tarspeed = EnemyBoss01MotionManager.zspeed;
						break;
					}
				}
				this.started = 1;
				global::UnityEngine.Component[] gfade;
				gfade = null;
				// Sets fadeIn to 0.01 on every GameElementFade in the boss and its children.
				gfade = this.GetComponentsInChildren(typeof(GameElementFade));
				for (int idx = 0; idx < gfade.Length; ++idx) {
					GameElementFade i = ((GameElementFade)(gfade[idx]));
					i.fadeIn = 0.01f;
				}	
			}
		}
		xcur = this.transform.position.x;
		ycur = this.transform.position.y;
		xinc = 0;
		yinc = 0;
		zinc = 0;
		float td = global::UnityEngine.Time.deltaTime;
		float _z = td*ztimedisplace;
		float _x = td*xtimedisplace;
		float _y = td*ytimedisplace;
		if ((!((this.started)!=(1)))) {
			// Publishes the shared HP for the game manager each started frame.
			global::GameManage.minibosshp = EnemyBoss01ColliderHandle.shipHP;
			this.timeexistence+= td;
			if ((this.zmark==0)) {
				this.zmark = this.transform.position.z;
			}
			if ((this.lockon==1)) {
				if ((!(z <= zrtrackspacing))) {
					this.lockoncount++;
					this.ShootingForce = 50;
					if ((this.lockonrate==this.lockoncount)) {
						this.lockoncount = 0;
					}
				}
			}
			// The assault starts once the distance falls under zrassaultspacing and stays on
			// through zassaulting.
			if (((EnemyBoss01MotionManager.zrassaultspacing > EnemyBoss01MotionManager.zdistancefromplayer) || ((this.zassaulting==1)))) {
				if ((this.logcharge==0)) {
					this.zassaulting = 1;
					if (global::GameManage.deeplog==1) {
						global::UnityEngine.Debug.Log("Enemy ship (" + this.gameObject.name + "): Begin stopped assault! (" + EnemyBoss01MotionManager.zrassaultspacing + ">" + EnemyBoss01MotionManager.zdistancefromplayer + " go for " + this.zrassaultduration + "s) " + this.tarspeed + " after " + this.timeexistence);
					}
					this.logcharge = 1;
					// Example: with the camera at x = 0, y = 0, the sweep box spans x from -9 to 9
					// and y from -8 to 6, and the charge box spans x from -6 to 6 and y from -4 to
					// 4.
					this.incxstart = global::Scene01MotionController.plcamx;
					this.incystart = global::Scene01MotionController.plcamy;
					this.xupper = (this.incxstart + tarincxrange);
					this.xlower = (this.incxstart - tarincxrange);
					this.yupper = (this.incystart + (tarincyrange - 1));
					this.ylower = (this.incystart - (tarincyrange + 1));
					this.xupperch = (this.incxstart + tarincxrangech);
					this.xlowerch = (this.incxstart - tarincxrangech);
					this.yupperch = (this.incystart + tarincyrangech);
					this.ylowerch = (this.incystart - tarincyrangech);
					global::UnityEngine.Debug.Log("Using a box: uX: " + this.xupper + " uY:" + this.yupper + " lX:" + this.xlower + " lY" + this.ylower);
					global::UnityEngine.Debug.Log("Charge box: uX: " + this.xupperch + " uY:" + this.yupperch + " lX:" + this.xlowerch + " lY" + this.ylowerch);
				}
				if ((!(this.zrassaultduration > 0))) {
					if (((this.tarspeed==0) && (global::GameManage.deeplog==1))) {
						global::UnityEngine.Debug.Log("Enemy ship (" + this.gameObject.name + "): End stopped assault! (" + this.zrassaultduration + ") " + this.tarspeed + " after " + this.timeexistence);
					}
					this.ztimedisplace = 7.2F;
					td = global::UnityEngine.Time.deltaTime;
					_z = td*ztimedisplace;
					this.tarspeed-= _z;
				}
				else {
					this.tarspeed = 0;
					this.zrassaultduration-= td;
				}
				this.motionTimer+= td;
				switch (this.motionSequence) {
					case 1: {
						this.tarspeed = 0;
						this.motionFire = 1;
						// The sweep bounces inside the box. On a frame where the position is at or
						// past an edge, the direction flips and that axis does not move.
						if ((this.chproceed==0)) {
							if ((this.xdir==1)) {
								if ((!(xcur >= this.xupper))) {
									xinc = (this.tarincx*7);
								}
								else {
									this.xdir = 0;
								}
							}
							else {
								if ((!(xcur <= this.xlower))) {
									xinc = -(tarincx*7);
								}
								else {
									this.xdir = 1;
								}
							}
							if ((this.ydir==1)) {
								if ((!(ycur >= this.yupper))) {
									yinc = (this.tarincy*6);
								}
								else {
									this.ydir = 0;
								}
							}
							else {
								if ((!(ycur <= this.ylower))) {
									yinc = -(tarincy*6);
								}
								else {
									this.ydir = 1;
								}
							}
						}
						// Once motionTimer reaches motionTime1, the charge waits until the boss is
						// strictly inside the charge box.
						if ((!(this.motionTimer < motionTime1))) {
							if (((((!(xcur >= this.xupperch)) && (!(xcur <= this.xlowerch))) && (!(ycur >= this.yupperch))) && (!(ycur <= this.ylowerch)))) {
								if ((this.chproceed==0)) {
									this.zchargeholdcount = 0;
								}
								this.chproceed = 1;
							}
							if ((this.chproceed==1)) {
								// On the first hold frame the charge effect spawns and the ram
								// sound plays. After zchargehold seconds the sound plays again and
								// sequence 2 begins.
								if ((this.zchargeholdcount==0)) {
									this.energyCharge();
									this.engineSound.clip = this.ramPlayer;
									this.engineSound.Play();
									this.zchargeholdcount+= td;
								}
								else {
									this.zchargeholdcount+= td;
									if ((!(this.zchargeholdcount < this.zchargehold))) {
										this.engineSound.clip = this.ramPlayer;
										this.engineSound.Play();
										this.motionSequence = 2;
										this.motionTimer = 0;
										if (global::GameManage.deeplog==1) {
											global::UnityEngine.Debug.Log("Boss going to motion sequence 2");
										}
										this.zchargeholdcount = 0;
										this.chproceed = 0;
									}
								}
							}
						}
						break;
					}
					// The boss approaches at -1.6 until the distance is under 14, then creeps at
					// -0.005. Under 13.98 it reverses and queues the cannon shot. Receding at 0.8
					// ends once the distance passes zrassaultspacing - 1.4 (50.6 for 52).
					case 2: {
						this.motionFire = 0;
						if ((this.motionDir2==1)) {
							if ((!(EnemyBoss01MotionManager.zdistancefromplayer >= this.zchargespacing))) {
								this.tarspeed = -0.005F;
								if ((!(EnemyBoss01MotionManager.zdistancefromplayer >= (this.zchargespacing - 0.02F)))) {
									this.motionDir2 = 0;
									this.firingSequence = 4;
									this.motionFire = 1;
									if (global::GameManage.deeplog==1) {
										global::UnityEngine.Debug.Log("Boss rush & fire done, recede!");
									}
								}
							}
							else {
								this.tarspeed = -1.6F;
							}
						}
						else {
							this.tarspeed = 0.8F;
							if ((!(EnemyBoss01MotionManager.zdistancefromplayer <= (EnemyBoss01MotionManager.zrassaultspacing - 1.4F)))) {
								this.tarspeed = 0;
								this.motionSequence = 1;
								this.motionTimer = 0;
								this.motionDir2 = 1;
								if (global::GameManage.deeplog==1) {
									global::UnityEngine.Debug.Log("Boss Receding complete. Going to sequence 1. ");
								}
							}
						}
						break;
					}
				}
			}
			zinc = this.tarspeed;
			this.ShootingTmr+= td;
			// Shots need the boss ahead of zrshipspacing, game-wide enemy fire enabled, and
			// motionFire set to 1.
			if ((!(z <= this.zrshipspacing))) {
				if (((global::GameManage.enemiesfire==1) && ((this.motionFire==1)))) {
					switch (firingSequence) {
						case 0: {
							if ((!(ShootingTmr < firingDelay0))) {
								this.firingSequence = 1;
								this.ShootingTmr = 0;
							}
							break;
						}
						case 1: {
							if ((this.firingCount < this.firingCount1)) {
								if ((!(ShootingTmr < firingDelay1))) {
									this.enemyFire(1, 0F);
									this.firingCount++;
									this.ShootingTmr = 0;
								}
							}
							else {
								this.firingSequence = 2;
								this.ShootingTmr = 0;
								this.firingCount = 0;
							}
							break;
						}
						case 2: {
							if ((!(ShootingTmr < firingDelay2))) {
								this.firingSequence = 3;
								this.ShootingTmr = 0;
							}
							break;
						}
						case 3: {
							if ((this.firingCount < this.firingCount3)) {
								if ((!(ShootingTmr < firingDelay3))) {
									// Each rapid step fires a pair offset ±1.5 in x, and both
									// shots use the same variant.
									this.enemyFire(2, 1.5F);
									this.enemyFire(2, -1.5F);
									this.firingCount++;
									this.ShootingTmr = 0;
								}
							}
							else {
								this.firingSequence = 0;
								this.ShootingTmr = 0;
								this.firingCount = 0;
							}
							break;
						}
						// Queued by the charge turnaround, this step fires one cannon shot and
						// restarts the sequence.
						case 4: {
							this.enemyFire(3, 0F);
							this.firingSequence = 0;
							this.ShootingTmr = 0;
							this.firingCount = 0;
							break;
						}
					}
				}
			}
			// Runs only when the camera has passed to within 1.5 of the boss in |z|; the game
			// manager is told with -1.
			if ((!(zcur >= this.zrspacing))) {
				global::UnityEngine.Debug.Log("Enemy boss survived (" + this.gameObject.name + "): Leave after " + this.timeexistence + "s, ***SHOULD NEVER HAPPEN***");
				global::GameManage.minibosskilled = -1;
				global::UnityEngine.Object.Destroy(this.gameObject);
			}
			// Converts per-1/60 s increments into this frame's displacement. For example, an xinc
			// of 0.119 gives 7.14 units per second at any frame rate.
			ztimedisplace = (zinc*60);
			xtimedisplace = (xinc*60);
			ytimedisplace = (yinc*60);
			td = global::UnityEngine.Time.deltaTime;
			_z = (td*ztimedisplace);
			_x = (td*xtimedisplace);
			_y = (td*ytimedisplace);
			pos = this.transform.position;
			pos.z = (this.transform.position.z + _z);
			this.transform.position = pos;
			pos = this.transform.position;
			pos.x = (this.transform.position.x + _x);
			this.transform.position = pos;
			pos = this.transform.position;
			pos.y = (this.transform.position.y + _y);
			this.transform.position = pos;
		}
	}
	
	public virtual void Main() {
	}
}
