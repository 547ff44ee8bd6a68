/*
 * Drives one miniboss enemy ship through its life in Unity. While hidden, it waits until the
 * player comes close along z. It then shows itself and starts trailing. Inside the assault range
 * it hovers for a while, weaving in a box around the camera, then speeds off. It fires paired
 * shots on a timer, tumbles down when its shared hull HP reaches zero, and removes itself once it
 * passes the camera. Several values are static and shared with the collider handle and game
 * manager, so every instance reads and writes the same HP, distance and fire interval.
 */
using System;
using Boo;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EnemyShip02MotionManager : MonoBehaviour
{
	/// <summary>
	/// Set to the ship's z on the first started frame where it is still 0.
	/// </summary>
	public float zmark = 0;
	/// <summary>
	/// Exit threshold: once |camera z| - |ship z| drops below this, the ship counts as escaped and
	/// is destroyed.
	/// </summary>
	private float zrspacing = .5f;
	private float zrshipspacing = -.2f;
	private float zrtrackspacing = 3;
	/// <summary>
	/// Assault begins when the z distance to the player drops below this value.
	/// </summary>
	private float zrassaultspacing = 21;
	private int zassaulting = 0;
	private int spawned = 0;
	/// <summary>
	/// Seconds of hovering during the assault, counted down by deltaTime; at zero or below the ship
	/// starts to fly off.
	/// </summary>
	public float zrassaultduration = 15;
	[NonSerialized()]
	public static float zdistancefromplayer;
	/// <summary>
	/// Z step per frame at 60 fps; Update scales it by 60 * deltaTime, so -0.12 gives -7.2 units
	/// per second.
	/// </summary>
	private float tarspeed = .375f;
	/// <summary>
	/// Replaced by zspacing or zspacingturbo on every frame while the level state is 1.
	/// </summary>
	private float tarspace = 1.835f;
	public float tarincx = .008f;
	public float tarincy = .008f;
	/// <summary>
	/// Half-width of the weave box around the camera's x, captured when the assault begins; the y
	/// range below is its half-height.
	/// </summary>
	private float tarincxrange = 6.5f;
	private float tarincyrange = 5.5f;
	private float incxstart;
	private float incystart;
	/// <summary>
	/// 1 while heading toward the upper bound, 0 while heading toward the lower; the same holds for
	/// ydir.
	/// </summary>
	private int xdir = 1;
	private int ydir = 1;
	private float xupper;
	private float yupper;
	private float xlower;
	private float ylower;
	public int lockon = 0;
	private int logcharge = 0;
	private float timeexistence = 0L;
	public int lockonrate = 5;
	private int lockoncount = 0;
	private int started = 0;
	public GameObject trackPlayer;
	public Rigidbody projectile;
	public Rigidbody projectile2;
	[NonSerialized()]
	public static float zspacing = 51;
	[NonSerialized()]
	public static float zspacingturbo = 45;
	[NonSerialized()]
	public static float zspeed = -.12f;
	[NonSerialized()]
	public static float zspeedturbo = 1.335f;
	[NonSerialized()]
	public static int CollisionDamage = 40;
	[NonSerialized()]
	public static float ShootingEvery = 1;
	private float ShootingEveryVariance = 1.4f;
	private float ShootingTmr = 1.7f;
	private float ShootingForce = 10;
	public float ShotSeparation = .885f;
	public AudioClip myClip;
	public Vector3 shotPosition;
	private float ztimedisplace;
	private float ytimedisplace;
	private float xtimedisplace;
	public AudioClip flyIn;
	public AudioClip flyOut;
	public AudioSource engineSound;
	public AudioSource shotSound;
	private Enemy02ColliderHandle shipHull;
	private int shipHullHP = 1;
	/// <summary>
	/// -1 means the starting HP has not yet been captured; the damage fraction for the indicator
	/// waits until it is.
	/// </summary>
	private int shipOrigHP = -1;
	public EnemyManager enemyManager;
	public GameObject trackMaster;
	public GameObject indicatorSpawn;
	private GameObject curIndicatorSpawn;
	private EnemyIndicatorFollow indicon;
	/// <summary>
	/// Spawns one shot 1 unit above the ship and ShotSeparation toward -z. A non-positive offset
	/// uses projectile2, a positive one uses projectile. The shot ignores this ship's own collider
	/// and is destroyed after 3 seconds.
	/// </summary>
	public virtual void enemyFire(float xoffset)
	{
		Rigidbody projectileHandle = null;
		shotPosition.x = transform.position.x + xoffset;
		shotPosition.y = transform.position.y + 1;
		shotPosition.z = transform.position.z - ShotSeparation;
		if(xoffset <= 0)
		{
			projectileHandle = ((Rigidbody)UnityEngine.Object.Instantiate(projectile2, shotPosition, transform.rotation));
		}
		else
		{
			projectileHandle = ((Rigidbody)UnityEngine.Object.Instantiate(projectile, shotPosition, transform.rotation));
		}
		Physics.IgnoreCollision(((Component)projectileHandle).collider, ((Component)this).collider);
		UnityEngine.Object.Destroy(((Component)projectileHandle).gameObject, 3);
	}
	/// <summary>
	/// The ship stays invisible until Update finds it within spawn range. The first two AudioSource
	/// components are taken as engine then shot sound, in component order.
	/// </summary>
	public virtual void Start()
	{
		((Component)transform).renderer.enabled = false;
		Component[] myAudioSources = ((Component)this).GetComponents(typeof(AudioSource));
		engineSound = (AudioSource)myAudioSources[0];
		shotSound = (AudioSource)myAudioSources[1];
		shipHull = ((Enemy02ColliderHandle)((Component)this).GetComponent("Enemy02ColliderHandle"));
		trackMaster = GameObject.Find("OVRCameraController");
		enemyManager = ((EnemyManager)trackMaster.GetComponent("EnemyManager"));
		// ShootingEvery is static and shared, so each instance sets it anew from the 1 s base.
		ShootingEvery = 1 + ShootingEveryVariance * enemyManager.getAggrMult();
		Debug.Log("AGGR:" + ((UnityEngine.Object)this).name + " shot freq adj :" + ShootingEvery);
	}
	/// <summary>
	/// Removes every radar entry equal to this object's name. The index steps back after each
	/// removal so that the element shifted into that slot is still checked.
	/// </summary>
	public virtual void radarRemove()
	{
		int radarIndex;
		radarIndex = 0;
		for( ; radarIndex < GameManage.enemyRadar.length; radarIndex++)
		{
			if(RuntimeServices.EqualityOperator(GameManage.enemyRadar[radarIndex], ((UnityEngine.Object)((Component)this).gameObject).name))
			{
				((System.Collections.CollectionBase)GameManage.enemyRadar).RemoveAt(radarIndex--);
			}
		}
	}
	/// <summary>
	/// Each frame runs in this order: game-over cleanup, HP sync, the death tumble, spawn and start
	/// checks, then assault, firing, exit and movement. These only run once started is 1.
	/// </summary>
	public virtual void Update()
	{
		float x = 0;
		float y = 0;
		float z = 0;
		float ezdimensions = 0;
		if(GameManage.gameover == 1)
		{
			started = 0;
			GameObject.Destroy(gameObject);
			return ;
		}
		// HP lives in a static on Enemy02ColliderHandle, so changes are detected by comparing with
		// the last seen value.
		if(shipHullHP != Enemy02ColliderHandle.shipHP)
		{
			if(shipOrigHP == -1 && started == 1)
			{
				shipOrigHP = Enemy02ColliderHandle.shipHP;
				Debug.Log(((UnityEngine.Object)this).name + " Motion manager picked up HP " + shipOrigHP);
			}
			shipHullHP = Enemy02ColliderHandle.shipHP;
			if(curIndicatorSpawn != null && shipOrigHP != -1)
			{
				// Red share is the fraction of HP lost; for example, starting HP 40 and current HP
				// 30 gives 10/40 = 0.25.
				indicon.updateRed(((shipOrigHP - shipHullHP) * (1f)) / ((shipOrigHP) * (1f)));
			}
		}
		// The dead ship sinks 2.5 units per second, drifts +5 in z and spins randomly, and never
		// reaches the movement code below.
		if(shipHullHP == 0)
		{
			if(curIndicatorSpawn != null)
			{
				GameObject.Destroy(curIndicatorSpawn);
			}
			float rollspeed = ((2.5f) * Time.deltaTime);
			float planespeed = ((5) * Time.deltaTime);
			float pdx = 0f;
			float pdy = 0f;
			float pdz = 0f;
			// The seed comes from the rounded |x + y| of the position, so the random spin depends
			// on where the ship is.
			UnityEngine.Random.seed = ((int)Mathf.Abs(Mathf.Round(transform.position.x + transform.position.y)));
			int rd10;
			// The integer Range excludes the upper bound, giving -5..4, so 4 of the 10 values pick
			// a positive spin.
			rd10 = UnityEngine.Random.Range(-5, 5);
			if(rd10 > 0)
			{
				pdx = (UnityEngine.Random.Range(5f, 10f)) * Time.deltaTime;
				pdy = (UnityEngine.Random.Range(5f, 10f)) * Time.deltaTime;
				pdz = (UnityEngine.Random.Range(5f, 10f)) * Time.deltaTime;
			}
			else
			{
				pdx = (UnityEngine.Random.Range(-10f, -5f)) * Time.deltaTime;
				pdy = (UnityEngine.Random.Range(-10f, -5f)) * Time.deltaTime;
				pdz = (UnityEngine.Random.Range(-10f, -5f)) * Time.deltaTime;
			}
			Vector3 fallPosition = transform.position;
			fallPosition.y = transform.position.y - rollspeed;
			transform.position = fallPosition;
			Vector3 driftPosition = transform.position;
			driftPosition.z = transform.position.z + planespeed;
			transform.position = driftPosition;
			transform.Rotate(pdx, pdy, pdz);
			return ;
		}
		zdistancefromplayer = Mathf.Abs(Mathf.Abs(trackPlayer.transform.position.z) - Mathf.Abs(transform.position.z));
		// Signed gap to the camera; it is compared against zrspacing to detect that the ship has
		// passed the player.
		z = Mathf.Abs(Scene01MotionController.plcamz) - Mathf.Abs(transform.position.z);
		ezdimensions = Mathf.Abs(trackPlayer.transform.position.z) - Mathf.Abs(transform.position.z);
		if((GameManage.levelstate == 1) && GameManage.gameover != 1)
		{
			if(Scene01MotionController.plturbo == 1)
			{
				tarspace = zspacingturbo;
			}
			else
			{
				tarspace = zspacing;
			}
			// The spawned flag makes the reveal and the indicator creation happen once.
			if(zdistancefromplayer <= tarspace * 2.6f && spawned == 0)
			{
				if(GameManage.deeplog == 1)
				{
					Debug.Log("Enemy miniboss v0.6 (" + ((UnityEngine.Object)((Component)this).gameObject).name + ") script v0.10: Spawned");
				}
				((Component)transform).renderer.enabled = true;
				if (indicatorSpawn != null)
				{
					curIndicatorSpawn = (GameObject)UnityEngine.Object.Instantiate(indicatorSpawn, transform.position, transform.rotation);
					indicon = ((EnemyIndicatorFollow)curIndicatorSpawn.GetComponent("EnemyIndicatorFollow"));
					indicon.enemyAssigned = ((Component)this).gameObject;
				}
				spawned = 1;
			}
			if(zdistancefromplayer <= tarspace && started == 0)
			{
				// Starting resets the shared HP to its start value, which the HP sync above then
				// records as shipOrigHP.
				Enemy02ColliderHandle.shipHP = Enemy02ColliderHandle.shipStartHP;
				Debug.Log("Enemy miniboss v0.6 (" + ((UnityEngine.Object)((Component)this).gameObject).name + ") script v0.10: HP@" + Enemy02ColliderHandle.shipHP + "/" + Enemy02ColliderHandle.shipStartHP + " Start trailing player at " + trackPlayer.transform.position.z + " while I'm at " + transform.position.z);
				GameManage.enemyRadar.push(((UnityEngine.Object)((Component)this).gameObject).name);
				GameManage.minibosscount++;
				engineSound.clip = flyIn;
				engineSound.Play();
				// For plturbo values other than 1, 0 or -1, tarspeed keeps its previous value.
				if(Scene01MotionController.plturbo == 1)
				{
					tarspeed = zspeedturbo;
				}
				else if(Scene01MotionController.plturbo == 0)
				{
					tarspeed = zspeed;
				}
				else if(Scene01MotionController.plturbo == -1)
				{
					tarspeed = zspeed;
				}
				started = 1;
			}
		}
		x = transform.position.x;
		y = transform.position.y;
		float xd = 0;
		float yd = 0;
		float zd = 0;
		float time = Time.deltaTime;
		float ztm = time * ztimedisplace;
		float xtm = time * xtimedisplace;
		float ytm = time * ytimedisplace;
		if(started == 1)
		{
			GameManage.minibosshp = Enemy02ColliderHandle.shipHP;
			timeexistence += Time.deltaTime;
			if(zmark == 0)
			{
				zmark = transform.position.z;
			}
			if(lockon == 1 && ezdimensions > zrtrackspacing)
			{
				lockoncount++;
				ShootingForce = 50;
				// lockoncount cycles from 0 up to lockonrate and wraps back to 0.
				if(lockonrate == lockoncount)
				{
					lockoncount = 0;
				}
			}
			if(zdistancefromplayer < zrassaultspacing)
			{
				// logcharge makes the box capture run once. The box stays centred on the camera
				// position at that moment, even if the camera moves later.
				if(logcharge == 0)
				{
					zassaulting = 1;
					if(GameManage.deeplog == 1)
					{
						Debug.Log("Enemy ship (" + ((UnityEngine.Object)((Component)this).gameObject).name + "): Begin stopped assault! (" + zrassaultspacing + ">" + zdistancefromplayer + " go for " + zrassaultduration + "s) " + tarspeed + " after " + timeexistence);
					}
					logcharge = 1;
					incxstart = Scene01MotionController.plcamx;
					incystart = Scene01MotionController.plcamy;
					xupper = incxstart + tarincxrange;
					xlower = incxstart - tarincxrange;
					yupper = incystart + tarincyrange;
					ylower = incystart - tarincyrange;
					Debug.Log("Using a box: uX: " + xupper + " uY:" + yupper + " lX:" + xlower + " lY" + ylower);
				}
				if(zrassaultduration <= 0)
				{
					// tarspeed is still 0 only on the first frame after hovering ends, so the
					// fly-out sound plays once.
					if(tarspeed == 0)
					{
						if(GameManage.deeplog == 1)
						{
							Debug.Log("Enemy ship (" + ((UnityEngine.Object)((Component)this).gameObject).name + "): End stopped assault! (" + zrassaultduration + ") " + tarspeed + " after " + timeexistence);
						}
						engineSound.clip = flyOut;
						engineSound.Play();
					}
					ztimedisplace = 5.4f;
					ztm = time * ztimedisplace;
					// Speed falls by 5.4 per second, so the ship accelerates toward -z; at 60 fps
					// it moves by -0.09 each frame.
					tarspeed -= ztm;
				}
				else
				{
					tarspeed = 0;
					zrassaultduration -= time;
				}
				// On the frame a bound is reached, the direction flips but xd stays 0, so the ship
				// pauses on that axis for one frame.
				if(xdir == 1)
				{
					if(x < xupper)
					{
						xd = tarincx * 7;
					}
					else
					{
						xdir = 0;
					}
				}
				else if(x > xlower)
				{
					xd = (-tarincx) * 7;
				}
				else
				{
					xdir = 1;
				}
				if(ydir == 1)
				{
					if(y < yupper)
					{
						yd = tarincy * 6;
					}
					else
					{
						ydir = 0;
					}
				}
				else if(y > ylower)
				{
					yd = (-tarincy) * 6;
				}
				else
				{
					ydir = 1;
				}
			}
			zd = tarspeed;
			ShootingTmr += time;
			if(ShootingTmr >= ShootingEvery)
			{
				ShootingTmr = 0;
				if(GameManage.enemiesfire == 1)
				{
					enemyFire(-2f);
					enemyFire(2);
					shotSound.clip = myClip;
					shotSound.Play();
				}
			}
			// Unity's Destroy takes effect at the end of the frame, so the movement below still
			// runs on this frame.
			if(z < zrspacing)
			{
				if(GameManage.deeplog == 1)
				{
					Debug.Log("Enemy miniboss survived (" + ((UnityEngine.Object)((Component)this).gameObject).name + "): Leave after " + timeexistence + "s");
				}
				GameManage.minibosskilled = -1;
				radarRemove();
				UnityEngine.Object.Destroy(((Component)this).gameObject);
			}
			// The deltas are per-frame amounts at 60 fps. Multiplying by 60 and then by deltaTime
			// makes the motion frame-rate independent; xd = 0.056 moves 3.36 units per second.
			ztimedisplace = zd * 60;
			xtimedisplace = xd * 60;
			ytimedisplace = yd * 60;
			ztm = time * ztimedisplace;
			xtm = time * xtimedisplace;
			ytm = time * ytimedisplace;
			// Each axis is written back before the next is read, so all three offsets add up on
			// the same position.
			Vector3 zPosition = transform.position;
			zPosition.z = transform.position.z + ztm;
			transform.position = zPosition;
			Vector3 xPosition = transform.position;
			xPosition.x = transform.position.x + xtm;
			transform.position = xPosition;
			Vector3 yPosition = transform.position;
			yPosition.y = transform.position.y + ytm;
			transform.position = yPosition;
		}
	}
	public virtual void Main()
	{
	}
	/// <summary>
	/// Sets the same defaults as the field initializers.
	/// </summary>
	public EnemyShip02MotionManager()
	{
		zrassaultduration = 15;
		tarspeed = .375f;
		tarspace = 1.835f;
		tarincx = .008f;
		tarincy = .008f;
		tarincxrange = 6.5f;
		tarincyrange = 5.5f;
		xdir = 1;
		ydir = 1;
		lockonrate = 5;
		ShootingEveryVariance = 1.4f;
		ShootingTmr = 1.7f;
		ShootingForce = 10;
		ShotSeparation = .885f;
		shipHullHP = 1;
		shipOrigHP = -1;
	}
}
