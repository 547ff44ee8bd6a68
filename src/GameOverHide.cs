/*
 * Shows this object's renderer while GameManage.gameover equals 1 and hides it otherwise,
 * switching only when that state changes.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class GameOverHide : MonoBehaviour {
	
	// GameOverHide: If GameManage.gameover==1, show panel
	
	private int showstate;
	public GameOverHide() {
		// -99 matches neither 0 nor 1, so the first Update always applies a visibility state.
		showstate=-99;
	}
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		int shownow=0;
		if (GameManage.gameover==1) shownow=1; 
		else shownow=0;
		if (showstate!=shownow) {
			showstate=shownow;
			if (showstate==1) renderer.enabled=true; 
			else renderer.enabled=false;
		}
	}
}
