/*
 * Shows a tutorial panel once per level: after fadeIn seconds it fades in, stays fully visible for
 * fadeOut seconds, then fades out and stays hidden. It runs only while levelstate is 1 and the
 * game is not over. fadecomplete steps through 0 (waiting), -1 (fading) and 1 (settled), and
 * showstate 0 ends the sequence.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class GameTutorialFade : MonoBehaviour
{
	// GameTutorialFade v1.0: Display a temp panel for tutorial
	
	private int showstate = 1;
	private float fadeat;
	private float faderate = 0.025F;
	private int fadecomplete;
	
	public float fadeIn;
	public float fadeOut;
	public float fadeCue;
	
	public virtual void  Start ()
	{
		Color color = renderer.material.color;
		color.a=0;
		renderer.material.color=color;
		
		transform.renderer.enabled=false;
	}
	
	public virtual void Update ()
	{
		float dt=Time.deltaTime;
		
		if (GameManage.gameover==1 || GameManage.levelstate!=1) {
			return;
		}
		
		if (GameManage.tutorialEnabled==0)
			Destroy(gameObject);

		// Both timed phases need a nonzero fadeOut.
		if (fadeOut!=0 && fadecomplete==0 && showstate==1) {
			fadeCue=fadeCue + dt;
			if (fadeCue >= fadeIn) {
				transform.renderer.enabled=true;
				fadecomplete=-1;
				faderate=0.025F;
				
			}
			
		}
		if (fadeOut!=0 && fadecomplete==1 && showstate==1) {
			fadeCue=fadeCue + dt;
			if (fadeCue >= fadeOut) {
				fadecomplete=-1;
				faderate=-0.025F;
			
			}
			
		}
			if ((fadecomplete == -1)) {
			fadeat=(fadeat + dt * (faderate * 60));
			{
				Color color = renderer.material.color;
				color.a=fadeat;
				renderer.material.color=color;
			}
			if ((fadeat <= 0)) {
				fadeat=0;
				fadecomplete=1;
				transform.renderer.enabled=false;
				showstate=0;
			}
			if ((fadeat >= 1)) {
				fadeat=1;
				fadecomplete=1;
				// Resetting the cue lets the hold phase count fadeOut seconds from the moment of
				// full visibility.
				fadeCue=0;
			}
		}
	}
}
