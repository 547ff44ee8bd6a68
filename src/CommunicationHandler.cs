/*
 * Plays radio messages on this object's AudioSource when other code sets the static fields:
 * playClip 1 plays playClipAudio now, playClipDelayed plays it after that many seconds, and
 * playClip -1 stops playback; each request is cleared once handled.
 */
using UnityEngine;

[System.Serializable]
public class CommunicationHandler : MonoBehaviour {

	[System.NonSerialized]
	public static int playClip = 0;
	[System.NonSerialized]
	public static int playClipDelayed = 0;
	
	[System.NonSerialized]
	public static AudioClip playClipAudio;

	
	// Use this for initialization
	public virtual void Start () {
		Debug.Log("Communication Handler v0.2 Spawned");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if (playClip==1)
		{
			playMessage(playClipAudio,"CHCB");
			playClip = 0;
		}
		
		if (playClipDelayed>0)
		{
			this.transform.audio.clip = playClipAudio;
			this.transform.audio.PlayDelayed(playClipDelayed);
			playClipDelayed = 0;
		}
		
		if (playClip==-1) 
		{
				this.transform.audio.Stop();
				playClip = 0;
		}
		

	}
	
	public virtual void playMessage(AudioClip theClip, string theName)
	{
		this.transform.audio.clip = theClip;
		this.transform.audio.Play();
	}	
}
