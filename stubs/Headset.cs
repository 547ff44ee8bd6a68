// Stand-in for the VR headset: the object it sits on (the head under the rig) turns as the head
// would, by the input axes "Head X" (degrees to the right) and "Head Y" (degrees up).
using UnityEngine;

public class Headset : MonoBehaviour
{
	public virtual void Update()
	{
		transform.localRotation = Quaternion.Euler(-Input.GetAxis("Head Y"), Input.GetAxis("Head X"), 0);
	}
}
