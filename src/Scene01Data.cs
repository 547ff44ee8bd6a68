using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Scene01Data : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		//Setup array to contain moves
		Scene01MotionController.movecontainer = new Array();
		Scene01MotionController.actcontainer = new Array();
		Scene01MotionController.moves = 0;
		GameManage.messages = 0;
		GameManage.musics = 0;
		Scene01MotionController.acts = 0;
		GameManage.messagecontainer = new Array();
		GameManage.musiccontainer = new Array();

		// The legs, acts, messages and music are added through the motion controller on this
		// object, in the same slot order as the other scenes' data scripts.
		Scene01MotionController path = (Scene01MotionController)GetComponent(typeof(Scene01MotionController));

		//Briefing stop
		path.addMove(0.0f, 0, 0, -1, 0.0f, 0.0f, 0, 0, 6f, 0, 0.0f);
		//First wave
		path.addMove(-9000f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		path.addAct(-3.92519f, 1996.554f, -9000f, 0, 1);
		//Descent
		path.addMove(-8700f, 9, 0, 0, 0f, 0.2f, 0, 1950f, 0f, 1, 0);
		//First miniboss: stop, ended early by Checkpoint02 on a kill
		path.addMove(-8580f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		path.addMove(0.0f, 0, 0, -1, 0.0f, 0.0f, 0, 0, 28f, 1, 0.0f);
		//Second miniboss: stop, ended early by Checkpoint03 on a kill
		path.addMove(-8400f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		path.addAct(-3.92519f, 1950f, -8400f, 1, 4);
		path.addMove(0.0f, 0, 0, -1, 0.0f, 0.0f, 0, 0, 25.5f, 1, 0.0f);
		//Third miniboss: stop, ended early by Checkpoint04 when it is already down
		path.addMove(-8250f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 1, 0);
		path.addMove(0.0f, 0, 0, -1, 0.0f, 0.0f, 0, 0, 28f, 1, 0.0f);
		path.addMove(-8100f, 0, 0, 1, 0.0f, 0.0f, 0, 0, 0f, 0, 0);
		path.addAct(-3.92519f, 1950f, -8100f, 2, 5);
		//Boss stop, ended early by the boss kill
		path.addMove(0.0f, 0, 0, -1, 0.0f, 0.0f, 0, 0, 1786f, 1, 0.0f);
		//Level end
		path.addMove(-7900f, 0, 0, 0, 0.0f, 0.0f, 0, 0, 0f, 0, 0);

		path.addMessage(-9310f, "intro");
		path.addMessage(-9000f, "descent");
		path.addMessage(-8800f, "confront");
		path.addMessage(-8650f, "bulletstorm");
		path.addMessage(-8500f, "miniboss");
		path.addMessage(-8110f, "boss");
		path.addMusic(-9312f, "main");
		path.addMusic(-8500f, "miniboss");
		path.addMusic(-8110f, "boss");

		//Initial move debugger
		Debug.Log ("Spaceship & OVR Motion Controller Data (Scene 1)");
		Debug.Log ("Number of legs in path: " + Scene01MotionController.moves);

		//Raise the tutorial flag for the first level
		GameManage.tutorialEnabled=1;
	}
}
