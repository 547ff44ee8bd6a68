using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void MinibossesResetAndReportTheirOwnHp()
	{
		// Enemy03Miniboss stands in scene 1, Enemy04Miniboss in scene 2.
		for (int level = 1; level <= 2; level++)
		{
			Play.Scene(level);
			Play.Frames(1, "Fire1");
			Vector3 rig = GameObject.Find("OVRCameraController").transform.position;
			GameObject.Find(level == 1 ? "Enemy03Miniboss" : "Enemy04Miniboss").transform.position = rig + new Vector3(0, 0, 30);
			Enemy02ColliderHandle.shipHP = 7;
			Enemy03ColliderHandle.shipHP = 1;
			Enemy04ColliderHandle.shipHP = 1;
			Play.Frames(3);
			Assert.Equal(7, Enemy02ColliderHandle.shipHP);
			if (level == 1) Assert.Equal(Enemy03ColliderHandle.shipStartHP, Enemy03ColliderHandle.shipHP);
			else Assert.Equal(Enemy04ColliderHandle.shipStartHP, Enemy04ColliderHandle.shipHP);
		}
	}

	[Fact]
	public void TypeOneShipsOnAPathASplineOrStalkingFallToThePlayersFire()
	{
		Play.Scene(0);
		GameManage.damageexists = 0;
		Play.Frames(1, "Fire1");
		Play.Frames(15 * 60, "Fire1");
		Assert.Null(GameObject.Find("Enemy01Beamer"));
		Assert.Null(GameObject.Find("Enemy01Path"));
		Assert.Null(GameObject.Find("Enemy01Stalker"));
		Assert.Equal(3, GameManage.plkills);
		Play.Frames(6 * 60, "Fire1");
		GameManage.damageexists = 1;
		Assert.Null(GameObject.Find("Enemy01Spline"));
		Assert.Equal(4, GameManage.plkills);
		Assert.True(GameManage.shipPoints >= 300);
		// All are off the radar, the first shot down before it started.
		Assert.Equal(0, GameManage.enemyRadar.length);
	}

	[Fact]
	public void TheStalkerFiresCircleShotsAndTheBeamerItsBeam()
	{
		Play.Scene(0);
		GameManage.damageexists = 0;
		Play.Frames(1, "Fire1");
		bool circle = false, beam = false;
		for (int i = 0; i < 25 * 60 && !(circle && beam); i++)
		{
			Play.Frames(1);
			circle |= GameObject.Find("CircleShot(Clone)") != null;
			GameObject b = GameObject.Find("plasmaBeamMedium");
			beam |= b != null && b.collider.enabled;
		}
		GameManage.damageexists = 1;
		Assert.True(circle);
		Assert.True(beam);
	}

	[Fact]
	public void EnemyShotsHitThePlayerForTheirDamageAndGo()
	{
		Play.Scene(0);
		Play.Frames(1, "Fire1");
		Play.Frames(30);
		var kinds = new System.Collections.Generic.Dictionary<string, int> {
			{ "EnemyBulletHoming", EnemyBulletCollide.shotDamage },
			{ "EnemyBullet02", Enemy02BulletCollide.shotDamage }, { "EnemyBullet03Special", Enemy03BulletCollide.shotDamage },
			{ "EnemyBossBullet01", EnemyBoss01Bullet01Collide.shotDamage }, { "EnemyBossBullet02", EnemyBoss01Bullet02Collide.shotDamage },
			{ "EnemyCanonBullet", EnemyBoss01CanonBulletCollide.shotDamage } };
		foreach (var kind in kinds)
		{
			ColliderHandle.shipHP = 100;
			GameObject shot = Shots.At(kind.Key);
			Play.Frames(20);
			Assert.Equal(100 - kind.Value, ColliderHandle.shipHP);
			Assert.False(shot);
		}
		// A shot that is past the camera goes without a hit.
		GameObject late = Shots.At("EnemyBullet");
		late.transform.position = GameObject.Find("OVRCameraController").transform.position - new Vector3(0, 0, 3);
		Play.Frames(2);
		Assert.False(late);
	}

	[Fact]
	public void TheCannonFiresItsBeamsNearAndStopsThemPast()
	{
		Play.Scene(0);
		for (int act = 0; act <= 2; act++) { Play.Frames(1, "Tab"); Play.Frames(1); }
		Play.Frames(1, "Fire1");
		Play.Frames(2);
		Assert.True(GameObject.Find("PlasmaBeamLong").collider.enabled);
		Transform rig = GameObject.Find("OVRCameraController").transform;
		rig.position = new Vector3(rig.position.x, rig.position.y, -8090);
		Play.Frames(2);
		Assert.False(GameObject.Find("PlasmaBeamLong").collider.enabled);
	}
}
