/*
 * Drives a miniboss enemy ship that stays hidden until the player comes within range along z, then
 * trails the player, hovers in a box around the player's camera while it shoots, and finally flies
 * off. Each frame, Update reads distances to the player, spawns the indicator and starts the ship
 * at set thresholds, and runs a repeating cycle: a sweep phase with small shots, then a tracking
 * phase with big shots. Hit points live in the static Enemy03ColliderHandle.shipHP, which this
 * script resets on start and watches for damage and death. Start must run before Update, because
 * it fetches the audio sources and the EnemyManager that Update relies on.
 */
using UnityEngine;

[System.Serializable]
public class EnemyShip03MotionManager : MonoBehaviour {
	
	/// <summary>
	/// The ship is removed once its z lies within this distance of the camera's z.
	/// </summary>
	private float zrspacing = 0.5f;
	private float zrshipspacing = -0.2f;
	public float zmark;
	private float zrtrackspacing = 3;
	/// <summary>
	/// The stopped assault begins once the z distance to the player drops below this value.
	/// </summary>
	private float zrassaultspacing = 25;
	private int zassaulting;
	private int spawned = 0;
	public float zrassaultduration = 30;
	/// <summary>
	/// A cycle is a sweep phase lasting zperiodduration, followed by a tracking phase lasting
	/// zperiodtrackduration, so with these values it lasts 8 seconds.
	/// </summary>
	private float zperiodduration = 4;
	private float zperiodtrackduration = 4;
	private float zperiodcounter;
	/// <summary>
	/// These static fields are shared by every instance of the script, so the value from the last
	/// instance to write it is the one read.
	/// </summary>
	static public float zdistancefromplayer;
	
	static public float zspacing = 80;
	static public float zspacingturbo = 80;
	static public float zspeed = -0.2f;
	static public float zspeedturbo = 1.335f;
	private float tarspeed = 0.375f;
	private float tarspace = 1.835f;
	public float tarincx = 0.008f;
	public float tarincy = 0.008f;
	/// <summary>
	/// The tracking dead zone is tarincx times this factor, for example 0.008 × 2 = 0.016, which
	/// keeps the ship from jittering around the player's x and y.
	/// </summary>
	private float tarinccapfact = 2;
	static public int CollisionDamage = 40;
	
	private float tarinccapx;
	private float tarinccapy;
	private float tarincxrange = 7.5f;
	private float tarincyrange = 6.5f; 
	private float incxstart;
	private float incystart;
	private int xdir = 1;
	private int ydir = 1;
	private float xupper;
	private float yupper;
	private float xlower;
	private float ylower;
	public int lockon;
	private int logcharge;
	
	private float timeexistence;
	
	public int lockonrate = 5;
	private int lockoncount;
	
	private int started = 0;
	
	static public float ShootingEvery = 1;
	private float ShootingEveryVariance = 1.2f;
	private float ShootingTmr;
	private float ShootingForce = 10.0f;
	
	public float ShotSeparation = 0.885f;
	public AudioClip myClip;
	public AudioClip myBigClip;
	public Vector3 shotPosition;
	public GameObject trackPlayer;
	
	private float ztimedisplace;
	private float ytimedisplace;
	private float xtimedisplace;
	public Rigidbody projectile;
	public Rigidbody projectile2;
	public Rigidbody bigProjectile;
	public Rigidbody bigProjectile2;
	public AudioClip flyIn;
	public AudioClip flyOut;
	
	public AudioSource engineSound;
	public AudioSource shotSound;
	
	Enemy03ColliderHandle shipHull;
	int shipHullHP = 1;
	int shipOrigHP = -1;
	
	public EnemyManager enemyManager;
	public GameObject trackMaster;
	
	public GameObject indicatorSpawn;
	GameObject curIndicatorSpawn;
	EnemyIndicatorFollow indicon;
	   
	/// <summary>
	/// Fires one small shot beside the ship, 0.5 above it and ShotSeparation lower in z. A negative
	/// or zero offset picks projectile2 and a positive offset picks projectile.
	/// </summary>
	public virtual void enemyFire (float xoffset) {
		
		Rigidbody myShot = null;
		shotPosition.x = transform.position.x + xoffset;
		shotPosition.y = transform.position.y + 0.5f;
		shotPosition.z = transform.position.z - ShotSeparation;
		if (xoffset <= 0) {
			myShot = Instantiate (projectile2, shotPosition, transform.rotation) as Rigidbody;
		}else{
			myShot = Instantiate (projectile, shotPosition, transform.rotation) as Rigidbody;
		}

		// Keeps the shot from colliding with the ship that fired it. The shot is destroyed after 3
		// seconds.
		Physics.IgnoreCollision(myShot.collider, collider);
		Destroy (myShot.gameObject, 3);
	}
	
	public virtual void enemyFireBig (float xoffset) {
		
		Rigidbody myShot = null;
		shotPosition.x = transform.position.x + xoffset;
		shotPosition.y = transform.position.y;
		// Big shots start level with the ship and slightly ahead in z, for example 0.885 / 4 ≈
		// 0.22.
		shotPosition.z = transform.position.z + ShotSeparation/4;
		if (xoffset <= 0) {
			myShot = Instantiate (bigProjectile2, shotPosition, transform.rotation) as Rigidbody;
		}else{
			myShot = Instantiate (bigProjectile, shotPosition, transform.rotation) as Rigidbody;
		}

		Physics.IgnoreCollision(myShot.collider, collider);
		Destroy (myShot.gameObject, 3);
	}
	
	
   
    public virtual void Start () 
	{
		// The ship stays invisible until Update reaches the spawn distance.
		renderer.enabled = false;

		// The first AudioSource is used for the engine and the second for shots, so the object
		// needs at least two of them.
		Component[] sources = GetComponents(typeof(AudioSource));
		engineSound = (AudioSource) sources[0];
		shotSound = (AudioSource) sources[1];
		
	   tarinccapx = tarincx * tarinccapfact;
	   tarinccapy = tarincy * tarinccapfact;
		
		shipHull = (Enemy03ColliderHandle) GetComponent("Enemy03ColliderHandle");
		trackMaster = GameObject.Find("OVRCameraController");
		enemyManager = (EnemyManager) trackMaster.GetComponent("EnemyManager");
		
		// ShootingEvery is static, so this applies to every instance of this script; each start
		// sets it anew from the 1 s base.
		ShootingEvery = 1 + ShootingEveryVariance * enemyManager.getAggrMult();
		Debug.Log("AGGR:"+ this.name + " shot freq adj :" + ShootingEvery );
	}
	
	public virtual void radarRemove () {
		int pos = 0;
		// Removing inside a forward loop shifts the next entry into the current index, so pos
		// steps back to check it.
		for (pos = 0; pos < GameManage.enemyRadar.length; pos++) {
		    // Each entry that equals this object's name is removed, duplicates included.
		    if (object.Equals(GameManage.enemyRadar[pos], gameObject.name) ) {
				GameManage.enemyRadar.RemoveAt(pos--);
			}
		}
	}
   
   
   public virtual void Update ()
   {   
		float z = 0;
		float dz = 0;
	
		if (GameManage.gameover == 1) {
			// Clearing started makes the movement block below skip itself for the rest of this
			// frame.
			started = 0;
			Destroy(gameObject);
		}else{
			if (shipHullHP != Enemy03ColliderHandle.shipHP) {
				// The first HP change seen after starting is the reset to shipStartHP, and it
				// becomes the reference for the damage fraction.
				if ((shipOrigHP == -1) && (started == 1) ) {
					shipOrigHP = Enemy03ColliderHandle.shipHP;
					Debug.Log(name + " Motion manager picked up HP " + shipOrigHP);
				}
				
				shipHullHP = Enemy03ColliderHandle.shipHP;
				// The indicator gets the fraction of HP lost. For example, with 200 original and
				// 150 left, the value is (200 - 150) / 200 = 0.25.
				if ( (curIndicatorSpawn != null) && (shipOrigHP != -1) ) indicon.updateRed( (shipOrigHP-shipHullHP)*1.0f/(shipOrigHP*1.0f) );
			}
	   
			if (shipHullHP == 0) {
				
				if (curIndicatorSpawn != null) Destroy(curIndicatorSpawn);
				
				// The dead ship falls 2.5 units per second in y and drifts 5 units per second in
				// z, and the return skips all other behaviour.
				float speedy = 2.5f * Time.deltaTime;
				float rpitch = 5 * Time.deltaTime;
				float rpgen = 0;
				float rygen = 0;
				float rrgen = 0;
				// The seed comes from the rounded position. Random.Range(-5, 5) on ints yields -5
				// to 4, so values 1 to 4 spin the ship positively and the rest spin it negatively.
				Random.seed = (int) Mathf.Abs(Mathf.Round(transform.position.x + transform.position.y));
				int pn = 0;
				pn = (int) Random.Range(-5, 5);
				
				if (pn > 0) {
					rpgen = Random.Range(5f, 10f) * Time.deltaTime;
					rygen = Random.Range(5f, 10f) * Time.deltaTime;
					rrgen = Random.Range(5f, 10f) * Time.deltaTime;
				}else{
					rpgen = Random.Range(-10f, -5f) * Time.deltaTime;
					rygen = Random.Range(-10f, -5f) * Time.deltaTime;
					rrgen = Random.Range(-10f, -5f) * Time.deltaTime;
				}
				Vector3 fallpos = transform.position;
				fallpos.y = fallpos.y - speedy;
				fallpos.z = fallpos.z + rpitch;
				transform.position = fallpos;
				transform.Rotate(rpgen, rygen, rrgen);
				return;
				
			}else{
		
				zdistancefromplayer = Mathf.Abs(  Mathf.Abs(trackPlayer.transform.position.z)-Mathf.Abs(transform.position.z));
			
				// z measures distance to the camera and is used for leaving. dz measures distance
				// to trackPlayer and is used to gate shooting and lock-on.
				z = Mathf.Abs(Scene01MotionController.plcamz) - Mathf.Abs(transform.position.z);
				dz = Mathf.Abs(trackPlayer.transform.position.z) - Mathf.Abs(transform.position.z);
			}
		}
		
		
			
			
		
		if ( ( GameManage.levelstate == 1) && (GameManage.gameover != 1) )
	    {
			if (Scene01MotionController.plturbo == 1) tarspace = zspacingturbo; else tarspace = zspacing;
		  
		  // Spawning happens at 2.6 times the spacing, for example 208 when tarspace is 80, well
		  // before the ship starts at 80.
		  if ( ( (zdistancefromplayer <= tarspace * 2.6f) ) && (spawned == 0 ) )
		  {
			if (GameManage.deeplog == 1) Debug.Log("Enemy miniboss v0.6 ("+ gameObject.name + ") script v0.10: Spawned");

			  if (indicatorSpawn != null) {
					curIndicatorSpawn = Instantiate(indicatorSpawn, transform.position, transform.rotation) as GameObject;
					indicon = (EnemyIndicatorFollow) curIndicatorSpawn.GetComponent("EnemyIndicatorFollow");
					indicon.enemyAssigned = gameObject;
			  }
			  
			  renderer.enabled = true;
			  spawned = 1;
		  }
	   
		  if ( ( (zdistancefromplayer <= tarspace) ) && (started == 0 ) )
		  { 
			// Starting resets the shared hit points. This is also the change that lets the HP
			// watcher above capture shipOrigHP on the next frame.
			Enemy03ColliderHandle.shipHP = Enemy03ColliderHandle.shipStartHP;
			Debug.Log("Enemy miniboss 2 v0.7 ("+ gameObject.name + ") script v0.11: HP@"+Enemy03ColliderHandle.shipHP +"/"+Enemy03ColliderHandle.shipStartHP+" Start trailing player at "+trackPlayer.transform.position.z+" while I'm at "+transform.position.z);
			GameManage.enemyRadar.push(gameObject.name);
		    GameManage.minibosscount++;
		    engineSound.clip = flyIn;
		    engineSound.Play();
			// Turbo gives 1.335. Plturbo values of 0 or -1 give zspeed, and any other value keeps
			// the current tarspeed.
			if (Scene01MotionController.plturbo == 1) tarspeed = zspeedturbo; else if (Scene01MotionController.plturbo == 0) tarspeed = zspeed; else if (Scene01MotionController.plturbo == -1) tarspeed = zspeed;
			started = 1;
		  }
		  
	    }	 
		
		float x = transform.position.x;
		float y = transform.position.y;
		float incxer = 0;
		float incyer = 0;
		float incz = 0;
		float frameincz = Time.deltaTime;
		
		ztimedisplace = frameincz * ztimedisplace;
		xtimedisplace = frameincz * xtimedisplace;
		ytimedisplace = frameincz * ytimedisplace;
		
		if (started == 1) {
			
			GameManage.minibosshp = Enemy03ColliderHandle.shipHP;
			
			timeexistence = timeexistence + frameincz;
			
			if (zmark == 0) zmark = transform.position.z;
			// Counts frames while locked on and farther than zrtrackspacing, wrapping back to 0
			// when the count reaches lockonrate.
			if (lockon == 1) if ( !(dz <= zrtrackspacing) ) 
			{
				lockoncount = lockoncount + 1;
				ShootingForce = 50;
				if (lockonrate == lockoncount) lockoncount = 0;
			}
			
			if (zdistancefromplayer < zrassaultspacing)
			{
			  // Runs once per ship, fixing the hover box at the camera's x and y at that moment.
			  // For example, a camera x of 0 gives an x range of -7.5 to 7.5.
			  if (logcharge == 0) 
			  {
					zassaulting = 1;
					if (GameManage.deeplog == 1) Debug.Log("Enemy ship ("+ gameObject.name + "): Begin stopped assault! ("+zrassaultspacing+">"+zdistancefromplayer+" go for "+zrassaultduration+"s) "+tarspeed + " after "+timeexistence );
					logcharge = 1;
					incxstart = Scene01MotionController.plcamx;
					incystart = Scene01MotionController.plcamy;
					xupper = incxstart + tarincxrange;
					xlower = incxstart - tarincxrange;
					yupper = incystart + tarincyrange;
					ylower = incystart - tarincyrange;
				    Debug.Log("Using a box: uX: "+xupper+" uY:"+yupper+" lX:"+xlower+" lY"+ylower);
				}
				
				// While the countdown lasts, tarspeed is held at 0 so the ship hovers. Afterwards
				// it drops by 5.4 × deltaTime each frame, pulling the ship away in negative z.
				if (zrassaultduration <= 0) 
				{
					// tarspeed is still 0 only on the first frame after the countdown ends, so
					// flyOut plays once.
					if (tarspeed == 0) {
						if (GameManage.deeplog == 1) Debug.Log("Enemy ship ("+ gameObject.name + "): End stopped assault! ("+zrassaultduration+") "+tarspeed + " after "+timeexistence );
						engineSound.clip = flyOut;
						engineSound.Play();
					}
					
					ztimedisplace = 5.4f;
					ztimedisplace = frameincz * ztimedisplace;
					tarspeed = tarspeed - ztimedisplace;
				}else{
					tarspeed = 0;
					zrassaultduration = zrassaultduration - Time.deltaTime;
				}
				
				zperiodcounter = zperiodcounter + Time.deltaTime;
				
				// In the sweep phase, the ship bounces between the box edges. On the frame it
				// reaches an edge, only the direction flips and there is no movement.
				if (zperiodcounter <= zperiodduration) 
				{	
					
					if ( xdir == 1) { 
						if (x < xupper) incxer = tarincx * 1.3f; else xdir = 0;
					}
					else
					{
						if (x > xlower) incxer = -tarincx * 1.3f; else xdir = 1;
					}
					
					if ( ydir == 1) { 
						if (y < yupper) incyer = tarincy * 1.2f; else ydir = 0;
					}
					else
					{
						if (y > ylower) incyer = -tarincy * 1.2f; else ydir = 1;
					}
					
				}else{
					
					
					float trax = trackPlayer.transform.position.x;
					float tray = trackPlayer.transform.position.y;
					float traz = trackPlayer.transform.position.z;
					
				    // In the tracking phase, the ship steps toward the player outside the dead
				    // zone, and the clamps below stop it from leaving the box.
				    if (x < trax-tarinccapx) incxer = tarincx; 
					else if (x > trax+tarinccapx) incxer = -tarincx;
				
					if (y < tray-tarinccapy) incyer = tarincy; 
					else if (y > tray+tarinccapy) incyer = -tarincy;
					
					if ( ( (transform.position.x >= xupper) ) && (incxer > 0)  ) incxer = 0;
					if ( ( (transform.position.x <= xlower) ) && (incxer < 0)  ) incxer = 0;
					if ( ( (transform.position.y >= yupper) ) && (incyer > 0)  ) incyer = 0;
					if ( ( (transform.position.y <= ylower) ) && (incyer < 0)  ) incyer = 0;
				
				}
				
				if (zperiodcounter >= zperiodduration + zperiodtrackduration) {
					Debug.Log("Enemy Ship 03 ("+ gameObject.name + "): Cycle over, resetting (@"+zperiodcounter+")");
					zperiodcounter = 0;
				}
				
				
			}
			
			
			incz = tarspeed;
			
			
			
			ShootingTmr = ShootingTmr + Time.deltaTime;
			
			if ( (ShootingTmr >= ShootingEvery)  && (!(dz <= zrshipspacing)) ) 
			{
				  ShootingTmr = 0;
				  // The else belongs to the inner if, so both shot kinds require enemiesfire. The
				  // sweep phase fires small shots with sound, and the tracking phase fires big
				  // shots.
				  if (GameManage.enemiesfire == 1) if (zperiodcounter <= zperiodduration) {
				      enemyFire(-0.75f);
				      enemyFire(0.75f);
				      shotSound.clip = myClip;
				      shotSound.Play();

				    } else {
						enemyFireBig( -2.5f );
						enemyFireBig( 2.5f );
					}
			}
		
		    
		    
			// A ship that reaches the camera counts as survived: it is flagged, removed from the
			// radar and destroyed.
			if ( z < zrspacing ) 
			{
				
				 if (GameManage.deeplog == 1) Debug.Log("Enemy miniboss survived ("+ gameObject.name + "): Leave after "+timeexistence+"s" );
				  GameManage.minibosskilled = -1; 
				  radarRemove();
				  Destroy(gameObject);
			}
		    
		   
		    
		    // Increments are per-frame values at 60 fps, scaled by deltaTime. For example, 0.008 ×
		    // 1.3 × 60 ≈ 0.62 units per second in x, and a tarspeed of -0.2 gives -12 units per
		    // second in z.
		    ztimedisplace = incz * 60;
		    xtimedisplace = incxer * 60;
		    ytimedisplace = incyer * 60;
		    
		    ztimedisplace = frameincz * ztimedisplace;
		    xtimedisplace = frameincz * xtimedisplace;
		    ytimedisplace = frameincz * ytimedisplace;
		    
		   Vector3 movepos = transform.position;
		   movepos.z = movepos.z + ztimedisplace;
		   movepos.x = movepos.x + xtimedisplace;
		   movepos.y = movepos.y + ytimedisplace;
		   transform.position = movepos;

		  
		}
  }//End of update
   
   public virtual void Main() 
   {
   }
}
