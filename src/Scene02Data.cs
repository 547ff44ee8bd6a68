/*
 * Loads the path data for scene 2 when the component starts. Start empties the static move, act,
 * message and music containers and counters on Scene01MotionController and GameManage, then
 * refills them through the add methods. Each add method packs its arguments into a UnityScript
 * Array in a fixed order and pushes it onto the matching container, so rows are read by position.
 * Start also lowers the tutorial flag.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Scene02Data : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
		//Setup array to contain moves
		
		Scene01MotionController.movecontainer = new Array();
		// The containers and counters are static, so they outlive the previous scene. Without this
		// reset its rows would remain and the counts would keep climbing from their old values.
		Scene01MotionController.actcontainer = new Array();
		Scene01MotionController.moves = 0;
		GameManage.messages = 0;
		GameManage.musics = 0;
		Scene01MotionController.acts = 0;
		GameManage.messagecontainer = new Array();
		GameManage.musiccontainer = new Array();

		// Only the two rows with zero z duration and turbo -1 carry a nonzero time limit, 28 and
		// 25.5. The other five rows carry a z value with turbo 0 or 1.
		addMove(0.0f, 0, 0, -1, 0.0f, 0.0f, 0, 0, 28.0f, 0, 0.0f);
		addMove(-9900.0f, 0, 0, 1, 0.0f, 0.0f, 0, 0, 0.0f, 0, 0.0f);
		addMove(-8550.0f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0.0f, 1, 0.0f);
		addMove(-8100.0f, 0, 0, 1, 0.0f, 0.0f, 0, 0, 0.0f, 0, 0.0f);
		addMove(-7600.0f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0.0f, 1, 0.0f);
		addMove(0.0f, 0, 0, -1, 0.0f, 0.0f, 0, 0, 25.5f, 1, 0.0f);
		addMove(-6000.0f, 0, 0, 1, 0.0f, 0.0f, 0, 0, 0.0f, 0, 0.0f);
		
		//Second Music Track
		addMessage (-10001f, "confront");
		// The message and the music cue share z -10001, which is below every z value in this
		// scene's moves.
		addMusic (-10001f, "main");
		
		//Initial move debugger
		Debug.Log ("Spaceship & OVR Motion Controller Data (Scene 2 - Subspace tunnel 1)");
		// This counts only addMove rows, so the seven calls above log 7.
		Debug.Log ("Number of legs in path: " + Scene01MotionController.moves);
				
		//Make sure the tutorial flag is down
		GameManage.tutorialEnabled=0;
	}
	
	//Add Move to the array
	public virtual void addMove(float pmzduration, int pmydir, int pmxdir, int pmturbo, float pmlxspeed, float pmlyspeed, float pmxlimit, float pmylimit, float pmtimelimit, int pmgun, float pmspeed) {
		// The eleven values go in parameter order: index 0 is the z duration and index 10 is the
		// speed.
		Array tempmovevector = new Array();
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
		// The moves count is raised with every push, so it stays equal to the container's length
		// after a reset.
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
		// This stores the move count at call time, which is the index the next addMove row will
		// get. Called before any move, it stores 0.
		tempactvector.Push(Scene01MotionController.moves);
		Scene01MotionController.actcontainer.Push(tempactvector);
	}
	
	//Add Message to the array
	public virtual void addMessage (float theZ, string theClip) {
		Array tempmessagevector = new Array();
		tempmessagevector.Push(theZ);
		tempmessagevector.Push(theClip);
		// Each message row is [z, clip name, 0].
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
		GameManage.musiccontainer.Push(tempmusicvector);
	}
}
