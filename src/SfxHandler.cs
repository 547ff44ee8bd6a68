/*
 * Polls the static playClip flag every frame and acts on it. A value of 1 plays playClipAudio on
 * this object's audio source, and -1 stops it.
 */
using UnityEngine;

[System.Serializable]
public class SfxHandler : MonoBehaviour {
    [System.NonSerialized]
    public static int playClip;
    [System.NonSerialized]
    public static AudioClip playClipAudio;
            
    // Use this for initialization
    public virtual void Start () {
		Debug.Log("Sfx Handler v0.2 Spawned");
	}
		
	// Update is called once per frame
	public virtual void Update () {
		// Each branch resets the flag to 0, so a request is handled once and the other branch is
		// skipped.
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
		// The clip in progress is stopped before the source's clip is replaced.
		transform.audio.Stop();
		transform.audio.clip = theClip;
		transform.audio.Play();
	}

}
