using UnityEngine;
using Xunit;

public class PlayerTests
{
	static void StartLevel()
	{
		Play.Scene(0);
		Play.Frames(1, "Fire1");
		Play.Frames(30);
	}

	[Fact]
	public void HitsHalveTheShotLevelTheShieldTakesOneAndDeathEndsTheLevel()
	{
		StartLevel();
		GameManage.shotLevel = 4;
		Shots.At("EnemyBullet");
		Play.Frames(20);
		Assert.Equal(80, ColliderHandle.shipHP);
		Assert.Equal(2, GameManage.shotLevel);
		Assert.Equal(1, GameManage.plhitsvs);
		Assert.Equal("shipLevelDown", Play.Get<AudioSource>("Sfx2Handler").clip.name);
		GameManage.wdShield = 1;
		Shots.At("EnemyBullet");
		Play.Frames(20);
		Assert.Equal(80, ColliderHandle.shipHP);
		Assert.Equal(0, GameManage.wdShield);
		GameManage.damageexists = 0;
		Shots.At("EnemyBullet");
		Play.Frames(20);
		GameManage.damageexists = 1;
		Assert.Equal(80, ColliderHandle.shipHP);
		ColliderHandle.shipHP = 10;
		Shots.At("EnemyBullet");
		Play.Frames(20);
		Assert.Equal(1, GameManage.gameover);
		Assert.Null(GameObject.Find("Space_Shooter"));
	}

	[Fact]
	public void HealthZonePowerupsAndAsteroidAlongTheFirstLegs()
	{
		Play.Scene(0);
		GameManage.damageexists = 0;
		Play.Frames(1, "Fire1");
		// The asteroid at -9050 is shot to pieces; the zone at -9000 heals and goes.
		Play.Frames(20 * 60, "Fire1");
		Assert.Null(GameObject.Find("Asteroid"));
		Assert.Equal(125, ColliderHandle.shipHP);
		Assert.Null(GameObject.Find("HealthZone"));
		// The reload pickups on the descent, then their expiry after twice the time.
		Play.Frames(7 * 60);
		Assert.Equal(1, GameManage.wdRapidReload);
		Assert.True(System.Convert.ToSingle(GameManage.wdPowerupDuration[0]) > 28);
		Play.Frames(32 * 60);
		Assert.Equal(1, GameManage.wdRapidReload);
		Play.Frames(30 * 60);
		Assert.Equal(0, GameManage.wdRapidReload);
		// Steered wide of the zone, the ship gains nothing and the zone goes once 50 behind.
		Play.Scene(0);
		GameManage.damageexists = 0;
		Play.Frames(1, "Fire1");
		Play.Frames(40 * 60, "HorizontalBtn=1");
		GameManage.damageexists = 1;
		Assert.Equal(100, ColliderHandle.shipHP);
		Assert.Null(GameObject.Find("HealthZone"));
	}

	[Fact]
	public void TheGroundLogsWhatSmashesIntoIt()
	{
		Play.Scene(2);
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		GameObject.Find("Landscape").transform.position = GameObject.Find("Space_Shooter").transform.position;
		Play.Frames(1);
		System.Console.SetOut(console);
		Assert.Contains("Smash into landscape", log.ToString());
	}

	[Fact]
	public void CheckpointsPassOnPointsAndEndTheMinibossStopOnAKill()
	{
		Play.Scene(0);
		GameManage.damageexists = 0;
		ColliderManage.homingFactor = 1.2f;
		Play.Frames(1, "Fire1");
		GameManage.shipPoints = 250;
		Play.Frames(30 * 60);
		Assert.Null(GameObject.Find("Checkpoint01"));
		// A pass leaves the shots' homing as it was; a fail would weaken it.
		Assert.Equal(1.2f, ColliderManage.homingFactor);
		// At the first miniboss stop a kill ends the leg early and the waiting return goes.
		Play.Frames(12 * 60);
		Assert.Equal(5, Scene01MotionController.moveat);
		GameManage.minibosskilled = 1;
		Play.Frames(4 * 60);
		GameManage.damageexists = 1;
		Assert.Equal(6, Scene01MotionController.moveat);
		Assert.Null(GameObject.Find("Enemy20Miniboss_Shooter"));
		Assert.Null(GameObject.Find("Checkpoint02"));
	}
}
