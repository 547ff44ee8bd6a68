/*
 * Tracks damage to an enemy ship that is struck by the player ship or by named player bullet
 * clones. Each hit subtracts gun damage from the static shipHP, starts a yellow blink that Update
 * runs, tints the material more strongly as HP falls through thirds of shipStartHP, plays a hull
 * sound and adds points. When HP reaches zero, OnCollisionEnter spawns explosions, removes the
 * ship from the radar list, sets GameManage.minibosskilled, retags the ship and sets delayedKill.
 * Update then plays a timed chain of explosions and destroys the ship after three seconds. Because
 * shipHP and shipStartHP are static, every instance of this class shares one pool of hit points.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Enemy02ColliderHandle : MonoBehaviour
{
    public Transform explosionPrefab;
    public Transform explosionAltPrefab;
    public Transform hitEffectPrefab;
    public AudioClip myClip;
    public AudioClip myClipAlt;
    public AudioClip myClipCollision;
    public int tempHitDamage = 30;
    /// <summary>
    /// Scales how much EnemyManager.durability moves starting HP away from shipStartHP; see Start.
    /// </summary>
    private float shipHPVariance = 0.75f;
    [NonSerialized]
    public static int shipHP = 600;
    [NonSerialized]
    public static int shipStartHP = 11000;
    public string colSwitch = "r";
    private float initColValue = 0.85f;
    /// <summary>
    /// Current tint channels that setColor changes; endBlinkShip restores these values.
    /// </summary>
    private float cr = 0.85f;
    private float cg = 0.85f;
    private float cb = 0.85f;
    /// <summary>
    /// Colour saved when a blink starts; blinkShip switches back to it on every other frame.
    /// </summary>
    private float ocr;
    private float ocg;
    private float ocb;
    /// <summary>
    /// Seconds of blinking left; while above zero, Update calls blinkShip once per frame.
    /// </summary>
    private float blinking;
    private int blinkingstep;
    private float blinkfor = 0.25f;
    public int pointValue = 250;
    public int pointHitValue = 50;
    private int intPointValue;
    private int intKill;
    /// <summary>
    /// Damage band last tinted: 1, 2 or 3. The tint and hit effect run only when the band changes.
    /// </summary>
    private int intDmg;
    public AudioSource hullSound;
    /// <summary>
    /// Set to 1 at death so Update runs the explosion sequence; delayedKillCount times it and
    /// delayedKillBoomCount counts the stages already fired.
    /// </summary>
    private int delayedKill;
    private float delayedKillCount;
    private float delayedKillBoomCount;
    private float delayedKillDur = 3;
    private AudioSource explodeSpeaker;
    public virtual float getAbilSignMult()
    {
        // Returns the ability setting offset by one, so a value of 1 gives 0 and a value of 2
        // gives 1.
        return EnemyManager.ability-1;
    }
    public virtual float getDuraSignMult()
    {
        return EnemyManager.durability-1;
    }
    /// <summary>
    /// Alternates on each call between pure yellow (1, 1, 0) and the saved original colour, so
    /// calling it every frame gives a flicker at the frame rate. Each channel is written through a
    /// copy because Color is a struct, and a property that returns a struct cannot have one field
    /// set directly.
    /// </summary>
    public virtual void blinkShip()
    {
        Color tempColor;
        if (blinkingstep == 0)
        {
            tempColor = renderer.material.color;
            tempColor.r = 1f;
            renderer.material.color = tempColor;
            tempColor = renderer.material.color;
            tempColor.g = 1f;
            renderer.material.color = tempColor;
            tempColor = renderer.material.color;
            tempColor.b = 0;
            renderer.material.color = tempColor;
            blinkingstep = 1;
        }
        else
        {
            tempColor = renderer.material.color;
            tempColor.r = ocr;
            renderer.material.color = tempColor;
            tempColor = renderer.material.color;
            tempColor.g = ocg;
            renderer.material.color = tempColor;
            tempColor = renderer.material.color;
            tempColor.b = ocb;
            renderer.material.color = tempColor;
            blinkingstep = 0;
        }
    }
    /// <summary>
    /// Ends a blink on the current tint (cr, cg, cb) rather than on the colour saved when the blink
    /// began.
    /// </summary>
    public virtual void endBlinkShip()
    {
        Color tempColor = renderer.material.color;
        tempColor.r = cr;
        renderer.material.color = tempColor;
        tempColor = renderer.material.color;
        tempColor.g = cg;
        renderer.material.color = tempColor;
        tempColor = renderer.material.color;
        tempColor.b = cb;
        renderer.material.color = tempColor;
    }
    /// <summary>
    /// colSwitch selects the dominant channel, which is reset to 0.85 plus paroffsetVal; the other
    /// two channels add offsetVal to their current values. Example for "r" through the three bands:
    /// (0.05, -0.08) gives r 0.9 and g, b 0.77; (0.1, -0.1) gives r 0.95 and g, b 0.67; (0.15,
    /// -0.12) gives r 1.0 and g, b 0.55. Any other colSwitch value leaves the channels unchanged
    /// but applies them again.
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
        Color tempColor = renderer.material.color;
        tempColor.r = cr;
        renderer.material.color = tempColor;
        tempColor = renderer.material.color;
        tempColor.g = cg;
        renderer.material.color = tempColor;
        tempColor = renderer.material.color;
        tempColor.b = cb;
        renderer.material.color = tempColor;
    }
    public virtual void Start()
    {
        shipStartHP = 12000;
        cr = initColValue;
        cg = initColValue;
        cb = initColValue;
        // With zero offsets this applies the plain 0.85 grey.
        setColor(0, 0);
        shipHP = shipStartHP;
        Component[] tempcomps = GetComponents(typeof(AudioSource));
        // Requires at least three AudioSource components on this object; the third one plays the
        // hull hit sound.
        hullSound = (AudioSource)tempcomps[2];
        // durability adjust
        shipHP = (int)(shipHP + (shipHPVariance*getDuraSignMult()*shipHP));
        Debug.Log ("DURA: " + name + " ship hp adj to "+shipHP+ " by "+(shipHPVariance*getDuraSignMult()*shipStartHP));
    }
    /// <summary>
    /// Removes every entry in GameManage.enemyRadar that equals this object's name, using Boo
    /// runtime equality for the comparison.
    /// </summary>
    public virtual void radarRemove()
    {
        int liRRemove = 0;
        liRRemove = 0;
        while (liRRemove < GameManage.enemyRadar.length)
        {
            // After a RemoveAt, the index steps back first, so the entry that moved into this
            // slot is checked too.
            if (RuntimeServices.EqualityOperator(GameManage.enemyRadar[liRRemove], gameObject.name))
            {
                GameManage.enemyRadar.RemoveAt(liRRemove--);
            }
            ++liRRemove;
        }
    }
    public virtual void Update()
    {
        if (blinking > 0)
        {
            float timeDelta = Time.deltaTime;
            blinking -= timeDelta;
            // blinkShip runs before the timer is checked, so the final frame ends on the current
            // tint through endBlinkShip.
            blinkShip();
            if (blinking <= 0)
            {
                blinking = 0;
                endBlinkShip();
            }
        }
        if (delayedKill==1)
        {
            Vector3 oldpos = transform.position;
            Transform explodeInstance = null;
            Transform explodeInstanceB = null;
            // Created on every frame of the death sequence; the check at the end destroys it at
            // once unless a sound was attached to it, and then 2 s later.
            GameObject tempAudioHost = new GameObject("TempAudio");
            if (delayedKillCount>=delayedKillDur)
	    {
		Destroy (this.gameObject);
	    }
	    else
	    {
		// Keeps the ship blinking for the whole death sequence by restarting a one-second blink
		// each time the last one runs out.
		if (blinking==0) blinking = 1;
		delayedKillCount += Time.deltaTime;
		// delayedKillBoomCount is a stage counter, so each explosion fires exactly once and in
		// order. Because the checks run one after another, a single long frame can fire several
		// stages.
		if (delayedKillCount>0.7 && delayedKillBoomCount==0)
		{	
		    delayedKillBoomCount += 1;
		    explodeInstance = (Transform)Instantiate(explosionPrefab, oldpos,transform.rotation);
		    Destroy(explodeInstance.gameObject, 0.7f);
		}
		if (delayedKillCount>1.5 && delayedKillBoomCount==1)
		{
		    delayedKillBoomCount += 1;
                    explodeInstance = (Transform)Instantiate(explosionAltPrefab, oldpos,transform.rotation);
                    Destroy(explodeInstance.gameObject, 1.5f);
                    tempAudioHost.transform.position = transform.position;
                    // A second sound stage in the same frame would add a further AudioSource to
                    // the same host.
                    explodeSpeaker = (AudioSource)tempAudioHost.AddComponent(typeof(AudioSource));
                    explodeSpeaker.audio.loop = false;
                    explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
                    explodeSpeaker.audio.maxDistance = 150;
                    explodeSpeaker.audio.volume = 0.8f;
                    explodeSpeaker.clip = myClipAlt;
                    explodeSpeaker.Play();
		}
		if (delayedKillCount>2.25 && delayedKillBoomCount==2)
		{
		    delayedKillBoomCount += 1;
		    explodeInstance = (Transform)Instantiate(explosionPrefab, oldpos,transform.rotation);
                    Destroy(explodeInstance.gameObject, 2f);
		}

		if (delayedKillCount>2.5 && delayedKillBoomCount==3)
		{
		    delayedKillBoomCount += 1;
                    explodeInstance = (Transform)Instantiate(explosionAltPrefab, oldpos,transform.rotation);
                    Destroy(explodeInstance.gameObject, 4f);
		}

		if (delayedKillCount>2.6 && delayedKillBoomCount==4)
		{
		    delayedKillBoomCount += 1;
                    explodeInstance = (Transform)Instantiate(explosionPrefab, oldpos,transform.rotation);
                    Destroy(explodeInstance.gameObject, 2f);
		}

		//Big boom part:
		if (delayedKillCount>2.7 && delayedKillBoomCount==5)
		{
		    delayedKillBoomCount += 1;
                    explodeInstance = (Transform)Instantiate(explosionAltPrefab, oldpos,transform.rotation);
                    Destroy(explodeInstance.gameObject, 1f);
		}

		//Big boom part 2:
		if (delayedKillCount>2.85 && delayedKillBoomCount==6)
		{
		    delayedKillBoomCount += 1;
                    explodeInstance = (Transform)Instantiate(explosionAltPrefab, oldpos,transform.rotation);
                    Destroy(explodeInstance.gameObject, 2f);
		    explodeInstanceB = (Transform)Instantiate(explosionPrefab, oldpos,transform.rotation);
                    Destroy(explodeInstanceB.gameObject, 3f);
		    tempAudioHost.transform.position = transform.position;
                    explodeSpeaker = (AudioSource)tempAudioHost.AddComponent(typeof(AudioSource));
                    explodeSpeaker.audio.loop = false;
                    explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
                    explodeSpeaker.audio.maxDistance = 150;
                    explodeSpeaker.audio.volume = 1f;
                    explodeSpeaker.clip = myClip;
                    explodeSpeaker.Play();

		}

	    }
            // The host lives two seconds if it carries a sound, which is enough for the clip to
            // start and play.
            if (tempAudioHost.GetComponent(typeof(AudioSource)) == null) Destroy(tempAudioHost); else Destroy(tempAudioHost, 2f);
        }
    }
    public virtual void OnCollisionEnter(Collision collision)
    {
        int liHit = 0;
        // After the killing hit shipHP stays at 0, so later collisions are ignored; since shipHP
        // is static, this applies to every instance.
        if (shipHP==0) return; // extra safeguard
        // Ramming by the player ship counts as a normal hit and uses regular gun damage.
        if (collision.collider.gameObject.name=="Space_Shooter") liHit = 1;
        if (collision.collider.gameObject.name=="PlasmaBullet(Clone)") liHit = 1;
        if (collision.collider.gameObject.name=="PlasmaBulletBlue(Clone)") liHit = 1;
        if (collision.collider.gameObject.name=="Bullet(Clone)") liHit = 1;
        if (collision.collider.gameObject.name=="Bullet2(Clone)") liHit = 1;
        if (collision.collider.gameObject.name=="BulletSpecialShot(Clone)") liHit = 1;
        if (liHit==1)
        {
            // The original colour is saved only when no blink is running, so a yellow blink frame
            // is never stored as the original.
            if (blinking==0)
            {
                ocr = renderer.material.color.r;
                ocg = renderer.material.color.g;
                ocb = renderer.material.color.b;
            }
            blinking = blinkfor;
            ContactPoint contact = collision.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 pos = contact.point;

            Vector3 oldpos= transform.position;
        
            Transform explodeForPlayer = null;
            Transform explodeForPlayer2 = null;
            tempHitDamage = Shooter.gunDamage;
            // The special shot uses the big gun damage; every other listed collider uses
            // Shooter.gunDamage.
            if (collision.collider.gameObject.name=="BulletSpecialShot(Clone)") tempHitDamage = Shooter.bigGunDamage;
            shipHP -= tempHitDamage;
            if (shipHP < 0) shipHP = 0; // safety
                // Every hit adds pointHitValue unless it is the killing hit, which adds pointValue
                // instead.
                GameManage.plhits++;
                intPointValue = pointHitValue;
            // The bands are thirds of shipStartHP. With 12000: HP at or above 8000 gives Warning,
            // 4000 to 7999 gives Alert, 1 to 3999 gives Critical Alert, and 0 means destroyed.
            if (shipHP >= shipStartHP*(2f/3))
            {
                if (GameManage.deeplog==1) Debug.Log ("Enemy ("+gameObject.name+") Warning !");
                // Smoke
                oldpos.z = oldpos.z+85f;
                if (intDmg!=1)
                {
                    setColor(0.05f, -0.08f);
                    explodeForPlayer2 = (Transform)Instantiate(hitEffectPrefab, oldpos, rot);
                    Destroy(explodeForPlayer2.gameObject, 0.5f);
                }
                intDmg=1;
                // Audio effect for hittings..
                hullSound.clip = myClipCollision;
                hullSound.Play();
            }
            else if (shipHP >= shipStartHP*(1f/3))
            {
                if (GameManage.deeplog==1) Debug.Log ("Enemy ("+gameObject.name+") Alert !");
                //Broken parts
                oldpos.z = oldpos.z+85f;
                if (intDmg!=2)
                {
                    setColor(0.1f, -0.1f);
                    explodeForPlayer2 = (Transform)Instantiate(hitEffectPrefab, oldpos, rot);
                    Destroy(explodeForPlayer2.gameObject, 0.5f);
                }
                intDmg=2;
                // Audio effect for hittings..
                hullSound.clip = myClipCollision;
                hullSound.Play();
            }
            else if (shipHP >= 1)
            {
                if (GameManage.deeplog==1) Debug.Log ("Enemy ("+gameObject.name+") Critical Alert !");
                oldpos.z = oldpos.z+85f;
                if (intDmg!=3)
                {
                    setColor(0.15f, -0.12f);
                    explodeForPlayer2 = (Transform)Instantiate(hitEffectPrefab, oldpos, rot);
                    Destroy(explodeForPlayer2.gameObject, 0.5f);
                }
                intDmg=3;
                // Audio effect for hittings..
                hullSound.clip = myClipCollision;
                hullSound.Play();
            }
            else
            {
                Debug.Log ("Enemy ("+gameObject.name+") Ship destroyed !");
                // The explosion appears 10 units further along z. The hit effect is offset another
                // 85 units, so it lands 95 units from the ship.
                oldpos.z = oldpos.z+10f;
                explodeForPlayer = (Transform)Instantiate(explosionPrefab, oldpos, rot);
                Destroy(explodeForPlayer.gameObject, 4f);
                oldpos.z = oldpos.z+85f;
                explodeForPlayer2 = (Transform)Instantiate(hitEffectPrefab, oldpos, rot);
                Destroy(explodeForPlayer2.gameObject, 4f);
                GameObject tempAudioHost = new GameObject("TempAudio");
                tempAudioHost.transform.position = transform.position;
                AudioSource tempAudio = (AudioSource)tempAudioHost.AddComponent(typeof(AudioSource));
                tempAudio.audio.loop = false;
                tempAudio.audio.rolloffMode = AudioRolloffMode.Linear;
                tempAudio.audio.maxDistance = 250;
                tempAudio.audio.volume = 0.8f;
                tempAudio.clip = myClip;
                tempAudio.Play();

                GameManage.minibosskilled = 1;
                radarRemove();
                Destroy(tempAudioHost, 2f);
                gameObject.tag = "DeadEnemies";
                delayedKill = 1;
                // intKill makes sure the kill points and the plkills increment are counted only
                // once for this instance.
                if (intKill==0)
                {
                    intPointValue = pointValue;
                    intKill = 1;
                    GameManage.plkills++;
                }
                else
                {
                    intPointValue=0;
                    if (GameManage.deeplog==1) Debug.Log ("Double kill hit, points only given once");
                }
            }
            GameManage.shipPoints += intPointValue;
        }
        // Logs every collision, including ones that are not hits.
        if (GameManage.deeplog==1) Debug.Log ("Enemy ship "+gameObject.name+" smashed into "+collision.collider.gameObject.name+" hp left:"+shipHP);
    }
}
