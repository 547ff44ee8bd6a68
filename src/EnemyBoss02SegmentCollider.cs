/*
 * Runs one boss segment's hit points, damage tinting and destruction. Start tints the segment,
 * scales its hit points by the durability setting and takes its first AudioSource. Hits arrive
 * through RemoteCollisionReceive, which subtracts weapon damage, picks a damage tier from thirds
 * of shipStartHP, retints once per tier and starts a short blink that Update plays out. When hit
 * points reach zero, it awards points, retags the object and sets delayedKill; Update then runs a
 * timed chain of explosions and sounds and destroys the object after delayedKillDur seconds. The
 * segment named "second" also falls and tumbles while dying, and the "first" segment's death sets
 * global boss-defeat state.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EnemyBoss02SegmentCollider : MonoBehaviour
{
	/// <summary>
	/// Spawned 0.7 s into the destruction sequence and also on the killing hit.
	/// </summary>
	public Transform explosionPrefab;

	public Transform explosionAltPrefab;

	public Transform deathPrefab;

	public Transform hitEffectPrefab;

	public AudioClip myClip;

	public AudioClip myClipCollision;

	public AudioClip myClipDefeat;

	public AudioClip myClipAlt;

	/// <summary>
	/// Reassigned from Shooter on each hit, before it is subtracted.
	/// </summary>
	public int tempHitDamage;

	/// <summary>
	/// Compared with "first" and "second". On death, "first" sets the boss-defeat globals, and
	/// "second" falls and tumbles during the destruction sequence; any other value gets neither.
	/// </summary>
	public string shipSegment;

	public int shipHP;

	/// <summary>
	/// Base for the starting hit points and for the damage-tier thresholds. The thresholds use this
	/// unadjusted value, not the durability-scaled shipHP.
	/// </summary>
	public int shipStartHP;

	/// <summary>
	/// When 1, hits are ignored and Start arms the shift-down move, which Update runs only after
	/// this is set back to 0.
	/// </summary>
	public int ignoreCollisions;

	private int willShiftDown;

	private int hasShiftDown;

	/// <summary>
	/// shiftDown minus 2 is the limit that shiftCount counts up to, in steps of 0.05, one step per
	/// frame.
	/// </summary>
	private int shiftDown;

	/// <summary>
	/// Per-frame local z move before the ability multiplier is applied; it is set to 0 when the
	/// move finishes.
	/// </summary>
	private float shiftRate;

	private float shiftCount;

	/// <summary>
	/// Fraction of shipHP added per unit of durability above 1, or removed per unit below 1.
	/// </summary>
	private float shipHPVariance;

	/// <summary>
	/// Selects the channel ("r", "g" or "b") that setColor sets outright; any other value applies
	/// cr, cg and cb unchanged.
	/// </summary>
	public string colSwitch;

	private float initColValue;

	/// <summary>
	/// Current tint: setColor applies it and endBlinkShip restores it.
	/// </summary>
	private float cr;

	private float cg;

	private float cb;

	/// <summary>
	/// Colour captured at the first hit of a blink and shown on the blink's off frames.
	/// </summary>
	private float ocr;

	private float ocg;

	private float ocb;

	/// <summary>
	/// Seconds of blinking left. 0 means not blinking, which is also the condition for capturing
	/// ocr, ocg and ocb.
	/// </summary>
	private float blinking;

	private int blinkingstep;

	private float blinkfor;

	public int pointValue;

	public int pointHitValue;

	/// <summary>
	/// Points added to GameManage.shipPoints for the current hit: pointHitValue normally,
	/// pointValue on the kill, 0 on a repeated kill.
	/// </summary>
	private int intPointValue;

	/// <summary>
	/// Set to 1 after the first kill so the kill points and the kill counter are awarded once.
	/// </summary>
	private int intKill;

	/// <summary>
	/// Last damage tier (1 to 3) whose tint and hit effect have been applied.
	/// </summary>
	private int intDmg;

	public AudioSource hullSound;

	public GameObject temptrack;

	private int delayedKill;

	private float delayedKillCount;

	/// <summary>
	/// Stage counter for the destruction sequence. Each stage fires once, when delayedKillCount
	/// passes its time and this counter equals the stage number.
	/// </summary>
	private float delayedKillBoomCount;

	private float delayedKillDur;

	private AudioSource explodeSpeaker;

	/// <summary>
	/// Makes the "second" segment detach from its parent only once.
	/// </summary>
	private int isdead;

	public EnemyBoss02SegmentCollider()
	{
		tempHitDamage = 30;
		shipSegment = string.Empty;
		shipStartHP = 11800;
		shiftDown = 15;
		shiftRate = -3f;
		shipHPVariance = 0.6f;
		colSwitch = "r";
		initColValue = 0.85f;
		blinkfor = 0.25f;
		pointValue = 1000;
		pointHitValue = 75;
		// The last destruction stage fires after 4.75 s, so a 5 s duration lets every stage run
		// before Destroy.
		delayedKillDur = 5f;
	}

	/// <summary>
	/// Gives a signed factor around 1: ability 1 gives 0, 1.5 gives 0.5 and 0.5 gives -0.5.
	/// </summary>
	public virtual float getAbilSignMult()
	{
		return EnemyManager.ability - 1f;
	}

	/// <summary>
	/// Same mapping for durability: 1.5 gives 0.5 and 0.5 gives -0.5.
	/// </summary>
	public virtual float getDuraSignMult()
	{
		return EnemyManager.durability - 1f;
	}

	/// <summary>
	/// Called every frame while blinking, so it alternates frame by frame between a near-yellow
	/// flash (1, 1, 0.1) and the colour saved in ocr, ocg and ocb.
	/// </summary>
	public virtual void blinkShip()
	{
		if (blinkingstep == 0)
		{
			// material.color returns a struct copy, so each channel is read, changed and written
			// back separately.
			Color withRed = temptrack.renderer.material.color;
			withRed.r = 1f;
			temptrack.renderer.material.color = withRed;
			Color withGreen = temptrack.renderer.material.color;
			withGreen.g = 1f;
			temptrack.renderer.material.color = withGreen;
			Color withBlue = temptrack.renderer.material.color;
			withBlue.b = 0.1f;
			temptrack.renderer.material.color = withBlue;
			blinkingstep = 1;
		}
		else
		{
			Color withRed = temptrack.renderer.material.color;
			withRed.r = ocr;
			temptrack.renderer.material.color = withRed;
			Color withGreen = temptrack.renderer.material.color;
			withGreen.g = ocg;
			temptrack.renderer.material.color = withGreen;
			Color withBlue = temptrack.renderer.material.color;
			withBlue.b = ocb;
			temptrack.renderer.material.color = withBlue;
			blinkingstep = 0;
		}
	}

	/// <summary>
	/// Restores cr, cg and cb rather than ocr, ocg and ocb, so a retint made by the hit that
	/// started the blink shows once the blink ends.
	/// </summary>
	public virtual void endBlinkShip()
	{
		Color withRed = temptrack.renderer.material.color;
		withRed.r = cr;
		temptrack.renderer.material.color = withRed;
		Color withGreen = temptrack.renderer.material.color;
		withGreen.g = cg;
		temptrack.renderer.material.color = withGreen;
		Color withBlue = temptrack.renderer.material.color;
		withBlue.b = cb;
		temptrack.renderer.material.color = withBlue;
	}

	/// <summary>
	/// Sets the colSwitch channel to initColValue plus paroffsetVal and adds offsetVal to the other
	/// two, so those two drift across calls. With "r", Start gives (0.75, 0.85, 0.85), tier 1 gives
	/// (0.9, 0.77, 0.77), tier 2 gives (0.95, 0.67, 0.67) and tier 3 gives (1.0, 0.55, 0.55).
	/// </summary>
	public virtual void setColor(float paroffsetVal, float offsetVal)
	{
		switch (colSwitch)
		{
		case "r":
			cr = initColValue + paroffsetVal;
			cg += offsetVal;
			cb += offsetVal;
			break;
		case "g":
			cg = initColValue + paroffsetVal;
			cr += offsetVal;
			cb += offsetVal;
			break;
		case "b":
			cb = initColValue + paroffsetVal;
			cr += offsetVal;
			cg += offsetVal;
			break;
		}
		Color withRed = temptrack.renderer.material.color;
		withRed.r = cr;
		temptrack.renderer.material.color = withRed;
		Color withGreen = temptrack.renderer.material.color;
		withGreen.g = cg;
		temptrack.renderer.material.color = withGreen;
		Color withBlue = temptrack.renderer.material.color;
		withBlue.b = cb;
		temptrack.renderer.material.color = withBlue;
	}

	public virtual void Start()
	{
		// The colour methods work through temptrack, so it must be set before setColor below.
		temptrack = gameObject;
		cr = initColValue;
		cg = initColValue;
		cb = initColValue;
		setColor(-0.1f, 0f);
		shipHP = shipStartHP;
		// Takes the first AudioSource on this object, so an object without one throws here;
		// hullSound plays the hit clip.
		Component[] components = GetComponents(typeof(AudioSource));
		hullSound = (AudioSource)components[0];
		if (GameManage.deeplog == 1)
			Debug.Log(RuntimeServices.op_Addition("Enemy boss (" + gameObject.name + "): HP@" + shipHP, " I have spawned with script v0.10"));
		// Example: durability 1.5 with shipHP 11800 gives 0.6 × 0.5 × 11800 = 3540, so shipHP
		// becomes 15340; durability 0.5 gives 8260.
		int hpAdjust = (int)Mathf.Round(shipHPVariance * getDuraSignMult() * shipHP * 1f);
		Debug.Log(RuntimeServices.op_Addition(string.Concat("DURA: " + name + " ship hp adj orig " + shipHP, " by "), hpAdjust));
		shipHP += hpAdjust;
		if (ignoreCollisions == 1)
			willShiftDown = 1;
	}

	public virtual void Update()
	{
		// Shift-down move: runs only while ignoreCollisions is 0 after Start armed it, and stops
		// for good once hasShiftDown is 1.
		if (ignoreCollisions == 0 && willShiftDown == 1 && hasShiftDown == 0)
		{
			// With the defaults the limit is 13, which shiftCount passes after about 260 frames.
			// The step is shiftRate × (ability - 1), so ability 1 gives no movement and ability
			// 1.5 gives -1.5 local z per frame.
			int shiftLimit = shiftDown - 2;
			float shiftStep = shiftRate * getAbilSignMult();
			if (shiftRate > 0f)
			{
				shiftLimit = Mathf.Abs(shiftLimit);
			}
			else if (shiftRate == 0f)
			{
				shiftLimit = 0;
				shiftRate = 0f;
				shiftStep = shiftRate;
			}
			if (shiftCount <= shiftLimit)
			{
				shiftCount += 0.05f;
			}
			else
			{
				// Finishing clears the rate, marks the move done and detaches the segment from its
				// parent so it stops following the parent.
				shiftCount = 0f;
				shiftRate = 0f;
				shiftStep = shiftRate;
				hasShiftDown = 1;
				transform.parent = null;
			}
			// Moves in local space by a fixed amount per frame, not scaled by deltaTime.
			transform.Translate(0f, 0f, shiftStep);
		}
		// Counts the blink down in seconds and restores the tint on the frame it runs out.
		if (blinking > 0f)
		{
			float deltaTime = Time.deltaTime;
			blinking -= deltaTime;
			blinkShip();
			if (blinking <= 0f)
			{
				blinking = 0f;
				endBlinkShip();
			}
		}
		// Everything below is the destruction sequence, active only after the killing hit.
		if (delayedKill != 1)
			return;
		if (shipSegment == "second")
		{
			if (isdead == 0)
			{
				transform.parent = null;
				isdead = 1;
			}
			// Falls and drifts at 5 units per second along world y and z.
			float fallStep = 5f * Time.deltaTime;
			float driftStep = 5f * Time.deltaTime;
			float spinX;
			float spinY;
			float spinZ;
			// Seeding from the rounded x + y of the position makes the spin direction depend on
			// where the piece is.
			UnityEngine.Random.seed = (int)Mathf.Abs(Mathf.Round(transform.position.x + transform.position.y));
			// The int overload returns -5 to 4, so the spin is positive only for 1 to 4.
			float spinSign = UnityEngine.Random.Range(-5, 5);
			if (spinSign > 0f)
			{
				spinX = UnityEngine.Random.Range(3f, 6f) * Time.deltaTime;
				spinY = UnityEngine.Random.Range(3f, 6f) * Time.deltaTime;
				spinZ = UnityEngine.Random.Range(3f, 6f) * Time.deltaTime;
			}
			else
			{
				spinX = UnityEngine.Random.Range(-6f, -3f) * Time.deltaTime;
				spinY = UnityEngine.Random.Range(-6f, -3f) * Time.deltaTime;
				spinZ = UnityEngine.Random.Range(-6f, -3f) * Time.deltaTime;
			}
			Vector3 position = transform.position;
			position.y = transform.position.y - fallStep;
			transform.position = position;
			float newZ = transform.position.z + driftStep;
			position = transform.position;
			position.z = newZ;
			transform.position = position;
			// Rotate takes degrees, so the spin is 3 to 6 degrees per second on each axis.
			transform.Rotate(spinX, spinY, spinZ);
		}
		// boomPosition is taken fresh each frame, and each stage adds offsets to it, so stages
		// firing in the same long frame stack their offsets.
		Vector3 boomPosition = transform.position;
		Transform boom = null;
		Transform boomAlt = null;
		GameObject tempAudio = null;
		// Checked before the timer advances, so the object is destroyed on the first frame after
		// the count reaches 5 s.
		if (delayedKillCount >= delayedKillDur)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		// Restarts a one-second blink whenever the previous one ends, so the segment keeps
		// flashing through the sequence.
		if (blinking == 0f)
			blinking = 1f;
		delayedKillCount += Time.deltaTime;
		// Stage 0 at 0.7 s: an explosion 2 units up and 2 forward in z.
		if (delayedKillCount > 0.7f && delayedKillBoomCount == 0f)
		{
			delayedKillBoomCount += 1f;
			boomPosition.z += 2f;
			boomPosition.y += 2f;
			boom = (Transform)UnityEngine.Object.Instantiate(explosionPrefab, boomPosition, transform.rotation);
			UnityEngine.Object.Destroy(boom.gameObject, 4f);
		}
		// Stage 1 at 1.5 s: a death effect and myClipAlt at volume 0.8.
		if (delayedKillCount > 1.5f && delayedKillBoomCount == 1f)
		{
			delayedKillBoomCount += 1f;
			boomPosition.z -= 2f;
			boom = (Transform)UnityEngine.Object.Instantiate(deathPrefab, boomPosition, transform.rotation);
			UnityEngine.Object.Destroy(boom.gameObject, 3f);
			// tempAudio is always null here because it was set to null above. A fresh TempAudio
			// object is created on every sound stage and destroyed 2 s later.
			if (tempAudio == null)
				tempAudio = new GameObject("TempAudio");
			tempAudio.transform.position = transform.position;
			explodeSpeaker = (AudioSource)tempAudio.AddComponent(typeof(AudioSource));
			explodeSpeaker.audio.loop = false;
			// With linear rolloff the sound fades to silence at maxDistance, here 150 units.
			explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
			explodeSpeaker.audio.maxDistance = 150f;
			explodeSpeaker.audio.volume = 0.8f;
			explodeSpeaker.clip = myClipAlt;
			explodeSpeaker.Play();
			UnityEngine.Object.Destroy(tempAudio, 2f);
		}
		// Stage 2 at 3 s: an alternate explosion offset by -5 in x and z and +7 in y.
		if (delayedKillCount > 3f && delayedKillBoomCount == 2f)
		{
			delayedKillBoomCount += 1f;
			boomPosition.z -= 5f;
			boomPosition.x -= 5f;
			boomPosition.y += 7f;
			boom = (Transform)UnityEngine.Object.Instantiate(explosionAltPrefab, boomPosition, transform.rotation);
			UnityEngine.Object.Destroy(boom.gameObject, 3f);
		}
		// Stage 3 at 3.5 s: an alternate explosion and a quieter myClipAlt.
		if (delayedKillCount > 3.5f && delayedKillBoomCount == 3f)
		{
			delayedKillBoomCount += 1f;
			boomPosition.z -= 5f;
			boomPosition.x += 5f;
			boom = (Transform)UnityEngine.Object.Instantiate(explosionAltPrefab, boomPosition, transform.rotation);
			UnityEngine.Object.Destroy(boom.gameObject, 5f);
			if (tempAudio == null)
				tempAudio = new GameObject("TempAudio");
			tempAudio.transform.position = transform.position;
			explodeSpeaker = (AudioSource)tempAudio.AddComponent(typeof(AudioSource));
			explodeSpeaker.audio.loop = false;
			explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
			explodeSpeaker.audio.maxDistance = 150f;
			explodeSpeaker.audio.volume = 0.4f;
			explodeSpeaker.clip = myClipAlt;
			explodeSpeaker.Play();
			UnityEngine.Object.Destroy(tempAudio, 2f);
		}
		// Stage 4 at 4 s.
		if (delayedKillCount > 4f && delayedKillBoomCount == 4f)
		{
			delayedKillBoomCount += 1f;
			boomPosition.z -= 5f;
			boomPosition.x -= 5f;
			boom = (Transform)UnityEngine.Object.Instantiate(explosionAltPrefab, boomPosition, transform.rotation);
			UnityEngine.Object.Destroy(boom.gameObject, 5f);
		}
		// Stage 5 at 4.5 s: a death effect 2 units up.
		if (delayedKillCount > 4.5f && delayedKillBoomCount == 5f)
		{
			delayedKillBoomCount += 1f;
			boomPosition.y += 2f;
			boom = (Transform)UnityEngine.Object.Instantiate(deathPrefab, boomPosition, transform.rotation);
			UnityEngine.Object.Destroy(boom.gameObject, 5f);
		}
		// Stage 6 at 4.75 s: two effects and myClip at full volume. The second effect builds on
		// the first one's offsets, ending at z - 2, x - 5 and y + 7.
		if (delayedKillCount > 4.75f && delayedKillBoomCount == 6f)
		{
			delayedKillBoomCount += 1f;
			boomPosition.z -= 1f;
			boomPosition.x += 5f;
			boom = (Transform)UnityEngine.Object.Instantiate(explosionAltPrefab, boomPosition, transform.rotation);
			UnityEngine.Object.Destroy(boom.gameObject, 4f);
			boomPosition.z -= 1f;
			boomPosition.x -= 10f;
			boomPosition.y += 7f;
			boomAlt = (Transform)UnityEngine.Object.Instantiate(deathPrefab, boomPosition, transform.rotation);
			UnityEngine.Object.Destroy(boomAlt.gameObject, 5f);
			if (tempAudio == null)
				tempAudio = new GameObject("TempAudio");
			tempAudio.transform.position = transform.position;
			explodeSpeaker = (AudioSource)tempAudio.AddComponent(typeof(AudioSource));
			explodeSpeaker.audio.loop = false;
			explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
			explodeSpeaker.audio.maxDistance = 150f;
			explodeSpeaker.audio.volume = 1f;
			explodeSpeaker.clip = myClip;
			explodeSpeaker.Play();
			UnityEngine.Object.Destroy(tempAudio, 2f);
		}
	}

	/// <summary>
	/// Returns without effect while ignoreCollisions is 1 or once shipHP is 0, so a destroyed
	/// segment takes no further hits.
	/// </summary>
	public virtual void RemoteCollisionReceive(Collision collision)
	{
		if (ignoreCollisions == 1)
			return;
		int isHit = 0;
		if (shipHP == 0)
			return;
		// Only the player ship and these projectile clone names count as hits; any other collision
		// reaches only the log at the end.
		if (collision.collider.gameObject.name == "Space_Shooter")
			isHit = 1;
		if (collision.collider.gameObject.name == "Bullet(Clone)")
			isHit = 1;
		if (collision.collider.gameObject.name == "PlasmaBullet(Clone)")
			isHit = 1;
		if (collision.collider.gameObject.name == "PlasmaBulletBlue(Clone)")
			isHit = 1;
		if (collision.collider.gameObject.name == "Bullet2(Clone)")
			isHit = 1;
		if (collision.collider.gameObject.name == "BulletSpecialShot(Clone)")
			isHit = 1;
		switch (isHit)
		{
		case 1:
		{
			// Saves the pre-blink colour only when not already blinking, so a hit mid-blink can't
			// save the flash colour as the one to return to.
			if (blinking == 0f)
			{
				ocr = temptrack.renderer.material.color.r;
				ocg = temptrack.renderer.material.color.g;
				ocb = temptrack.renderer.material.color.b;
			}
			blinking = blinkfor;
			ContactPoint contactPoint = collision.contacts[0];
			Quaternion newrotate = Quaternion.FromToRotation(Vector3.up, contactPoint.normal);
			Vector3 hexPosition = transform.position;
			Transform deathEffect = null;
			Transform effect = null;
			// Special shots use bigGunDamage; every other hit uses gunDamage.
			tempHitDamage = Shooter.gunDamage;
			if (collision.collider.gameObject.name == "BulletSpecialShot(Clone)")
				tempHitDamage = Shooter.bigGunDamage;
			shipHP -= tempHitDamage;
			// Clamping at 0 makes the destroyed branch and the shipHP == 0 guard above apply
			// exactly.
			if (shipHP < 0)
				shipHP = 0;
			GameManage.plhits++;
			intPointValue = pointHitValue;
			// With the default 11800, integer division gives 3933: 7866 and up is tier 1, 3933 to
			// 7865 is tier 2, 1 to 3932 is tier 3, and 0 is destroyed. A durability-boosted shipHP
			// stays in tier 1 longer.
			if (shipHP >= shipStartHP / 3 * 2)
			{
				if (GameManage.deeplog == 1)
					Debug.Log(RuntimeServices.op_Addition("Enemy (" + gameObject.name + ") Warning !", string.Empty));
				// Puts the hit effect 85 units ahead of the segment in world z, not at the contact
				// point.
				hexPosition.z += 85f;
				// intDmg applies the retint and effect once per tier; a tier skipped by one large
				// hit never applies its colour offset. The hull sound plays on every hit.
				if (intDmg != 1)
				{
					setColor(0.05f, -0.08f);
					effect = (Transform)UnityEngine.Object.Instantiate(hitEffectPrefab, hexPosition, newrotate);
					UnityEngine.Object.Destroy(effect.gameObject, 0.5f);
				}
				intDmg = 1;
				hullSound.clip = myClipCollision;
				hullSound.Play();
			}
			else if (shipHP >= shipStartHP / 3 * 1)
			{
				if (GameManage.deeplog == 1)
					Debug.Log(RuntimeServices.op_Addition("Enemy (" + gameObject.name + ") Alert !", string.Empty));
				hexPosition.z += 85f;
				if (intDmg != 2)
				{
					setColor(0.1f, -0.1f);
					effect = (Transform)UnityEngine.Object.Instantiate(hitEffectPrefab, hexPosition, newrotate);
					UnityEngine.Object.Destroy(effect.gameObject, 0.5f);
				}
				intDmg = 2;
				hullSound.clip = myClipCollision;
				hullSound.Play();
			}
			else if (shipHP >= 1)
			{
				if (GameManage.deeplog == 1)
					Debug.Log(RuntimeServices.op_Addition("Enemy (" + gameObject.name + ") Critical Alert !", string.Empty));
				hexPosition.z += 85f;
				if (intDmg != 3)
				{
					setColor(0.15f, -0.12f);
					effect = (Transform)UnityEngine.Object.Instantiate(hitEffectPrefab, hexPosition, newrotate);
					UnityEngine.Object.Destroy(effect.gameObject, 0.5f);
				}
				intDmg = 3;
				hullSound.clip = myClipCollision;
				hullSound.Play();
			}
			else
			{
				Debug.Log(RuntimeServices.op_Addition("Enemy (" + gameObject.name + ") Ship destroyed !", string.Empty));
				// The death effects use the segment's position without the 85 offset.
				deathEffect = (Transform)UnityEngine.Object.Instantiate(deathPrefab, hexPosition, newrotate);
				UnityEngine.Object.Destroy(deathEffect.gameObject, 4f);
				effect = (Transform)UnityEngine.Object.Instantiate(explosionPrefab, hexPosition, newrotate);
				UnityEngine.Object.Destroy(effect.gameObject, 13f);
				GameObject tempAudio = new GameObject("TempAudio");
				tempAudio.transform.position = transform.position;
				AudioSource audioSource = (AudioSource)tempAudio.AddComponent(typeof(AudioSource));
				audioSource.audio.loop = false;
				audioSource.audio.rolloffMode = AudioRolloffMode.Linear;
				audioSource.audio.maxDistance = 350f;
				audioSource.audio.volume = 0.5f;
				audioSource.clip = myClip;
				audioSource.Play();
				UnityEngine.Object.Destroy(tempAudio, 2f);
				// The kill award replaces the hit value, so the killing hit scores 1000, not 1075.
				if (intKill == 0)
				{
					intPointValue = pointValue;
					intKill = 1;
					GameManage.plkills++;
				}
				else
				{
					intPointValue = 0;
					if (GameManage.deeplog == 1)
						Debug.Log("Double kill hit, points only given once");
				}
				// Retagging and delayedKill hand the segment over to the timed destruction in
				// Update.
				gameObject.tag = "DeadEnemies";
				delayedKill = 1;
				// Only the "first" segment's death changes the music volume, queues myClipDefeat,
				// sets bosskilled and sets the scene motion counter.
				if (shipSegment == "first")
				{
					MusicHandler.setVolume = 0.19f;
					MusicHandler.setVolumeFor = 27;
					CommunicationHandler.playClipAudio = myClipDefeat;
					CommunicationHandler.playClipDelayed = 7;
					GameManage.bosskilled = 1;
					Scene01MotionController.movetimecounter = 8994;
				}
			}
			GameManage.shipPoints += intPointValue;
			break;
		}
		}
		// With deep logging on, this logs every received collision, whether it counted as a hit or
		// not.
		if (GameManage.deeplog == 1)
			Debug.Log(RuntimeServices.op_Addition(
				"Enemy ship (" + gameObject.name + ") smashed into " + collision.collider.gameObject.name + " hp left:",
				shipHP));
	}
}
