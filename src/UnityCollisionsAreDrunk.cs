/*
 * Pins the object to the world position it had at Start by rewriting each axis every frame, which
 * undoes movement made in between by physics, parents or other scripts. A debug message is logged
 * if a coordinate still differs after being written back. Setting pileOfCrap to 1 also logs the
 * position every frame.
 */
using UnityEngine;

public class UnityCollisionsAreDrunk : MonoBehaviour {

	public float trashX;
	public float trashY;
	public float trashZ;
	
	public int pileOfCrap = 0;

	public virtual void Start ()
	{
		// The pinned position is captured only once, so moving the object in the editor later has
		// no lasting effect at runtime.
		trashX = transform.position.x;
		trashY = transform.position.y;
		trashZ = transform.position.z;
	}
	
	public virtual void Update ()
	{
		//Unity is drunk so it cannot hold the position of a parameter.
		
		Vector3 position = transform.position;
		
		// Each axis is written back and re-read separately before the next axis is set.
		position.x = trashX;		
		transform.position = position;
		
		position = transform.position;
	
		position.y = trashY;
		transform.position = position;
		
		position = transform.position;
		
		position.z = trashZ;
		transform.position = position;
		
		//debug
		
		if (pileOfCrap == 1) Debug.Log("Health Shit Fucked vomit "+name+":"+transform.position.x+" "+transform.position.y+" "+transform.position.z);
		if (transform.position.x != trashX) Debug.Log("RAPE!! RAPE "+name+"!! FUCKWED SHITRASH PEDOPHILE RAPING CHILDREN!");
		if (transform.position.y != trashY) Debug.Log("ASSFUCKED RAPE!! RAPE "+name+"!! FUCKWED SHITRASH PEDOPHILE RAPING CHILDREN!");
		if (transform.position.z != trashZ) Debug.Log("MURDER RAPE!! RAPE "+name+"!! FUCKWED SHITRASH PEDOPHILE RAPING CHILDREN!");
		
	}
}
