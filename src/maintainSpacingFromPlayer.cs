using UnityEngine;

public class maintainSpacingFromPlayer : MonoBehaviour {
	
	public float actualSpace;
	
	public maintainSpacingFromPlayer () {
	
	}
	
	public virtual void Start () {
	
		// For example, with plcamz at −100 and z at −60, actualSpace is 40, and Update keeps z at
		// 40 + plcamz.
		actualSpace = Mathf.Abs(Scene01MotionController.plcamz) - Mathf.Abs(transform.position.z);
	
	}
	
	public virtual void Update () {
		
		Vector3 position = transform.position;
		
		position.z = actualSpace + Scene01MotionController.plcamz;
		
		transform.position = position;
	
	}
}
