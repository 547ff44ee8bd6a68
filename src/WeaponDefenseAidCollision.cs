/*
 * A pickup that, when the object named "Space_Shooter" enters its trigger, adds a timed powerup to
 * GameManage or extends one already there, then destroys itself. GameManage.wdPowerupList and
 * wdPowerupDuration are kept as parallel lists sharing the same index. A sound on the camera's
 * AudioSource marks whether the powerup was new or extended.
 */
using UnityEngine;

public class WeaponDefenseAidCollision : MonoBehaviour {
	
	public int healthValue = 25;
	public int pointValue = 25;
	
	public AudioClip myClipPowerup;
	public AudioClip myClipPowerupExtended;
	
	public GameObject trackCam;
	
	public string powerupType = "reload";
	
	public virtual void Start ()
	{
		trackCam = GameObject.Find("OVRCameraController");
	}
	
	public virtual void Update ()
	{
	
	}

	/// <summary>
	/// A linear search over the list; if a name appears twice, the last match is the one used. For
	/// example, picking up reload with 10 s left makes it 10 + 28 = 38 s.
	/// </summary>
	public virtual void addPowerup (string ptype, float pduration)
	{
		int isIn = 0;
		int ppos = 0;
		float currentDuration = 0;
		string cppower = "";
		
		for (int s = 0; s < GameManage.wdPowerupList.length; s++)
		{
			cppower = GameManage.wdPowerupList[s] + "";
		
			if (cppower == ptype) 
			{
				isIn = 1;
				ppos = s;
			}
		}
		
		if (isIn == 0)
		{
			GameManage.wdPowerupList.push(ptype);
			GameManage.wdPowerupDuration.push(pduration);
			Debug.Log("WDA "+ptype+" has been inserted with "+pduration);

			// Needs the AudioSource on the object found in Start.
			trackCam.audio.clip = myClipPowerup;
			trackCam.audio.Play ();
		}
		else
		{
			currentDuration = System.Convert.ToSingle(GameManage.wdPowerupDuration[ppos]);
			GameManage.wdPowerupDuration[ppos] = currentDuration+pduration;
			Debug.Log("WDA "+ptype+" has been extended to "+GameManage.wdPowerupDuration[ppos]);
			
			trackCam.audio.clip = myClipPowerupExtended;
			trackCam.audio.Play ();
		}
		
	}
	
	public virtual void OnTriggerEnter ( Collider collision  ){
	
		int valid = 0;
		
		
		
		if (collision.gameObject.name == "Space_Shooter")
		{
		 Debug.Log(collision.gameObject.name + " registered");
		 valid = 1;
		}
		
		if (valid == 1)
		{
			if(GameManage.deeplog == 1) Debug.Log("Weapon/Defense Aid triggered! Type:"+powerupType);
			
			 // Durations in seconds: reload 28, energize 20, shield 20 (which also resets
			 // wdShieldKilled), spread 30. An unknown type adds nothing but the pickup is still
			 // destroyed.
			 switch(powerupType)
			 {
			 	case "reload":
			 		addPowerup(powerupType, 28);
			 		break;
			 	case "energize":
			 		addPowerup(powerupType, 20);
			 		break;
			 	case "shield":
			 		GameManage.wdShieldKilled = 0;
			 		addPowerup(powerupType, 20);
			 		break;
			 	case "spread":
			 		addPowerup(powerupType, 30);
			 		break;
			 }
			 
			 Destroy (gameObject);
		}
	}
}
