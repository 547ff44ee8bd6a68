/*
 * Drives one enemy beam made of particles and an optional "Shaft" child: fireBeam starts it,
 * Update fades it in and arms its collider, and stopBeam hides it. The beam first glows faintly
 * for activatePreDelay seconds with no collider. It then turns on its collider, shifts its tint
 * and fades up to full strength. Player contact spawns a throttled hit effect and sound, and
 * enemies or bullets are excluded from collision.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyBeamController : MonoBehaviour
{
	public Transform explosionPrefab;
	public AudioClip myClip;

	public int shotDamage = 1;
	public float damageRate = 0.03f;
	private float damageEffectRate = 0.4f;
	private float damageEffectCounter = 1;
	
	private int activate;
	private int disactivate;
	private int activated;
	public float activatePreDelay = 0.6f;
	private float activateCounter;
	private float activateOp = 0.75f;
	private float activatePreOp = 0.15f;
	
	private Color xcolor;
	private ParticleRenderer partRend;
	private ParticleEmitter partEmit;
	private GameObject partShaft;
	
	public void Start()
	{
		// Requires a ParticleRenderer and a ParticleEmitter on this object; stopBeam below uses
		// both right away.
		partRend = (ParticleRenderer)GetComponent(typeof(ParticleRenderer));
		partEmit = (ParticleEmitter)GetComponent(typeof(ParticleEmitter));
		try
		{
			// If no "Shaft" child exists, Find returns null and reading .gameObject throws; the
			// catch turns that into a null shaft, which later calls check.
			partShaft = transform.Find("Shaft").gameObject;
		}
		catch(Exception)
		{
			partShaft = null;
		}
		if(partShaft==null) Debug.Log(name + " beam has no shaft.");
		else Debug.Log(name + " beam: found shaft.");
		// Leaves the beam hidden, transparent and without a collider until fireBeam is called.
		stopBeam();
	}
	
	public void fireBeam()
	{
		partRend.enabled = true;
		partEmit.enabled = true;
		// The collider stays off through the faint pre-delay; Update enables it after.
		collider.enabled = false;
		if(partShaft != null) 
		{
			partShaft.transform.renderer.enabled = true;
			Color ocolor = partShaft.renderer.material.color;
			ocolor.a = 0;
			partShaft.renderer.material.color = ocolor;
		}
		activate = 1;
	}
	
	public void stopBeam()
	{
		// Resets the tint to the dim pre-fire colour with zero alpha, so the next fireBeam fades
		// in from nothing.
		xcolor.r = 0.1f;
		xcolor.g = 0.5f;
		xcolor.b = 0.5f;
		xcolor.a = 0;
		partRend.material.SetColor("_TintColor",xcolor);
		partRend.enabled = false;
		partEmit.enabled = false;
		collider.enabled = false;
		if(partShaft != null) 
		{
			partShaft.transform.renderer.enabled = false;
			Color ocolor = partShaft.renderer.material.color;
			ocolor.a = 0;
			partShaft.renderer.material.color = ocolor;
		}
		audio.Stop();
		activated = 0;
		activate = 0;
		activateCounter = 0;
	}
	
	public void Update()
	{
		if(activate == 1)
		{
			// The alpha steps of 0.01 are per frame, so the fade speed depends on the frame rate;
			// only the pre-delay length is in seconds.
			activateCounter = activateCounter + Time.deltaTime;
			if(activateCounter < activatePreDelay)
			{
				if(xcolor.a < activatePreOp)
				{
					xcolor.a = xcolor.a + 0.01f;
					partRend.material.SetColor("_TintColor",xcolor);
				}
			}
			else
			{
				// Runs once per firing: it arms the collider and raises red from 0.1 to 0.5,
				// giving a grey tint for the full beam.
				if(activated == 0)
				{
					collider.enabled = true;
					xcolor.r = 0.5f;
					activated = 1;
				}
				if(xcolor.a < activateOp)
				{
					xcolor.a = xcolor.a + 0.01f;
					partRend.material.SetColor("_TintColor",xcolor);
				}
				else
				{
					// With alpha at 0.75 the fade stops; the collider stays on until stopBeam.
					activate = 0;
					activateCounter = 0;
				}
			}
		}
	}

	public void OnCollisionStay(Collision collision)
	{
		int isEnemy = 1;
		// Enemies and bullets are removed from collision with the beam for good through
		// IgnoreCollision, not just skipped for this contact.
		if(collision.gameObject.tag == "Enemies") isEnemy = 0;
		if(collision.gameObject.tag == "Bullets") isEnemy = 0;
		if(isEnemy == 0)
		{
			Physics.IgnoreCollision (collision.collider, collider);
		}
		else
		{
			string ttag = null;
			ttag = collision.gameObject.name;
			if(ttag == "Space_Shooter") // Player hit
			{
				// The counter starts at 1, above the 0.4 s rate, so the first contact shows an
				// effect at once; later ones wait at least 0.4 s of contact.
				damageEffectCounter = damageEffectCounter + Time.deltaTime;
				if(damageEffectCounter > damageEffectRate)
				{
					ContactPoint contactPoint = collision.contacts[0];
					Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contactPoint.normal);
					Vector3 position = contactPoint.point;
					Transform explosion = null;
					
					explosion = (Transform)Instantiate(explosionPrefab, position, rotation);
					Destroy(explosion.gameObject, 0.25f);
					if(GameManage.deeplog == 1) Debug.Log("Enemy beam hit " + collision.gameObject.name + ", base: " + ttag + ", contact!");
                    audio.clip = myClip;
                    audio.Play();
                    damageEffectCounter = 0;
                }
			}
			else
			{
				if(GameManage.deeplog == 1) Debug.Log("Enemy friendly fire " + collision.collider.gameObject.name + ", base: " + ttag + ", ignored");
			}
		}
	}


}
