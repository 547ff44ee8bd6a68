using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void MinibossesEngageAtTheirStopsWithTheirOwnHpAndFire()
	{
		// Each start sets their shared fire intervals anew, so scenes started again fire as often.
		float[] every = null;
		for (int run = 0; run < 2; run++)
		{
			Play.Scene(0); Play.Frames(1);
			Play.Scene(1); Play.Frames(1);
			float[] now = { EnemyShip02MotionManager.ShootingEvery, EnemyShip03MotionManager.ShootingEvery, EnemyShip04MotionManager.ShootingEvery };
			if (every != null) Assert.Equal(every, now);
			every = now;
		}
		// Enemy03Miniboss waits at scene 1's stop, Enemy04Miniboss at scene 2's first stop of act 1.
		for (int level = 1; level <= 2; level++)
		{
			Play.StartAct(level, level == 1 ? -1 : 1);
			string name = level == 1 ? "Enemy03Miniboss" : "Enemy04Miniboss";
			Enemy02ColliderHandle.shipHP = 7;
			Enemy03ColliderHandle.shipHP = 1;
			Enemy04ColliderHandle.shipHP = 1;
			for (int i = 0; i < 150 * 60 && !GameManage.enemyRadar.ToString().Contains(name); i++) Play.Frames(1);
			Assert.Equal(level == 1 ? Enemy03ColliderHandle.shipStartHP : Enemy04ColliderHandle.shipStartHP,
				level == 1 ? Enemy03ColliderHandle.shipHP : Enemy04ColliderHandle.shipHP);
			// Scene 1 has no miniboss 02, whose HP miniboss 03 leaves alone.
			if (level == 1) Assert.Equal(7, Enemy02ColliderHandle.shipHP);
			// Miniboss 03's three-second death leaves no pile of sound hosts behind.
			if (level == 1)
			{
				Enemy03ColliderHandle.shipHP = 1;
				Object.Instantiate(SceneBuilder.prefabs["PlasmaBullet"], GameObject.Find(name).transform.position, Quaternion.identity);
				Play.Frames(4 * 60);
				Assert.Null(GameObject.Find(name));
				Assert.True(Engine.Objects.FindAll(g => g.name == "TempAudio").Count < 5);
			}
		}
		// Miniboss 04 stays to fight and its fire reaches the player.
		int hits = GameManage.plhitsvs;
		Play.Frames(20 * 60);
		GameManage.damageexists = 1;
		Assert.True(GameManage.plhitsvs > hits);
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
		// An enemy beam in its way does not stop it.
		GameObject beam = GameObject.Find("PlasmaBeamLong");
		beam.collider.enabled = true;
		ColliderHandle.shipHP = 100;
		beam.transform.position = Shots.At("EnemyBulletHoming").transform.position + new Vector3(0, 0, 19);
		Play.Frames(20);
		Assert.Equal(100 - EnemyBulletCollide.shotDamage, ColliderHandle.shipHP);
		// Something with a name shorter than five characters stops a shot too.
		ColliderHandle.shipHP = 100;
		GameObject rock = new GameObject("Rock");
		rock.AddComponent<Collider>().size = new Vector3(4, 4, 0.5f);
		GameObject stopped = Shots.At("EnemyBullet02");
		rock.transform.position = stopped.transform.position - new Vector3(0, 0, 1.5f);
		Play.Frames(20);
		Assert.Equal(100, ColliderHandle.shipHP);
		Assert.False(stopped);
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
		// The beam can hurt only once its faint warm-up is over.
		Play.Frames(2);
		Assert.False(GameObject.Find("PlasmaBeamLong").collider.enabled);
		Play.Frames(40);
		Assert.True(GameObject.Find("PlasmaBeamLong").collider.enabled);
		Transform rig = GameObject.Find("OVRCameraController").transform;
		rig.position = new Vector3(rig.position.x, rig.position.y, -8090);
		Play.Frames(2);
		Assert.False(GameObject.Find("PlasmaBeamLong").collider.enabled);
	}
}
