using UnityEngine;

/// <summary>
/// The aiming scope on the object named lookReticuleScope (a trigger). It locks on an object
/// tagged Enemies that it touches (lzlock 1, lzgo that object) and lets go when the object leaves.
/// currentPanelPosition and resetPanelPosition are its distance ahead of the
/// camera rig now and at its start.
/// </summary>
[System.Serializable]
public class ReticuleScope : MonoBehaviour {
	[System.NonSerialized]
	public static int lzlock;
	[System.NonSerialized]
	public static GameObject lzgo;
	[System.NonSerialized]
	public static float currentPanelPosition;
	[System.NonSerialized]
	public static float resetPanelPosition;

	private GameObject trackCam;

	public virtual void Start () {
		trackCam = GameObject.Find("OVRCameraController");
		lzlock = 0;
		lzgo = null;
		currentPanelPosition = transform.position.z - trackCam.transform.position.z;
		resetPanelPosition = currentPanelPosition;
	}

	public virtual void Update () {
		currentPanelPosition = transform.position.z - trackCam.transform.position.z;
	}

	public virtual void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Enemies") {
			lzlock = 1;
			lzgo = other.gameObject;
			Debug.Log("Reticule locked on " + lzgo.name);
		}
	}

	public virtual void OnTriggerExit (Collider other) {
		if (lzgo != null && other.gameObject == lzgo) {
			Debug.Log("Reticule let go of " + lzgo.name);
			lzlock = 0;
			lzgo = null;
		}
	}
}
