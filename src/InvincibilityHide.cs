/*
 * Switches this panel's renderer at once under the same rule as InvincibilityFade: visible while
 * GameManage.damageexists is 0 or wdShield is 1, hidden otherwise. Start hides it and sets state
 * 0, so the first qualifying Update shows it.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class InvincibilityHide : MonoBehaviour
{
	// InvincibilityHide v1.1: Show invincibility panel when invincibilities bar NOT present
	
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
		// Acting only on a change keeps the renderer from being rewritten every frame.
		if ((showstate != shownow)) {
			showstate=shownow;
			if ((showstate == 1)) {
				fadecomplete=-1;
				fadeat=0;
				transform.renderer.enabled=true;
				Debug.Log("Invincibility panel (" + gameObject.name + ") called to fade in");
			}
			else {
				fadecomplete=-1;
				fadeat=1;
				transform.renderer.enabled=false;
				Debug.Log("Invincibility panel (" + gameObject.name + ") called to fade out");
			}
		}
	}
}
