/*
 * Takes a fixed amount off a shared hit-point pool on each physical collision. Once the pool
 * reaches zero, it spawns an explosion at the first contact point, plays a sound and destroys its
 * own object.
 */
using System;
using UnityEngine;



[System.Serializable]
public class AsteroidCollision : MonoBehaviour
{
	public	int			asteroidGroupHP;
	public	int			asteroidTempHitHP;

	public	Transform	explosionPrefab;
	public	AudioClip	myClip;

	public AsteroidCollision()
	{
		asteroidGroupHP		= 100;
		asteroidTempHitHP	= 50;
	}


	public virtual void Start () {}
	public virtual void Update () {}

	public virtual void OnCollisionEnter(Collision collision)
	{	
		Debug.Log("Smash into a sphere with HP "+asteroidGroupHP);

		// With the defaults of 100 and 50, the second collision brings the pool to 0 and runs the
		// destruction branch.
		asteroidGroupHP	= asteroidGroupHP - asteroidTempHitHP;

		if (asteroidGroupHP <= 0)
		{	
			ContactPoint contact		= collision.contacts[0];
			Quaternion rotation			= Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 position			= contact.point;

			Debug.Log("Asteroid blown up!");

			Instantiate(explosionPrefab, position, rotation);
			AudioSource.PlayClipAtPoint(myClip, transform.position);
			Destroy(gameObject);
		}

	}
}
