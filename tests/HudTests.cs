/*
 * Three runs of scene 0, each started with Fire1, check the HUD and sound: the tutorial panel and
 * the low-health warning, the shot level rising with points, the queued music clip and its timed
 * lowering, and the moving thruster texture, turning reticule circle and horizon kept ahead of the
 * rig.
 */
using UnityEngine;
using Xunit;

public class HudTests
{
	[Fact]
	public void TheTutorialShowsAndPointsRaiseTheShotLevelAndLowHealthShowsTheWarning()
	{
		Play.Scene(0);
		Play.Frames(1, "Fire1");
		Play.Frames(3 * 60);
		Assert.True(GameObject.Find("TutorialPanel").renderer.enabled);
		Assert.False(GameObject.Find("HealthWarning").renderer.enabled);
		GameManage.shipPoints = 3600;
		ColliderHandle.shipHP = 20;
		Play.Frames(10);
		Assert.Equal(2, GameManage.shotLevel);
		Assert.True(GameObject.Find("HealthWarning").renderer.enabled);
	}

	[Fact]
	public void QueuedMusicAndRadioPlayAsTheRigPassesAndTheMusicDucks()
	{
		Play.Scene(0);
		Play.Frames(1, "Fire1");
		Play.Frames(8 * 60);
		AudioSource music = Play.Get<AudioSource>("MusicHandler");
		Assert.Equal("MusicScene01", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.NotNull(Play.Get<AudioSource>("CommunicationHandler").clip);
		float normal = music.volume;
		// This asks for 0.25 for one second. After 2 + 70 frames, at the 60 frames a second the
		// tests count, the volume must be back to normal.
		MusicHandler.setVolume = 0.25f;
		MusicHandler.setVolumeFor = 1;
		Play.Frames(2);
		Assert.Equal(0.25f, music.volume);
		Play.Frames(70);
		Assert.Equal(normal, music.volume);
	}

	[Fact]
	public void ThrustersScrollTheReticuleCircleTurnsAndTheHorizonKeepsAhead()
	{
		Play.Scene(0);
		Play.Frames(1, "Fire1");
		Play.Frames(7 * 60);
		Vector2 before = GameObject.Find("ShipThrust").renderer.material.GetTextureOffset("_MainTex");
		Play.Frames(10);
		Assert.NotEqual(before, GameObject.Find("ShipThrust").renderer.material.GetTextureOffset("_MainTex"));
		Assert.NotEqual(Quaternion.identity, GameObject.Find("ReticuleCircle1").transform.localRotation);
		Assert.True(Scene01MotionController.plcamz > SceneBuilder.RigStart[0].z + 10);
		// The precision of 1 compares to one decimal place, so the horizon must stay 900 units
		// ahead of the rig.
		Assert.Equal(900, GameObject.Find("Horizon").transform.position.z - Scene01MotionController.plcamz, 1);
	}
}
