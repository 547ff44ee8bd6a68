/*
 * Controls one miniboss ship from hidden spawn to death or escape. Each Update first checks the
 * shared hull HP. While the level runs, it shows the ship once it is within 2.6 spacings of the
 * player in z. It starts the attack either when an entry spline finishes or, without a spline,
 * when the ship is within one spacing. Once started, the ship holds still for a timed assault near
 * the player while weaving or tracking inside a box, then pulls away. Firing alternates between a
 * held beam and paired shots on the same 8-second cycle. HP, the radar list and the miniboss
 * counters live in static fields shared with other scripts.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class EnemyShip04MotionManager : MonoBehaviour {
    public float zmark;
    public string startSpline=string.Empty;
    private float zrspacing=0.5f;
    private float zrshipspacing=-0.2f; 
    private float zrtrackspacing=3;
    private float zrassaultspacing=20;
    private int zassaulting;
    private int spawned;
    public float zrassaultduration=30;
    private float zperiodduration=4;
    private float zperiodtrackduration=4;
    private float zperiodcounter;
    [System.NonSerialized]
    public static float zdistancefromplayer;
    private float tarspeed=0.375f;
    private float tarspace=1.835f;
    public float tarincx=0.028f;
    public float tarincy=0.028f;
    private float tarinccapfact=2;
    /// <summary>
    /// Dead zone for tracking the player, set in Start as twice tarincx (0.056 with the defaults);
    /// the ship does not steer on an axis while within this distance of the player.
    /// </summary>
    private float tarinccapx;
    private float tarinccapy;
    private float tarincxrange=5;
    private float tarincyrange=4;
    private float incxstart;
    private float incystart;
    private int xdir=1;
    private int ydir=1;
    /// <summary>
    /// Edges of the assault box, set once when the assault begins: the camera's x plus or minus 5,
    /// and its y plus or minus 4.
    /// </summary>
    private float xupper;
    private float yupper;
    private float xlower;
    private float ylower;
    private int gunBeamFired;
    public int lockon;
    private int logcharge;
    private float timeexistence;
    public int lockonrate=5;
    private int lockoncount;
    private int started;
    public GameObject trackPlayer;
    public GameObject projectile;
    public GameObject projectile2;
    public Rigidbody bigProjectile;
    public Rigidbody bigProjectile2;
    private float ShootingEveryVariance=1.2f;
    private float ShootingTmr = 0.0f;
    private float ShootingForce = 10.0f;	
    public float ShotSeparation=10;
    public AudioClip myClip;
    public AudioClip myClipBeam;
    public AudioClip myBigClip;
    public Vector3 shotPosition;
    private float ztimedisplace;
    private float ytimedisplace;
    private float xtimedisplace;
    public AudioClip flyIn;
	public AudioClip flyOut;
	public AudioClip flyRunning;
	public AudioSource engineSound;
	public AudioSource shotSound;
	private Enemy04ColliderHandle shipHull;
    private int shipHullHP=1;
    /// <summary>
    /// Stays -1 until a starting HP is recorded; while it is -1, the damage indicator is not
    /// updated.
    /// </summary>
    private int shipOrigHP=-1;
	public EnemyManager enemyManager;
    public GameObject trackMaster;
    public GameObject indicatorSpawn;
    private GameObject curIndicatorSpawn;
    private EnemyIndicatorFollow indicon;
    private shipSplineAnimator shipSpline;
   	[System.NonSerialized]
    public static float zspacing=80;
    [System.NonSerialized]
    public static float zspacingturbo=80;
    [System.NonSerialized]
    public static float zspeed=-0.2f;
    [System.NonSerialized]
    public static float zspeedturbo=1.335f;
    [System.NonSerialized]
    public static int CollisionDamage=40;
    [System.NonSerialized]
    public static float ShootingEvery = 1;
    public virtual void  enemyFire(float xoffset)
		{
		GameObject newfire;
		float offsetfromc=-0.5f;
		// Shots appear 0.5 below the ship and ShotSeparation toward negative z. offsetfromc pushes
		// each shot 0.5 further to its side, so xoffset 5.6 gives x+6.1 and -5.6 gives x-6.1, with
		// the two sides yawed 15 degrees in opposite directions.
		shotPosition.y=transform.position.y-0.5f;
		shotPosition.z=transform.position.z-ShotSeparation;
		if(xoffset>0){
			shotPosition.x=transform.position.x+xoffset-offsetfromc;
			newfire = (GameObject)Instantiate(projectile, shotPosition, transform.rotation);
			newfire.transform.Rotate(0, 15, 0);
			} else {
     			shotPosition.x=transform.position.x+xoffset+offsetfromc;
			newfire = (GameObject)Instantiate(projectile2, shotPosition, transform.rotation);
			newfire.transform.Rotate(0, -15, 0);	
			}				
		}
    public virtual void enemyFireBig(float xoffset)
            {
        }
	// Use this for initialization
	public virtual void  Start (){
		renderer.enabled=false;
		// Expects at least two AudioSource components: the first plays engine clips, the second
		// plays shots.
		Component[] audioSources = GetComponents(typeof(AudioSource));
		engineSound=(AudioSource)audioSources[0];
		shotSound=(AudioSource)audioSources[1];
		tarinccapx=tarincx*tarinccapfact;
		tarinccapy=tarincy*tarinccapfact;
		shipHull=(Enemy04ColliderHandle)GetComponent("Enemy04ColliderHandle");
		// Needs a scene object named OVRCameraController that carries an EnemyManager; otherwise
		// the next line throws.
		trackMaster = GameObject.Find("OVRCameraController");
		enemyManager=(EnemyManager)trackMaster.GetComponent("EnemyManager");
		if(startSpline!=string.Empty)shipSpline=(shipSplineAnimator)GetComponent("shipSplineAnimator");
		// An aggression multiplier of 0.5 gives 1 + 1.2 × 0.5 = 1.6 seconds between shots.
		ShootingEvery=1+ShootingEveryVariance*enemyManager.getAggrMult();
		Debug.Log("AGGR:"+name+" shot freq adj :"+ShootingEvery);
      // Turrets stay hidden until the ship is shown on spawn.
      Enemy04Turret.showturret=0;
        }

    /// <summary>
    /// Deletes every radar entry equal to this object's name, repeats included.
    /// </summary>
    public virtual void radarRemove()
            {
                int x = 0;
                x = 0;
                // The length is read again on every pass, so removing an entry shortens the loop;
                // x steps back to check the entry after a removed one.
                for (x = 0; x < GameManage.enemyRadar.length; x++)
                {
                    if (object.Equals(GameManage.enemyRadar[x], gameObject.name)) GameManage.enemyRadar.RemoveAt(x--);
                }
            }
	// Update is called once per frame
	public virtual void Update(){
        float targetposx=0;
        float x=0;
        float y=0;
        float z=0;
        float ztimedisplacedeath=0;
        float xtimedisplacedeath=0;
        float ytimedisplacedeath=0;
        // Game over removes the ship at once, with no radar or counter updates.
        if(GameManage.gameover==1){
            started=0;
            Destroy(gameObject);
            return;
            }
        // The hull HP is shared statically. The first change seen after start (the reset when it
        // starts without a spline) records the starting HP, so the indicator can show the fraction
        // lost; a spline start records it at once.
        if(shipHullHP!=Enemy04ColliderHandle.shipHP){
            if(shipOrigHP==-1&&started==1){
                shipOrigHP=Enemy04ColliderHandle.shipHP;
                Debug.Log(name+" Motion manager picked up HP "+shipOrigHP);
                }
            shipHullHP=Enemy04ColliderHandle.shipHP;
	        // Fraction of HP lost: starting at 200 with 150 left gives 0.25.
	        if(curIndicatorSpawn!=null&&shipOrigHP!=-1)indicon.updateRed(((shipOrigHP-shipHullHP)*1.0f)/((shipOrigHP*1.0f)));
	        }
	    // A dead ship stops any held beam and removes the indicator. Then, every frame, it sinks
	    // 2.5 units per second, drifts toward positive z at 5 units per second and tumbles,
	    // returning before any other movement or firing.
	    if(shipHullHP==0){
            if(gunBeamFired==1){
    	        EnemyBeamController ebc=null;
    	        shotSound.Stop();
                gunBeamFired=0;
                foreach(EnemyBeamController j in GetComponentsInChildren(typeof(EnemyBeamController)))
                    {
                    ebc=(EnemyBeamController)j;
                    ebc.stopBeam();
                    }
                }
	        if(curIndicatorSpawn!=null)Destroy(curIndicatorSpawn);
		        float rservechangex=2.5f*Time.deltaTime;
		        float rservechangey=5*Time.deltaTime;
		        float rserveangchngex=0;
		        float rserveangchngey=0;
		        float rserveangchngez=0;
		        // The seed is the absolute rounded sum of x and y, so the tumble direction follows
		        // the current position. The integer Range(-5,5) gives -5 to 4, and only 1 to 4
		        // spin positive.
		        Random.seed=(int)Mathf.Abs(Mathf.Round(transform.position.x+transform.position.y));
		        float ncycle=0;
		        ncycle=Random.Range(-5,5);
		        if(ncycle>0){
		            rserveangchngex=Random.Range(5f,10f)*Time.deltaTime;
		            rserveangchngey=Random.Range(5f,10f)*Time.deltaTime;
		            rserveangchngez=Random.Range(5f,10f)*Time.deltaTime;
		            }
		        else {
		            rserveangchngex=Random.Range(-10f,-5f)*Time.deltaTime;
		            rserveangchngey=Random.Range(-10f,-5f)*Time.deltaTime;
		            rserveangchngez=Random.Range(-10f,-5f)*Time.deltaTime;
		            }
		
		        transform.position=new Vector3(transform.position.x,transform.position.y-rservechangex,transform.position.z);
		        transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z+rservechangey);
		        transform.Rotate(rserveangchngex,rserveangchngey,rserveangchngez);
		        return;
	        }
		// Both distances compare the magnitudes of z, so the sign of each position is ignored; z
		// is measured against the camera and triggers the escape below once it drops under
		// zrspacing.
		zdistancefromplayer=Mathf.Abs(Mathf.Abs(trackPlayer.transform.position.z)-Mathf.Abs(transform.position.z));
		z=Mathf.Abs(Scene01MotionController.plcamz)-Mathf.Abs(transform.position.z);
        float distancefromplayer;
        distancefromplayer=Mathf.Abs(trackPlayer.transform.position.z)-Mathf.Abs(transform.position.z);
		if(GameManage.levelstate==1 && GameManage.gameover!=1){
		        if(Scene01MotionController.plturbo==1){
        		    // tarspace sets the spawn and start distances. Both defaults are 80, so a ship
        		    // appears at 208 units (80 × 2.6) and, without a spline, starts at 80.
        		    tarspace=zspacingturbo;
			        }
		        else {
		            tarspace=zspacing;
		            }
				if(zdistancefromplayer<=tarspace*2.6f && spawned==0){
			        if(GameManage.deeplog==1)Debug.Log("Enemy miniboss 3 v0.8 ("+gameObject.name+") script v0.1: Spawned");
			        if(indicatorSpawn!=null){
                        curIndicatorSpawn = (GameObject)Instantiate(indicatorSpawn,transform.position, transform.rotation);
                        indicon=(EnemyIndicatorFollow)curIndicatorSpawn.GetComponent("EnemyIndicatorFollow");
                        indicon.enemyAssigned=gameObject;
                        }
                    if(startSpline!=string.Empty){
                        Debug.Log(name+" (mb) spawned on entry spline!");
                        // The spline carries the ship until shipSplineAnimator reports
                        // progressMade as 1, which is checked below.
                        shipSpline.enableMovement=1;
                        shipSpline.speed=0.22f;
                        shipSpline.enableRotation=1;
                        }
                    renderer.enabled=true;
                    Enemy04Turret.showturret=1;
				    spawned=1;
				    }
			    if(startSpline!=string.Empty && spawned==1 && started==0){
                    if(shipSpline.progressMade==1){
                       Debug.Log(name+" (mb) has completed entry spline, begin attack routine!");
                       shipSpline.enableMovement=0;
        		        started=1;
        		        // The spline path takes the shared HP as it stands rather than resetting
        		        // it.
        		        shipOrigHP=Enemy04ColliderHandle.shipHP;
        		        GameManage.enemyRadar.push(gameObject.name);
        		        GameManage.minibosscount++;
        		        engineSound.clip=flyIn;
	                    engineSound.Play();
				        // Turbo 1 uses zspeedturbo, and 0 or -1 use zspeed; any other value leaves
				        // tarspeed as it was.
				        if(Scene01MotionController.plturbo==1){
					        tarspeed=zspeedturbo;
					    } else if(Scene01MotionController.plturbo==0){
				    	    tarspeed=zspeed;
				        } else if(Scene01MotionController.plturbo==-1){
    					    tarspeed=zspeed;
				        }

                        }
			        }
		         else if(zdistancefromplayer<=tarspace && started==0 && startSpline==string.Empty){
		        // Without a spline, the shared hull HP is reset to its start value here; the HP
		        // check at the top of Update then records that change as shipOrigHP.
		        Enemy04ColliderHandle.shipHP=Enemy04ColliderHandle.shipStartHP;
		        Debug.Log("Enemy miniboss 3 v0.8 ("+gameObject.name+") script v0.1: HP@"+Enemy04ColliderHandle.shipHP+"/"+Enemy04ColliderHandle.shipStartHP+" Start trailing player at "+trackPlayer.transform.position.z+" while I'm at "+transform.position.z);
		        GameManage.enemyRadar.push(gameObject.name);
		        GameManage.minibosscount++;
		        engineSound.clip=flyIn;
	            engineSound.Play();
				if(Scene01MotionController.plturbo==1){
				tarspeed=zspeedturbo;
				} else if(Scene01MotionController.plturbo==0){
					tarspeed=zspeed;
				} else if(Scene01MotionController.plturbo==-1){
					tarspeed=zspeed;
				}
			    started=1;
			    }
			}
        x=transform.position.x;
        y=transform.position.y;
        targetposx=0;
        float targetposy=0;
        float targetposz=0;
        float deltatimez;float deltatimex;float deltatimey;
        deltatimez=Time.deltaTime;
        deltatimex=deltatimez*xtimedisplace;
        deltatimey=deltatimez*ytimedisplace;
        if(started==1){
            // Publishes the hull HP every frame while the ship is active.
            GameManage.minibosshp=Enemy04ColliderHandle.shipHP;
            timeexistence=timeexistence+deltatimez;
	        if(zmark==0)zmark=transform.position.z;
	        // lockoncount goes up each frame while locked on and far enough away, wrapping to 0
	        // when it reaches lockonrate.
	        if(lockon==1 && distancefromplayer>zrtrackspacing){
	            lockoncount++;
	            ShootingForce=50;
	        	if(lockonrate==lockoncount)lockoncount=0;
		        }
		        // The assault starts within 20 units; logcharge makes the box and the log happen
		        // only once per ship.
		        if(zdistancefromplayer<zrassaultspacing){
			        if(logcharge==0){
				        zassaulting=1;
                        if(GameManage.deeplog==1)Debug.Log("Enemy ship ("+gameObject.name+"): Begin stopped assault! ("+zrassaultspacing+">"+zdistancefromplayer+" go for "+zrassaultduration+"s) "+tarspeed+" after "+timeexistence);
			            logcharge=1;
			            incxstart=Scene01MotionController.plcamx;
			            incystart=Scene01MotionController.plcamy;
			            xupper=incxstart+tarincxrange;
			            xlower=incxstart-tarincxrange;
			            yupper=incystart+tarincyrange;
			            ylower=incystart-tarincyrange;
			            Debug.Log("Using a box: uX: "+xupper+" uY:"+yupper+" lX:"+xlower+" lY"+ylower);
			            }
			        //assault mode! (but only until zrassaultdur is fulfilled..
			        if(zrassaultduration<=0){
				        // tarspeed is still 0 only on the first frame after the countdown, so
				        // flyOut plays once.
				        if(tarspeed==0){
                            if(GameManage.deeplog==1)Debug.Log("Enemy ship ("+gameObject.name+"): End stopped assault! ("+zrassaultduration+") "+tarspeed+" after "+timeexistence);
					        engineSound.clip=flyOut;
					        engineSound.Play();
					    }
					    ztimedisplace=5.4f;

				        tarspeed=tarspeed-deltatimez*ztimedisplace;
				        // Upward drift of tarincy × 15 while leaving, which the weave or tracking
				        // below may replace.
				        targetposy=tarincy*15;
				    } else {
				        tarspeed=0;
				        zrassaultduration=zrassaultduration-deltatimez;
				        }

			        // The 8-second cycle: the first zperiodduration seconds weave between the box
			        // edges, and the next zperiodtrackduration seconds follow the player. It only
			        // advances during an assault, so before one zperiodcounter stays 0.
			        zperiodcounter=zperiodcounter+deltatimez;
			        if(zperiodcounter<=zperiodduration){
			            // Each axis steps toward its box edge and flips direction on the frame it
			            // reaches it, giving a zero step that frame. x steps 0.0364 per frame
			            // unit, about 2.2 units per second after the ×60 scaling.
			            if(xdir==1){
			                if(x<xupper)targetposx=tarincx*1.3f;
			                else xdir=0;
			                } else {
			                if(x>xlower)targetposx=-tarincx*1.3f;
			                else xdir=1;
			                }
			            if(ydir==1){
			                if(y<yupper)targetposy=tarincy*1.2f;
			                else ydir=0;
			                } else {
			                if(y>ylower)targetposy=-tarincy*1.2f;
			                else ydir=1;
			                }
			            } else {
			                float hz=trackPlayer.transform.position.x;
			                float hy=trackPlayer.transform.position.y;
			                // Despite the names, hz holds the player's x and hx holds z.
			                float hx=trackPlayer.transform.position.z;
			                // Steers toward the player on x and y at half speed, skips steering
			                // inside the dead zone, and cuts the step to zero when it would push
			                // further past a box edge.
			                if(x<(hz-tarinccapx))targetposx=tarincx/2;
			                else if(x>(hz+tarinccapx))targetposx=-tarincx/2;
			                if(y<(hy-tarinccapy))targetposy=tarincy/2;
			                else if(y>(hy+tarinccapy))targetposy=-tarincy/2;
			                if(transform.position.x>=xupper){
			                    if(targetposx>0)targetposx=0;
			                    }   
			                if(transform.position.x<=xlower){
			                    if(targetposx<0)targetposx=0;
			                    }   
			                if(transform.position.y>=yupper){
			                    if(targetposy>0)targetposy=0;
			                    }   
			                if(transform.position.y<=ylower){
			                    if(targetposy<0)targetposy=0;
			                    }   
			                }
			        if(zperiodcounter>=(zperiodduration+zperiodtrackduration)){
						Debug.Log("Enemy Ship 03 ("+gameObject.name+"): Cycle over, resetting (@"+zperiodcounter+")");
						zperiodcounter=0;
						}
		        } 
		    targetposz=tarspeed;
		    ShootingTmr += deltatimez;
		    // Fires only while distancefromplayer stays above -0.2, that is, while the ship's z
		    // magnitude is less than the player's plus 0.2.
		    if(ShootingTmr >= ShootingEvery && distancefromplayer>zrshipspacing)	{
			    ShootingTmr = 0.0f;
				if (GameManage.enemiesfire==1) {					
				EnemyBeamController ebc=null;
		            // The weave phase holds a looping beam, started once through gunBeamFired; the
		            // tracking phase stops it and fires a pair of shots each interval. Before an
		            // assault zperiodcounter is 0, so an approaching ship uses the beam.
		            if(zperiodcounter<=zperiodduration){
		            if(gunBeamFired==0){
		            gunBeamFired=1;
			        foreach(EnemyBeamController j in GetComponentsInChildren(typeof(EnemyBeamController)))
                        {
                        ebc=(EnemyBeamController)j;
                        ebc.fireBeam();
                        }
			        shotSound.loop=true;
			        shotSound.clip=myClipBeam;
			        shotSound.Play();
		            }
		            } else {
			            if(gunBeamFired==1){
			            shotSound.Stop();
			            gunBeamFired=0;
				        foreach(EnemyBeamController j in GetComponentsInChildren(typeof(EnemyBeamController)))
                            {
                            ebc=(EnemyBeamController)j;
                            ebc.stopBeam();
                            }
			            }
                        enemyFire(-5.6f);
                        enemyFire(5.6f);
			            shotSound.loop=false;
			            shotSound.clip=myClip;
			            shotSound.Play();
                        }
					}
			    }
		//End level, Enemy escapes
		    if(z<zrspacing){
		    if(GameManage.deeplog==1)Debug.Log("Enemy miniboss survived ("+gameObject.name+"): Leave after "+timeexistence+"s");
		    GameManage.minibosskilled=-1;
		    radarRemove();
		    Destroy(gameObject);
            }
	        // Targets are per-frame amounts at 60 frames per second; multiplying by 60 and
	        // deltaTime turns them into rates, so the default zspeed of -0.2 moves the ship 12
	        // units per second toward negative z.
	        ztimedisplacedeath=targetposz*60;
			xtimedisplacedeath=targetposx*60;
			ytimedisplacedeath=targetposy*60;
			deltatimez=Time.deltaTime;
			deltatimex=deltatimez*xtimedisplacedeath;
			deltatimey=deltatimez*ytimedisplacedeath;
			transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z+deltatimez*ztimedisplacedeath);
			transform.position=new Vector3(transform.position.x+deltatimex,transform.position.y,transform.position.z);
			transform.position=new Vector3(transform.position.x,transform.position.y+deltatimey,transform.position.z);
    	ztimedisplace=targetposz*60;
		xtimedisplace=targetposx*60;
		ytimedisplace=targetposy*60;
		}
		
	}
	
	public virtual void Main (){}
}
