using UnityEngine;

[System.Serializable]
public class MusicHandler : MonoBehaviour {
	/// <summary>
	/// Static request flags for the music channel: playClip 1 plays playClipAudio, -1 stops;
	/// playClipLooped 1 makes the music loop, -1 ends the looping. Update resets both to 0.
	/// setVolume with setVolumeFor lowers the volume to setVolume for that many seconds.
	/// </summary>
	[System.NonSerialized]
	public static int playClip;
	[System.NonSerialized]
	public static int playClipLooped;
	[System.NonSerialized]
	public static AudioClip playClipAudio;
	[System.NonSerialized]
	public static float setVolume;
	[System.NonSerialized]
	public static float setVolumeFor;

	private float volumeTimer;
	private float normalVolume = 1;

	// Use this for initialization
	public virtual void Start () {
		Debug.Log("Music Handler v0.1 Spawned");
		normalVolume = transform.audio.volume;
	}

	// Update is called once per frame
	public virtual void Update () {
		if (playClipLooped == 1) {
			transform.audio.loop = true;
			playClipLooped = 0;
		}

		if (playClipLooped == -1) {
			transform.audio.loop = false;
			playClipLooped = 0;
		}

		if (playClip == 1) {
			transform.audio.Stop();
			transform.audio.clip = playClipAudio;
			transform.audio.Play();
			playClip = 0;
		}

		if (playClip == -1) {
			Debug.Log("Music Handler STOP Received!");
			transform.audio.Stop();
			playClip = 0;
		}

		if (setVolumeFor > 0) {
			Debug.Log("Music Handler volume " + setVolume + " for " + setVolumeFor + "s");
			transform.audio.volume = setVolume;
			volumeTimer = setVolumeFor;
			setVolumeFor = 0;
		} else if (volumeTimer > 0) {
			volumeTimer -= Time.deltaTime;
			if (volumeTimer <= 0) {
				transform.audio.volume = normalVolume;
			}
		}
	}
}
