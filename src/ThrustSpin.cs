/*
 * Scrolls this object's main texture downward over time, at a speed shared by every instance.
 */
using UnityEngine;

public class ThrustSpin : MonoBehaviour {
	
	public static float scrollSpeed = .65f;
	
	public virtual void Update ()
	{
	
		float offset = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(0, -offset));
	
	}
}
