//simple collider script to check if ret reticle object hits this object. 
//if it happens for predefined x seconds run specific action

using UnityEngine;

[System.Serializable]
public class ColliderLookCommand : MonoBehaviour {

	/// <summary>
	/// Only a trigger with this exact object name counts as the gaze reticle.
	/// </summary>
	private string reticuleScopeName = "lookReticuleScope";
	
	public string commandName = "";
	public float commandDelay = 1.4f;
	private float commandCounter =0;
	private int commandComplete = 0;
	private float origColor;

	public virtual void Start() {
		origColor = renderer.material.color.a;
	}
	
	public virtual void Update () {
		//reserved
	}
	
	/// <summary>
	/// The stare timer accumulates per frame while the reticle stays. Once it passes commandDelay
	/// the command is published to GameManage.lookCommandCall.
	/// </summary>
	public virtual void OnTriggerStay(Collider other) {
		if (other.name == reticuleScopeName) {
			//apply check time or other logic actions
			if (commandCounter < commandDelay) {
				commandCounter += Time.deltaTime;
				Debug.Log("Preparing to run "+commandName+" stare at "+name+" for "+commandCounter);
				
				// Full opacity marks the item as being stared at.
				int newcolor = 1;
				Color newcolor2 = renderer.material.color; 
				newcolor2.a = newcolor;
				renderer.material.color = newcolor2;
			
			} else if (commandComplete == 0) {
					// Known commands clear the counter again, so continued staring repeats the
					// command after another delay. An unknown name stays complete until the
					// reticle leaves.
					commandComplete = 1;
					//run activity mapped to command once and clear conter, reset flag
					switch (commandName) {
		            case "act":
		            		Debug.Log("Call act change ("+name+")");
		            		float newcolor3 = origColor;
							Color newcolor4 = renderer.material.color; 
							newcolor4.a = newcolor3;
							renderer.material.color = newcolor4;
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
		            	float newcolor5 = origColor;
						Color newcolor6 = renderer.material.color; 
						newcolor6.a = newcolor5;
						renderer.material.color = newcolor6;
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
	/// Leaving restores the alpha and rearms the command.
	/// </summary>
	public virtual void OnTriggerExit(Collider other) {
		if (other.name == reticuleScopeName) {
			float newcolor13 = origColor;
			Color newcolor14 = renderer.material.color; 
			newcolor14.a = newcolor13;
			renderer.material.color = newcolor14;
			commandCounter = 0;
			commandComplete = 0;
		}
	}
}
