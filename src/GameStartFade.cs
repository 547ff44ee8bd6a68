/*
 * Fades this object's material alpha in while GameManage.levelstate is 0 and out otherwise, and
 * hides the renderer once a fade-out reaches zero. Update first advances any running fade and then
 * checks for a state change, so a newly started fade takes its first step on the next frame.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class GameStartFade : MonoBehaviour {
	
	// GameStartFade v1.0: Support for a fade-out start panel.
	
	private int showstate;
	private float fadeat;
	private float faderate;
	private int fadecomplete;
	public GameStartFade() {
		showstate=1;
		fadeat=1;
		faderate=0.025f;
	}
	
	public virtual void Start ()
	{
		showstate=1;
	}
	
	public virtual void Update ()
	{
		int shownow=0;
		if (GameManage.levelstate==0) shownow=1; 
		else shownow=0;
		if (fadecomplete==-1) {
			// At 60 fps deltaTime is about 1/60, so alpha moves 0.025 per frame and a full fade
			// takes about 40 frames.
			fadeat=fadeat+Time.deltaTime*(faderate*60);
			Color color = renderer.material.color;
			color.a=fadeat;
			renderer.material.color=color;
			if (fadeat <= 0) {
				fadeat=0;
				fadecomplete=1;
				transform.renderer.enabled=false;
				
			}
			if (fadeat >= 1) {
				fadeat=1;
				fadecomplete=1;
			}
		}
		if (showstate!=shownow) {
			showstate=shownow;
			if (showstate==1) {
				fadecomplete=-1;
				faderate=0.025f;
				fadeat=0.00f;
				transform.renderer.enabled=true;
				Debug.Log("Game start object (" + gameObject.name + ") called to fade in");
			}
			else {
				fadecomplete=-1;
				faderate=-0.025f;
				fadeat=1.00f;
				Debug.Log("Game start object (" + gameObject.name + ") called to fade out");
			}
		}
	}
}
