/*
 * Plays or stops this object's audio source when other code sets the static playClip flag. Update
 * polls the flag every frame and resets it to 0 afterward.
 */
using UnityEngine;

[System.Serializable]
public class Sfx2Handler : MonoBehaviour {
    [System.NonSerialized]
    public static int playClip;
    [System.NonSerialized]
    public static AudioClip playClipAudio;
            
    // Use this for initialization
    public virtual void Start () {
		Debug.Log("Sfx2 Handler v0.2 Spawned");
	}
		
	// Update is called once per frame
	public virtual void Update () {
		// The value 1 plays playClipAudio. Because the flag is static, the first instance to
		// update consumes it.
		if ( playClip == 1) {
			playSound(playClipAudio, "MHCB");
			playClip = 0;
		}
		
		if (playClip == -1) {
			Debug.Log("Sfx Handler STOP Received!");
			transform.audio.Stop();			
			playClip = 0;
		}				
	} // end of update

	public virtual void playSound(AudioClip theClip, string theName) {
		// Stopping first cuts off any clip already playing before the new one is swapped in.
		transform.audio.Stop();
		transform.audio.clip = theClip;
		transform.audio.Play();
	}

}
