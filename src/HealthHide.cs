/*
 * Shows this panel while ColliderHandle.shipHP is 30 or less and hides it above that. Visibility
 * changes at once, by enabling or disabling the renderer, and only when the state flips.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class HealthHide : MonoBehaviour
{
	// HealthHide v1.1: Show health panel when health is low
	
	private int showstate = 1;
	private float fadeat = 1.00F;
	private float faderate = 0.025F;
	private int fadecomplete;
	
	public virtual void Start ()
	{
		// Start forces state 0 and hides the panel, so the first Update with low health runs the
		// show branch.
		showstate=0;
		transform.renderer.enabled=false;
		
	}
	
	public virtual void Update ()
	{
		int shownow=0;
		if (ColliderHandle.shipHP <= 30) shownow=1; 
		else shownow=0;
		if (showstate != shownow) {
			showstate=shownow;
			if ((showstate == 1)) {
				fadecomplete=-1;
				fadeat=0.00F;
				transform.renderer.enabled=true;
				Debug.Log("Invincibility panel (" + gameObject.name + ") called to fade in");
			}
			else {
				fadecomplete=-1;
				fadeat=1.00F;
				transform.renderer.enabled=false;
				Debug.Log("Invincibility panel (" + gameObject.name + ") called to fade out");
			}
		}
	}
}
