/*
 * Keeps a health zone hidden until the camera is near, then scrolls its texture and destroys it
 * once it has been passed. Each frame the distance is the absolute value of
 * Scene01MotionController.plcamz minus this object's absolute z.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class HealthZoneMotion : MonoBehaviour
{
	// Health Zone v1.0: Display and handle individual health zones, based on Coin script.
	
	private int spawned=0;
	private float zndistance;
	private float scrollSpeed = 1.2F;
	
	public virtual void Start ()
	{
		transform.renderer.enabled=false;
	}
	
	public virtual void Update ()
	{
		zndistance=Mathf.Abs(Scene01MotionController.plcamz) - Mathf.Abs(transform.position.z);
		if (spawned==1) {
			// The offset comes from total elapsed time, not time since spawn.
			float offset = Time.time * scrollSpeed;
			renderer.material.SetTextureOffset("_MainTex", new Vector2(-offset, 0));
			if (zndistance<=-50) {
				Debug.Log("WDA/Health Sphere v0.4 passed & destroyed @ x"+transform.position.x+" y"+transform.position.y+" z"+transform.position.z+ " ");
				Destroy(gameObject);
			}	
		}
		
		else if ((spawned==0) && (zndistance<=200)) {
			transform.renderer.enabled=true;
			spawned=1;
			Debug.Log("WDA/Health Sphere v0.4 spawned @ x"+transform.position.x+" y"+transform.position.y+" z"+transform.position.z+ " ");
		}			
		
	}
}
