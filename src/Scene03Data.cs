/*
 * Loads the path data for scene 3 in the same way: Start resets the shared static containers and
 * counters on Scene01MotionController and GameManage. It then pushes 27 move rows, 3 act rows, 7
 * messages and 2 music cues in call order. Act rows depend on that order because each one records
 * how many moves existed when it was added. Moving an addAct call shifts the index it stores.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Scene03Data : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
		//Setup array to contain moves
		
		Scene01MotionController.movecontainer = new Array();
		// This reset must run before any add call, or rows left by the previous scene would stay
		// ahead of these and throw off every index.
		Scene01MotionController.actcontainer = new Array();
		Scene01MotionController.moves = 0;
		GameManage.messages = 0;
		GameManage.musics = 0;
		Scene01MotionController.acts = 0;
		GameManage.messagecontainer = new Array();
		GameManage.musiccontainer = new Array();
				
		//Shield Down
		addMove(0.0f, 0, 0, -1, 0.0f, 0.0f, 0, 0, 10f, 0, 0.0f);		

		//LASER WALL
		addMove(-8300f, 0, 9, 0, 0.52f, 0.0f, 5550, 0, 0f, 0, 0);
		addMove(-6950f, 0, 0, 1, 0f, 0.0f, 0, 0, 0f, 0, 0);
		addMove(-5900f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		addMove(-5350f, 0, 9, 0, 0.62f, 0.0f, 5100, 0, 0f, 0, 0);
		addMove(-5200f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		// Six moves precede this call, so the act stores 6, the index of the row at z -4900.
		addAct(5100f, 108.6129f, -5200f, 0, 3);
		addMove(-4900f, 0, 0, 1, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		addMove(-4100f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		addMove(-3800f, 0, 0, 1, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		// This time-limit row sits between z rows, so it takes its own index, 10, in the
		// container.
		addMove(0.0f, 0, 0, -1, 0.0f, 0.0f, 0, 0, 29f, 1, 0.0f);
		addMove(-3450f, 0, 0, 1, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		addMove(-3250f, 1, 0, 0, 0f, 0.7f, 0, 420, 0f, 0, 0);
		addMove(-3150f, 1, 0, 0, 0f, 0.7f, 0, 420, 0f, 1, 0);
		// Thirteen moves exist at this point, so this act stores 13. Its y of 420 matches the y
		// limit of the two rows before it.
		addAct(5100f, 420f, -3250f, 0, 5);
		addMove(-2750f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		addMove(-2600f, 0, 9, 0, 0.62f, 0.0f, 4900, 0, 0f, 0, 0);
		addMove(-2450f, 0, 9, 0, 0.62f, 0.0f, 4900, 0, 0f, 1, 0);
		addMove(-2050f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		addMove(-1900f, 0, 0, 1, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		addMove(-1850f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		addMove(0.0f, 0, 0, -1, 0.0f, 0.0f, 0, 0, 20f, 1, 0.0f);
		// Twenty moves precede this call, so it stores 20.
		addAct(4900f, 420f, -1880f, 1, 7);
		addMove(-1800f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		// This row uses a time limit of 9000, far above the others (10 to 29). Every value is
		// passed through unchanged.
		addMove(0.0f, 0, 0, -1, 0.0f, 0.0f, 0, 0, 9000f, 1, 0.0f);
		addMove(-1730f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 0, 0);
		addMove(0.0f, 0, 0, -1, 0.0f, 0.0f, 0, 0, 22f, 1, 0.0f);
		addMove(-1550f, 1, 0, 0, 0f, 0.8f, 0, 550, 0f, 0, 0);
		addMove(-200f, 0, 0, 1, 0.0f, 0.0f, 0, 0, 0f, 0, 0);
		addMove(-100f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 0, 0);

		// The messages are pushed in order from most negative z to least, and the container keeps
		// that order.
		addMessage (-8920.0f, "intro");
		addMessage (-6950.0f, "guns");
		addMessage (-5750.0f, "inter");
		addMessage (-4000.0f, "miniboss");
		addMessage (-3700.0f, "ascent");
		addMessage (-2850.0f, "preboss");
		addMessage (-2050.0f, "boss");
				
		// The music cues follow the same z order, from -8800 to -1800.
		addMusic (-8800.0f, "main");
		addMusic (-1800.0f, "boss");
		
		//Initial move debugger
		Debug.Log ("Spaceship & OVR Motion Controller Data (Scene 3)");
		// Seven more moves follow the last act, so this logs 27.
		Debug.Log ("Number of legs in path: " + Scene01MotionController.moves);
				
		//Make sure the tutorial flag is down
		GameManage.tutorialEnabled=0;
	}
	
	//Add Move to the array
	public virtual void addMove(float pmzduration, int pmydir, int pmxdir, int pmturbo, float pmlxspeed, float pmlyspeed, float pmxlimit, float pmylimit, float pmtimelimit, int pmgun, float pmspeed) {
		Array tempmovevector = new Array();
		// The z duration goes first at index 0 and the speed last at index 10. Any reader must use
		// these same positions.
		tempmovevector.Push(pmzduration);
		tempmovevector.Push(pmydir);
		tempmovevector.Push(pmxdir);
		tempmovevector.Push(pmturbo);
		tempmovevector.Push(pmlxspeed);
		tempmovevector.Push(pmlyspeed);
		tempmovevector.Push(pmxlimit);
		tempmovevector.Push(pmylimit);
		tempmovevector.Push(pmtimelimit);
		tempmovevector.Push(pmgun);
		tempmovevector.Push(pmspeed);
		Scene01MotionController.movecontainer.Push(tempmovevector);
		// The count rises with every push, so addAct can use it as the next row's index.
		Scene01MotionController.moves = Scene01MotionController.moves + 1;
	}
	
	//Add Act to the array
	public virtual void addAct(float pxcoord, float pycoord, float pzcoord, int pmusicidx, int pcommidx) {
		Array tempactvector = new Array();
		tempactvector.Push(pxcoord);
		tempactvector.Push(pycoord);
		tempactvector.Push(pzcoord);
		tempactvector.Push(pmusicidx);
		tempactvector.Push(pcommidx);
		// The stored value is the move count, not the act count, and acts is not changed here.
		tempactvector.Push(Scene01MotionController.moves);
		Scene01MotionController.actcontainer.Push(tempactvector);
	}
	
	//Add Message to the array
	public virtual void addMessage (float theZ, string theClip) {
		Array tempmessagevector = new Array();
		tempmessagevector.Push(theZ);
		tempmessagevector.Push(theClip);
		// Each message row is [z, clip name, 0], and messages goes up by one per call.
		tempmessagevector.Push(0);
		GameManage.messages = GameManage.messages + 1;
		GameManage.messagecontainer.Push(tempmessagevector);
	}

	//Add Music to the array
	public virtual void addMusic (float theZ, string theClip) {
		Array tempmusicvector = new Array();
		tempmusicvector.Push(theZ);
		tempmusicvector.Push(theClip);
		tempmusicvector.Push(0);
		GameManage.musics = GameManage.musics + 1;
		// Music rows share the message layout but go into a separate container with their own
		// counter.
		GameManage.musiccontainer.Push(tempmusicvector);
	}
}
