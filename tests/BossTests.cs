using UnityEngine;
using Xunit;

public class BossTests
{
	/// <summary>A shot of the player's that bursts on the named hull.</summary>
	static void Hit(string hull)
	{
		Object.Instantiate(SceneBuilder.prefabs["PlasmaBullet"], GameObject.Find(hull).transform.position, Quaternion.identity);
		Play.Frames(2);
	}

	[Fact]
	public void AMinibossEngagesAndIsShotDownOrEscapesPastTheCamera()
	{
		// Miniboss 02 engages at scene 0's first stop, about 40 s in.
		Play.StartAct(0, 0);
		Play.Frames(40 * 60, "Fire1");
		Assert.Contains("Enemy02Miniboss", GameManage.enemyRadar.ToString());
		Assert.True(Enemy02ColliderHandle.shipHP < Enemy02ColliderHandle.shipStartHP);
		int points = GameManage.shipPoints;
		Enemy02ColliderHandle.shipHP = 1;
		Play.Frames(5 * 60, "Fire1");
		Assert.Equal(1, GameManage.minibosskilled);
		Assert.True(GameManage.shipPoints > points);
		Assert.DoesNotContain("Enemy02Miniboss", GameManage.enemyRadar.ToString());
		Play.Frames(5 * 60);
		Assert.Null(GameObject.Find("Enemy02Miniboss"));

		// Left alone, it runs out its assault time and flies back past the camera.
		Play.StartAct(0, 0);
		Play.Frames(40 * 60);
		Play.Get<EnemyShip02MotionManager>("Enemy02Miniboss").zrassaultduration = 0;
		Play.Frames(10 * 60);
		GameManage.damageexists = 1;
		Assert.Equal(-1, GameManage.minibosskilled);
		Assert.Null(GameObject.Find("Enemy02Miniboss"));
	}

	[Fact]
	public void BossOneShotDownEndsItsStopLegAndLowersTheMusic()
	{
		Play.StartAct(0, 3);
		Play.Frames(20 * 60, "Fire1");
		Assert.Equal(11, Scene01MotionController.moveat);
		Assert.True(EnemyBoss01ColliderHandle.shipHP < EnemyBoss01ColliderHandle.shipStartHP);
		EnemyBoss01ColliderHandle.shipHP = 1;
		Play.Frames(3 * 60, "Fire1");
		Assert.Equal(1, GameManage.bosskilled);
		Assert.Equal(0.25f, Play.Get<AudioSource>("MusicHandler").volume);
		Play.Frames(3 * 60);
		Assert.Equal(12, Scene01MotionController.moveat);
		Assert.True(Engine.Objects.FindAll(g => g.name == "TempAudio").Count < 5);
		// Then the rig flies the last leg and stops.
		Play.Frames(14 * 60);
		GameManage.damageexists = 1;
		Assert.Equal(0, Scene01MotionController.moves);
	}

	[Fact]
	public void BossTwoAttacksLosesItsTurretsAndFoundationAndItsKillEndsTheStop()
	{
		Play.StartAct(2, 3);
		EnemyBoss02SegmentCollider two = Play.Get<EnemyBoss02SegmentCollider>("Boss02SegmentTwo");
		EnemyBoss02SegmentCollider one = Play.Get<EnemyBoss02SegmentCollider>("Boss02SegmentOne");
		int full = one.shipHP;
		// A beam sweeps to the angle it is given, then the command falls back to the minimum.
		EnemyBoss02Manager boss = Play.Get<EnemyBoss02Manager>("EnemyBoss02");
		EnemyBeamDriver left = Play.Get<EnemyBeamDriver>("BossBeamLeftDriver");
		boss.fireBeam("left", 10.08f, 25, 1);
		Play.Frames(2 * 60);
		Assert.Equal(left.minSweepX, left.commandSweepX);
		boss.fireBeam("left", 0, 0, 0);
		Play.Frames(20 * 60, "Fire1");
		Assert.Equal(22, Scene01MotionController.moveat);
		Assert.True(GameManage.plhitsvs > 0);
		Assert.True(two.shipHP < full);
		// Segment one takes no hits until the foundation falls.
		Hit("Boss02SegmentOneHull");
		Assert.Equal(full, one.shipHP);
		two.shipHP = 4001;
		Hit("Boss02SegmentTwoHull");
		Assert.Null(GameObject.Find("Boss02WeaponSmallLeft"));
		two.shipHP = 1;
		Hit("Boss02SegmentTwoHull");
		Play.Frames(8 * 60);
		one.shipHP = 1;
		Hit("Boss02SegmentOneHull");
		Assert.Equal(1, GameManage.bosskilled);
		Assert.Equal(0.19f, Play.Get<AudioSource>("MusicHandler").volume);
		// The kill leaves the stop leg 6 s, then the next leg loads.
		Play.Frames(7 * 60);
		GameManage.damageexists = 1;
		Assert.Equal(23, Scene01MotionController.moveat);
	}
}
