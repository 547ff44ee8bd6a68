//simple collider script to check if ret reticle object hits this object. 
//if it happens for predefined x seconds run specific action

using UnityEngine;

[System.Serializable]
public class ColliderLookCommand : MonoBehaviour {

	/// <summary>
	/// Only a collider with exactly this name counts as the gaze reticle.
	/// </summary>
	private string reticuleScopeName = "lookReticuleScope";
	
	public string commandName = "";
	public float commandDelay = 1.4f;
	private float commandCounter =0;
	private int commandComplete = 0;
	/// <summary>
	/// Alpha read at Start, restored when a command fires or the reticle leaves.
	/// </summary>
	private float origAlpha;

	public virtual void Start() {
		origAlpha = renderer.material.color.a;
	}
	
	public virtual void Update () {
		//reserved
	}
	
	public virtual void OnTriggerStay(Collider other) {
		if (other.name == reticuleScopeName) {
			//apply check time or other logic actions
			if (commandCounter < commandDelay) {
				// While the stare is shorter than commandDelay the object shows fully opaque. With
				// 1.4 s, the command fires on the first call after the counter passes 1.4.
				commandCounter += Time.deltaTime;
				Debug.Log("Preparing to run "+commandName+" stare at "+name+" for "+commandCounter);
				
				Color staredColor = renderer.material.color;
				staredColor.a = 1;
				renderer.material.color = staredColor;
			
			} else if (commandComplete == 0) {
					// Set before the switch, so a name with no case stays complete until the
					// reticle leaves. Known commands reset the counter and flag, so a held stare
					// repeats them every commandDelay.
					commandComplete = 1;
					//run activity mapped to command once and clear conter, reset flag
					switch (commandName) {
		            case "act":
		            		Debug.Log("Call act change ("+name+")");
							Color actColor = renderer.material.color;
							actColor.a = origAlpha;
							renderer.material.color = actColor;
							// The command is only published through GameManage.lookCommandCall;
							// acting on it is left to code that reads that field.
							GameManage.lookCommandCall = "act";
							commandCounter = 0;
							commandComplete = 0;
		                break;
		            case "scene":
		            case "scene1":
		            case "scene2":
		            case "scene3":
		            case "controls":
		            case "mouse-up":
		            case "mouse-down":
		            case "aim":
		            case "movement":
		            case "diff":
		            	Debug.Log("Call "+commandName+" ("+name+")");
						Color commandColor = renderer.material.color;
						commandColor.a = origAlpha;
						renderer.material.color = commandColor;
						GameManage.lookCommandCall = commandName;
		            	commandCounter = 0;
						commandComplete = 0;
		                break;

		            default:
		            	break;
		            }

			}
		}
	}
	
	/// <summary>
	/// Leaving restores the alpha and clears progress, so the next stare starts over.
	/// </summary>
	public virtual void OnTriggerExit(Collider other) {
		if (other.name == reticuleScopeName) {
			Color color = renderer.material.color;
			color.a = origAlpha;
			renderer.material.color = color;
			commandCounter = 0;
			commandComplete = 0;
		}
	}
}
