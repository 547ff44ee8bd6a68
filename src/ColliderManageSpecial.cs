/*
 * Steers a fired bullet toward one target and blows it up on impact. Update claims a target once,
 * first a free entry in the shooter's secondary target list, then the reticule's locked object,
 * and every homingRefresh seconds calls radarFollow, which decides whether the bullet homes. While
 * homing is 1, Update nudges the bullet's x and y toward the target each frame and keeps
 * re-running radarFollow; a target that drifts out of range or disappears, or a game over,
 * destroys the bullet. OnCollisionEnter spawns an explosion and sound for every contact except
 * friendly ones.
 */
using UnityEngine;

[System.Serializable]
public class ColliderManageSpecial : MonoBehaviour {

	public Transform explosionPrefab;
	public AudioClip myClip;
	int fcontinue = 1;
	
	/// <summary>
	/// Distances in world units: within minhomingDistance the bullet homes, within homingDistance
	/// it turns and flies straight at the target.
	/// </summary>
	float minhomingDistance = 22;
	float homingDistance = 15.0f;
	float homingSuperDistance = 2.0f;
	float homingFineDistance = 0.6f;
	/// <summary>
	/// 0 while searching, 1 while homing; Update and radarFollow both branch on it.
	/// </summary>
	int homing = 0;
	
	GameObject trackTarget;
	
	public float homeRatey = 0.07f;
	public float homeRatex = 0.04f;
	
	/// <summary>
	/// Step rates actually used for the per-frame nudges; radarFollow rescales or zeroes them.
	/// </summary>
	float homeRateActy = 0f;
	float homeRateActx = 0f;
	
	float homeRateSuper = 1.2f;
	/// <summary>
	/// Dead band around the target's y and x: inside it the bullet is not nudged on that axis.
	/// </summary>
	float boxOffset = 0.005f;
	float boxOffsetx = 0.005f;
	float homingFor;
	int homingSuper;
	float homingRefresh = 0.03f;
	float homingActFactor = 1.2f;
	
	[System.NonSerialized]
	public static float homingFactor = 1.2f;
	
	int priorityTarget=0;
	string myUniqueTag=string.Empty;
	
	public virtual void radarFollow(int precalc) {
		float testDist = 0;
		// Starts far beyond minhomingDistance, so with no target the bullet never starts homing,
		// and a homing bullet is destroyed.
		float testDistL = 999;
		homingActFactor = homingFactor;
		
		if (trackTarget!=null)
		{
		testDist = Vector3.Distance(transform.position, trackTarget.transform.position);
		if (testDist < testDistL)
			{
				testDistL = testDist;
			}
		homingActFactor = homingFactor+0.6f;
		}
		
		// Example with a target 18 units away and homingFactor 1.2: 18 is within 22 but not 15, so
		// the x rate becomes 0.04*0.15*1.8 = 0.0108 and Update moves the bullet
		// 0.0108*60*deltaTime per frame on that axis.
		if (testDistL<=minhomingDistance)
		{
			if (testDistL<=homingDistance) 
			{
				// Close in, the bullet aims at the target and flies along its new forward axis at
				// ShootingForce-10; the nudge rates are zeroed so only this velocity steers it.
				transform.LookAt(trackTarget.transform);
				rigidbody.velocity = transform.TransformDirection ( Vector3.forward * (Shooter.ShootingForce-10));
				homeRateActy = 0;
				homeRateActx = 0;
			}
			else
			{
			homeRateActy = homeRatey*0.15f*homingActFactor;
			homeRateActx = homeRatex*0.15f*homingActFactor;
			}
			homing = 1;
		}
		else 
		{

			if (homing==1) 
			{
				Destroy(gameObject);
			}
			homing = 0;
		}
		
	}
	
	// Use this for initialization
	public virtual void Start () {
		homing = 0;
		homeRateActy = homeRatey;
		homeRateActx = homeRatex;

	}
	
	// Update is called once per frame
	public virtual void Update () {
		float ftime = Time.deltaTime;
		
		// Target search and refresh run only while not yet homing, the radar list is not empty and
		// the game is not over.
		if ((GameManage.enemyRadar.length>0)&&(homing==0)&&(GameManage.gameover!=1))
		{
			var done = 0;
			if (priorityTarget==0)
			{
				for (int k=0;k<Shooter.secondaryShotTargets.length; k++)
				{
					// The first entry with status 0 is claimed by setting it to 1, so other
					// bullets scanning the same static list skip it; done stops further claims in
					// this loop.
					if ((object.Equals(Shooter.secondaryShotTarStatus[k], 0))&&(done==0))
					{
						Shooter.secondaryShotTarStatus[k] = 1;
						// Find returns null when no object has that name; radarFollow then sees no
						// target.
						trackTarget = GameObject.Find (Shooter.secondaryShotTargets[k] as string);
						priorityTarget = 1;
						if (GameManage.deeplog == 1) {
							Debug.Log ("("+Shooter.secondaryShotCounter+"_"+k+") SA Attack bullet picked idx  "+Shooter.secondaryShotTargets[k]);
						}
						done = 1;
						myUniqueTag = (Shooter.secondaryShotCounter)+"_"+k;
					}
				}
			}
			
			// Without a list target, the bullet falls back to the reticule's locked object.
			if ((priorityTarget == 0) && (ReticuleScope.lzlock == 1))
			{
				if (ReticuleScope.lzgo!=null) 
				{
					priorityTarget = 1;
					trackTarget = ReticuleScope.lzgo;
				}
				else priorityTarget=0;
			}
			
			if (homingFor>=homingRefresh)
			{
				radarFollow(priorityTarget);
				homingFor = 0;
			}
			homingFor = homingFor + ftime;

		}
		
		if (homing==1)
		{
		float xStep = 0;
		float yStep = 0;
		// The x axis moves by yStep, which comes from homeRateActx, and y by xStep from
		// homeRateActy; both scale by 60 times frame time.
		yStep = ftime*(homeRateActx*60f);
		xStep = ftime*(homeRateActy*60f);
		
		 if ((GameManage.gameover!=1)&&(trackTarget!=null))
		 {
			if (transform.position.x < trackTarget.transform.position.x-boxOffsetx)
			{
				Vector3 tempPos = transform.position;
				tempPos.x = transform.position.x+yStep;
				transform.position = tempPos;
			}
			else if (transform.position.x > trackTarget.transform.position.x+boxOffsetx) {
				Vector3 tempPos = transform.position;
				tempPos.x = transform.position.x-yStep;
				transform.position = tempPos;
			}
			
	
			if (transform.position.y < trackTarget.transform.position.y-boxOffset) 
			{
				Vector3 tempPos = transform.position;
				tempPos.y = transform.position.y+xStep;
				transform.position = tempPos;
			}
			else if (transform.position.y > trackTarget.transform.position.y+boxOffset) {
				Vector3 tempPos = transform.position;
				tempPos.y = transform.position.y-xStep;
				transform.position = tempPos;
			}
	
				homingFor = homingFor + ftime;
			if (homingFor>=homingRefresh)
			{
				radarFollow(priorityTarget);
				homingFor = 0;
			}
		 }
		 else 
		 {
			Destroy(gameObject);
		 }
		}
	}

	public virtual void OnCollisionEnter(Collision collision) {
		ContactPoint contact = collision.contacts[0];
		Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Vector3 position = contact.point;
		
		
		
		// The player ship, pickups, checkpoint and other bullets set fcontinue to 0 for this
		// contact only; each contact is judged afresh.
		fcontinue = 1;
		if (collision.collider.gameObject.name == "Space_Shooter")
		{
			fcontinue=0;
		}
		
		if (collision.collider.gameObject.name == "PointZone")
		{
			fcontinue=0;
		}
		
		if (collision.collider.gameObject.name == "HealthZone")
		{
			fcontinue=0;
		}
		
		if (collision.collider.gameObject.name == "Checkpoint01")
		{
			fcontinue=0;
		}
		
		if (collision.gameObject.tag == "Bullets")
		{
			fcontinue=0;
		}
		

		if (fcontinue == 1)
		{
		
		Transform explosion = null;
		// The explosion sits at the contact point, faces along the contact normal and is removed
		// after 0.25 seconds.
		explosion = (Transform)Instantiate (explosionPrefab, position, rotation);
		Destroy (explosion.gameObject, 0.25f);
		// The sound plays from a separate object because the bullet is destroyed right after; that
		// object is removed after 2 seconds.
		GameObject audioHost = new GameObject("TempAudio");
		audioHost.transform.position = transform.position;
		AudioSource tempSpeaker = audioHost.AddComponent(typeof(AudioSource)) as AudioSource;
		tempSpeaker.audio.loop = false;
		tempSpeaker.audio.rolloffMode = AudioRolloffMode.Linear;
		tempSpeaker.audio.maxDistance = 350;
		tempSpeaker.audio.volume = 0.25f;
		tempSpeaker.clip = myClip;
		tempSpeaker.Play();
		Destroy(audioHost, 2);
		Destroy(gameObject);
		 if (GameManage.deeplog == 1) {
			Debug.Log ("("+myUniqueTag+") Shooter Bullet: "+collision.collider.gameObject.name+" Contact enforced"); }
		}
	}
}
