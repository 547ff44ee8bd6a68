/*
 * Shows this object's renderer while GameManage.levelstate is 0 and hides it otherwise, switching
 * only when that state changes.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class GameStartHide : MonoBehaviour {
	
	// GameStartHide: If GameManage.levelstate==0, show panel
	
	private int showstate;
	public GameStartHide() {
		// -99 matches neither 0 nor 1, so the first Update always applies a visibility state.
		showstate=-99;
	}
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		int shownow=0;
		if (GameManage.levelstate==0) shownow=1; 
		else shownow=0;
		if (showstate!=shownow) {
			showstate=shownow;
			if (showstate==1) renderer.enabled=true; 
			else renderer.enabled=false;
		}
	}
}
