/*
 * Picks one of two presentation modes when the scene starts. Mode 1 turns off cam1 and cam2,
 * enables the object named MainCamera and hides the panels whose names end in 3D; any other mode
 * disables MainCamera and hides the panels ending in 2D. Each panel is looked up by exact name
 * with GameObject.Find, so a renamed scene object makes Find return null and the following active
 * assignment throws. The water objects are hidden only when water is 1.
 */
using System;
using UnityEngine;



[System.Serializable]
public class CameraModeController : MonoBehaviour
{
	public int cameraMode;
	public int water;

	public Camera	cam1;
	public Camera	cam2;


	public CameraModeController()
	{
	}


	public virtual void Start () {	setCameras();}


	public virtual void setCameras()
	{
		GameObject	UI_Element	= null;
		GameObject	UI_Element2	= null	;
		
		if (cameraMode == 1)
		{
			cam1.camera.enabled	= false;
			cam2.camera.enabled	= false;

			UI_Element2		= GameObject.Find("MainCamera");
        	UI_Element2.camera.enabled	= true;

			// disable all 3D models


			UI_Element		= GameObject.Find("healthPanel3D");
			UI_Element.active	= false;

			UI_Element		= GameObject.Find("ScorePanel3D");
			UI_Element.active	= false;

			UI_Element		= GameObject.Find("ControlSelectPanel3D");
			UI_Element.active	= false;

			UI_Element		= GameObject.Find("mousePanel3D");
			UI_Element.active	= false;

			UI_Element		= GameObject.Find("GameOverTitle3D");
			UI_Element.active	= false;

			UI_Element		= GameObject.Find("StartSelectPanel3D");
			UI_Element.active	= false;

			UI_Element		= GameObject.Find("SummaryPanel3D");
			UI_Element.active	= false;

			// Only mode 1 sets GameManage.controlScheme; the other branch leaves the control
			// scheme and both cam1 and cam2 untouched.
			GameManage.controlScheme	= 1;

			if (water == 1)
			{
				UI_Element		= GameObject.Find("DaylightWater3D");
				UI_Element.active	= false;
			}
		}
		else
		{
			UI_Element2		= GameObject.Find("MainCamera");
        	UI_Element2.camera.enabled	= false;

			// disable all 2D models
			UI_Element		= GameObject.Find("healthPanel2D");
			UI_Element.active	= false;

			UI_Element		= GameObject.Find("ScorePanel2D");
			UI_Element.active	= false;

			UI_Element		= GameObject.Find("ControlSelectPanel2D");
			UI_Element.active	= false;

			UI_Element		= GameObject.Find("mousePanel2D");
			UI_Element.active	= false;

			UI_Element		= GameObject.Find("GameOverTitle2D");
			UI_Element.active	= false;

			UI_Element		= GameObject.Find("StartSelectPanel2D");
			UI_Element.active	= false;

			UI_Element		= GameObject.Find("SummaryPanel2D");
			UI_Element.active	= false;

			if (water == 1)
			{
				UI_Element		= GameObject.Find("DaylightWater2D");
				UI_Element.active	= false;
			}
		}
	}
	


	public virtual void Update () {}
}
