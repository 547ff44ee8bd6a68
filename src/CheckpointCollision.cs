/*
 * Drives a set of level checkpoints whose behaviour is chosen by the checkpoint object's own name,
 * reacting when the object named Space_Shooter enters its trigger. Checkpoint01 and the level-end
 * gates act and destroy themselves at once. Checkpoint02 to 04 only set miniboss to 1 on entry and
 * leave Update to watch GameManage.minibosskilled each frame. Outcomes are passed on by writing
 * static fields on other classes: a clip plus a playClip flag on CommunicationHandler or
 * MusicHandler, and a new movetimecounter on Scene01MotionController.
 */
using System;
using UnityEngine;



[System.Serializable]
public class CheckpointCollision : MonoBehaviour
{
	public AudioClip myClipPass;
	public AudioClip myClipFail;
	public AudioClip myClipAux;

	public GameObject trackCam;
	public GameObject trackEnemy;

	public int requireObjective =1;

	private int miniboss;
	/// <summary>
	/// Checkpoint03 sets this to 1 on the first minibosskilled of -1, which switches its later
	/// outcomes from the no-battle path to the battle path.
	/// </summary>
	private int effective;

	public float killdelay;
	/// <summary>
	/// Once 1, Checkpoint03 and 04 stop reacting to the flags and count killdelay down to zero
	/// before destroying themselves.
	/// </summary>
	private int killit;

	private float commonDeltaTime;


	public CheckpointCollision()
	{
		killdelay	= 4.0f;
	}


	public virtual void Start ()
	{ 
		Debug.Log(gameObject.name+" Checkpoint Spawned v0.1");

		// Checkpoint02 is the only checkpoint that needs this enemy; it is looked up by exact name
		// and destroyed when the first miniboss dies.
		if (gameObject.name == "Checkpoint02")
			trackEnemy	= GameObject.Find("Enemy20Miniboss_Shooter");
	}


	public virtual void Update ()
	{
		if (gameObject.name == "Checkpoint02" )	
		{
			commonDeltaTime	= Time.deltaTime;

			if (miniboss == 1)
			{
				if (GameManage.minibosskilled == 1)
				{
					Debug.Log("Checkpoint02: Miniboss is dead! Move on with the game by ending the stop call, destroy second mb");

					Scene01MotionController.movetimecounter		= 25;

					CommunicationHandler.playClipAudio			= myClipPass;
					CommunicationHandler.playClip				= 1;
					
					miniboss	= 0;
					Destroy(trackEnemy);
					Destroy(gameObject);
					
				}
				
				if (GameManage.minibosskilled == -1)
				{
					CommunicationHandler.playClipAudio			= myClipFail;
					CommunicationHandler.playClip				= 1;

					// The retried miniboss recovers half the damage it took. With shipStartHP 100
					// and minibosshp 40, the damage is 60 and the new HP is 100 - 30 = 70, which
					// becomes both start and current HP.
					GameManage.minibosshp	= (Enemy02ColliderHandle.shipStartHP	- GameManage.minibosshp);

					GameManage.minibosshp 	= Enemy02ColliderHandle.shipStartHP	- (GameManage.minibosshp/2);

					Debug.Log("Checkpoint02: Miniboss is not dead! New HP will be: "+GameManage.minibosshp);

					Enemy02ColliderHandle.shipStartHP	= (int)GameManage.minibosshp;
					Enemy02ColliderHandle.shipHP		= (int)GameManage.minibosshp;

					miniboss	= 0;
					Destroy(gameObject);
					
				}
			}
		}

		if (gameObject.name == "Checkpoint03" )	
		{
			commonDeltaTime	= Time.deltaTime;

			if (miniboss == 1)
			{
				if (GameManage.minibosskilled == 1)
				{
					// On a minibosskilled of 1, an effective checkpoint passes at once. Otherwise
					// it plays the auxiliary clip and starts the killdelay countdown (4 seconds by
					// default), after which it sets movetimecounter to 18.
					if (killit	== 0)
					{


						if (effective == 1)
							Debug.Log("Checkpoint03:The SECOND miniboss has been killed! End the current move!");	
						else
							Debug.Log("Checkpoint03: There is no battle to be had! End the current move!");	

						if (effective == 1)
						{
							CommunicationHandler.playClipAudio		= myClipPass;
							CommunicationHandler.playClip			= 1;
							Scene01MotionController.movetimecounter	= 22.5f;
							Destroy(gameObject);
						}
						else
						{
							CommunicationHandler.playClipAudio		= myClipAux;
							CommunicationHandler.playClip			= 1;
							killit	= 1;
						}
					}
					else
					{
						killdelay	-= commonDeltaTime;

						if (killdelay <= 0)
						{
							Scene01MotionController.movetimecounter	= 18;
							Debug.Log("Checkpoint03: move affect timer expired, change most explanative log ever");
							Destroy(gameObject);
						}
					}
				}
				
				

				
				
				if (GameManage.minibosskilled == -1)
				{

						// The first -1 ends nothing: it clears the flag and makes the checkpoint
						// effective so a battle can run. A second -1 after that destroys the
						// checkpoint without changing movetimecounter.
						if	(effective == 0)
						{
							Debug.Log("Checkpoint03: Miniboss not killed, reset flag, checkpoint made effective! Prepare for battle!");
							CommunicationHandler.playClipAudio		= myClipFail;
							CommunicationHandler.playClip			= 1;
							GameManage.minibosskilled	= 0;
							effective	= 1;
						}
						else
						{
							Debug.Log("Checkpoint03: You suck, SECOND miniboss flees! Battle ends, destroy checkpoint");
							CommunicationHandler.playClipAudio		= myClipAux;
							CommunicationHandler.playClip			= 1;
							GameManage.minibosskilled	= 0;
							Destroy(gameObject);
						}
					
					
				}
			}
		}



		if (gameObject.name == "Checkpoint04" )	
		{
			commonDeltaTime	= Time.deltaTime;

			if (miniboss == 1)
			{
				// Checkpoint04 decides once. If minibosskilled is 1, it starts the killdelay
				// countdown and then sets movetimecounter to 25; otherwise it hands the auxiliary
				// clip to MusicHandler and removes itself.
				if (killit	== 0)
				{

					if (GameManage.minibosskilled == 1)
					{
						Debug.Log("Checkpoint04: There is no battle to be had, checkpoint made effective, or the second miniboss is dead! End the current move!");	
						effective	= 1;
						killit		= 1;
					}
					else
					{
						Debug.Log("Checkpoint04: Miniboss not killed! Prepare for battle! Eliminate Checkpoint04, play mb2 music");
						MusicHandler.playClipAudio		= myClipAux;
						MusicHandler.playClip			= 1;
						Destroy(gameObject);
					}
				}
				else
				{
					killdelay	-= commonDeltaTime;

					if (killdelay <= 0)
					{
						Scene01MotionController.movetimecounter	= 25;
						Debug.Log("Checkpoint04: kill timer expired, destroy");
						Destroy(gameObject);
					}
				}
			}
		}
	}


	public virtual void OnTriggerEnter(Collider collision)
	{
		int passed	= 0;

		if (collision.gameObject.name == "Space_Shooter")
		{
			if (gameObject.name == "Checkpoint01")
			{
 				// Passing needs at least 200 shipPoints; below that, ColliderManage.homingFactor
 				// is set to 1 and the fail clip plays instead.
 				if (GameManage.shipPoints >= 200)
				{
					Debug.Log("Enough waypoints reached (Points "+GameManage.shipPoints+"), Enemies not fully prepared!");
					passed	= 1;
				}
				else
				{
					Debug.Log("Not enough waypoints reached! (Points "+GameManage.shipPoints+") Enemies have scanned our gun frequencies");
					ColliderManage.homingFactor	= 1;
				}

				if (passed == 1)
				{
					CommunicationHandler.playClipAudio	= myClipPass;
					CommunicationHandler.playClip		= 1;
				}
				else
				{
					CommunicationHandler.playClipAudio	= myClipFail;
					CommunicationHandler.playClip		= 1;
				}

				Destroy(gameObject);
			}

			if (gameObject.name == "Checkpoint02")
			{
				Debug.Log("Checkpoint02: Miniboss battle entrance, track the battle");
				miniboss	= 1;
			}

			if (gameObject.name == "Checkpoint03")
			{
				// When sharedAct is 2 or more, entering forces minibosskilled to -1, so on the
				// next Update the checkpoint becomes effective and a battle starts.
				if (Scene01MotionController.sharedAct >= 2)
				    GameManage.minibosskilled	= -1;
				
				Debug.Log("Checkpoint03: Miniboss #2 battle entrance, track the battle");
				miniboss	= 1;
			}

			if (gameObject.name == "Checkpoint04")
			{
				Debug.Log("Checkpoint04: Miniboss #2 battle gate, check if stop needed");
				miniboss	= 1;
			}

			if (gameObject.name == "Checkpoint05" || gameObject.name == "CheckpointEndLevel")
			{

				// Every path sets objectivecomplete to 1; requireObjective (1 by default) and
				// bosskilled only change which message is logged.
				if (requireObjective	== 1)
				{
                                        Debug.Log("Checkpoint05/EL: Level end gate, just check that boss is dead");
                	                if (GameManage.bosskilled	== 1)
	                                {
                                                Debug.Log("Checkpoint05/EL: Boss dead! End level!");
                                                GameManage.objectivecomplete	= 1;
                                        }
                                        else
                                        {
                                                Debug.Log("Checkpoint05/EL: Boss NOT dead?! This should never fucking happen!");
                                                GameManage.objectivecomplete	= 1;
                                        }
				}
				else
				{
                                        Debug.Log("Checkpoint05/EL: Transition level over! End level!");
                                        GameManage.objectivecomplete	= 1;
				}

				Destroy(gameObject);
			}
		}
	}
}
