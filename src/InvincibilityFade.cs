/*
 * Fades this panel in while GameManage.damageexists is 0 or wdShield is 1 and fades it out
 * otherwise, disabling the renderer when alpha reaches 0. Start sets state 0, so the first Update
 * under those conditions begins a fade-in from alpha 0.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class InvincibilityFade : MonoBehaviour
{
	// InvincibilityFade v1.1: Fade invincibility panel in and out
	
	private int showstate = 1;
	private float fadeat = 1.00F;
	private float faderate = 0.025F;
	private int fadecomplete;
	
	public virtual void Start ()
	{
		showstate=0;
		transform.renderer.enabled=false;
		
	}
	
	
	public virtual void Update ()
	{
		int shownow=0;
		if ((GameManage.damageexists == 0) || (GameManage.wdShield == 1)) {
			shownow=1;
		}
		else shownow=0;
		if (fadecomplete == -1) {
			// A faderate of 0.025 times 60 gives 1.5 alpha per second, so each fade lasts about
			// two thirds of a second.
			fadeat=(fadeat + Time.deltaTime * (faderate * 60));
			Color color = renderer.material.color;
			color.a=fadeat;
			renderer.material.color=color;
			if ((fadeat <= 0)) {
				fadeat=0;
				fadecomplete=1;
				transform.renderer.enabled=false;
			}
			if ((fadeat >= 1)) {
				fadeat=1;
				fadecomplete=1;
			}
		}
		if ((showstate != shownow)) {
			showstate=shownow;
			if ((showstate == 1)) {
				fadecomplete=-1;
				faderate=0.025F;
				fadeat=0;
				transform.renderer.enabled=true;
				Debug.Log("Invincibility panel (" + gameObject.name + ") called to fade in");
			}
			else {
				fadecomplete=-1;
				faderate=-0.025F;
				fadeat=1;
				Debug.Log("Invincibility panel (" + gameObject.name + ") called to fade out");
			}
		}
	}
}
