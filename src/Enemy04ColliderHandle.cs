/*
 * Runs one large enemy ship: its hit points, its tint as it takes damage, its hit flashing and its
 * staged death. OnCollisionEnter counts hits from the player ship and named bullets, subtracts
 * damage and picks a damage tier, which may retint the ship through setColor. It also starts a
 * flash that Update plays each frame through blinkShip and ends with endBlinkShip. When hit points
 * reach zero, the collision handler awards kill points, removes the ship from the radar list and
 * sets delayedKill. Update then plays a three-second chain of explosions before destroying the
 * object.
 */
using UnityEngine;
using System;

[Serializable]
public class Enemy04ColliderHandle : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares this value; each instance's Start overwrites it, and the
	/// early return in OnCollisionEnter reads this shared value.
	/// </summary>
	[NonSerialized]
	public static int shipHP = 16500;
	/// <summary>
	/// Set to 13000 in Start before use; the damage tier thresholds are thirds of this unadjusted
	/// value, not of the durability-scaled shipHP.
	/// </summary>
	[NonSerialized]
	public static int shipStartHP = 2000;
    public Transform explosionPrefab;
    public Transform explosionAltPrefab;
    public Transform hitEffectPrefab;
	public AudioClip myClip;
	public AudioClip myClipAlt;
	public AudioClip myClipCollision;
	public int tempHitDamage = 30;
    public string colSwitch = "r"; // Color to change when taking hits
    private float initColValue = 0.85f;

    /// <summary>
    /// The current damage tint per channel; setColor changes it and endBlinkShip restores it.
    /// </summary>
    private float cr;
    private float cg;
    private float cb;

    /// <summary>
    /// The material colour saved at the first hit of a flash; blinkShip alternates between yellow
    /// and these values.
    /// </summary>
    private float ocr;
    private float ocg;
    private float ocb;

    /// <summary>
    /// Seconds of flashing left; 0 means not flashing, and the collision handler saves the ocr
    /// colours only at 0.
    /// </summary>
    private float blinking = 0;
    private int blinkingstep = 0;
    private float blinkfor = 0.25f;
    private float shipHPVariance = 0.15f;
    public int pointValue = 250;
    public int pointHitValue = 50;

    private int intPointValue;
    /// <summary>
    /// Set to 1 on the first lethal hit so that pointValue is awarded only once.
    /// </summary>
    private int intKill;
    /// <summary>
    /// The damage tier last shown (1 to 3), so the tint and hit effect change only when a hit moves
    /// the ship into a new tier.
    /// </summary>
    private int intDmg;

    public AudioSource hullSound;

    /// <summary>
    /// 1 once the ship is destroyed; Update then runs the explosion sequence, timed by
    /// delayedKillCount, with delayedKillBoomCount as the index of the next stage.
    /// </summary>
    private int delayedKill = 0;
    private float delayedKillCount = 0;
    private float delayedKillBoomCount = 0;
    private float delayedKillDur = 3;

    private AudioSource explodeSpeaker;
	
    /// <summary>
    /// Turns EnemyManager.ability into an offset around zero: a level of 1 gives 0, and 2 gives 1.
    /// </summary>
    public float getAbilSignMult()
    {
        return EnemyManager.ability - 1;
    }
    /// <summary>
    /// Offset used by Start to scale hit points: a durability of 1 leaves them unchanged, and 0
    /// gives -1.
    /// </summary>
    public float getDuraSignMult()
    {
        return EnemyManager.durability - 1;
    }

    /// <summary>
    /// Called once per frame while flashing, it alternates between full yellow (r=1, g=1, b=0) and
    /// the saved ocr/ocg/ocb, so the colour changes every frame.
    /// </summary>
    public void blinkShip()
    {
        if(blinkingstep == 0)
        {
            Color withRed = gameObject.renderer.material.color;
            withRed.r = 1;
            gameObject.renderer.material.color = withRed;
            Color withGreen = gameObject.renderer.material.color;
            withGreen.g = 1;
            gameObject.renderer.material.color = withGreen;
            Color withBlue = gameObject.renderer.material.color;
            withBlue.b = 0;
            gameObject.renderer.material.color = withBlue;            
            blinkingstep = 1;
        }
        else
        {
            Color withRed = gameObject.renderer.material.color;
            withRed.r = ocr;
            gameObject.renderer.material.color = withRed;
            Color withGreen = gameObject.renderer.material.color;
            withGreen.g = ocg;
            gameObject.renderer.material.color = withGreen;
            Color withBlue = gameObject.renderer.material.color;
            withBlue.b = ocb;
            gameObject.renderer.material.color = withBlue;            
            blinkingstep = 0;
        }
    }

    /// <summary>
    /// Ends the flash on the current damage tint (cr/cg/cb), not on ocr/ocg/ocb. Those were saved
    /// before the hit's setColor, so the new tier's tint appears only when the flash ends.
    /// </summary>
    public void endBlinkShip()
    {
        Color withRed = gameObject.renderer.material.color;
        withRed.r = cr;
        gameObject.renderer.material.color = withRed;
        Color withGreen = gameObject.renderer.material.color;
        withGreen.g = cg;
        gameObject.renderer.material.color = withGreen;
        Color withBlue = gameObject.renderer.material.color;
        withBlue.b = cb;
        gameObject.renderer.material.color = withBlue;            
    }

	/// <summary>
	/// The channel named by colSwitch is set to 0.85 plus paroffsetVal; the other two add offsetVal
	/// to their current value, so they build up over calls. With "r": tier 1 gives r=0.9, g=b=0.77;
	/// tier 2 gives r=0.95, g=b=0.67; tier 3 gives r=1.0, g=b=0.55. Any other colSwitch leaves the
	/// channels as they were.
	/// </summary>
	public void setColor(float paroffsetVal, float offsetVal)
	{
        switch(colSwitch)
        {
            case "r": cr = initColValue + paroffsetVal; cg = cg + offsetVal; cb = cb + offsetVal; break;
            case "g": cg = initColValue + paroffsetVal; cr = cr + offsetVal; cb = cb + offsetVal; break;
            case "b": cb = initColValue + paroffsetVal; cr = cr + offsetVal; cg = cg + offsetVal; break;
        }

        Color withRed = gameObject.renderer.material.color;
        withRed.r = cr;
        gameObject.renderer.material.color = withRed;
        Color withGreen = gameObject.renderer.material.color;
        withGreen.g = cg;
        gameObject.renderer.material.color = withGreen;
        Color withBlue = gameObject.renderer.material.color;
        withBlue.b = cb;
        gameObject.renderer.material.color = withBlue;            
	}

    public void Start()
    {
        // Resetting the static values here means a newly started instance also resets the hit
        // points shared with any other live instance.
        shipStartHP = 13000;
		cr = initColValue;
		cg = initColValue;
		cb = initColValue;
        setColor(0,0);
		shipHP = shipStartHP;
        Component[] components = GetComponents(typeof(AudioSource));
        // Requires at least three AudioSource components on the object; the third one plays the
        // hull impact sound.
        hullSound = components[2] as AudioSource;
        // Example: durability 2 gives 13000 + 0.15 × 1 × 13000 = 14950; durability 0 gives 11050.
        // The cast truncates any fraction.
        shipHP = (int)(shipHP + shipHPVariance * getDuraSignMult() * shipHP);
        Debug.Log("DURA: " + name + " ship hp adj to " + shipHP + " by " + (shipHPVariance * getDuraSignMult() * shipStartHP));
    }

    public void radarRemove()
    {
        int edex = 0;
        // After a removal the index steps back to the entry that shifts into the removed slot.
        for(edex = 0; edex < GameManage.enemyRadar.length; edex++)
		    if(object.Equals(GameManage.enemyRadar[edex], gameObject.name)) GameManage.enemyRadar.RemoveAt(edex--);
    }

    public void Update()
    {
        // Time-based countdown, but blinkShip toggles once per rendered frame, so the flash rate
        // depends on the frame rate.
        if(blinking>0)
        {
            float rt = Time.deltaTime;
            blinking -= rt;
            blinkShip();
            if(blinking<=0)
            {
                blinking = 0;
                endBlinkShip();
            }
        }
        if(delayedKill == 1)
        {
            Vector3 v3pos = transform.position;
			Transform explosion = null;
			Transform explosion2 = null;
			GameObject clone = null;
            if(delayedKillCount < delayedKillDur)
            {
                // Holds the ship flashing for the whole death sequence by restarting the flash
                // each time it runs out.
                if(blinking == 0) blinking = 1;
                delayedKillCount = delayedKillCount + Time.deltaTime;
                // Each stage fires only when the elapsed time has passed its mark and
                // delayedKillBoomCount equals its index, so stages run once and in order. A long
                // frame can fire several stages at once, because each block sees the count the one
                // before just raised.
                if(delayedKillCount > 0.7f)
                {
                    if(delayedKillBoomCount == 0)
                    {
                        delayedKillBoomCount = delayedKillBoomCount + 1;
                        explosion = (Transform)Instantiate(explosionPrefab, v3pos, transform.rotation);
                        Destroy(explosion.gameObject,2);
                    }
                }
                if(delayedKillCount > 1.5f)
                {
                    if(delayedKillBoomCount == 1)
                    {
                        delayedKillBoomCount = delayedKillBoomCount + 1;
                        explosion = (Transform)Instantiate(explosionAltPrefab, v3pos, transform.rotation);
                        Destroy(explosion.gameObject,3);
						// The sound plays on a separate temporary object, so it is not part of the
						// ship that is destroyed at the end of the sequence.
						clone = new GameObject("TempAudio");
						clone.transform.position = transform.position;
						explodeSpeaker = clone.AddComponent<AudioSource>();
						explodeSpeaker.audio.loop = false;
						explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
						explodeSpeaker.audio.maxDistance = 150;
						explodeSpeaker.audio.volume = 0.8f;
						explodeSpeaker.clip = myClipAlt;
						explodeSpeaker.Play();
						Destroy(clone,2);
                    }
                }
                if(delayedKillCount > 2.25f)
                {
                    if(delayedKillBoomCount == 2)
                    {
                        delayedKillBoomCount = delayedKillBoomCount + 1;
                        explosion = (Transform)Instantiate(explosionPrefab, v3pos, transform.rotation);
                        Destroy(explosion.gameObject,3);
                    }
                }
                if(delayedKillCount > 2.5f)
                {
                    if(delayedKillBoomCount == 3)
                    {
                        delayedKillBoomCount = delayedKillBoomCount + 1;
                        explosion = (Transform)Instantiate(explosionAltPrefab, v3pos, transform.rotation);
                        Destroy(explosion.gameObject,1);
                    }
                }
                if(delayedKillCount > 2.6f)
                {
                    if(delayedKillBoomCount == 4)
                    {
                        delayedKillBoomCount = delayedKillBoomCount + 1;
                        explosion = (Transform)Instantiate(explosionPrefab, v3pos, transform.rotation);
                        Destroy(explosion.gameObject,4);
                    }
                }
                if(delayedKillCount > 2.7f)
                {
                    if(delayedKillBoomCount == 5)
                    {
                        delayedKillBoomCount = delayedKillBoomCount + 1;
                        explosion = (Transform)Instantiate(explosionAltPrefab, v3pos, transform.rotation);
                        Destroy(explosion.gameObject,1);
                    }
                }
                if(delayedKillCount > 2.85f)
                {
                    if(delayedKillBoomCount == 6)
                    {
                        delayedKillBoomCount = delayedKillBoomCount + 1;
                        explosion = (Transform)Instantiate(explosionAltPrefab, v3pos, transform.rotation);
                        Destroy(explosion.gameObject,2);
                        explosion2 = (Transform)Instantiate(explosionPrefab, v3pos, transform.rotation);
                        Destroy(explosion2.gameObject,3);
						clone = new GameObject("TempAudio");
						clone.transform.position = transform.position;
						explodeSpeaker = clone.AddComponent<AudioSource>();
						explodeSpeaker.audio.loop = false;
						explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
						explodeSpeaker.audio.maxDistance = 150;
						explodeSpeaker.audio.volume = 1;
						explodeSpeaker.clip = myClip;
						explodeSpeaker.Play();
						Destroy(clone,2);
                    }
                }
            }
            else
            {
                // Reached once delayedKillCount passes delayedKillDur (3 s), after every stage up
                // to 2.85 s has fired.
                Destroy(gameObject);
            }
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        int isCollider = 0;
        // A ship already at zero ignores further collisions, so a dead ship takes no more hits and
        // awards no more points.
        if(shipHP == 0) return;
        // Only the player ship and these named bullet clones count as hits; any other collider is
        // only logged below.
        if(collision.collider.gameObject.name == "Space_Shooter") isCollider = 1;
        if(collision.collider.gameObject.name == "PlasmaBullet(Clone)") isCollider = 1;
        if(collision.collider.gameObject.name == "PlasmaBulletBlue(Clone)") isCollider = 1;
        if(collision.collider.gameObject.name == "Bullet(Clone)") isCollider = 1;
        if(collision.collider.gameObject.name == "Bullet2(Clone)") isCollider = 1;
        if(collision.collider.gameObject.name == "BulletSpecialShot(Clone)") isCollider = 1;
        if(isCollider == 1)
        {
			// Saves the colour only when no flash is running, so overlapping hits don't capture
			// yellow as the colour to return to.
			if(blinking == 0)
			{
				ocr = gameObject.renderer.material.color.r;
				ocg = gameObject.renderer.material.color.g;
				ocb = gameObject.renderer.material.color.b;
			}
			blinking = blinkfor;
            ContactPoint contactPoint = collision.contacts[0];
            Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contactPoint.normal);
            Vector3 position = contactPoint.point;
            Vector3 v3pos = transform.position;
            Transform explosion = null;
            Transform hiteffect = null;
            // Body contact with the player ship also does gunDamage.
            tempHitDamage = Shooter.gunDamage;

            if(collision.collider.gameObject.name == "BulletSpecialShot(Clone)") tempHitDamage = Shooter.bigGunDamage;

            shipHP = shipHP - tempHitDamage;
            // Clamped so that the later == 0 check and the final branch both see exactly zero.
            if(shipHP<0) shipHP = 0;
            GameManage.plhits ++;

            // Each hit scores pointHitValue; a lethal hit replaces this with pointValue, or with 0
            // if the ship was already killed.
            intPointValue = pointHitValue;

            // With shipStartHP 13000, integer division gives thresholds of 8666 and 4333. For
            // example, hit points of 9000 are tier 1 and 5000 are tier 2.
            if(shipHP >= shipStartHP / 3 * 2)
            {
                if(GameManage.deeplog == 1) Debug.Log("Enemy (" + gameObject.name + ") Warning !");

                // Moves the hit effect 85 units along z from the ship's centre; the contact point
                // is computed but not used.
                v3pos.z = v3pos.z + 85;

                if(intDmg != 1)
                {
                    setColor(0.05f,-0.08f);
                    hiteffect = (Transform)Instantiate(hitEffectPrefab, v3pos, rotation);
                    Destroy(hiteffect.gameObject,0.5f);
                }

                intDmg = 1;

                hullSound.clip = myClipCollision;
                hullSound.Play();
            }
            else if(shipHP >= shipStartHP / 3 * 1)
            {
                if(GameManage.deeplog == 1) Debug.Log("Enemy (" + gameObject.name + ") Alert !");

                v3pos.z = v3pos.z + 85;

                if(intDmg != 2)
                {
                    setColor(0.1f,-0.1f);
                    hiteffect = (Transform)Instantiate(hitEffectPrefab, v3pos, rotation);
                    Destroy(hiteffect.gameObject,0.5f);
                }

                intDmg = 2;

                hullSound.clip = myClipCollision;
                hullSound.Play();
            }
            else if(shipHP >= 1)
            {
                if(GameManage.deeplog == 1) Debug.Log("Enemy (" + gameObject.name + ") Critical Alert !");
                v3pos.z = v3pos.z + 85;
                if(intDmg != 3)
                {
                    setColor(0.15f,-0.12f);
                    hiteffect = (Transform)Instantiate(hitEffectPrefab, v3pos, rotation);
                    Destroy(hiteffect.gameObject,0.5f);
                }
                intDmg = 3;
                hullSound.clip = myClipCollision;
                hullSound.Play();
            }
            else // shipHP must be 0
            {
                Debug.Log("Enemy (" + gameObject.name + ") Ship destroyed !");
                // The death explosion sits 5 units along z, and a hit effect sits 25 units beyond
                // it.
                v3pos.z = v3pos.z + 5;
                explosion = (Transform)Instantiate(explosionPrefab, v3pos, rotation);
                Destroy(explosion.gameObject,4);
                v3pos.z = v3pos.z + 25;
                explosion = (Transform)Instantiate(hitEffectPrefab, v3pos, rotation);
                Destroy(explosion.gameObject,4);

                GameObject clone = new GameObject("TempAudio");
                clone.transform.position = transform.position;
                AudioSource sendSound = clone.AddComponent<AudioSource>();
                sendSound.audio.loop = false;
                sendSound.audio.rolloffMode = AudioRolloffMode.Linear;
                sendSound.audio.maxDistance = 250;
                sendSound.audio.volume = 0.8f;
                sendSound.clip = myClip;
                sendSound.Play();

                // Sets the global flags and removes this ship from the radar before the death
                // sequence starts.
                GameManage.minibosskilled = 1;

                radarRemove();

                Destroy(clone,2);

                // The retag and delayedKill hand control to Update, which keeps the object alive
                // for the 3-second sequence.
                gameObject.tag = "DeadEnemies";
                delayedKill = 1;

                if(intKill == 0)
                {
                    intPointValue = pointValue;
                    intKill = 1;
                    GameManage.plkills++;
                }
                else
                {
                    intPointValue = 0;
                    if(GameManage.deeplog == 1) Debug.Log("Double kill hit, points only given once");
                }

            }

            GameManage.shipPoints = GameManage.shipPoints + intPointValue;
        }
        // With deeplog on, every counted or ignored collision is logged with the remaining hit
        // points, except when the ship was already at zero.
        if(GameManage.deeplog == 1) Debug.Log("Enemy ship (" + gameObject.name + ") smashed into " + collision.collider.gameObject.name + " hp left:" + shipHP);
    } 
}
