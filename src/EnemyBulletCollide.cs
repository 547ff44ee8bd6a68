/*
 * Moves an enemy bullet along negative z and steers it in x and y toward the object named
 * Space_Shooter; Start raises its steering and forward rates from the ability and aggressivity
 * settings. It stops moving while the game is over or the level state isn't 1, and it destroys
 * itself once within zrspacing of the camera's z. It passes through enemies and bullets; on
 * hitting anything whose name doesn't start with "Enemy", it spawns a short explosion and destroys
 * itself.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EnemyBulletCollide : MonoBehaviour
{
	public Transform explosionPrefab;

	public AudioClip myClip;

	private GameObject trackPlayer;

	private float zrspacing;

	public float zspeedrate;

	public float homeRatey;

	public float homeRatex;

	private float homeRatecapy;

	/// <summary>
	/// Half-width of the band around the player's x within which the bullet stops steering in x.
	/// </summary>
	private float homeRatecapx;

	private int homeRatecapfact;

	public int homingCount;

	private float homingVariance;

	private float speedVariance;

	[NonSerialized]
	public static int shotDamage = 20;

	public EnemyBulletCollide()
	{
		zrspacing = 1.4f;
		zspeedrate = 0.3f;
		homeRatey = 0.025f;
		homeRatex = 0.025f;
		homeRatecapy = 0.025f;
		homeRatecapx = 0.025f;
		homeRatecapfact = 2;
		homingVariance = 0.025f;
		speedVariance = 0.125f;
	}

	public virtual float getAbilMultStd()
	{
		return EnemyManager.ability / 2f;
	}

	public virtual float getAggrMult()
	{
		return (2f - EnemyManager.aggressivity) / 2f;
	}

	public virtual void Start()
	{
		// The caps come from the base rates before the variance is added, so with the defaults
		// they are 0.05, while the rates become 0.0375 at ability 1.
		homeRatecapy = homeRatecapfact * homeRatey;
		homeRatecapx = homeRatecapfact * homeRatex;
		trackPlayer = GameObject.Find("Space_Shooter");
		homeRatey += homingVariance * getAbilMultStd();
		homeRatex += homingVariance * getAbilMultStd();
		// Aggressivity 1 adds 0.0625, giving 0.3625; aggressivity 2 adds nothing.
		zspeedrate += speedVariance * getAggrMult();
	}

	public virtual void Update()
	{
		float deltaTime = Time.deltaTime;
		// Rates are per 1/60 s, so multiplying by 60 and deltaTime gives per-second motion; for
		// example, 0.3625 × 60 = 21.75 units per second.
		float zSpeed = zspeedrate * 60f;
		float xSpeed = homeRatex * 60f;
		float ySpeed = homeRatey * 60f;
		float zStep = deltaTime * zSpeed;
		float xStep = deltaTime * xSpeed;
		float yStep = deltaTime * ySpeed;
		if (GameManage.gameover == 1 || GameManage.levelstate != 1)
			return;
		Vector3 position = transform.position;
		position.z = transform.position.z - zStep;
		transform.position = position;
		// Steers only outside the cap band, so the bullet holds its x once it is lined up with the
		// player.
		if (transform.position.x >= trackPlayer.transform.position.x - homeRatecapx)
		{
			if (transform.position.x > trackPlayer.transform.position.x + homeRatecapx)
			{
				position = transform.position;
				position.x = transform.position.x - xStep;
				transform.position = position;
			}
		}
		else
		{
			position = transform.position;
			position.x = transform.position.x + xStep;
			transform.position = position;
		}
		if (transform.position.y >= trackPlayer.transform.position.y - homeRatecapy)
		{
			if (transform.position.y > trackPlayer.transform.position.y + homeRatecapy)
			{
				position = transform.position;
				position.y = transform.position.y - yStep;
				transform.position = position;
			}
		}
		else
		{
			position = transform.position;
			position.y = transform.position.y + yStep;
			transform.position = position;
		}
		// Example: camera z -10 and bullet z -9 give 10 - 9 = 1, below 1.4, so the bullet is
		// removed.
		float distance = Mathf.Abs(Scene01MotionController.plcamz) - Mathf.Abs(transform.position.z);
		if (distance < zrspacing)
			UnityEngine.Object.Destroy(base.gameObject);
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		int isHit = 1;
		if (collision.gameObject.tag == "Enemies")
			isHit = 0;
		if (collision.gameObject.tag == "Bullets")
			isHit = 0;
		if (isHit == 0)
		{
			// Ignoring this pair of colliders stops later contacts between them, letting the
			// bullet pass through.
			Physics.IgnoreCollision(collision.collider, collider);
			return;
		}
		ContactPoint contactPoint = collision.contacts[0];
		Quaternion newrotate = Quaternion.FromToRotation(Vector3.up, contactPoint.normal);
		Vector3 point = contactPoint.point;
		string hitName = collision.collider.gameObject.name;
		// Names shorter than five characters are compared whole, so Substring can't throw.
		string text = hitName.Length >= 5 ? hitName.Substring(0, 5) : hitName;
		if (text != "Enemy")
		{
			Transform explosion = (Transform)UnityEngine.Object.Instantiate(explosionPrefab, point, newrotate);
			UnityEngine.Object.Destroy(explosion.gameObject, 0.25f);
			if (GameManage.deeplog == 1)
				Debug.Log(RuntimeServices.op_Addition(
					"Enemy bullet hit " + collision.collider.gameObject.name + ", base: " + text,
					", contact!"));
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else if (GameManage.deeplog == 1)
		{
			Debug.Log(RuntimeServices.op_Addition(
				"Enemy friendly fire " + collision.collider.gameObject.name + ", base: " + text,
				", ignored"));
		}
	}
}
