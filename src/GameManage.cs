/*
 * Runs one scene's game flow: saved settings, the HUD, the start gate, the play loop and the
 * end-of-run screen with its scene change. Start reads settings from PlayerPrefs and bounds-checks
 * them, fills texture lookup lists whose index is the value shown, and caches HUD objects. Update
 * then works in one of three states. While levelstate is 0, keys and lookCommandCall change
 * settings or scenes, and Fire1 or an autostart begins play. While playing, it mirrors ship HP and
 * points into digit panels, raises shotLevel, fires position-triggered messages and music, ticks
 * powerups and watches for completion or a held Escape. Once gameover is 1, it shows the summary
 * and waits for input or a countdown to load a scene. Other classes share the public static
 * fields, and every scene load here is preceded by resetGameState because static fields outlive
 * Application.LoadLevel.
 */
#pragma warning disable 219
#pragma warning disable 168
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class GameManage : MonoBehaviour
{
	/// <summary>
	/// 1 once the run has ended, either through objective completion or through Escape held past
	/// holdEscapeDelay. It switches Update into the summary and transition branch, and
	/// resetGameState sets it back to 0.
	/// </summary>
	public static int gameover;
	/// <summary>
	/// Latch so the summary panels and end footer are filled only on the first game-over frame. The
	/// non-game-over branch clears it every frame.
	/// </summary>
	private int gameoverpan;
	/// <summary>
	/// 0 while waiting for the player to start (settings keys active), 1 after Fire1 or an
	/// autostart, which selects Update's play loop.
	/// </summary>
	public static int levelstate;
	public AudioClip myTestClip;
	/// <summary>
	/// Build index of the scene this instance lives in. It picks the scene-cycling targets, footer
	/// textures, message and music mappings, and the next scene after completion.
	/// </summary>
	public int sceneNumber;
	public static int sceneNumberOut;
	public string sceneType = @"level";
	/// <summary>
	/// Whole seconds counted down on the end screen, after a completed scene, before the next scene
	/// loads by itself.
	/// </summary>
	private int sceneJump = 20;
	/// <summary>
	/// Seconds accumulated on the end screen. Only Start zeroes it, so each scene load starts the
	/// countdown fresh.
	/// </summary>
	private float sceneJumpCount;
	/// <summary>
	/// Last whole second already drawn by updateEndTimer. It keeps the panel from being redrawn
	/// every frame.
	/// </summary>
	private int lastSceneCount;
	public static string sceneTypePub = @"";
	/// <summary>
	/// Count of entries in messagecontainer. Update only checks for triggers while messages is
	/// above messageat.
	/// </summary>
	public static int messages;
	public static int messageat;
	/// <summary>
	/// Each entry is itself an Array: [0] is a z threshold read as a float, [1] is a clip name
	/// matched in handleMessage, and [2] is set to 1 once played.
	/// </summary>
	public static UnityScript.Lang.Array messagecontainer = new UnityScript.Lang.Array();
	public static int enemiesfire = 1;
	public static int damageexists = 1;
	private int holdingKey;
	public static int shipPoints;
	/// <summary>
	/// Last HP written to the health panel. Update redraws only when ColliderHandle.shipHP differs
	/// from it.
	/// </summary>
	private int intShipHP;
	/// <summary>
	/// Last score written to the points panel. It starts at -1, so the first play frame always
	/// redraws, and the first points delta counts one extra point (0 - -1 = 1).
	/// </summary>
	private int intShipPoints = -1;
	public static int objectivecomplete;
	public static int bosskilled;
	public static int minibosskilled;
	public static int minibosscount;
	public static float minibosshp;
	public static int plkills;
	public static int plshots;
	public static int plhits;
	public static int plhitsvs;
	public static int deeplog;
	/// <summary>
	/// Set to 1 while a "spread" powerup is active, cleared when it expires or by resetGameState.
	/// </summary>
	public static int shotSpread;
	/// <summary>
	/// Shot power from 1 to 12, raised once per shotLevelPtsSlice points. resetGameState does not
	/// touch it, so it carries across scene loads.
	/// </summary>
	public static int shotLevel = 1;
	public static int shotLevelPtsSlice = 3500;
	/// <summary>
	/// Points gained since the last shot-level rise. It is set to 0 on each rise, so any excess is
	/// dropped: at 3400 plus a 300-point gain it reaches 3700, the level rises and 0 is stored,
	/// losing 200.
	/// </summary>
	private int bufferPtsSlice;
	public static int musics;
	public static int musicat;
	/// <summary>
	/// Same entry layout as messagecontainer ([0] z threshold, [1] name, [2] played flag), read by
	/// handleMusic through musicat.
	/// </summary>
	public static UnityScript.Lang.Array musiccontainer = new UnityScript.Lang.Array();
	public AudioClip audStartup;
	public AudioClip audDamageOn;
	public AudioClip audDamageOff;
	public AudioClip audSkip;
	public AudioClip audMouseUp;
	public AudioClip audMouseDown;
	public AudioClip audCtrlKill;
	public AudioClip audCtrlLive;
	public AudioClip Int01Scene01;
	public AudioClip Int01Scene01Alt;
	public AudioClip Int01Scene01Alt2;
	public AudioClip Int01Scene02;
	public AudioClip Int01Scene03;
	public AudioClip Int01Scene04;
	public AudioClip Int01Scene06;
	public AudioClip Int01Scene06Alt;
	public AudioClip Int01Scene06Alt2;
	public AudioClip MusicScene01;
	public AudioClip MusicScene02;
	public AudioClip MusicScene03;
	public AudioClip MusicScene05;
	public AudioClip shipLevelUp;
	/// <summary>
	/// Digit textures: texture0 through texture9 are pushed in order, so texturearr[n] shows digit
	/// n.
	/// </summary>
	public Texture texture0;
	public Texture texture1;
	public Texture texture2;
	public Texture texture3;
	public Texture texture4;
	public Texture texture5;
	public Texture texture6;
	public Texture texture7;
	public Texture texture8;
	public Texture texture9;
	public Texture hbtexture1;
	public Texture hbtexture2;
	public Texture hbtexture3;
	public Texture hbtexture4;
	public Texture hbtexture5;
	public Texture hbtexture6;
	public Texture hbtexture7;
	public Texture hbtexture8;
	public Texture acttexture0;
	public Texture acttexture1;
	public Texture acttexture2;
	public Texture acttexture3;
	public Texture ctrltexture0;
	public Texture ctrltexture1;
	public Texture ctrltexture2;
	public Texture ctrlInstTexture0;
	public Texture ctrlInstTexture1;
	public Texture ctrlInstTexture2;
	public Texture ctrlMoveTexture0;
	public Texture ctrlMoveTexture1;
	public Texture ctrlAimTexture0;
	public Texture ctrlAimTexture1;
	public Texture scenetx0;
	public Texture scenetx1;
	public Texture scenetx2;
	public Texture gameEndFtrTexture0;
	public Texture gameEndFtrTexture1;
	public Texture gameEndFtrTexture2;
	public Texture difficulty0;
	public Texture difficulty1;
	public Texture difficulty2;
	public Texture difficulty3;
	public Texture levbasetexture0;
	public Texture levbasetexture1;
	public Texture titleGameOver;
	public Texture titleGameEnded;
	public Texture titleGameCompleted;
	public Texture titleGameCompletedSubspace1;
	public Texture titleGameCompleted2;
	/// <summary>
	/// Seconds since the last powerup tick. updatePowerups subtracts this from every remaining
	/// duration, then Update zeroes it.
	/// </summary>
	public static float wdPowerupCount;
	/// <summary>
	/// Powerup tick period in seconds. At 0.125, durations are counted down about eight times a
	/// second.
	/// </summary>
	public static float wdPowerupUpdate = 0.125f;
	/// <summary>
	/// Powerup names parallel to wdPowerupDuration: index i in both lists describes the same
	/// powerup, so entries must be added and removed in pairs.
	/// </summary>
	public static UnityScript.Lang.Array wdPowerupList = new UnityScript.Lang.Array();
	/// <summary>
	/// Remaining seconds for each entry in wdPowerupList, stored boxed and unboxed as a float on
	/// every tick.
	/// </summary>
	public static UnityScript.Lang.Array wdPowerupDuration = new UnityScript.Lang.Array();
	/// <summary>
	/// Cached length of enemyRadar. Update calls updateRadar only when the live length differs.
	/// </summary>
	private int enemyCount;
	/// <summary>
	/// Lookup lists filled by Start in push order, so a setting value doubles as the index of the
	/// texture that shows it.
	/// </summary>
	private UnityScript.Lang.Array texturearr = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array acttexturearr = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array ctrltexturearr = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array ctrlInstTexturearr = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array ctrlMoveTexturearr = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array ctrlAimTexturearr = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array diffTexturearr = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array enemyRadar = new UnityScript.Lang.Array();
	public GameObject trackPan;
	public GameObject trackHlth;
	public GameObject trackPts1;
	public GameObject trackPts2;
	public GameObject trackPts3;
	public GameObject trackPts4;
	public GameObject trackPts5;
	public GameObject trackGameOver;
	public GameObject trackLevelBar;
	public GameObject trackLevelBarBase;
	/// <summary>
	/// Set to shotLevel/12 whenever the shot level changes. Its complement becomes the level bar's
	/// _Cutoff.
	/// </summary>
	public float trackLevelBarScale;
	public float trackLevelBarActScale;
	public float trackLevelBarCenter;
	public float trackLevelBarActCenter;
	/// <summary>
	/// Seconds Escape must be held during play before the run is cut short.
	/// </summary>
	private float holdEscapeDelay = 2;
	/// <summary>
	/// Seconds Escape has been held. It is reset to 0 whenever the key is up, and it also gates
	/// quitting on the game-over screen.
	/// </summary>
	private float holdingEscape;
	/// <summary>
	/// Last sensitivity saved and shown. It starts at 0, so the first Update always writes the pref
	/// and draws the mouse panel.
	/// </summary>
	private float intMouseSensitivity;
	/// <summary>
	/// Last shot level drawn on the level bar. It starts at 0, so the first play frame sets the
	/// bar.
	/// </summary>
	private int intShotLevel;
	/// <summary>
	/// Mouse sensitivity. The toggles keep it between 0.2 and 2, while the load and per-frame
	/// checks only reset values outside 0 to 3.
	/// </summary>
	public static float msensitivity = 0.6f;
	/// <summary>
	/// Control scheme 0, 1 or 2, cycled by toggleControls and saved under "controlScheme".
	/// </summary>
	public static int controlScheme = 1;
	/// <summary>
	/// 0 or 1, flipped by toggleControlMove and saved under "controllerKillMode". Scene 0 logs a
	/// warning at startup when it is 1.
	/// </summary>
	public static int controllerKill = 1;
	public static int controllerKillAim = 1;
	/// <summary>
	/// Command name posted from outside. Update runs it through lookCommand only while levelstate
	/// is 0, then empties it so it runs once.
	/// </summary>
	public static string lookCommandCall = @"";
	private int chgsensitivity;
	/// <summary>
	/// Act index cycled 0 to 3 by toggleAct. resetGameState sets it to -1, so the first toggle
	/// after a reset yields 0.
	/// </summary>
	private int forceIntAct;
	/// <summary>
	/// Public copy of the chosen act. handleMusic reads it to pick the main track in scene 2, and
	/// it is -1 after a reset.
	/// </summary>
	public static int forcePubAct;
	/// <summary>
	/// 1 when play should begin without Fire1. It is read from the "autoStartScene" pref, which
	/// completing scene 0 or 1 sets to 1.
	/// </summary>
	private int autoStartScene;
	public static int wdRapidReload;
	public static int wdEnergize;
	public static int wdShield;
	public static int wdShieldKilled;
	public static int freeOffence;
	public static int SAextendTimer;
	private CameraModeController camManage;
	public static int tutorialEnabled;
	/// <summary>
	/// Difficulty level 0 to 3, loaded from "difficultySetting" and cycled by toggleDifficulty.
	/// </summary>
	private int curDiff = 1;
	/// <summary>
	/// Selects the end-screen branch: the current scene number (0 to 2) for retry or advance, or 99
	/// after completing scene 2, which sends Fire1 back to scene 0.
	/// </summary>
	private int snPass;

	/// <summary>
	/// Start pushes textures into these lists, so each one has to be empty before Start for indices
	/// to match push order.
	/// </summary>
	public GameManage() : base()
	{
		texturearr = new UnityScript.Lang.Array();
		acttexturearr = new UnityScript.Lang.Array();
		ctrltexturearr = new UnityScript.Lang.Array();
		ctrlInstTexturearr = new UnityScript.Lang.Array();
		ctrlMoveTexturearr = new UnityScript.Lang.Array();
		ctrlAimTexturearr = new UnityScript.Lang.Array();
		diffTexturearr = new UnityScript.Lang.Array();
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// Maps difficulty 0 to 3 onto the EnemyManager multipliers. Any other value leaves those
	/// multipliers unchanged but is still saved and passed to the panel update.
	/// </summary>
	public virtual void setDifficulty(int dl)
	{
		switch (dl)
		{
		case 0:
		{
			EnemyManager.aggressivity = 0.7f;
			EnemyManager.ability = 0.5f;
			EnemyManager.durability = 0.8f;
			break;
		}

		case 1:
		{
			EnemyManager.aggressivity = 1.1f;
			EnemyManager.ability = 1.1f;
			EnemyManager.durability = 1.25f;
			break;
		}

		case 2:
		{
			EnemyManager.aggressivity = 1.6f;
			EnemyManager.ability = 1.6f;
			EnemyManager.durability = 1.8f;
			break;
		}

		case 3:
		{
			EnemyManager.aggressivity = 2;
			EnemyManager.ability = 2;
			EnemyManager.durability = 2;
			break;
		}
		}
		PlayerPrefs.SetInt("difficultySetting", dl);
		// The panel swap runs as a coroutine that waits 0.1 seconds before finding the object and
		// changing its texture.
		StartCoroutine(updateDiffPanel("titleDiff", dl));
	}

	/// <summary>
	/// Cycles difficulty 0→1→2→3→0, applies and saves it, then reloads the current scene by build
	/// index. Reset runs before the load so static play state starts clean.
	/// </summary>
	public virtual void toggleDifficulty()
	{
		curDiff++;
		if (curDiff > 3)
		{
			curDiff = 0;
		}
		SfxHandler.playClipAudio = audMouseDown;
		SfxHandler.playClip = 1;
		setDifficulty(curDiff);
		resetGameState();
		GameObject trackLoading = null;
		trackLoading = GameObject.Find("GameLoading");
		trackLoading.transform.renderer.enabled = true;
		Application.LoadLevel(sceneNumber);
	}

	/// <summary>
	/// Maps a command name onto the matching toggle or scene call. A name not listed does nothing.
	/// </summary>
	public virtual void lookCommand(string callCmd)
	{
		switch (callCmd)
		{
			case "act":
			{
				toggleAct();
				Debug.Log("lookCommand Toggled Act");
				break;
			}

			case "scene":
			{
				Debug.Log("lookCommand Toggled Scene");
				toggleScene();
				break;
			}

			case "scene1":
			{
				Debug.Log("lookCommand Toggled Scene1");
				callScene(0);
				break;
			}

			case "scene2":
			{
				Debug.Log("lookCommand Toggled Scene2");
				callScene(1);
				break;
			}

			case "scene3":
			{
				Debug.Log("lookCommand Toggled Scene3");
				callScene(2);
				break;
			}

			case "controls":
			{
				Debug.Log("lookCommand Toggled Controls");
				toggleControls();
				break;
			}

			case "mouse-up":
			{
				Debug.Log("lookCommand Mouse Up");
				toggleMouseSensitivity(1);
				break;
			}

			case "mouse-down":
			{
				Debug.Log("lookCommand Mouse Down");
				toggleMouseSensitivity(0);
				break;
			}

			case "aim":
			{
				Debug.Log("lookCommand Aim Change");
				toggleControlAim();
				break;
			}

			case "movement":
			{
				Debug.Log("lookCommand Movement Change");
				toggleControlMove();
				break;
			}

			case "diff":
			{
				Debug.Log("lookCommand Difficulty Change");
				toggleDifficulty();
				break;
			}
		}
	}

	/// <summary>
	/// Steps sensitivity by 0.1, with 1 meaning up and anything else down. A step past a limit is
	/// clamped and plays no click: 1.95 + 0.1 = 2.05 becomes 2, silently. Float steps are inexact,
	/// so repeated steps drift slightly. Update notices the change, then saves and displays it.
	/// </summary>
	public virtual void toggleMouseSensitivity(int tdir)
	{
		if (tdir == 1)
		{
			msensitivity = msensitivity + 0.1f;
			if (msensitivity > 2)
			{
				msensitivity = 2;
			}
			else
			{
				SfxHandler.playClipAudio = audMouseUp;
				SfxHandler.playClip = 1;
			}
		}
		else
		{
			msensitivity = msensitivity - 0.1f;
			if (msensitivity < 0.2f)
			{
				msensitivity = 0.2f;
			}
			else
			{
				SfxHandler.playClipAudio = audMouseDown;
				SfxHandler.playClip = 1;
			}
		}
	}

	/// <summary>
	/// Cycles the control scheme 0→1→2→0, saves it, and updates the title and movement-indicator
	/// textures after the coroutine's 0.1-second delay.
	/// </summary>
	public virtual void toggleControls()
	{
		controlScheme++;
		if (controlScheme > 2)
		{
			controlScheme = 0;
		}
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Control scheme #", controlScheme), " loaded"));
		StartCoroutine(updateCtrl("titleActCtrl", controlScheme));
		PlayerPrefs.SetInt("controlScheme", controlScheme);
		SfxHandler.playClipAudio = audMouseDown;
		SfxHandler.playClip = 1;
	}

	/// <summary>
	/// Flips controllerKill between 0 and 1 and saves it. Any value other than 1 becomes 1.
	/// </summary>
	public virtual void toggleControlMove()
	{
		if (controllerKill == 1)
		{
			controllerKill = 0;
		}
		else
		{
			controllerKill = 1;
		}
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Controller kill at ", controllerKill), " loaded"));
		StartCoroutine(updateMoveMode("titleMoveCtrl", controllerKill));
		PlayerPrefs.SetInt("controllerKillMode", controllerKill);
		SfxHandler.playClipAudio = audMouseDown;
		SfxHandler.playClip = 1;
	}

	/// <summary>
	/// Flips controllerKillAim between 0 and 1 and saves it, mirroring toggleControlMove.
	/// </summary>
	public virtual void toggleControlAim()
	{
		if (controllerKillAim == 1)
		{
			controllerKillAim = 0;
		}
		else
		{
			controllerKillAim = 1;
		}
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Controller AIM kill at ", controllerKillAim), " loaded"));
		StartCoroutine(updateAimMode("titleAimCtrl", controllerKillAim));
		PlayerPrefs.SetInt("controllerKillAim", controllerKillAim);
		SfxHandler.playClipAudio = audMouseDown;
		SfxHandler.playClip = 1;
	}

	/// <summary>
	/// Cycles the act 0→1→2→3→0 and pushes it to Scene01MotionController.forceact and forcePubAct.
	/// The tutorial flag is 1 only for act 0 in scene 0.
	/// </summary>
	public virtual void toggleAct()
	{
		forceIntAct++;
		if (forceIntAct > 3)
		{
			forceIntAct = 0;
		}
		Scene01MotionController.forceact = forceIntAct;
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Act #", forceIntAct), " loaded"));
		StartCoroutine(updateAct("titleAct", forceIntAct));
		forcePubAct = forceIntAct;
		SfxHandler.playClipAudio = audSkip;
		SfxHandler.playClip = 1;
		if (sceneNumber == 0 && forceIntAct == 0)
		{
			tutorialEnabled = 1;
		}
		else
		{
			tutorialEnabled = 0;
		}
	}

	/// <summary>
	/// Loads the next scene in the cycle 0→1→2→0. Reset and the click run first even when
	/// sceneNumber is outside 0 to 2, in which case nothing loads.
	/// </summary>
	public virtual void toggleScene()
	{
		GameObject trackLoading = null;
		SfxHandler.playClipAudio = audMouseUp;
		SfxHandler.playClip = 1;
		resetGameState();
		switch (sceneNumber)
		{
		case 0:
		{
			trackLoading = GameObject.Find("GameLoading");
			trackLoading.transform.renderer.enabled = true;
			Application.LoadLevel(1);
			break;
		}

		case 1:
		{
			trackLoading = GameObject.Find("GameLoading");
			trackLoading.transform.renderer.enabled = true;
			Application.LoadLevel(2);
			break;
		}

		case 2:
		{
			trackLoading = GameObject.Find("GameLoading");
			trackLoading.transform.renderer.enabled = true;
			Application.LoadLevel(0);
			break;
		}
		}
	}

	/// <summary>
	/// Loads the requested build index unless it is the scene already running. In that case it
	/// returns after the click sound, without resetting state.
	/// </summary>
	public virtual void callScene(int sceneNo)
	{
		GameObject trackLoading = null;
		SfxHandler.playClipAudio = audMouseUp;
		SfxHandler.playClip = 1;
		switch (sceneNumber)
		{
		case 0:
		{
			if (sceneNo == 0)
			{
				return;
			}
			trackLoading = GameObject.Find("GameLoading");
			trackLoading.transform.renderer.enabled = true;
			resetGameState();
			Application.LoadLevel(sceneNo);
			break;
		}

		case 1:
		{
			if (sceneNo == 1)
			{
				return;
			}
			trackLoading = GameObject.Find("GameLoading");
			trackLoading.transform.renderer.enabled = true;
			resetGameState();
			Application.LoadLevel(sceneNo);
			break;
		}

		case 2:
		{
			if (sceneNo == 2)
			{
				return;
			}
			trackLoading = GameObject.Find("GameLoading");
			trackLoading.transform.renderer.enabled = true;
			resetGameState();
			Application.LoadLevel(sceneNo);
			break;
		}
		}
	}

	public virtual void energyCharge()
	{
	}

	public virtual void toggleDamage()
	{
		if (damageexists == 1)
		{
			damageexists = 0;
			SfxHandler.playClipAudio = audDamageOff;
			SfxHandler.playClip = 1;
			Debug.Log("Damage is now off");
		}
		else
		{
			damageexists = 1;
			SfxHandler.playClipAudio = audDamageOn;
			SfxHandler.playClip = 1;
			Debug.Log("Damage is now on");
		}
	}

	public virtual void updateRadar()
	{
		enemyCount = enemyRadar.length;
	}

	/// <summary>
	/// Called from Update each time wdPowerupCount reaches wdPowerupUpdate. It subtracts the
	/// elapsed time from every duration, re-applies each powerup's flag, and clears the flag and
	/// removes the pair of entries once the time runs out. A 0.3-second powerup with ticks of about
	/// 0.125 goes 0.175, 0.05, then -0.075 and expires on the third tick.
	/// </summary>
	public virtual void updatePowerups()
	{
		int ixstep = 0;
		float wdts = 0;
		if (deeplog == 1)
		{
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("***Start Player WD Assist update (", wdPowerupCount), ")"));
		}
		if (wdPowerupList.length == 0 && deeplog == 1)
		{
			Debug.Log("No WD Assists");
		}
		for (ixstep = 0; ixstep < wdPowerupList.length; ixstep++)
		{
			wdts = RuntimeServices.UnboxSingle(wdPowerupDuration[ixstep]);
			if (deeplog == 1)
			{
				Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("WD Powerup assist:", wdPowerupList[ixstep]), " @ "), wdts));
			}
			// The stored duration decreases by the actual elapsed time, which may slightly exceed
			// 0.125 because Update checks only once per frame.
			wdts = wdts - wdPowerupCount;
			wdPowerupDuration[ixstep] = wdts;
			// Flags are set again on every tick while active. A shield whose wdShieldKilled is set
			// stays off for the rest of its duration.
			switch (wdPowerupList[ixstep] as string)
			{
				case "reload":
				{
					wdRapidReload = 1;
					break;
				}

				case "shield":
				{
					if (wdShieldKilled == 0)
					{
						wdShield = 1;
					}
					else
					{
						wdShield = 0;
					}
					break;
				}

				case "energize":
				{
					wdEnergize = 1;
					trackLevelBarBase.renderer.material.mainTexture = levbasetexture1;
					break;
				}

				case "spread":
				{
					shotSpread = 1;
					break;
				}
			}
			// The effect is applied above before this check, so on the expiring tick the flag is
			// set and then cleared. If two entries share a kind, expiring one clears the flag
			// until the survivor sets it again on the next tick.
			if (wdts <= 0)
			{
				Debug.Log(RuntimeServices.op_Addition("WD Powerup assist has expired, disable:", wdPowerupList[ixstep]));
				switch (wdPowerupList[ixstep] as string)
				{
					case "reload":
					{
						wdRapidReload = 0;
						break;
					}

					case "shield":
					{
						wdShield = 0;
						break;
					}

					case "energize":
					{
						wdEnergize = 0;
						trackLevelBarBase.renderer.material.mainTexture = levbasetexture0;
						break;
					}

					case "spread":
					{
						shotSpread = 0;
						break;
					}
				}
				// Both parallel lists shrink together. The index steps back so the entry that
				// shifted into this slot is still visited this tick.
				wdPowerupDuration.RemoveAt(ixstep);
				wdPowerupList.RemoveAt(ixstep);
				ixstep--;
			}
		}
		if (deeplog == 1)
		{
			Debug.Log("***End Player WD Assist update");
		}
	}

	/// <summary>
	/// Shows one digit: setValue indexes texturearr, and the target is looked up by name on every
	/// call.
	/// </summary>
	public virtual void updatePanel(string callObj, int setValue)
	{
		Texture textureset = (Texture)texturearr[setValue];
		trackPan = GameObject.Find(callObj);
		trackPan.transform.renderer.material.mainTexture = textureset;
	}

	public virtual IEnumerator updateAct(string callObj, int setValue)
	{
		yield return new WaitForSeconds(0.1f);
		Texture textureset = (Texture)acttexturearr[setValue];
		trackPan = GameObject.Find(callObj);
		trackPan.transform.renderer.material.mainTexture = textureset;
	}

	/// <summary>
	/// Besides the title panel, it shows the scheme's instruction texture on MovementIndicator, but
	/// only if that object exists in the scene.
	/// </summary>
	public virtual IEnumerator updateCtrl(string callObj, int setValue)
	{
		yield return new WaitForSeconds(0.1f);
		Texture textureset = (Texture)ctrltexturearr[setValue];
		trackPan = GameObject.Find(callObj);
		trackPan.transform.renderer.material.mainTexture = textureset;
		textureset = (Texture)ctrlInstTexturearr[setValue];
		trackPan = GameObject.Find("MovementIndicator");
		if (trackPan != null)
		{
			trackPan.transform.renderer.material.mainTexture = textureset;
		}
	}

	public virtual IEnumerator updateMoveMode(string callObj, int setValue)
	{
		yield return new WaitForSeconds(0.1f);
		Texture textureset = (Texture)ctrlMoveTexturearr[setValue];
		trackPan = GameObject.Find(callObj);
		trackPan.transform.renderer.material.mainTexture = textureset;
	}

	public virtual IEnumerator updateDiffPanel(string callObj, int setValue)
	{
		yield return new WaitForSeconds(0.1f);
		Texture textureset = (Texture)diffTexturearr[setValue];
		trackPan = GameObject.Find(callObj);
		trackPan.transform.renderer.material.mainTexture = textureset;
	}

	public virtual IEnumerator updateAimMode(string callObj, int setValue)
	{
		yield return new WaitForSeconds(0.1f);
		Texture textureset = (Texture)ctrlAimTexturearr[setValue];
		trackPan = GameObject.Find(callObj);
		trackPan.transform.renderer.material.mainTexture = textureset;
	}

	/// <summary>
	/// Draws the score on the five cached point panels, most significant digit first. Padding with
	/// four zeros and keeping the last five characters turns 42 into "00042". Only non-negative
	/// values map to digit textures, and scores above 99999 show only their last five digits
	/// (123456 shows "23456").
	/// </summary>
	public virtual void updateScore(int scoreValue)
	{
		int ydig = 0;
		string scoreStr = null;
		scoreStr = scoreValue.ToString();
		scoreStr = RuntimeServices.op_Addition("0000", scoreStr);
		scoreStr = scoreStr.Substring(scoreStr.Length - 5, 5);
		Debug.Log(RuntimeServices.op_Addition("Score Panel Goes to:", scoreStr));
		for (ydig = 0; ydig <= 4; ydig++)
		{
			Texture textureset = (Texture)texturearr[int.Parse(scoreStr.Substring(ydig, 1))];
			switch (ydig)
			{
				case 0:
				{
					trackPts1.renderer.material.mainTexture = textureset;
					break;
				}

				case 1:
				{
					trackPts2.renderer.material.mainTexture = textureset;
					break;
				}

				case 2:
				{
					trackPts3.renderer.material.mainTexture = textureset;
					break;
				}

				case 3:
				{
					trackPts4.renderer.material.mainTexture = textureset;
					break;
				}

				case 4:
				{
					trackPts5.renderer.material.mainTexture = textureset;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Writes three padded digits to healthPanel1–3, so 7 shows as "007", and sets the health bar's
	/// _Cutoff so it rises as health falls. At 100 HP: (50/150)·0.95 ≈ 0.317, minus 0.1 gives ≈
	/// 0.217. At 0 HP it is 0.85, and at 150 HP it is -0.1.
	/// </summary>
	public virtual void updateHealth(int scoreValue)
	{
		string panelName = "healthPanel";
		int ydig = 0;
		string scoreStr = null;
		scoreStr = scoreValue.ToString();
		scoreStr = RuntimeServices.op_Addition("00", scoreStr);
		scoreStr = scoreStr.Substring(scoreStr.Length - 3, 3);
		if (deeplog == 1)
		{
			Debug.Log(RuntimeServices.op_Addition("Health Panel Goes to:", scoreStr));
		}
		for (ydig = 0; ydig <= 2; ydig++)
		{
			updatePanel(RuntimeServices.op_Addition(panelName, ydig + 1), int.Parse(scoreStr.Substring(ydig, 1)));
		}
		float ciholdf = ((150f - scoreValue) / 150) * 0.95f;
		float ctoHold = ciholdf - 0.15f + 0.05f;
		trackHlth.transform.renderer.material.SetFloat("_Cutoff", ctoHold);
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("NEW PB: (", scoreValue), ") Health coef:"), ctoHold));
	}

	/// <summary>
	/// Draws a three-digit value on mousePanel1–3. Update passes round(100·sensitivity/2), so 0.6
	/// shows "030" and 2 shows "100".
	/// </summary>
	public virtual void updateMouse(int scoreValue)
	{
		string panelName = "mousePanel";
		int ydig = 0;
		string scoreStr = null;
		scoreStr = scoreValue.ToString();
		scoreStr = RuntimeServices.op_Addition("00", scoreStr);
		scoreStr = scoreStr.Substring(scoreStr.Length - 3, 3);
		if (deeplog == 1)
		{
			Debug.Log(RuntimeServices.op_Addition("Mouse Panel Goes to:", scoreStr));
		}
		for (ydig = 0; ydig <= 2; ydig++)
		{
			updatePanel(RuntimeServices.op_Addition(panelName, ydig + 1), int.Parse(scoreStr.Substring(ydig, 1)));
		}
	}

	/// <summary>
	/// Draws the two-digit countdown on sumCountDown1–2. Update passes sceneJump minus whole
	/// seconds elapsed, so 5 shows "05".
	/// </summary>
	public virtual void updateEndTimer(int scoreValue)
	{
		string panelName = "sumCountDown";
		int ydig = 0;
		string scoreStr = null;
		scoreStr = scoreValue.ToString();
		scoreStr = RuntimeServices.op_Addition("0", scoreStr);
		scoreStr = scoreStr.Substring(scoreStr.Length - 2, 2);
		if (deeplog == 1)
		{
			Debug.Log(RuntimeServices.op_Addition("sumCountDown Panel Goes to:", scoreStr));
		}
		for (ydig = 0; ydig <= 1; ydig++)
		{
			updatePanel(RuntimeServices.op_Addition(panelName, ydig + 1), int.Parse(scoreStr.Substring(ydig, 1)));
		}
	}

	/// <summary>
	/// Draws a five-digit padded value on the objects named panelName plus 1 to 5, such as
	/// sumPoints1 to sumPoints5.
	/// </summary>
	public virtual void updateSummary(int scoreValue, string panelName)
	{
		int ydig = 0;
		string scoreStr = null;
		scoreStr = scoreValue.ToString();
		scoreStr = RuntimeServices.op_Addition("00000", scoreStr);
		scoreStr = scoreStr.Substring(scoreStr.Length - 5, 5);
		if (deeplog == 1)
		{
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(panelName, " Panel Goes to:"), scoreStr));
		}
		for (ydig = 0; ydig <= 4; ydig++)
		{
			updatePanel(RuntimeServices.op_Addition(panelName, ydig + 1), int.Parse(scoreStr.Substring(ydig, 1)));
		}
	}

	/// <summary>
	/// Setup order matters: the lookup lists must be filled before the panel coroutines index them,
	/// and saved settings must be loaded and bounds-checked before they are shown or applied.
	/// </summary>
	public virtual void Start()
	{
		camManage = (CameraModeController)this.GetComponent(typeof(CameraModeController));
		Screen.showCursor = false;
		Screen.lockCursor = true;
		// Push order defines the index, so texture0 must go first for digit n to sit at index n.
		texturearr.Push(texture0);
		texturearr.Push(texture1);
		texturearr.Push(texture2);
		texturearr.Push(texture3);
		texturearr.Push(texture4);
		texturearr.Push(texture5);
		texturearr.Push(texture6);
		texturearr.Push(texture7);
		texturearr.Push(texture8);
		texturearr.Push(texture9);
		acttexturearr.Push(acttexture0);
		acttexturearr.Push(acttexture1);
		acttexturearr.Push(acttexture2);
		acttexturearr.Push(acttexture3);
		ctrltexturearr.Push(ctrltexture0);
		ctrltexturearr.Push(ctrltexture1);
		ctrltexturearr.Push(ctrltexture2);
		ctrlInstTexturearr.Push(ctrlInstTexture0);
		ctrlInstTexturearr.Push(ctrlInstTexture1);
		ctrlInstTexturearr.Push(ctrlInstTexture2);
		ctrlMoveTexturearr.Push(ctrlMoveTexture0);
		ctrlMoveTexturearr.Push(ctrlMoveTexture1);
		ctrlAimTexturearr.Push(ctrlAimTexture0);
		ctrlAimTexturearr.Push(ctrlAimTexture1);
		diffTexturearr.Push(difficulty0);
		diffTexturearr.Push(difficulty1);
		diffTexturearr.Push(difficulty2);
		diffTexturearr.Push(difficulty3);
		trackHlth = GameObject.Find("HealthBarPanel");
		trackPts1 = GameObject.Find("pointsPanel1");
		trackPts2 = GameObject.Find("pointsPanel2");
		trackPts3 = GameObject.Find("pointsPanel3");
		trackPts4 = GameObject.Find("pointsPanel4");
		trackPts5 = GameObject.Find("pointsPanel5");
		GameObject trackLoading = null;
		trackLoading = GameObject.Find("sumCountDown1");
		trackLoading.transform.renderer.enabled = false;
		trackLoading = GameObject.Find("sumCountDown2");
		trackLoading.transform.renderer.enabled = false;
		trackLevelBar = GameObject.Find("LevelBar");
		trackLevelBarBase = GameObject.Find("LevelBarBase");
		// Each setting follows the same pattern: read the saved value, or store and use the
		// default when the key is missing.
		if (PlayerPrefs.HasKey("autoStartScene"))
		{
			autoStartScene = PlayerPrefs.GetInt("autoStartScene", 0);
		}
		else
		{
			autoStartScene = 0;
			PlayerPrefs.SetInt("autoStartScene", 0);
		}
		if (PlayerPrefs.HasKey("controlScheme"))
		{
			controlScheme = PlayerPrefs.GetInt("controlScheme", 1);
		}
		else
		{
			controlScheme = 1;
			Debug.Log("No CS Key");
			PlayerPrefs.SetInt("controlScheme", 1);
		}
		if (PlayerPrefs.HasKey("controllerKillMode"))
		{
			controllerKill = PlayerPrefs.GetInt("controllerKillMode", 1);
		}
		else
		{
			controllerKill = 1;
			Debug.Log("No CK Key");
			PlayerPrefs.SetInt("controllerKillMode", 1);
		}
		if (PlayerPrefs.HasKey("controllerKillAim"))
		{
			controllerKillAim = PlayerPrefs.GetInt("controllerKillAim", 1);
		}
		else
		{
			controllerKillAim = 1;
			Debug.Log("No CKA Key");
			PlayerPrefs.SetInt("controllerKillAim", 1);
		}
		if (PlayerPrefs.HasKey("difficultySetting"))
		{
			curDiff = PlayerPrefs.GetInt("difficultySetting", 1);
		}
		else
		{
			curDiff = 1;
			Debug.Log("No DST Key");
			PlayerPrefs.SetInt("difficultySetting", 1);
		}
		if (RuntimeServices.EqualityOperator(controlScheme, null))
		{
			controlScheme = 1;
			Debug.Log("NULL CS Key!!");
		}
		if (RuntimeServices.EqualityOperator(controllerKill, null))
		{
			controllerKill = 1;
			Debug.Log("NULL CK Key!!");
		}
		if (RuntimeServices.EqualityOperator(controllerKillAim, null))
		{
			controllerKillAim = 1;
			Debug.Log("NULL CKA Key!!");
		}
		// Out-of-range saved values fall back to defaults: scheme 1, both controller flags 1 and
		// difficulty 1.
		if (controlScheme < 0 || controlScheme > 2)
		{
			Debug.Log("****ERROR! CS out of bounds!");
			controlScheme = 1;
		}
		if (controllerKill < 0 || controllerKill > 1)
		{
			Debug.Log("****ERROR! CK out of bounds!");
			controllerKill = 1;
		}
		if (controllerKillAim < 0 || controllerKillAim > 1)
		{
			Debug.Log("****ERROR! CKA out of bounds!");
			controllerKillAim = 1;
		}
		if (curDiff < 0 || curDiff > 3)
		{
			curDiff = 1;
		}
		Debug.Log(RuntimeServices.op_Addition("CS:", controlScheme));
		Debug.Log(RuntimeServices.op_Addition("CK:", controllerKill));
		Debug.Log(RuntimeServices.op_Addition("DS:", curDiff));
		if (PlayerPrefs.HasKey("controlSensitivity"))
		{
			msensitivity = PlayerPrefs.GetFloat("controlSensitivity", msensitivity);
		}
		else
		{
			// The returned value is discarded and nothing is saved here. Update writes
			// "controlSensitivity" on its first frame, because intMouseSensitivity starts at 0 and
			// differs.
			PlayerPrefs.GetFloat("controlSensitivity", 0.6f);
			msensitivity = 0.6f;
			Debug.Log("No MSEN Key");
		}
		if (RuntimeServices.EqualityOperator(msensitivity, null))
		{
			Debug.Log("****ERROR!! MSEN Key is NULL");
			msensitivity = 0.6f;
		}
		if (msensitivity < 0 || msensitivity > 3)
		{
			Debug.Log("****ERROR!! MSEN Key is out of bounds!");
			msensitivity = 0.6f;
		}
		StartCoroutine(updateCtrl("titleActCtrl", controlScheme));
		StartCoroutine(updateMoveMode("titleMoveCtrl", controllerKill));
		StartCoroutine(updateAimMode("titleAimCtrl", controllerKillAim));
		// This also re-saves the difficulty and starts the difficulty panel coroutine.
		setDifficulty(curDiff);
		// Gives the current scene's footer button its scene texture and disables that button's
		// collider. Scene 1 also deactivates SelectFooter.
		switch (sceneNumber)
		{
		case 0:
		{
			if (controllerKill == 1)
			{
				Debug.Log("WARNING!!! Controllers DISABLED!!!");
			}
			trackLoading = GameObject.Find("SelectFooterScene1");
			trackLoading.transform.renderer.material.mainTexture = scenetx0;
			trackLoading.collider.enabled = false;
			break;
		}

		case 1:
		{
			StartCoroutine(updateAct("titleAct", 0));
			trackLoading = GameObject.Find("SelectFooter");
			trackLoading.active = false;
			trackLoading = GameObject.Find("SelectFooterScene2");
			trackLoading.transform.renderer.material.mainTexture = scenetx1;
			trackLoading.collider.enabled = false;
			break;
		}

		case 2:
		{
			StartCoroutine(updateAct("titleAct", 0));
			trackLoading = GameObject.Find("SelectFooterScene3");
			trackLoading.transform.renderer.material.mainTexture = scenetx2;
			trackLoading.collider.enabled = false;
			break;
		}
		}
		sceneJumpCount = 0;
		lastSceneCount = 0;
		// An autostart request is used once: the pref is cleared and saved at once, so only this
		// load autostarts. Scene 0 never autostarts even when asked.
		if (autoStartScene == 1)
		{
			Debug.Log("Started scene will autostart, prevent other restarts");
			PlayerPrefs.SetInt("autoStartScene", 0);
			PlayerPrefs.Save();
			if (sceneNumber == 0)
			{
				Debug.Log("This is the first scene: it never autostarts!");
				autoStartScene = 0;
			}
		}
		else
		{
			Debug.Log("Started scene will NOT autostart");
		}
		PlayerPrefs.Save();
		// Hides the loading overlay that scene-change code shows just before calling
		// Application.LoadLevel.
		trackLoading = GameObject.Find("GameLoading");
		trackLoading.transform.renderer.enabled = false;
		sceneNumberOut = sceneNumber;
		snPass = sceneNumber;
		MusicHandler.playClipAudio = Int01Scene06Alt2;
		MusicHandler.playClipLooped = 1;
		MusicHandler.playClip = 1;
	}

	/// <summary>
	/// Zeroes the per-run static state that would otherwise carry into the next loaded scene. It
	/// leaves shotLevel, shipPoints and the saved settings alone. Music stops, the act goes to -1,
	/// powerups and the radar get fresh lists, and the countdown digits are hidden.
	/// </summary>
	public virtual void resetGameState()
	{
		MusicHandler.playClipLooped = 0;
		MusicHandler.playClip = 0;
		objectivecomplete = 0;
		gameover = 0;
		levelstate = 0;
		minibosskilled = 0;
		plkills = 0;
		plshots = 0;
		plhits = 0;
		plhitsvs = 0;
		minibosscount = 0;
		bosskilled = 0;
		musicat = 0;
		messageat = 0;
		forceIntAct = -1;
		forcePubAct = -1;
		Scene01MotionController.movetimecounter = 0;
		Scene01MotionController.moveactualtimecounter = 0;
		Scene01MotionController.moveat = 0;
		Scene01MotionController.plturbo = -1;
		Scene01MotionController.sharedAct = -1;
		Ship01MotionManager.curzspeed = 0;
		enemyRadar = new UnityScript.Lang.Array();
		wdPowerupCount = 0;
		wdPowerupList = new UnityScript.Lang.Array();
		wdPowerupDuration = new UnityScript.Lang.Array();
		wdRapidReload = 0;
		wdEnergize = 0;
		wdShield = 0;
		wdShieldKilled = 0;
		shotSpread = 0;
		GameObject trackLoading = null;
		trackLoading = GameObject.Find("sumCountDown1");
		trackLoading.transform.renderer.enabled = false;
		trackLoading = GameObject.Find("sumCountDown2");
		trackLoading.transform.renderer.enabled = false;
		// Reads the autostart pref, which the completion code may already have set to 1 for the
		// scene about to load. This only logs the result, and the next scene's Start consumes it.
		if (PlayerPrefs.HasKey("autoStartScene"))
		{
			autoStartScene = PlayerPrefs.GetInt("autoStartScene", 0);
		}
		else
		{
			autoStartScene = 0;
			PlayerPrefs.SetInt("autoStartScene", 0);
		}
		if (autoStartScene == 1)
		{
			Debug.Log("Next scene will autostart, prevent other restarts");
		}
		else
		{
			Debug.Log("Next scene will NOT autostart");
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Plays the communication clip for entry pClipIdx. Scenes 0 and 1 share one name mapping, and
	/// their "intro" clip depends on the control scheme. Scene 2 maps a different name set onto the
	/// same clip fields. Unknown names, or a scene outside 0 to 2, play nothing but still mark the
	/// entry and advance messageat, so it never triggers again.
	/// </summary>
	public virtual void handleMessage(int pClipIdx)
	{
		UnityScript.Lang.Array messagew = (UnityScript.Lang.Array)messagecontainer[pClipIdx];
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Play audio message for Z", messagew[0]), " named "), messagew[1]));
		switch (sceneNumber)
		{
			case 0:
			case 1:
			{
				switch (messagew[1] as string)
				{
					case "intro":
					{
						switch (controlScheme)
						{
							case 0:
							{
								CommunicationHandler.playClipAudio = Int01Scene01;
								CommunicationHandler.playClip = 1;
								break;
							}

							case 1:
							{
								CommunicationHandler.playClipAudio = Int01Scene01Alt;
								CommunicationHandler.playClip = 1;
								break;
							}

							case 2:
							{
								CommunicationHandler.playClipAudio = Int01Scene01Alt2;
								CommunicationHandler.playClip = 1;
								break;
							}

							default:
							{
								CommunicationHandler.playClipAudio = Int01Scene01Alt;
								CommunicationHandler.playClip = 1;
								break;
							}
						}
						break;
					}

					case "descent":
					{
						CommunicationHandler.playClipAudio = Int01Scene02;
						CommunicationHandler.playClip = 1;
						break;
					}

					case "confront":
					{
						CommunicationHandler.playClipAudio = Int01Scene03;
						CommunicationHandler.playClip = 1;
						break;
					}

					case "bulletstorm":
					{
						CommunicationHandler.playClipAudio = Int01Scene06Alt;
						CommunicationHandler.playClip = 1;
						break;
					}

					case "miniboss":
					{
						CommunicationHandler.playClipAudio = Int01Scene04;
						CommunicationHandler.playClip = 1;
						break;
					}

					case "boss":
					{
						CommunicationHandler.playClipAudio = Int01Scene06;
						CommunicationHandler.playClip = 1;
						break;
					}
				}
				break;
			}

			case 2:
			{
				switch (messagew[1] as string)
				{
					case "intro":
					{
						CommunicationHandler.playClipAudio = Int01Scene01;
						CommunicationHandler.playClip = 1;
						break;
					}

					case "guns":
					{
						CommunicationHandler.playClipAudio = Int01Scene01Alt;
						CommunicationHandler.playClip = 1;
						break;
					}

					case "inter":
					{
						CommunicationHandler.playClipAudio = Int01Scene02;
						CommunicationHandler.playClip = 1;
						break;
					}

					case "miniboss":
					{
						CommunicationHandler.playClipAudio = Int01Scene01Alt2;
						CommunicationHandler.playClip = 1;
						break;
					}

					case "ascent":
					{
						CommunicationHandler.playClipAudio = Int01Scene03;
						CommunicationHandler.playClip = 1;
						break;
					}

					case "preboss":
					{
						CommunicationHandler.playClipAudio = Int01Scene04;
						CommunicationHandler.playClip = 1;
						break;
					}

					case "boss":
					{
						CommunicationHandler.playClipAudio = Int01Scene06;
						CommunicationHandler.playClip = 1;
						break;
					}

					case "end":
					{
						CommunicationHandler.playClipAudio = Int01Scene06Alt;
						CommunicationHandler.playClip = 1;
						break;
					}
				}
				break;
			}

			default:
			{
				break;
			}
		}
		messagew[2] = 1;
		// This advances the shared cursor, not pClipIdx, so it stays in step only because Update
		// passes messageat as the index.
		messageat++;
	}

	/// <summary>
	/// Plays the music entry pClipIdx by name. "miniboss2" and unknown names play nothing but are
	/// still marked played and advance musicat. Only "boss" turns looping on.
	/// </summary>
	public virtual void handleMusic(int pClipIdx)
	{
		UnityScript.Lang.Array musicw = (UnityScript.Lang.Array)musiccontainer[pClipIdx];
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Play music for Z", musicw[0]), " named "), musicw[1]));
		switch (musicw[1] as string)
		{
			case "main":
			{
				if (sceneNumber != 2)
				{
					MusicHandler.playClipAudio = MusicScene01;
					MusicHandler.playClip = 1;
				}
				else
				{
					MusicHandler.playClipAudio = MusicScene01;
					MusicHandler.playClip = 1;
					// In scene 2 the main track depends on the act: 1 selects MusicScene02, 2
					// selects MusicScene03, and any other act keeps MusicScene01. The later
					// assignment overwrites the earlier one.
					switch (forcePubAct)
					{
						case 1:
						{
							MusicHandler.playClipAudio = MusicScene02;
							MusicHandler.playClip = 1;
							break;
						}

						case 2:
						{
							MusicHandler.playClipAudio = MusicScene03;
							MusicHandler.playClip = 1;
							break;
						}
					}
				}
				break;
			}

			case "main2":
			{
				MusicHandler.playClipAudio = MusicScene02;
				MusicHandler.playClip = 1;
				break;
			}

			case "miniboss":
			{
				MusicHandler.playClipAudio = MusicScene03;
				MusicHandler.playClip = 1;
				break;
			}

			case "miniboss2":
			{
				break;
			}

			case "boss":
			{
				MusicHandler.playClipAudio = MusicScene05;
				MusicHandler.playClipLooped = 1;
				MusicHandler.playClip = 1;
				break;
			}
		}
		musicw[2] = 1;
		musicat++;
	}

	/// <summary>
	/// Every frame starts with cursor, damage-key and settings checks. It then runs the game-over
	/// branch, the pre-start branch or the play loop, chosen by gameover and then levelstate.
	/// </summary>
	public virtual void Update()
	{
		Screen.lockCursor = true;
		if (sceneTypePub != sceneType)
		{
			sceneTypePub = sceneType;
		}
		if (Input.GetKey(KeyCode.I))
		{
			if (holdingKey == 0)
			{
				toggleDamage();
			}
			holdingKey = 1;
		}
		else
		{
			holdingKey = 0;
		}
		if (RuntimeServices.EqualityOperator(controlScheme, null))
		{
			controlScheme = 0;
			Debug.Log("***ERROR RUN!! CS is NULL!!!");
		}
		if (RuntimeServices.EqualityOperator(controllerKill, null))
		{
			controllerKill = 1;
			Debug.Log("***ERROR RUN!! CK is NULL!!!");
		}
		if (RuntimeServices.EqualityOperator(controllerKillAim, null))
		{
			controllerKillAim = 1;
			Debug.Log("***ERROR RUN!! CKA is NULL!!!");
		}
		if (RuntimeServices.EqualityOperator(curDiff, null))
		{
			curDiff = 1;
		}
		// The per-frame fallback for a bad scheme is 0, while Start falls back to 1.
		if (controlScheme < 0 || controlScheme > 2)
		{
			Debug.Log("***ERROR RUN! CS is OOB");
			controlScheme = 0;
		}
		if (controllerKill < 0 || controllerKill > 1)
		{
			Debug.Log("***ERROR RUN! CK is OOB");
			controllerKill = 1;
		}
		if (controllerKillAim < 0 || controllerKillAim > 1)
		{
			Debug.Log("***ERROR RUN! CKA is OOB");
			controllerKillAim = 1;
		}
		if (RuntimeServices.EqualityOperator(msensitivity, null))
		{
			Debug.Log("****ERROR RUN! MSEN is NULL?!");
			msensitivity = 0.6f;
		}
		if (msensitivity < 0 || msensitivity > 3)
		{
			Debug.Log("****ERROR RUN! MSEN is OOB");
			msensitivity = 0.6f;
		}
		if (Input.GetKeyDown(KeyCode.PageUp))
		{
			toggleMouseSensitivity(1);
		}
		if (Input.GetKeyDown(KeyCode.PageDown))
		{
			toggleMouseSensitivity(0);
		}
		// Change detection saves the sensitivity and redraws the mouse panel only when the value
		// moved.
		if (msensitivity != intMouseSensitivity)
		{
			intMouseSensitivity = msensitivity;
			PlayerPrefs.SetFloat("controlSensitivity", msensitivity);
			int sensitivityShown = (int)Mathf.Round(100 * (intMouseSensitivity / 2));
			updateMouse(sensitivityShown);
		}
		if (gameover == 1)
		{
			// Runs once per game over. It fills the summary panels, zeroes the health display and
			// picks the end footer.
			if (gameoverpan == 0)
			{
				snPass = sceneNumber;
				updateHealth(0);
				MusicHandler.playClipLooped = -1;
				updateSummary(shipPoints, "sumPoints");
				updateSummary(plkills, "sumDestroyed");
				updateSummary(plhits, "sumHits");
				updateSummary(plshots, "sumShots");
				updateSummary(plhitsvs, "sumHitsVs");
				// An unfinished run clears any pending autostart. A completed scene 2 also clears
				// it and switches snPass to 99, so Fire1 restarts from scene 0.
				if (objectivecomplete == 0)
				{
					Debug.Log("NOT COMPLETED: Reset auto start scene to zero to prevent unwanted jumpstart");
					PlayerPrefs.SetInt("autoStartScene", 0);
					PlayerPrefs.Save();
					trackPan = GameObject.Find("GameEndFooter");
					trackPan.transform.renderer.material.mainTexture = gameEndFtrTexture0;
				}
				else
				{
					Debug.Log("COMPLETED: Leave auto start scene");
					if (sceneNumber == 2)
					{
						PlayerPrefs.SetInt("autoStartScene", 0);
						trackPan = GameObject.Find("GameEndFooter");
						trackPan.transform.renderer.material.mainTexture = gameEndFtrTexture2;
						snPass = 99;
					}
				}
				Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Ships destroyed:  ", plkills), "; Hits on enemies:"), plhits), "/"), plshots), "; Hits against:"), plhitsvs), " "));
				gameoverpan = 1;
			}
			// Escape quits only if holdingEscape is 0. After a run ended by holding Escape, the
			// counter is still above 2, so the key must be released (zeroing it) and pressed
			// again.
			if (Input.GetKey(KeyCode.Escape))
			{
				if (holdingEscape == 0)
				{
					MusicHandler.playClipLooped = -1;
					MusicHandler.playClip = -1;
					Application.Quit();
				}
			}
			else
			{
				holdingEscape = 0;
			}
			int nextSceneCall = 0;
			int nextScene = 0;
			GameObject trackLoading = null;
			// For scenes 0 to 2 the next scene wraps 2→0. After completion a 20-second countdown
			// advances, and Fire1 skips it. Without completion, Fire1 reloads the same scene
			// (nextSceneCall 2).
			switch (snPass)
			{
				case 0:
				case 1:
				case 2:
				{
					nextScene = sceneNumber + 1;
					if (nextScene > 2)
					{
						nextScene = 0;
					}
					if (objectivecomplete == 1)
					{
						sceneJumpCount += Time.deltaTime;
						// At sceneJumpCount 3.4, wholeSeconds is 3. If lastSceneCount was 2, it
						// becomes 3 and the panel shows 20 - 3 = 17.
						int wholeSeconds = Mathf.FloorToInt(sceneJumpCount);
						if (lastSceneCount < wholeSeconds)
						{
							lastSceneCount = Mathf.FloorToInt(sceneJumpCount);
							updateEndTimer(sceneJump - lastSceneCount);
						}
						if (lastSceneCount >= sceneJump)
						{
							nextSceneCall = 1;
						}
						if (Input.GetButtonDown("Fire1"))
						{
							nextSceneCall = 1;
						}
					}
					else
					{
						if (Input.GetButtonDown("Fire1"))
						{
							nextSceneCall = 2;
						}
					}
					if (nextSceneCall > 0)
					{
						if (nextSceneCall == 2)
						{
							nextScene = sceneNumber;
						}
						Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("GameManage: s", sceneNumber), " Jump to scene "), nextScene));
						trackLoading = GameObject.Find("GameLoading");
						trackLoading.transform.renderer.enabled = true;
						resetGameState();
						Application.LoadLevel(nextScene);
					}
					break;
				}

				case 99:
				{
					if (Input.GetButtonDown("Fire1"))
					{
						nextSceneCall = 1;
					}
					if (nextSceneCall == 1)
					{
						trackLoading = GameObject.Find("GameLoading");
						trackLoading.transform.renderer.enabled = true;
						Debug.Log("GameManage: s1 Restart scene");
						resetGameState();
						Application.LoadLevel(0);
					}
					break;
				}

				default:
				{
					break;
				}
			}
			// Fire2 on any end screen returns to scene 0 and clears autostart, whether or not the
			// scene was completed.
			if (Input.GetButtonDown("Fire2"))
			{
				MusicHandler.playClipLooped = 0;
				MusicHandler.playClip = 0;
				PlayerPrefs.SetInt("autoStartScene", 0);
				PlayerPrefs.Save();
				resetGameState();
				Debug.Log("Restart Level, which means also prevent autostart");
				autoStartScene = 0;
				Application.LoadLevel(0);
			}
		}
		else
		{
			gameoverpan = 0;
			// Waiting to start: HP is held at 100 and points at 0 every frame, so play begins from
			// those values.
			if (levelstate == 0)
			{
				ColliderHandle.shipHP = 100;
				shipPoints = 0;
				if (Input.GetKeyDown(KeyCode.Space) && camManage.cameraMode == 0)
				{
					toggleControls();
				}
				// Tab changes the act only in scenes 0 and 2.
				switch (sceneNumber)
				{
					case 0:
					case 2:
					{
						if (Input.GetKeyDown(KeyCode.Tab))
						{
							toggleAct();
						}
						break;
					}

					case 1:
					{
						break;
					}
				}
				if (Input.GetKeyDown(KeyCode.K))
				{
					toggleControlMove();
				}
				if (Input.GetKeyDown(KeyCode.L))
				{
					toggleControlAim();
				}
				if (Input.GetKeyDown(KeyCode.J))
				{
					toggleDifficulty();
				}
				// Number keys pick another scene's build index. The current scene's own key is not
				// listed, so it is ignored.
				int sceneToTrans = -1;
				if (sceneNumber == 0)
				{
					if (Input.GetKeyDown(KeyCode.Alpha2))
					{
						sceneToTrans = 1;
					}
					if (Input.GetKeyDown(KeyCode.Alpha3))
					{
						sceneToTrans = 2;
					}
				}
				else
				{
					if (sceneNumber == 1)
					{
						if (Input.GetKeyDown(KeyCode.Alpha1))
						{
							sceneToTrans = 0;
						}
						if (Input.GetKeyDown(KeyCode.Alpha3))
						{
							sceneToTrans = 2;
						}
					}
					else
					{
						if (sceneNumber == 2)
						{
							if (Input.GetKeyDown(KeyCode.Alpha1))
							{
								sceneToTrans = 0;
							}
							if (Input.GetKeyDown(KeyCode.Alpha2))
							{
								sceneToTrans = 1;
							}
						}
					}
				}
				if (sceneToTrans != -1)
				{
					callScene(sceneToTrans);
				}
				if (lookCommandCall != string.Empty)
				{
					lookCommand(lookCommandCall);
					lookCommandCall = string.Empty;
				}
				// Play begins on Fire1 or a pending autostart. Music flags go to -1, and the
				// autostart flag is used up.
				if ((Input.GetButtonDown("Fire1") || autoStartScene == 1))
				{
					MusicHandler.playClip = -1;
					MusicHandler.playClipLooped = -1;
					levelstate = 1;
					if (autoStartScene == 1)
					{
						autoStartScene = 0;
						Debug.Log("Scene autostarted");
					}
					energyCharge();
				}
			}
			else
			{
				if (intShipHP != ColliderHandle.shipHP)
				{
					intShipHP = ColliderHandle.shipHP;
					updateHealth(intShipHP);
				}
				if (intShipPoints != shipPoints)
				{
					// Only the gain since the last redraw feeds the level-up buffer.
					int intShipPtsDelta = shipPoints - intShipPoints;
					bufferPtsSlice = bufferPtsSlice + intShipPtsDelta;
					if (bufferPtsSlice >= shotLevelPtsSlice)
					{
						bufferPtsSlice = 0;
						shotLevel++;
						if (shotLevel >= 12)
						{
							shotLevel = 12;
						}
						Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Level up at ", shipPoints), "pts, shot level: "), shotLevel));
						Sfx2Handler.playClipAudio = shipLevelUp;
						Sfx2Handler.playClip = 1;
					}
					intShipPoints = shipPoints;
					updateScore(intShipPoints);
				}
				// The bar fills in twelfths: shotLevel 3 gives scale 0.25 and _Cutoff 0.75.
				if (shotLevel != intShotLevel)
				{
					intShotLevel = shotLevel;
					trackLevelBarActScale = 1f * shotLevel / 12;
					float ctoHoldLevl = 1f - trackLevelBarActScale;
					trackLevelBar.transform.renderer.material.SetFloat("_Cutoff", ctoHoldLevl);
				}
				// Only the entry at messageat is checked, so messages fire in list order. An entry
				// whose threshold has been passed waits behind any earlier entry that has not.
				if (messages > 0 && messages > messageat)
				{
					UnityScript.Lang.Array msgp = (UnityScript.Lang.Array)messagecontainer[messageat];
					float convZloc = RuntimeServices.UnboxSingle(msgp[0]);
					if (Scene01MotionController.plcurrentz > convZloc)
					{
						Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Message Threshold Reached ", Scene01MotionController.plcurrentz), "; Play clip:"), msgp[1]));
						handleMessage(messageat);
					}
				}
				if (musics > 0 && musics > musicat)
				{
					UnityScript.Lang.Array msgp = (UnityScript.Lang.Array)musiccontainer[musicat];
					float convZloc = RuntimeServices.UnboxSingle(msgp[0]);
					if (Scene01MotionController.plcurrentz > convZloc)
					{
						Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Music Threshold Reached ", Scene01MotionController.plcurrentz), "; Play clip:"), msgp[1]));
						handleMusic(musicat);
					}
				}
				// Completion runs on one frame, since setting gameover moves the next frame to the
				// end branch. Scenes 0 and 1 save their completion key and set autostart to 1 for
				// the next load. Scene 2 saves its key with autostart 0 and shows no countdown
				// digits. Space_Shooter is destroyed.
				if (objectivecomplete == 1)
				{
					Debug.Log("End the level, modify game over screen and display");
					trackPan = GameObject.Find("GameEndTitle");
					GameObject trackLoading;
					if (sceneNumber < 2)
					{
						trackLoading = GameObject.Find("sumCountDown1");
						trackLoading.transform.renderer.enabled = true;
						trackLoading = GameObject.Find("sumCountDown2");
						trackLoading.transform.renderer.enabled = true;
					}
					switch (sceneNumber)
					{
						case 0:
						{
							trackPan.transform.renderer.material.mainTexture = titleGameCompleted;
							PlayerPrefs.SetInt("completedScene010", 1);
							PlayerPrefs.SetInt("autoStartScene", 1);
							PlayerPrefs.Save();
							break;
						}

						case 1:
						{
							trackPan.transform.renderer.material.mainTexture = titleGameCompletedSubspace1;
							PlayerPrefs.SetInt("completedScene011", 1);
							PlayerPrefs.SetInt("autoStartScene", 1);
							PlayerPrefs.Save();
							break;
						}

						case 2:
						{
							trackPan.transform.renderer.material.mainTexture = titleGameCompleted2;
							PlayerPrefs.SetInt("completedScene020", 1);
							PlayerPrefs.SetInt("autoStartScene", 0);
							PlayerPrefs.Save();
							break;
						}
					}
					trackPan = GameObject.Find("GameEndFooter");
					trackPan.transform.renderer.material.mainTexture = gameEndFtrTexture1;
					trackPan = GameObject.Find("Space_Shooter");
					UnityEngine.Object.Destroy(trackPan.gameObject);
					MusicHandler.playClipLooped = -1;
					gameover = 1;
				}
				// Accumulates frame time until a powerup tick is due, then updatePowerups consumes
				// the total and it starts again from 0.
				wdPowerupCount += Time.deltaTime;
				if (wdPowerupCount >= wdPowerupUpdate)
				{
					updatePowerups();
					wdPowerupCount = 0;
				}
				if (enemyCount != enemyRadar.length)
				{
					updateRadar();
				}
				// The counter is added after the check, so the run ends only once Escape has been
				// held past 2 seconds. It is then marked ended without completion, autostart is
				// cleared and communication playback is stopped.
				if (Input.GetKey(KeyCode.Escape))
				{
					if (holdingEscape > holdEscapeDelay)
					{
						Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Held Escape for:", holdingEscape), "s"));
						Debug.Log("Cut the game short, modify game over screen and display");
						trackPan = GameObject.Find("GameEndTitle");
						trackPan.transform.renderer.material.mainTexture = titleGameEnded;
						trackPan = GameObject.Find("GameEndFooter");
						trackPan.transform.renderer.material.mainTexture = gameEndFtrTexture0;
						PlayerPrefs.SetInt("autoStartScene", 0);
						PlayerPrefs.Save();
						trackPan = GameObject.Find("Space_Shooter");
						UnityEngine.Object.Destroy(trackPan.gameObject);
						MusicHandler.playClipLooped = -1;
						CommunicationHandler.playClip = -1;
						gameover = 1;
					}
					holdingEscape += Time.deltaTime;
				}
				else
				{
					holdingEscape = 0;
				}
			}
		}
	}
}
