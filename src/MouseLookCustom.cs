/*
 * Steers the camera by placing an aim target ahead of the Scene01MotionController camera position
 * and calling LookAt on it, then moves a reticule holder based on the resulting rotation. Control
 * scheme 2 derives the aim offset from a followed object each frame, while schemes 0 and 1 add
 * mouse or stick input to it. Start finds ReticuleHolder, MouseTarget and FollowObject by name,
 * and Update needs all three.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MouseLookCustom : MonoBehaviour
{
	private float horizontalSpeed = 1.4F;
	private float verticalSpeed = 1.6F;
	[NonSerialized]
	public static float reticuleOffset = 400;
	private float horizontalStickSpeed = 0.55F;
	private float verticalStickSpeed = 0.55F;
	private float horizCap = 24;
	private float verticalCap = 20;
	/// <summary>
	/// Divisor that turns quaternion components into reticule movement.
	/// </summary>
	private float holdCap = 0.35F;
	public GameObject retholder;
	public GameObject aimTarget;
	public GameObject aimLookTarget;
	public float offsetAimX;
	public float offsetAimY;
	public float forceOffsetY = 5;
	
	public virtual void Start ()
	{
		retholder=GameObject.Find("ReticuleHolder");
		aimTarget=GameObject.Find("MouseTarget");
		aimLookTarget=GameObject.Find("FollowObject");
	}
	
	public virtual void Update ()
	{
		float camhoriz=0;
		float camvert=0;
		int inputScheme=GameManage.controlScheme;
		if (inputScheme==2) { //2-control panel
			offsetAimX=aimLookTarget.transform.position.x-Scene01MotionController.plcamx;
			offsetAimY=aimLookTarget.transform.position.y-Scene01MotionController.plcamy;
			float factor = 18;
			float localfactor;
			// The factor is 18 * p / (p - 3.5), where p is the current panel position; for
			// example, p = 7 gives 36, so a 0.5-unit offset becomes 18 before clamping.
			localfactor=ReticuleScope.currentPanelPosition-3.5F;
			factor=factor*(ReticuleScope.currentPanelPosition/localfactor);
			offsetAimX=offsetAimX*factor;
			offsetAimY=offsetAimY*factor;
			if (offsetAimX>horizCap) offsetAimX=horizCap;
			else if (offsetAimX<-horizCap) offsetAimX=-horizCap;
			if (offsetAimY>verticalCap) offsetAimY=verticalCap;
			else if (offsetAimY<-verticalCap) offsetAimY=-verticalCap;
			// Vector3 is a struct, so each axis is changed on a copy and written back.
			Vector3 withX=aimTarget.transform.position;
			withX.x=Scene01MotionController.plcamx+offsetAimX;
			aimTarget.transform.position=withX;
			Vector3 withY=aimTarget.transform.position;
			// forceOffsetY raises the target only in this scheme.
			withY.y=Scene01MotionController.plcamy+offsetAimY+forceOffsetY;
			aimTarget.transform.position=withY;
			Vector3 withZ=aimTarget.transform.position;
			withZ.z=Scene01MotionController.plcamz+ReticuleScope.resetPanelPosition;
			aimTarget.transform.position=withZ;		
			transform.LookAt(aimTarget.transform.position);
		}
		else if ((inputScheme==0) || (inputScheme==1)) {
			// Stick input is used only when an aim axis is nonzero and controllerKillAim is not 1;
			// otherwise mouse deltas drive the offset.
			if ((Input.GetAxis("HorizontalAim")==0 && Input.GetAxis("VerticalAim")==0) || (GameManage.controllerKillAim==1)) {
				camhoriz=horizontalSpeed * GameManage.msensitivity * Input.GetAxis("Mouse X");
				camvert=verticalSpeed * GameManage.msensitivity * Input.GetAxis("Mouse Y");
			}
			else {
				camhoriz=horizontalStickSpeed * GameManage.msensitivity * Input.GetAxis("HorizontalAim");
				camvert=verticalStickSpeed * GameManage.msensitivity * Input.GetAxis("VerticalAim");
			}
			// Unlike scheme 2, the offsets carry over between frames and are clamped to ±24
			// horizontally and ±20 vertically.
			offsetAimX=offsetAimX+camhoriz;
			offsetAimY=offsetAimY+camvert;
			if (offsetAimX>horizCap) offsetAimX=horizCap;
			else if (offsetAimX<-horizCap) offsetAimX=-horizCap;
			if (offsetAimY>verticalCap) offsetAimY=verticalCap;
			else if (offsetAimY<-verticalCap) offsetAimY=-verticalCap;
			Vector3 withX=aimTarget.transform.position;
			withX.x=Scene01MotionController.plcamx+offsetAimX;
			aimTarget.transform.position=withX;
			Vector3 withY=aimTarget.transform.position;
			withY.y=Scene01MotionController.plcamy+offsetAimY;
			aimTarget.transform.position=withY;
			Vector3 withZ=aimTarget.transform.position;
			withZ.z=Scene01MotionController.plcamz+45;
			aimTarget.transform.position=withZ;		
			transform.LookAt(aimTarget.transform.position);
		}
		camhoriz=0;
		camvert=0;
		// Uses raw quaternion components, not Euler angles; for example, rotation.y 0.07 / 0.35 =
		// 0.2, which times 400 moves the holder 80 units in x.
		camhoriz=(transform.rotation.y/holdCap);
		camvert=(transform.rotation.x/holdCap);
		if (Shooter.gunActive ==1) {
			Vector3 withX=retholder.transform.localPosition;
			withX.x=camhoriz*reticuleOffset;
			retholder.transform.localPosition=withX;
			Vector3 withY=retholder.transform.localPosition;
			withY.y=-camvert*reticuleOffset;
			retholder.transform.localPosition=withY;		
		}
		Quaternion rotation=transform.rotation;
		rotation.z=0;
		transform.rotation=rotation;
	}
}
