/*
 * Handles hits on an enemy ship: tracks its hit points, tints and blinks it when struck, awards
 * points and, at zero hit points, runs a timed death sequence. Start scales hit points by the
 * enemy durability setting and takes the hull sound source; it also sets ignoreCollisions, so
 * OnCollisionEnter does nothing until other code clears it. OnCollisionEnter applies damage from
 * the player ship, its bullets and other enemies' wrecks, and at zero marks the ship dead and sets
 * delayedKill. Update then plays the blink and staged explosions frame by frame and destroys the
 * object after delayedKillDur seconds.
 */
using UnityEngine;

[System.Serializable]
public class Enemy01ColliderHandle : MonoBehaviour {

	public Transform explosionPrefab;
	public Transform explosionAltPrefab;
	public AudioClip myClipDestroy;
	public AudioClip myClipDestroyAlt;
	public AudioClip myClipCollision;
	
	public int tempHitDamage = 30;
	public int shipHP = 60;
	/// <summary>
	/// Fraction of base hit points added or removed per step of durability away from 1.
	/// </summary>
	float shipHPVariance = 0.7f;
	/// <summary>
	/// Set on the first killing hit so kill points and the kill count are granted once.
	/// </summary>
	int intKill = 0;
	/// <summary>
	/// Selects which color channel stays bright: "r", "g" or "b"; any other value leaves cr, cg and
	/// cb unchanged.
	/// </summary>
	public string colSwitch = "r";
	float initColValue = 0.9f;
	float cr = 0f;
	float cg = 0f;
	float cb = 0f;
	
	/// <summary>
	/// Colors saved when a blink begins; blinkShip flashes back to these.
	/// </summary>
	float ocr;
	float ocg;
	float ocb;
	
	/// <summary>
	/// Seconds of blinking left; 0 means not blinking.
	/// </summary>
	float blinking = 0f;
	int blinkingstep = 0;
	float blinkfor = 0.25f;
	int hitsreceived = 0;
	
	public int pointValue = 50;
	public int pointHitValue = 25;
	int intPointValue = 0;
	
	public AudioSource hullSound;
	
	/// <summary>
	/// 1 after the killing hit; Update then counts delayedKillCount up to delayedKillDur, and
	/// delayedKillBoomCount makes each explosion stage fire once.
	/// </summary>
	int delayedKill = 0;
	float delayedKillCount = 0;
	float delayedKillBoomCount = 0;
	float delayedKillDur = 1.1f;
	AudioSource explodeSpeaker;
	
	EnemyShip01MotionManager esMngr;
	
	public int ignoreCollisions = 0;
	
	
	public virtual float getAbilSignMult() {
		// Ability 1 gives 0, a neutral multiplier; 2 gives 1 and 0 gives -1.
		return EnemyManager.ability-1;
	}
	
	public virtual float getDuraSignMult() {
		return EnemyManager.durability-1;
	}
	
	public virtual void blinkShip() {
		Color tempcolor;
		// Each call flips between a yellow flash (full red and green, no blue) and the colors
		// saved when the blink began, so the ship flickers once per frame.
		if (blinkingstep==0) {
			tempcolor = this.renderer.material.color;
			tempcolor.r = 1f;
			this.renderer.material.color = tempcolor;
			
			tempcolor = this.renderer.material.color;
			tempcolor.g = 1f;
			this.renderer.material.color = tempcolor;
			
			tempcolor = this.renderer.material.color;
			tempcolor.b = 0f;
			this.renderer.material.color = tempcolor;
			
			blinkingstep=1;
		}
		else {
			tempcolor = this.renderer.material.color;
			tempcolor.r = ocr;
			this.renderer.material.color = tempcolor;
			
			tempcolor = this.renderer.material.color;
			tempcolor.g = ocg;
			this.renderer.material.color = tempcolor;
			
			tempcolor = this.renderer.material.color;
			tempcolor.b = ocb;
			this.renderer.material.color = tempcolor;
		
			blinkingstep=0;
		}
	}
	
	public virtual void endBlinkShip() {
		var tempcolor = this.renderer.material.color;
		// Restores the damage tint from cr, cg and cb rather than the pre-blink colors, so the
		// darkening from the latest hit stays.
		tempcolor.r = cr;
		this.renderer.material.color = tempcolor;
		
		tempcolor = this.renderer.material.color;
		tempcolor.g = cg;
		this.renderer.material.color = tempcolor;
		
		tempcolor = this.renderer.material.color;
		tempcolor.b = cb;
		this.renderer.material.color = tempcolor;
	}
	
	public virtual void setColor(float paroffsetVal, float offsetVal) {
		var tempcolor = this.renderer.material.color;
		// Example with colSwitch "r": Start sets all three to 0.9 and calls setColor(0, -0.1),
		// giving 0.9, 0.8, 0.8; each later hit calls setColor(0.1, -0.1), giving red 1.0 and
		// lowering green and blue by another 0.1.
		if (colSwitch=="r")
		{
		cr = initColValue+paroffsetVal;
		cg = cg+offsetVal;
		cb = cb+offsetVal;
		}
		else if (colSwitch=="g")
		{
		cg = initColValue+paroffsetVal;
		cr = cr+offsetVal;
		cb = cb+offsetVal;
		}
		else if (colSwitch=="b")
		{
		cb = initColValue+paroffsetVal;
		cr = cr+offsetVal;
		cg = cg+offsetVal;
		}
		
		tempcolor.r = cr;
		this.renderer.material.color = tempcolor;
		
		tempcolor = this.renderer.material.color;
		tempcolor.g = cg;
		this.renderer.material.color = tempcolor;
		
		tempcolor = this.renderer.material.color;
		tempcolor.b = cb;
		this.renderer.material.color = tempcolor;
		
		
			
	}

	
	// Use this for initialization
	public virtual void Start () {
		cr = initColValue;
		cg = initColValue;
		cb = initColValue;
		setColor(0,-0.1f);
		var tasc = GetComponents(typeof(AudioSource));
		// Takes the third AudioSource on the object, so at least three must be attached or the
		// index is out of range.
		hullSound = (AudioSource)tasc[2]; //Hull clicker
	    esMngr = (EnemyShip01MotionManager)GetComponent(typeof(EnemyShip01MotionManager));

		
		// Example with base 60: durability 2 gives 60 + 0.7*1*60 = 102, durability 0 gives 60 - 42
		// = 18; the cast drops any fraction.
		shipHP = (int)(shipHP + shipHPVariance*getDuraSignMult()*shipHP);
		Debug.Log ("DURA: "+this.name+" ship hp adj to "+shipHP+" by "+(shipHPVariance*getDuraSignMult()*shipHP));
		ignoreCollisions = 1;
	}
	
	public virtual void radarRemove() {
		int k = 0;
			// After a removal the index steps back, so the entry that moves into the slot is
			// checked too.
			for (k=0;k<GameManage.enemyRadar.length; k++)
			{
				if (object.Equals(GameManage.enemyRadar[k], transform.gameObject.name))
				{
					GameManage.enemyRadar.RemoveAt(k--);
				}
			}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	   
	   if (blinking>0)
	   {
			var ftime = Time.deltaTime;
			blinking = blinking - ftime; 	
			blinkShip();
			if (blinking<=0) 
			{
				blinking = 0;
				endBlinkShip();
			}
	   }
		
	   if (delayedKill==1) 
	   {
			var tpos = transform.position;
			Transform temp_explode=null;
			Transform temp_explode2=null;
			if (delayedKillCount<delayedKillDur) 
			{
			
			// Re-arms a one-second blink whenever it lapses, so the ship keeps flickering through
			// the whole death sequence.
			if (blinking==0) blinking = 1;	
			delayedKillCount = delayedKillCount + Time.deltaTime; 
			// First stage after 0.25 seconds: one explosion 10 units further along z, and the
			// ship's mesh is hidden.
			if ((delayedKillCount>0.25f)&&(delayedKillBoomCount==0))
			{
				delayedKillBoomCount = delayedKillBoomCount + 1;
				tpos.z = tpos.z + 10;
				temp_explode = (Transform)Instantiate (explosionPrefab, tpos, transform.rotation);
				this.renderer.enabled = false;
				Destroy (temp_explode.gameObject, 0.7f);
			}
			
			// Second stage after 0.5 seconds: a ring explosion at +5 and another explosion at +15
			// along z, plus the destroy sound from a temporary object.
			if ((delayedKillCount>0.5f)&&(delayedKillBoomCount==1))
			{
			delayedKillBoomCount = delayedKillBoomCount + 1;
			tpos.z = tpos.z + 5;
			var temp_explodeRing = (Transform)Instantiate (explosionAltPrefab, tpos, transform.rotation);
			Destroy (temp_explodeRing.gameObject, 0.9f);
			
			tpos.z = tpos.z + 10;
			temp_explode2 = (Transform)Instantiate (explosionPrefab, tpos, transform.rotation);
			Destroy (temp_explode2.gameObject, 0.7f);
			
			
			GameObject go2 = new GameObject("TempAudio");
			go2.transform.position = transform.position;
			explodeSpeaker = go2.AddComponent(typeof(AudioSource)) as AudioSource;
			explodeSpeaker.audio.loop = false;
			explodeSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
			explodeSpeaker.audio.maxDistance = 150;
			explodeSpeaker.audio.volume = 0.1f;
			explodeSpeaker.clip = myClipDestroy;
			explodeSpeaker.Play();
			Destroy (go2, 1.5f);
			
			}
			}
			else Destroy(gameObject);
	   }
		

	}
	
	public virtual void OnCollisionEnter(Collision collision) {
		
		// Returns before any damage while collisions are ignored or once hit points are at zero,
		// so a dead ship takes no further hits.
		if (ignoreCollisions==1) return;
		var destroyNow = 0;
		
		if (shipHP==0) return;
		
		if (collision.gameObject.name == "Space_Shooter")
		{
			destroyNow = 1;
		}
	
		// Wrecks are retagged DeadEnemies at death, so a dying ship that drifts into another enemy
		// damages it.
		if (collision.collider.gameObject.tag == "DeadEnemies")
		{
			destroyNow = 1;
		}
		
		// Bullets are matched by their instantiated clone names; any other object touches without
		// damage.
		if (collision.collider.gameObject.name == "Bullet(Clone)")
		{
			destroyNow = 1;
		}
		
		if ((collision.collider.gameObject.name == "PlasmaBullet(Clone)")|(collision.gameObject.name == "PlasmaBulletSplined"))
		{
			destroyNow = 1;
		}
		
		if (collision.collider.gameObject.name == "PlasmaBulletBlue(Clone)")
		{
			destroyNow = 1;
		}
		
		if (collision.collider.gameObject.name == "Bullet2(Clone)")
		{
			destroyNow = 1;
		}
		
		if (collision.collider.gameObject.name == "BulletSpecialShot(Clone)")
		{
			destroyNow = 1;
		}
		
		if (destroyNow==1) {
			
		// Colors are saved only when not already blinking, so a hit mid-blink keeps the true
		// colors rather than the flash.
		if (blinking==0)
		{
			ocr = this.renderer.material.color.r; 
			ocg = this.renderer.material.color.g;
			ocb = this.renderer.material.color.b;
		}
		
		blinking = blinkfor;
		var contact = collision.contacts[0];
		var rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
		var position_Orig = transform.position;
		Transform temp_explode = null;
		
		// Damage comes from the shooter's current gun; the special shot uses the big-gun value,
		// and ramming by the player ship always costs 40.
		tempHitDamage = Shooter.gunDamage;
		if (collision.collider.gameObject.name == "BulletSpecialShot(Clone)")
		{
			tempHitDamage = Shooter.bigGunDamage;
		}
		
		if (collision.gameObject.name == "Space_Shooter") tempHitDamage = 40;
		shipHP = shipHP - tempHitDamage;		
		
		// Clamped at 0, which is also the value OnCollisionEnter checks to ignore later hits.
		if (shipHP<0) shipHP = 0;
		
		hitsreceived++;
		GameManage.plhits = GameManage.plhits+1;
		// Every hit scores pointHitValue; the killing hit replaces it with pointValue.
		intPointValue = pointHitValue;
		
		// Both surviving bands react the same way, with a tint shift and the hull clicker sound;
		// only the log text differs.
		if (shipHP>=30) 
		{
			if (GameManage.deeplog == 1) { Debug.Log ("Enemy ("+this.gameObject.name+") Alert !"); }
			position_Orig.z = position_Orig.z+85;
			setColor(0.1f,-0.1f);
			hullSound.clip = myClipCollision;
			hullSound.Play();
		}
		else if (shipHP>=1)
		{
			if (GameManage.deeplog == 1) { Debug.Log ("Enemy ("+this.gameObject.name+") Critical Alert !"); }
			position_Orig.z = position_Orig.z+85;
			setColor(0.1f,-0.1f);
			hullSound.clip = myClipCollision;
			hullSound.Play();
		}
		else 
		{
			if (GameManage.deeplog == 1) { Debug.Log ("Enemy ("+this.gameObject.name+") Ship destroyed !"); }
			position_Orig.z = position_Orig.z+10;
			temp_explode = (Transform)Instantiate (explosionPrefab, position_Orig, rotation);
			Destroy (temp_explode.gameObject, 0.7f);
			GameObject go2 = new GameObject("TempAudio");
			go2.transform.position = transform.position;
			AudioSource tempSpeaker = go2.AddComponent(typeof(AudioSource)) as AudioSource;
			tempSpeaker.audio.loop = false;
			tempSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
			tempSpeaker.audio.maxDistance = 150;
			tempSpeaker.audio.volume = 0.5f;
			tempSpeaker.clip = myClipDestroyAlt;
			tempSpeaker.Play();
			if (intKill==0)
			{
			intPointValue = pointValue;
			intKill = 1;
			GameManage.plkills = GameManage.plkills+1;
			Debug.Log ("Enemy ("+this.gameObject.name+") Ship destroyed ! (with hits: "+hitsreceived+")");
			}
			else
			{
			intPointValue = 0;
			if (GameManage.deeplog == 1) { Debug.Log ("Double kill hit, points only given once"); }
			}
			radarRemove();
			transform.gameObject.tag = "DeadEnemies";
			delayedKill = 1;
			// Beam controllers in child objects are stopped and the motion manager's shot sound is
			// silenced, so the wreck no longer fires.
			var beams = transform.GetComponentsInChildren(typeof(EnemyBeamController));
			
			foreach(EnemyBeamController int_child in beams)
			{
			int_child.stopBeam();
			}
			
			esMngr.shotSound.Stop();
			
			Destroy (go2, 1.5f);
		}
		
		
		
		// Points are added on every damaging hit, including 0 for a repeat killing hit.
		GameManage.shipPoints = GameManage.shipPoints + intPointValue;
		}
		if (GameManage.deeplog == 1) { Debug.Log ("Enemy ship ("+this.gameObject.name+") smashed into "+collision.collider.gameObject.name+" hp left:"+shipHP); }
	}
}
