/*
 * Pickup that acts when an object named Space_Shooter enters its trigger. It adds pointValue to
 * GameManage.shipPoints, plays myClipPointZone on the camera rig's AudioSource, heals the ship and
 * then destroys itself.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class HealthZoneCollision : MonoBehaviour
{
	
	public int healthValue = 25;
	public int pointValue = 25;
	public AudioClip myClipPointZone;
	public GameObject trackCam;
	
	public virtual void Start ()
	{
		// Found by name once; its AudioSource is reused for every pickup sound.
		trackCam = GameObject.Find("OVRCameraController");
	}
	
	public virtual void Update ()
	{
		
	}
	
	public virtual void OnParticleCollision (GameObject other)
	{
		Debug.Log(other.name + " Particle Collision Registered with " + gameObject.name + "?!");
	}
	
	public virtual void OnTriggerEnter (Collider collision)
	{
		int shipDetection = 0;
		if (collision.gameObject.name == "Space_Shooter") {
			Debug.Log(collision.gameObject.name + " registered");
			shipDetection = 1;
		}
		if (shipDetection == 1) {
			Debug.Log("Health Zone triggered!");
			GameManage.shipPoints = GameManage.shipPoints + pointValue;
			
			trackCam.audio.clip=myClipPointZone;
			trackCam.audio.Play();
			// Healing applies only below 150: it adds healthValue, clamps the result to 150, then
			// re-derives ColliderHandle.setcolor from the new HP. For example, 80 + 25 = 105 gives
			// colour 1, and 40 + 25 = 65 gives 2.
			if (ColliderHandle.shipHP < 150) { 
				ColliderHandle.shipHP = ColliderHandle.shipHP + healthValue;
				if (ColliderHandle.shipHP > 150)
					ColliderHandle.shipHP = 150;
					if (ColliderHandle.shipHP > 90)
						ColliderHandle.setcolor = 1;
					else if (ColliderHandle.shipHP > 60)
						ColliderHandle.setcolor = 2;
					else if (ColliderHandle.shipHP > 30)
						ColliderHandle.setcolor = 3;
					else if (ColliderHandle.shipHP >= 1)
						ColliderHandle.setcolor = 4;
			}
			Destroy(gameObject);
		}
	}
}
