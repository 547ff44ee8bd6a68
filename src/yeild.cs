using UnityEngine;

[System.Serializable]
public class yeild : MonoBehaviour {
	/// <summary>
	/// Dividing by this in Update means zero gives an infinite or undefined phase.
	/// </summary>
	public float duration = 1.0f;		// cycle duration
	public virtual void Update () {
		// Set intensity between 0 and 1 via a cosine modulation
		float phase = Time.time / duration * 2 * Mathf.PI;
		// Maps cosine's -1..1 to 0..1; with duration 1, intensity is 1 at t=0, 0 at t=0.5.
		float intensity = Mathf.Cos (phase) * 0.5f + 0.5f;
	    // Needs a Light on this object.
	    light.intensity = intensity;
	}
}
