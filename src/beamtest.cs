/*
 * Hides this object's particles by disabling its ParticleRenderer at Start; a ParticleRenderer
 * must be attached.
 */
using UnityEngine;

public class beamtest : MonoBehaviour {
		
		public virtual void Start ()
		{
			(GetComponent(typeof(ParticleRenderer)) as ParticleRenderer).enabled = false;
		}
	
	public virtual void Update ()
	{
	
	}
}
