/*
 * Builds two named libraries of enemy movement data when the component starts. The first holds
 * straight paths, whose legs carry per-axis rates, rotations and a guns flag. The second holds
 * spline paths, whose legs carry a speed, rotations and a guns flag. Each library is a pair of
 * parallel arrays, one of names and one of leg lists, and the same index in both addresses the
 * same path. Start registers every straight path name before adding any legs, then fills each path
 * directly or by copying, mirroring or stretching paths already filled, so a source must be
 * complete before anything copies it. Name lookups scan linearly and log and return -1 on a miss,
 * which getPath and getSpline turn into null, while static difficulty values shared by every
 * instance feed small multiplier helpers and adjust each spline leg's speed as it is built.
 */
using UnityEngine;

/// <summary>
/// Holds both leg libraries; getPath and getSpline hand back a stored leg list by name once Start
/// has built them.
/// </summary>
[System.Serializable]
public class EnemyManager : MonoBehaviour {

	/// <summary>
	/// Leg lists for straight paths, parallel to enemyPathNames: entry i holds the legs of the name
	/// at index i. Each leg is an Array of nine boxed values in the order duration, stalk, x rate,
	/// y rate, z rate, pitch, roll, yaw, guns, as createPathLeg pushes them.
	/// </summary>
	public UnityScript.Lang.Array enemyPathContainer = new UnityScript.Lang.Array();
	/// <summary>
	/// Straight path names in registration order; getPathIndex scans this front to back, so if a
	/// name were registered twice only its first entry would ever be found.
	/// </summary>
	public UnityScript.Lang.Array enemyPathNames = new UnityScript.Lang.Array();
	/// <summary>
	/// Leg lists for spline paths, parallel to enemySplineNames; each leg holds seven boxed values:
	/// duration, adjusted speed, rotation duration, pitch, roll, yaw, guns.
	/// </summary>
	public UnityScript.Lang.Array enemySplineContainer = new UnityScript.Lang.Array();
	/// <summary>
	/// Spline path names, matched by index to enemySplineContainer and scanned front to back by
	/// getSplineIndex.
	/// </summary>
	public UnityScript.Lang.Array enemySplineNames = new UnityScript.Lang.Array();
	
	[System.NonSerialized]
	public static int enemyCount = 0;
	
	/// <summary>
	/// Difficulty values are static, so every instance sees the same numbers; the helpers below
	/// read them at call time, so a change takes effect on the next call.
	/// </summary>
	[System.NonSerialized]
	public static float aggressivity = 0.9f;
	[System.NonSerialized]
	public static float ability = 1f;
	[System.NonSerialized]
	public static float durability = 1.1f;
	/// <summary>
	/// Per-instance scale for the ability-based speed adjustment in createSplineLeg. It is read
	/// only while Start builds spline legs, so changing it afterwards leaves stored legs as they
	/// are.
	/// </summary>
	public float speedVariance = 0.01f;
	
	/// <summary>
	/// Falls as aggressivity rises: the default 0.9 gives (2 - 0.9) / 2 = 0.55, aggressivity 1
	/// gives 0.5 and 2 gives 0.
	/// </summary>
	public virtual float getAggrMult() {
		return (2 - aggressivity) / 2;
	}
	
	/// <summary>
	/// Falls as ability rises: ability 1 gives 0.5, and ability 1.5 gives (2 - 1.5) / 2 = 0.25.
	/// </summary>
	public virtual float getAbilMult() {
		return (2 - ability) / 2;
	}
	
	/// <summary>
	/// Mirror of getAbilMult; the two always sum to 1, so at ability 1 both are 0.5.
	/// </summary>
	public virtual float getAbilMultStd() {
		return ability / 2;
	}
	
	/// <summary>
	/// Grows with aggressivity; at the default 0.9 it gives 0.45, which with getAggrMult's 0.55
	/// sums to 1.
	/// </summary>
	public virtual float getAggrMultStd() {
		return aggressivity / 2;
	}
	
	/// <summary>
	/// Signed offset of ability from 1: zero at 1, positive above it, negative below it.
	/// createSplineLeg scales speeds by this, so ability 1 leaves every speed as written.
	/// </summary>
	public virtual float getAbilSignMult() {
		return ability - 1;
	}
	
	/// <summary>
	/// Falls as durability rises; the default 1.1 gives (2 - 1.1) / 2 = 0.45.
	/// </summary>
	public virtual float getDuraMult() {
		return (2 - durability) / 2;
	}
	
	/// <summary>
	/// Signed offset of durability from 1; the default 1.1 gives about 0.1, subject to float
	/// rounding.
	/// </summary>
	public virtual float getDuraSignMult() {
		return durability - 1;
	}

	/// <summary>
	/// Builds everything in a fixed order. All straight path names are registered first so any of
	/// them can be resolved, then base paths get legs, then mirrored, stretched and composite paths
	/// are built from those, and last each spline path is registered and filled in turn. Running it
	/// twice on one instance would register every name again behind the first, and lookups would
	/// keep returning the first, already filled entry.
	/// </summary>
	public virtual void Start() {
		// Each call adds a name and an empty leg list at the same index; a path stays empty until
		// legs are appended below.
		createPath("up");
		createPath("down");
		createPath("down-left");
		createPath("down-right");
		createPath("plain-left");
		createPath("plain-right");
		createPath("up-left");
		createPath("up-right");

		createPath("ln-up");
		createPath("ln-down");
		createPath("ln-down-left");
		createPath("ln-down-right");
		createPath("ln-left");
		createPath("ln-right");
		createPath("ln-up-left");
		createPath("ln-up-right");

		createPath("fire-from-left");
		createPath("fire-from-right");
		createPath("fire-from-above");
		createPath("fire-from-below");
		createPath("fire-from-up-left");
		createPath("fire-from-up-right");
		createPath("fire-from-down-left");
		createPath("fire-from-down-right");
		createPath("fire-from-front");

		createPath("beamer-down-left");
		createPath("beamer-down-right");
		createPath("beamer-up-left");
		createPath("beamer-up-right");

		createPath("beamer-down-left-diag");
		createPath("beamer-down-right-diag");
		createPath("beamer-up-left-diag");
		createPath("beamer-up-right-diag");

		createPath("beamer-left");
		createPath("beamer-right");
		createPath("beamer-up");
		createPath("beamer-down");

		createPath("beamer-dwell-lr");
		createPath("beamer-dwell-rl");


		createPath("swoop-up");
		createPath("swoop-up-right");
		createPath("swoop-up-left");
		createPath("swoop-up-out-left");
		createPath("swoop-up-out-right");
		createPath("swoop-down");
		createPath("swoop-down-left");
		createPath("swoop-down-right");
		createPath("swoop-down-out-left");
		createPath("swoop-down-out-right");

		createPath("out-down-right");
		createPath("out-down-left");
		createPath("out-left");
		createPath("out-up-right");
		createPath("out-up-left");
		createPath("out-right");

		//Commence practical path coding..

		//down
		createPathLeg("down", 0.1f, 0, 0f, 0f, 0.35f, 0, 0, 0, 0);
		
		// Leg arguments are duration, stalk, x, y and z rates, pitch, roll, yaw and the guns flag;
		// this leg moves at y rate -0.022 and z rate 0.345 with pitch 3 and guns on.
		createPathLeg("down", 0.3f, 0, 0f, -0.022f, 0.345f, 3, 0, -1, 1);
		createPathLeg("down", 0.3f, 0, 0f, -0.028f, 0.35f, 2, 0, 0, 1);
		createPathLeg("down", 0.3f, 0, 0f, -0.034f, 0.355f, 2, 1, 1, 1);
		
		createPathLeg("down", 0.4f, 0, 0f, -0.028f, 0.35f, -5, -1, 0, 1);
		createPathLeg("down", 0.4f, 0, 0f, -0.022f, 0.345f, -1, 0, 0, 1);
		
		
		createPathLeg("down", 0.6f, 0, 0f, -0.008f, 0.34f, -1, 0, 0, 1);
		// Mirrors on y: copyPath negates y rate and pitch, so the "down" leg with y -0.022 and
		// pitch 3 becomes an "up" leg with y 0.022 and pitch -3, and cpGuns 0 keeps each guns
		// flag. It must come after the last "down" leg, since only legs present at the call are
		// copied.
		copyPath("up", "down", 0, 0, 1, 0);
		
		
		//down left
		createPathLeg("down-left", 0.1f, 0, 0f, 0f, 0.35f, 0, 0, 0, 0);
		
		createPathLeg("down-left", 0.3f, 0, 0.022f, -0.006f, 0.345f, 3, -4, -2, 1);
		createPathLeg("down-left", 0.3f, 0, 0.026f, -0.009f, 0.35f, 2, -4, -3, 1);
		createPathLeg("down-left", 0.4f, 0, 0.032f, -0.012f, 0.355f, 2, -2, -1, 1);
		
		createPathLeg("down-left", 0.4f, 0, 0.026f, -0.009f, 0.35f, -5, 4, 2, 1);
		createPathLeg("down-left", 0.5f, 0, 0.022f, -0.006f, 0.345f, -1, 5, 3, 1);
		
		
		createPathLeg("down-left", 0.8f, 0, 0.01f, -0.003f, 0.34f, -1, 1, 1, 1);
		// rX 1 and rZ 1 negate x rate, roll and yaw, so the 0.3 leg with x 0.022, roll -4 and yaw
		// -2 becomes x -0.022, roll 4 and yaw 2 in "down-right".
		copyPath("down-right", "down-left", 0, 1, 0, 1);
		// Only y is mirrored: "up-left" keeps its x motion, and the first moving leg takes y 0.006
		// and pitch -3.
		copyPath("up-left", "down-left", 0, 0, 1, 0);
		// All three flags flip x, y, roll, pitch and yaw together; copyPath never negates the z
		// rate, so it keeps its sign in all four variants.
		copyPath("up-right", "down-left", 0, 1, 1, 1);


		//plain left
		createPathLeg("plain-left", 0.1f, 0, 0f, 0f, 0.35f, 0, 0,0, 0);
		
		createPathLeg("plain-left", 0.3f, 0, 0.022f, 0f, 0.345f, 0, -4, -2, 1);
		createPathLeg("plain-left", 0.3f, 0, 0.026f, 0f, 0.35f, 0, -4, -3, 1);
		createPathLeg("plain-left", 0.4f, 0, 0.032f, 0f, 0.355f, 0, -2, -1, 1);
		
		createPathLeg("plain-left", 0.3f, 0, 0.026f, 0f, 0.35f, 0, 4, 2, 1);
		createPathLeg("plain-left", 0.5f, 0, 0.022f, 0f, 0.345f, 0, 5, 3, 1);
		
		
		createPathLeg("plain-left", 0.8f, 0, 0.006f, 0f, 0.35f, 0, 1, 1, 1);
		// Every plain-left leg has y rate and pitch 0, so mirroring x, roll and yaw is enough for
		// the right-hand twin.
		copyPath("plain-right", "plain-left", 0, 1,0, 1);


		//from left
		createPathLeg("fire-from-left", 1.1f, 0, 0.014f, 0f, 0.335f, 0, 0, 90, 0);
		// Shape shared by the fire-from paths: a 1.1 leg with guns off that turns (here yaw 90)
		// while drifting, then a 99 leg with guns on, no rotation and only a z rate of 0.345.
		createPathLeg("fire-from-left", 99f, 0, 0f, 0f, 0.345f, 0, 0, 0, 1);

		//from above
		createPathLeg("fire-from-above", 1.1f, 0, 0f, 0.004f, 0.335f, 90, 0, 0, 0);
		createPathLeg("fire-from-above", 99f, 0, 0f, 0f, 0.345f, 0, 0, 0, 1);
		
		//from right
		createPathLeg("fire-from-right", 1.1f, 0, -0.014f, 0f, 0.335f, 0, 0, -90, 0);
		createPathLeg("fire-from-right", 99f, 0, 0f, 0f, 0.345f, 0, 0, 0, 1);
		
		//from below
		createPathLeg("fire-from-below", 1.1f, 0, 0f, -0.004f, 0.335f, -90, 0, 0, 0);
		createPathLeg("fire-from-below", 99f, 0, 0f, 0f, 0.345f, 0, 0, 0, 1);
		
		//from up left
		createPathLeg("fire-from-up-left", 1.1f, 0, 0.014f, 0.004f, 0.335f, 35, 35, 90, 0);
		createPathLeg("fire-from-up-left", 99f, 0, 0f, 0f, 0.345f, 0, 0, 0, 1);
		
		//from up right		
		createPathLeg("fire-from-up-right", 1.1f, 0, -0.014f, 0.004f, 0.335f, 35, -35, -90, 0);
		createPathLeg("fire-from-up-right", 99f, 0, 0f, 0f, 0.345f, 0, 0, 0, 1);
		
		//from down left
		createPathLeg("fire-from-down-left", 1.1f, 0, 0.014f, -0.004f, 0.335f, -35, -35, 90, 0);
		createPathLeg("fire-from-down-left", 99f, 0, 0f, 0f, 0.345f, 0, 0, 0, 1);

		//from down right		
		createPathLeg("fire-from-down-right", 1.1f, 0, -0.014f, -0.004f, 0.335f, -35, 35, -90, 0);
		createPathLeg("fire-from-down-right", 99f, 0, 0f, 0f, 0.345f, 0, 0, 0, 1);

		//from front
		createPathLeg("fire-from-front", 0.6f, 0, 0f, 0f, 0.382f, 0, 0, 0, 0);
		// Both legs use z rate 0.382 with no rotation; only the guns flag changes, off for the 0.6
		// leg and on for the 2.6 leg.
		createPathLeg("fire-from-front", 2.6f, 0, 0f, 0f, 0.382f, 0, 0, 0, 1);

		// Stretched copies: each leg's duration is multiplied by 2.2 and all other values are
		// kept, so a 0.3 leg of "up" becomes 0.66 in "ln-up". These must follow the mirroring
		// copies, because sources such as "up" and "down-right" only exist after them.
		longerPath("ln-up", "up", 2.2f);
		longerPath("ln-down", "down", 2.2f);
		longerPath("ln-down-left", "down-left", 2.2f);
		longerPath("ln-down-right", "down-right", 2.2f);
		longerPath("ln-left", "plain-left", 2.2f);
		longerPath("ln-right", "plain-right", 2.2f);
		longerPath("ln-up-left", "up-left", 2.2f);
		longerPath("ln-up-right", "up-right", 2.2f);

		
		// Composite paths are built by appending. First the approach path is copied with guns
		// forced off (cpGuns -1), then the matching fire-from path with its own flags, so
		// "beamer-down-left" runs all of "down-left" with guns off and then the fire-from-left
		// legs.
		copyPath("beamer-down-left", "down-left", -1, 0, 0, 0);
		copyPath("beamer-down-left", "fire-from-left", 0, 0, 0, 0);
		copyPath("beamer-up-left", "up-left", -1, 0, 0, 0);
		copyPath("beamer-up-left", "fire-from-left", 0, 0, 0, 0);
		copyPath("beamer-left", "plain-left", -1, 0, 0, 0);
		copyPath("beamer-left", "fire-from-left", 0, 0, 0, 0);
		
		copyPath("beamer-down-right", "down-right", -1, 0, 0, 0);
		copyPath("beamer-down-right", "fire-from-right", 0, 0, 0, 0);
		copyPath("beamer-up-right", "up-right", -1, 0, 0, 0);
		copyPath("beamer-up-right", "fire-from-right", 0, 0, 0, 0);
		
		copyPath("beamer-down-left-diag", "down-left", -1, 0, 0, 0);
		copyPath("beamer-down-left-diag", "fire-from-down-left", 0, 0, 0, 0);
		copyPath("beamer-up-left-diag", "up-left", -1, 0, 0, 0);
		copyPath("beamer-up-left-diag", "fire-from-up-left", 0, 0, 0, 0);
		copyPath("beamer-down-right-diag", "down-right", -1, 0, 0, 0);
		copyPath("beamer-down-right-diag", "fire-from-down-right", 0, 0, 0, 0);
		copyPath("beamer-up-right-diag", "up-right", -1, 0, 0, 0);
		copyPath("beamer-up-right-diag", "fire-from-up-right", 0, 0, 0, 0);

		
		copyPath("beamer-right", "plain-right", -1, 0, 0, 0);
		copyPath("beamer-right", "fire-from-right", 0, 0, 0, 0);
		// These two take their approach from the stretched ln paths, so this block has to come
		// after the longerPath calls.
		copyPath("beamer-up", "ln-up", -1, 0, 0, 0);
		copyPath("beamer-up", "fire-from-above", 0, 0, 0, 0);
		copyPath("beamer-down", "ln-down", -1, 0, 0, 0);
		copyPath("beamer-down", "fire-from-below", 0, 0, 0, 0);
		
		//dweller
		createPathLeg("beamer-dwell-lr", 1.8f, 0, 0f, 0f, 0.340f, 0, 0, 0, 0);
		copyPath("beamer-dwell-lr", "plain-left", -1, 0, 0, 0);
		copyPath("beamer-dwell-lr", "fire-from-front", 0, 0, 0, 0);
		copyPath("beamer-dwell-lr", "ln-right", 1, 0, 0, 0);
		createPathLeg("beamer-dwell-lr", 99f, 0, 0f, 0f, 0.315f, 0, 0, 0, 0);

		//dweller opp
		createPathLeg("beamer-dwell-rl", 1.8f, 0, 0f, 0f, 0.340f, 0, 0, 0, 0);
		copyPath("beamer-dwell-rl", "plain-right", -1, 0, 0, 0);
		copyPath("beamer-dwell-rl", "fire-from-front", 0, 0, 0, 0);
		copyPath("beamer-dwell-rl", "ln-left", 1, 0, 0, 0);
		createPathLeg("beamer-dwell-rl", 99f, 0, 0f, 0f, 0.315f, 0, 0, 0, 0);

		//swoops
		copyPath("swoop-up-left", "up-left", -1, 0, 0, 0);
		createPathLeg("swoop-up-left", 2.4f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);
		copyPath("swoop-up-left", "ln-down-left", -1, 0, 0, 0);
		createPathLeg("swoop-up-left", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 0);

		copyPath("swoop-down-left", "down-left", -1, 0, 0, 0);
		createPathLeg("swoop-down-left", 2.4f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);
		copyPath("swoop-down-left", "ln-up-left", -1, 0, 0, 0);
		createPathLeg("swoop-down-left", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 0);

		copyPath("swoop-up-right", "up-right", -1, 0, 0, 0);
		createPathLeg("swoop-up-right", 2.4f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);
		copyPath("swoop-up-right", "ln-down-right", -1, 0, 0, 0);
		createPathLeg("swoop-up-right", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 0);

		copyPath("swoop-down-right", "down-right", -1, 0, 0, 0);
		createPathLeg("swoop-down-right", 2.4f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);
		copyPath("swoop-down-right", "ln-up-right", -1, 0, 0, 0);
		createPathLeg("swoop-down-right", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 0);

		copyPath("swoop-up", "up", -1, 0, 0, 0);
		createPathLeg("swoop-up", 2.4f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);
		// The out variants copy "swoop-up" now, while it holds only the "up" legs and the 2.4 leg.
		// Moving these two calls below the next copy would also bring the "ln-down" legs into
		// them.
		copyPath("swoop-up-out-left", "swoop-up", 0, 0, 0, 0);
		copyPath("swoop-up-out-right", "swoop-up", 0, 0, 0, 0);
		copyPath("swoop-up", "ln-down", -1, 0, 0, 0);
		createPathLeg("swoop-up", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 0);
		copyPath("swoop-up-out-left", "ln-down-left", -1, 0, 0, 0);
		createPathLeg("swoop-up-out-left", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 0);
		copyPath("swoop-up-out-right", "ln-down-right", -1, 0, 0, 0);
		createPathLeg("swoop-up-out-right", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 0);

		copyPath("swoop-down", "down", -1, 0, 0, 0);
		createPathLeg("swoop-down", 2.4f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);
		// Same ordering constraint as the swoop-up variants: "swoop-down" is copied before its
		// "ln-up" legs are appended.
		copyPath("swoop-down-out-left", "swoop-down", 0, 0, 0, 0);
		copyPath("swoop-down-out-right", "swoop-down", 0, 0, 0, 0);
		copyPath("swoop-down", "ln-up", -1, 0, 0, 0);
		createPathLeg("swoop-down", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 0);
		copyPath("swoop-down-out-left", "ln-up-left", -1, 0, 0, 0);
		// Unlike the swoop-up out variants, the closing 99 legs of these two have guns on.
		createPathLeg("swoop-down-out-left", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);
		copyPath("swoop-down-out-right", "ln-up-right", -1, 0, 0, 0);
		createPathLeg("swoop-down-out-right", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);


		// Out shape: a 5.5 leg at z 0.351 with guns on, then a stretched exit with guns forced
		// off, then a 99 leg with guns on again.
		createPathLeg("out-down-right", 5.5f, 0, 0f, 0f, 0.351f, 0, 0, 0, 1);
		copyPath("out-down-right", "ln-down-right", -1, 0, 0, 0);
		createPathLeg("out-down-right", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);
		createPathLeg("out-up-right", 5.5f, 0, 0f, 0f, 0.351f, 0, 0, 0, 1);
		copyPath("out-up-right", "ln-up-right", -1, 0, 0, 0);
		createPathLeg("out-up-right", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);
		createPathLeg("out-down-left", 5.5f, 0, 0f, 0f, 0.351f, 0, 0, 0, 1);
		copyPath("out-down-left", "ln-down-left", -1, 0, 0, 0);
		createPathLeg("out-down-left", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);
		
		createPathLeg("out-up-left", 5.5f, 0, 0f, 0f, 0.351f, 0, 0, 0, 1);
		copyPath("out-up-left", "ln-up-left", -1, 0, 0, 0);
		createPathLeg("out-up-left", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);
		
		createPathLeg("out-left", 5.5f, 0, 0f, 0f, 0.351f, 0, 0, 0, 1);
		copyPath("out-left", "ln-left", -1, 0, 0, 0);
		createPathLeg("out-left", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);
		createPathLeg("out-right", 5.5f, 0, 0f, 0f, 0.351f, 0, 0, 0, 1);
		copyPath("out-right", "ln-right", -1, 0, 0, 0);
		createPathLeg("out-right", 99f, 0, 0f, 0f, 0.35f, 0, 0, 0, 1);

		

		/* SPLINES */
		
		createSplinePath("center-pass-01");
		// Spline leg arguments are duration, speed, rotation duration, pitch, roll, yaw and guns.
		// In each spline path here the durations rise leg by leg to a final 1.0. createSplineLeg
		// adjusts the speed as it stores it, so 0.2 stays 0.2 only while ability is 1.
		createSplineLeg("center-pass-01", 0.2f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-01", 0.4f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-01", 0.7f, 0.11f, 0f, 0f, 0f, 0f, 0);
		// The only leg of center-pass-01 with guns on.
		createSplineLeg("center-pass-01", 0.8f, 0.065f, 0f, 0f, 0f, 0f, 1);
		createSplineLeg("center-pass-01", 1.0f, 0.075f, 0f, 0f, 0f, 0f, 0);
		
		createSplinePath("center-pass-02");
		createSplineLeg("center-pass-02", 0.1f, 0.18f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-02", 0.2f, 0.12f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-02", 0.3f, 0.075f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-02", 0.4f, 0.055f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-02", 0.7f, 0.085f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-02", 1.0f, 0.120f, 0f, 0f, 0f, 0f, 0);
		
		createSplinePath("center-pass-03");
		createSplineLeg("center-pass-03", 0.15f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-03", 0.3f, 0.14f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-03", 0.4f, 0.11f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-03", 0.45f, 0.08f, 0f, 0f, 0f, 0f, 1);
		createSplineLeg("center-pass-03", 0.70f, 0.06f, 0f, 0f, 0f, 0f, 1);
		createSplineLeg("center-pass-03", 0.80f, 0.07f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-03", 0.90f, 0.08f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-03", 1.0f, 0.11f, 0f, 0f, 0f, 0f, 0);
		
		createSplinePath("center-pass-dlr-sl");
		createSplineLeg("center-pass-dlr-sl", 0.15f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-dlr-sl", 0.35f, 0.14f, 0f, 0f, 0f, 0f, 0);
		// First turn of the path: yaw -90 over rotation duration 0.5. Two legs with roll 180 over
		// 1.2 follow, then yaw 180 over 0.5.
		createSplineLeg("center-pass-dlr-sl", 0.45f, 0.1f, 0.5f, 0f, 0f, -90, 0);
		createSplineLeg("center-pass-dlr-sl", 0.6f, 0.07f, 1.2f, 0f, 180f, 0f, 1);
		createSplineLeg("center-pass-dlr-sl", 0.70f, 0.05f, 1.2f, 0f, 180f, 0f, 1);
		createSplineLeg("center-pass-dlr-sl", 0.80f, 0.08f, 0.5f, 0f, 0f, 180f, 0);
		createSplineLeg("center-pass-dlr-sl", 0.95f, 0.12f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-dlr-sl", 1.0f, 0.1f, 0f, 0f, 0f, 0f, 0);
		
		createSplinePath("puffer-pass-dlr-sl");
		createSplineLeg("puffer-pass-dlr-sl", 0.15f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-dlr-sl", 0.35f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-dlr-sl", 0.45f, 0.07f, 0.5f, 0f, 0f, -90, 0);
		
		// The slow middle section, with speeds from 0.04 down to 0.015, holds the guns-on legs
		// from 0.6 to 0.65.
		createSplineLeg("puffer-pass-dlr-sl", 0.525f, 0.04f, 0.2f, -15, 0f, 0f, 0);
		createSplineLeg("puffer-pass-dlr-sl", 0.6f, 0.025f, 0.2f, 0f, 0f, 0f, 1);
		createSplineLeg("puffer-pass-dlr-sl", 0.625f, 0.025f, 0.1f, 5, 0f, 0f, 1);
		createSplineLeg("puffer-pass-dlr-sl", 0.65f, 0.015f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("puffer-pass-dlr-sl", 0.75f, 0.025f, 0.1f, 0f, 0f, 0f, 0);
		
		createSplineLeg("puffer-pass-dlr-sl", 0.8f, 0.04f, 0.5f, 0f, 0f, 180f, 0);
		createSplineLeg("puffer-pass-dlr-sl", 0.95f, 0.08f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-dlr-sl", 1f, 0.1f, 0f, 0f, 0f, 0f, 0);
		
		createSplinePath("puffer-pass-wlr-sl");
		createSplineLeg("puffer-pass-wlr-sl", 0.15f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-wlr-sl", 0.35f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-wlr-sl", 0.4f, 0.07f, 0.5f, 0f, 0f, -90, 0);
		
		createSplineLeg("puffer-pass-wlr-sl", 0.6f, 0.035f, 0.2f, 0f, 0f, 0f, 1);
		createSplineLeg("puffer-pass-wlr-sl", 0.625f, 0.025f, 0.1f, 5, 0f, 0f, 1);
		createSplineLeg("puffer-pass-wlr-sl", 0.65f, 0.025f, 0.5f, 0f, 0f, 180f, 0);
		
		createSplineLeg("puffer-pass-wlr-sl", 0.75f, 0.035f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-wlr-sl", 0.8f, 0.06f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-wlr-sl", 0.95f, 0.12f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-wlr-sl", 1f, 0.18f, 0f, 0f, 0f, 0f, 0);
		
		// Counterpart of puffer-pass-wlr-sl with its yaw turns reversed (90 then -180). Its second
		// and third legs end at 0.45 and 0.5 instead of 0.35 and 0.4.
		createSplinePath("puffer-pass-wrl-sl");
		createSplineLeg("puffer-pass-wrl-sl", 0.15f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-wrl-sl", 0.45f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-wrl-sl", 0.5f, 0.07f, 0.5f, 0f, 0f, 90, 0);
		
		createSplineLeg("puffer-pass-wrl-sl", 0.6f, 0.035f, 0.2f, 0f, 0f, 0f, 1);
		createSplineLeg("puffer-pass-wrl-sl", 0.625f, 0.025f, 0.1f, 5, 0f, 0f, 1);
		createSplineLeg("puffer-pass-wrl-sl", 0.65f, 0.025f, 0.5f, 0f, 0f, -180, 0);
		
		createSplineLeg("puffer-pass-wrl-sl", 0.75f, 0.035f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-wrl-sl", 0.8f, 0.06f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-wrl-sl", 0.95f, 0.12f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("puffer-pass-wrl-sl", 1f, 0.18f, 0f, 0f, 0f, 0f, 0);
		
		createSplinePath("zipper-pass-01");
		createSplineLeg("zipper-pass-01", 0.15f, 0.24f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("zipper-pass-01", 0.25f, 0.18f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("zipper-pass-01", 0.45f, 0.16f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("zipper-pass-01", 0.50f, 0.12f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("zipper-pass-01", 0.55f, 0.11f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("zipper-pass-01", 0.65f, 0.13f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("zipper-pass-01", 0.80f, 0.14f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("zipper-pass-01", 0.90f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("zipper-pass-01", 1.0f, 0.18f, 0f, 0f, 0f, 0f, 0);

		// Same values as center-pass-dlr-sl, except that every guns flag is 0.
		createSplinePath("center-pass-dlr-ns");
		createSplineLeg("center-pass-dlr-ns", 0.15f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-dlr-ns", 0.35f, 0.14f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-dlr-ns", 0.45f, 0.1f, 0.5f, 0f, 0f, -90, 0);
		createSplineLeg("center-pass-dlr-ns", 0.6f, 0.07f, 1.2f, 0f, 180f, 0f, 0);
		createSplineLeg("center-pass-dlr-ns", 0.70f, 0.05f, 1.2f, 0f, 180f, 0f, 0);
		createSplineLeg("center-pass-dlr-ns", 0.80f, 0.08f, 0.5f, 0f, 0f, 180f, 0);
		createSplineLeg("center-pass-dlr-ns", 0.95f, 0.12f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-dlr-ns", 1.0f, 0.1f, 0f, 0f, 0f, 0f, 0);

		createSplinePath("center-pass-03-sl");
		createSplineLeg("center-pass-03-sl", 0.15f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-03-sl", 0.3f, 0.14f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-03-sl", 0.4f, 0.1f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-03-sl", 0.45f, 0.07f, 0f, 0f, 0f, 0f, 1);
		createSplineLeg("center-pass-03-sl", 0.70f, 0.05f, 0f, 0f, 0f, 0f, 1);
		createSplineLeg("center-pass-03-sl", 0.80f, 0.06f, 0f, 0f, 0f, 0f, 1);
		createSplineLeg("center-pass-03-sl", 0.90f, 0.07f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-03-sl", 1.0f, 0.1f, 0f, 0f, 0f, 0f, 0);

		createSplinePath("center-pass-04");
		createSplineLeg("center-pass-04", 0.15f, 0.2f, 0.1f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-04", 0.25f, 0.14f, 0.1f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-04", 0.45f, 0.09f, 0.1f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-04", 0.50f, 0.06f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("center-pass-04", 0.65f, 0.05f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("center-pass-04", 0.80f, 0.07f, 0.1f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-04", 0.90f, 0.09f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-04", 1.0f, 0.11f, 0f, 0f, 0f, 0f, 0);

		// Same values as center-pass-04, except that every guns flag is 0.
		createSplinePath("center-pass-04-ns");
		createSplineLeg("center-pass-04-ns", 0.15f, 0.2f, 0.1f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-04-ns", 0.25f, 0.14f, 0.1f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-04-ns", 0.45f, 0.09f, 0.1f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-04-ns", 0.50f, 0.06f, 0.1f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-04-ns", 0.65f, 0.05f, 0.1f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-04-ns", 0.80f, 0.07f, 0.1f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-04-ns", 0.90f, 0.09f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-04-ns", 1.0f, 0.11f, 0f, 0f, 0f, 0f, 0);

		createSplinePath("center-pass-05");
		createSplineLeg("center-pass-05", 0.15f, 0.25f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-05", 0.25f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-05", 0.4f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-05", 0.55f, 0.08f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-05", 0.7f, 0.04f, 0f, 0f, 0f, 0f, 1);
		createSplineLeg("center-pass-05", 0.85f, 0.07f, 0f, 0f, 0f, 0f, 1);
		createSplineLeg("center-pass-05", 0.90f, 0.09f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-05", 1.0f, 0.11f, 0f, 0f, 0f, 0f, 0);

		createSplinePath("center-pass-06");
		createSplineLeg("center-pass-06", 0.2f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-06", 0.4f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-06", 0.55f, 0.11f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("center-pass-06", 0.7f, 0.075f, 0f, 0f, 0f, 0f, 1);
		createSplineLeg("center-pass-06", 0.8f, 0.065f, 0f, 0f, 0f, 0f, 1);
		createSplineLeg("center-pass-06", 1.0f, 0.075f, 0f, 0f, 0f, 0f, 0);


		createSplinePath("beamer-pass-left");

		createSplineLeg("beamer-pass-left", 0.15f, 0.25f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-left", 0.25f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-left", 0.45f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-left", 0.55f, 0.15f, 0f, 0f, 0f, 0f, 0);
		// The only leg in this path that sets pitch and roll as well as yaw: 5, -5 and -90 over
		// 0.5.
		createSplineLeg("beamer-pass-left", 0.70f, 0.1f, 0.5f, 5, -5, -90, 0);
		createSplineLeg("beamer-pass-left", 0.8f, 0.09f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-left", 0.85f, 0.07f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-left", 0.90f, 0.09f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-left", 1f, 0.11f, 0.1f, 0f, 0f, 0f, 0);

		createSplinePath("beamer-pass-up-left");
		createSplineLeg("beamer-pass-up-left", 0.15f, 0.25f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-up-left", 0.25f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-up-left", 0.45f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-up-left", 0.55f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-up-left", 0.70f, 0.1f, 0.5f, 0f, 0f, -90, 0);
		createSplineLeg("beamer-pass-up-left", 0.8f, 0.09f, 0.25f, 45, 0f, 0f, 1);
		createSplineLeg("beamer-pass-up-left", 0.85f, 0.07f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-up-left", 0.90f, 0.09f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-up-left", 1f, 0.11f, 0.1f, 0f, 0f, 0f, 0);
		
		createSplinePath("beamer-pass-up-right");
		createSplineLeg("beamer-pass-up-right", 0.15f, 0.25f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-up-right", 0.25f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-up-right", 0.50f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-up-right", 0.55f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-up-right", 0.70f, 0.1f, 0.5f, 0f, 0f, 90, 0);
		createSplineLeg("beamer-pass-up-right", 0.8f, 0.09f, 0.25f, 45, 0f, 0f, 1);
		createSplineLeg("beamer-pass-up-right", 0.85f, 0.07f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-up-right", 0.90f, 0.09f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-up-right", 1f, 0.11f, 0.1f, 0f, 0f, 0f, 0);
		
		createSplinePath("beamer-swp-up-right");
		createSplineLeg("beamer-swp-up-right", 0.15f, 0.25f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-swp-up-right", 0.25f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-swp-up-right", 0.50f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-swp-up-right", 0.55f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-swp-up-right", 0.65f, 0.1f, 0.5f, 0f, 0f, 90, 0);
		createSplineLeg("beamer-swp-up-right", 0.75f, 0.07f, 0.25f, 45, 0f, 0f, 1);
		// Rotation duration 1 with pitch -20, the longest rotation duration in this path.
		createSplineLeg("beamer-swp-up-right", 0.95f, 0.07f, 1, -20, 0f, 0f, 1);
		createSplineLeg("beamer-swp-up-right", 1f, 0.11f, 0.1f, 0f, 0f, 0f, 0);
		
		createSplinePath("beamer-pass-dn-left");
		createSplineLeg("beamer-pass-dn-left", 0.15f, 0.25f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-dn-left", 0.25f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-dn-left", 0.45f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-dn-left", 0.55f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-dn-left", 0.70f, 0.1f, 0.5f, 0f, 0f, -90, 0);
		createSplineLeg("beamer-pass-dn-left", 0.8f, 0.09f, 0.25f, 45, 0f, 0f, 1);
		createSplineLeg("beamer-pass-dn-left", 0.85f, 0.07f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-dn-left", 0.90f, 0.09f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-dn-left", 1f, 0.11f, 0.1f, 0f, 0f, 0f, 0);

		createSplinePath("beamer-swp-dn-right");
		createSplineLeg("beamer-swp-dn-right", 0.15f, 0.25f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-swp-dn-right", 0.25f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-swp-dn-right", 0.45f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-swp-dn-right", 0.55f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-swp-dn-right", 0.65f, 0.1f, 0.5f, 0f, 0f, -90, 0);
		createSplineLeg("beamer-swp-dn-right", 0.75f, 0.07f, 0.25f, 45, 0f, 0f, 1);
		createSplineLeg("beamer-swp-dn-right", 0.90f, 0.07f, 1, -20, 0f, 0f, 1);
		createSplineLeg("beamer-swp-dn-right", 1f, 0.11f, 0.1f, 0f, 0f, 0f, 0);

		createSplinePath("beamer-pass-dn-right");
		createSplineLeg("beamer-pass-dn-right", 0.15f, 0.25f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-dn-right", 0.25f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-dn-right", 0.50f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-dn-right", 0.55f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-dn-right", 0.70f, 0.1f, 0.5f, 0f, 0f, 90, 0);
		createSplineLeg("beamer-pass-dn-right", 0.8f, 0.09f, 0.25f, 45, 0f, 0f, 1);
		createSplineLeg("beamer-pass-dn-right", 0.85f, 0.07f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-dn-right", 0.90f, 0.09f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-dn-right", 1f, 0.11f, 0.1f, 0f, 0f, 0f, 0);

		createSplinePath("beamer-pass-up");
		createSplineLeg("beamer-pass-up", 0.15f, 0.25f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-up", 0.25f, 0.2f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-up", 0.50f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-up", 0.65f, 0.13f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("beamer-pass-up", 0.75f, 0.09f, 0.5f, -90, 0f, 0f, 1);
		createSplineLeg("beamer-pass-up", 0.85f, 0.07f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-up", 0.90f, 0.09f, 0.1f, 0f, 0f, 0f, 1);
		createSplineLeg("beamer-pass-up", 1f, 0.11f, 0.1f, 0f, 0f, 0f, 0);

		createSplinePath("strafe-pass-01");
		createSplineLeg("strafe-pass-01", 0.3f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("strafe-pass-01", 0.475f, 0.11f, 0f, 0f, 0f, 0f, 0);
		// Turns by yaw 90, holds a guns-on leg, then turns by yaw -80. strafe-pass-02 repeats this
		// at lower speeds, and strafe-pass-03 uses -70 and 60.
		createSplineLeg("strafe-pass-01", 0.55f, 0.08f, 0.5f, 0f, 0f, 90, 0);
		createSplineLeg("strafe-pass-01", 0.60f, 0.06f, 1, 0f, 0f, 0f, 1);
		createSplineLeg("strafe-pass-01", 0.70f, 0.085f, 0.5f, 0f, 0f, -80, 0);
		createSplineLeg("strafe-pass-01", 1f, 0.115f, 1, 0f, 0f, 0f, 0);

		createSplinePath("strafe-pass-02");
		createSplineLeg("strafe-pass-02", 0.3f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("strafe-pass-02", 0.475f, 0.1f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("strafe-pass-02", 0.55f, 0.07f, 0.5f, 0f, 0f, 90, 0);
		createSplineLeg("strafe-pass-02", 0.60f, 0.05f, 1, 0f, 0f, 0f, 1);
		createSplineLeg("strafe-pass-02", 0.70f, 0.075f, 0.5f, 0f, 0f, -80, 0);
		createSplineLeg("strafe-pass-02", 1f, 0.095f, 1, 0f, 0f, 0f, 0);
		
		createSplinePath("strafe-pass-03");
		createSplineLeg("strafe-pass-03", 0.3f, 0.15f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("strafe-pass-03", 0.475f, 0.1f, 0f, 0f, 0f, 0f, 0);
		createSplineLeg("strafe-pass-03", 0.55f, 0.07f, 0.5f, 0f, 0f, -70, 0);
		createSplineLeg("strafe-pass-03", 0.60f, 0.05f, 1, 0f, 0f, 0f, 1);
		createSplineLeg("strafe-pass-03", 0.70f, 0.075f, 0.5f, 0f, 0f, 60, 0);
		createSplineLeg("strafe-pass-03", 1f, 0.095f, 1, 0f, 0f, 0f, 0);

	}

	public virtual void Update() {
	}
	
	/// <summary>
	/// Pushing the name and the empty list in one call keeps the two arrays aligned; if one were
	/// pushed without the other, every later lookup would land on the wrong legs. Duplicate names
	/// are not checked.
	/// </summary>
	public virtual void createPath(string pathName) {
		enemyPathNames.Push(pathName);
		UnityScript.Lang.Array pathLegs = new UnityScript.Lang.Array();
		enemyPathContainer.Push(pathLegs);
	}
	
	/// <summary>
	/// Spline counterpart of createPath; it keeps enemySplineNames and enemySplineContainer aligned
	/// the same way.
	/// </summary>
	public virtual void createSplinePath(string pathName) {
		enemySplineNames.Push(pathName);
		UnityScript.Lang.Array pathLegs = new UnityScript.Lang.Array();
		enemySplineContainer.Push(pathLegs);
	}
	
	/// <summary>
	/// Appends one leg to the end of a spline path. The path must already be registered, because
	/// the index comes straight from getSplineIndex.
	/// </summary>
	public virtual void createSplineLeg(string lPath, float lDuration, float lSpeed, float lRotDuration, float lPitchRot, float lRollRot, float lYawRot, int lGuns) {
		int pathIndex = getSplineIndex(lPath);
		UnityScript.Lang.Array pathLeg = new UnityScript.Lang.Array();
		UnityScript.Lang.Array pathArray = (enemySplineContainer[pathIndex] as UnityScript.Lang.Array);
		pathLeg.Push(lDuration);
		// Speed is adjusted once, by speedVariance times (ability - 1). At the defaults 0.01 and 1
		// the change is 0; ability 1.5 turns a 0.2 speed into 0.205, and ability 0.5 turns it into
		// 0.195.
		lSpeed += speedVariance * getAbilSignMult();
		pathLeg.Push(lSpeed);
		pathLeg.Push(lRotDuration);
		pathLeg.Push(lPitchRot);
		pathLeg.Push(lRollRot);
		pathLeg.Push(lYawRot);
		
		// Guns is stored as a boxed int, unlike the float slots before it.
		pathLeg.Push(lGuns);
		pathArray.Push(pathLeg);
		enemySplineContainer[pathIndex] = pathArray;
	}
	
	/// <summary>
	/// Appends one leg to a registered straight path. Every leg-building call, including copyPath
	/// and longerPath, ends here, so the nine-slot layout is set in one place. Stalk and guns are
	/// boxed as ints and the rest as floats, and the casts in copyPath and longerPath unbox them by
	/// exactly those types.
	/// </summary>
	public virtual void createPathLeg(string lPath, float lDuration, int lStalk, float lxRate, float lyRate, float lzRate, float lPitchRot, float lRollRot, float lYawRot, int lGuns) {
		int pathIndex = getPathIndex(lPath);
		UnityScript.Lang.Array pathLeg = new UnityScript.Lang.Array();
		UnityScript.Lang.Array pathArray = (enemyPathContainer[pathIndex] as UnityScript.Lang.Array);
		pathLeg.Push(lDuration);
		pathLeg.Push(lStalk);
		pathLeg.Push(lxRate);
		pathLeg.Push(lyRate);
		pathLeg.Push(lzRate);
		pathLeg.Push(lPitchRot);
		pathLeg.Push(lRollRot);
		pathLeg.Push(lYawRot);
		
		pathLeg.Push(lGuns);
		pathArray.Push(pathLeg);
		enemyPathContainer[pathIndex] = pathArray;
	}
	
	/// <summary>
	/// Returns the stored leg list for a name; on an unknown name getPathIndex has already logged
	/// the miss, and this returns null.
	/// </summary>
	public virtual object getPath(string pathName) {
		int pathIndex = getPathIndex(pathName);
		if(pathIndex != -1) {
			return enemyPathContainer[pathIndex];
		}
		else {
			return null;
		}
	}
	
	/// <summary>
	/// Linear scan where the first equal name wins, compared with the Boo runtime equality
	/// operator. A miss logs the name and returns -1. getPath turns that into null, but
	/// createPathLeg uses the index directly, so its path must exist.
	/// </summary>
	public virtual int getPathIndex(string pathName) {
		for (int i = 0; i < enemyPathNames.length; i++) {
			if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(enemyPathNames[i], pathName)) {
				return i;
			}
		}
		
		Debug.Log("SHIT: path load failed! (" + pathName + ")");
		return -1;
	}
	
	/// <summary>
	/// Appends to dstPath a copy of each srcPath leg with only the duration scaled: with timeMult
	/// 2.2 a 0.1 leg becomes 0.22, while rates, rotations, stalk and guns stay the same. srcPath
	/// must already hold its legs, and any legs already in dstPath stay in front.
	/// </summary>
	public virtual void longerPath(string dstPath, string srcPath, float timeMult) {
		object path = getPath(srcPath);
		UnityScript.Lang.Array pathLegs = (path as UnityScript.Lang.Array);
		{
			foreach (object pathLeg in pathLegs) {
				UnityScript.Lang.Array lPath = ( pathLeg as UnityScript.Lang.Array);
				// newGuns holds the guns flag at index 8; the stalk value is taken from index 1 at the
				// call below, so both keep their own slots.
				int newGuns = (int) lPath[8];
				float newRateX = (float) lPath[2];
				float newRateY = (float) lPath[3];
				float newRateZ = (float) lPath[4];
				float pitRot = (float) lPath[5];
				float rollRot = (float) lPath[6];
				float yawRot = (float) lPath[7];
				float time = (float) lPath[0];
				//PUSHING
				time *= timeMult;
				createPathLeg(dstPath, time, (int) lPath[1], newRateX, newRateY, newRateZ, pitRot, rollRot, yawRot, newGuns);
			}
		}
	}
	
	/// <summary>
	/// Appends to dstPath every leg of srcPath, optionally mirrored and with its guns flag
	/// rewritten. Legs already in dstPath stay in front, which is how Start chains several paths
	/// into one. The source is read at the moment of the call, so legs added to it later are not
	/// copied.
	/// </summary>
	public virtual void copyPath(string dstPath, string srcPath, int cpGuns, int rX, int rY, int rZ) {
		object path = getPath(srcPath);
		UnityScript.Lang.Array pathLegs = (path as UnityScript.Lang.Array);
		{
			foreach (object pathLeg in pathLegs) {
				UnityScript.Lang.Array lPath = ( pathLeg as UnityScript.Lang.Array);
				int newGuns = 0;

				// cpGuns 1 forces guns on, 0 keeps each leg's flag and -1 forces them off; any
				// other value matches no case and leaves newGuns at 0.
				switch(cpGuns) {
				    case 1:
				        newGuns = 1;
				        break;
				    case 0: //leave guns on/off
				        newGuns = (int) lPath[8];
				        break;
				    case -1: //turn off guns
				        newGuns = 0;
				        break;
				}
				float newRateX = (float) lPath[2];
				float newRateY = (float) lPath[3];
				float newRateZ = (float) lPath[4];
				float pitRot = (float) lPath[5];
				float rollRot = (float) lPath[6];
				float yawRot = (float) lPath[7];
				
				// Each flag acts only when it equals exactly 1. Mirroring x pairs the x rate with
				// roll, y pairs the y rate with pitch, and z flips only yaw, never the z rate.
				if(rX == 1) {
					newRateX *= -1;
					rollRot *= -1;
				}
				
				if(rY == 1) {
					newRateY *= -1;
					pitRot *= -1;
				}
				
				if(rZ == 1) {
					yawRot *= -1;
				}
				
				//PUSHING
				createPathLeg(dstPath, (float) lPath[0], (int) lPath[1], newRateX, newRateY, newRateZ, pitRot, rollRot, yawRot, newGuns);
			}
		}
	}
	
	/// <summary>
	/// Spline counterpart of getPath: the leg list for a name, or null after a logged miss.
	/// </summary>
	public virtual object getSpline(string pathName) {
		int pathIndex = getSplineIndex(pathName);
		if(pathIndex != -1) {
			return enemySplineContainer[pathIndex];
		}
		else {
			return null;
		}
	}
	
	/// <summary>
	/// Same first-match linear scan as getPathIndex, over the spline names, logging and returning
	/// -1 on a miss; createSplineLeg relies on the name having been registered.
	/// </summary>
	public virtual int getSplineIndex(string pathName) {
		for (int i = 0; i < enemySplineNames.length; i++) {
			if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(enemySplineNames[i], pathName)) {
				return i;
			}
		}
		Debug.Log("SHIT: spline load failed! " + pathName + "");
		return -1;
	}
	
	public virtual void Main() {
	}
}
