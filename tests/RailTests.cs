using UnityEngine;
using Xunit;

public class RailTests
{
	static Vector3 Pos(string name) { return GameObject.Find(name).transform.position; }

	[Fact]
	public void LegsEndOnTimeOrAtTheirZAndSetSpeedAndGun()
	{
		Play.Scene(0);
		GameManage.damageexists = 0;
		Play.Frames(1, "Fire1");
		Assert.Equal(0, Shooter.gunActive);
		Assert.Equal(0f, Ship01MotionManager.curzspeed);
		// The briefing stop ends on its 6 s limit; the next leg cruises with the gun on.
		Play.Frames(6 * 60 + 20);
		Assert.Equal(2, Scene01MotionController.moveat);
		Assert.Equal(1, Shooter.gunActive);
		Assert.Equal(Ship01MotionManager.zspeed, Ship01MotionManager.curzspeed);
		Assert.Equal("engineOn", Play.Get<AudioSource>("Sfx2Handler").clip.name);
		// That leg ends on z -9000, and the descent stops at its y limit.
		Play.Frames(20 * 60);
		GameManage.damageexists = 1;
		Assert.Equal(3, Scene01MotionController.moveat);
		Assert.Equal(1950f, Pos("OVRCameraController").y);
	}

	[Fact]
	public void ButtonsSteerTheShipInsideItsBoxAndTheStickOnlyWhenAllowed()
	{
		Play.Scene(0);
		Play.Frames(1, "Fire1");
		Play.Frames(240, "HorizontalBtn=1", "VerticalBtn=1");
		Vector3 rig = Pos("OVRCameraController");
		Assert.Equal(5f, Pos("Space_Shooter").x - rig.x, 3);
		Assert.Equal(3.2f, Pos("Space_Shooter").y - rig.y, 3);
		// controllerKill is on by default, so the stick does nothing.
		Play.Frames(240, "HorizontalAx=-1");
		Assert.Equal(5f, Pos("Space_Shooter").x - rig.x, 3);
		GameManage.controllerKill = 0;
		Play.Frames(240, "HorizontalAx=-1");
		GameManage.controllerKill = 1;
		Assert.Equal(-5f, Pos("Space_Shooter").x - rig.x, 3);
		// Forward pushes the ship up to 4 units further ahead.
		Play.Frames(120, "Forward=1");
		Assert.Equal(Ship01MotionManager.zspacing + 4, Pos("Space_Shooter").z - Pos("OVRCameraController").z, 2);
	}

	[Fact]
	public void MouseMovesTheAimTargetWithinItsCapsAndTurnsTheGun()
	{
		Play.Scene(0);
		Play.Frames(1, "Fire1");
		Play.Frames(400);
		Play.Frames(10, "Mouse_X=0.5");
		Vector3 rig = Pos("OVRCameraController");
		Assert.Equal(10 * 1.4f * 0.5f * GameManage.msensitivity, Pos("MouseTarget").x - rig.x, 3);
		Play.Frames(300, "Mouse_X=1", "Mouse_Y=-1");
		rig = Pos("OVRCameraController");
		Assert.Equal(24f, Pos("MouseTarget").x - rig.x, 3);
		Assert.Equal(-20f, Pos("MouseTarget").y - rig.y, 3);
		Assert.True(GameObject.Find("Space_Shooter").transform.rotation.y > 0);
		Assert.True(GameObject.Find("ReticuleHolder").transform.localPosition.x > 0);
	}

	[Fact]
	public void TheHeadsetAimsInSchemeTwoAndMovesTheShipInSchemeZero()
	{
		// Space on the title moves from scheme 1 to 2, then to 0.
		for (int presses = 1; presses <= 2; presses++)
		{
			Play.Scene(0);
			for (int i = 0; i < presses; i++) { Play.Frames(1, "Space"); Play.Frames(1); }
			Play.Frames(1, "Fire1");
			Play.Frames(120, "Head_X=3");
			Vector3 rig = Pos("OVRCameraController");
			Assert.True((presses == 1 ? Pos("MouseTarget").x : Pos("Space_Shooter").x) - rig.x > 1);
		}
	}
}
