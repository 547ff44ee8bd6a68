/*
 * Checks the ship's weapons in scene 0: the special shot spread over radar enemies, primary
 * volleys and damage by hull points, and the scope lock with homing shots. Test objects are placed
 * relative to Space_Shooter. Brushed checks that a shot which started on the ship still bursts on
 * a tagged enemy.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests
{
	[Fact]
	public void PulverizerTargetsTheNearestRadarEnemiesFirst()
	{
		Play.Scene(0);
		// Two Tab presses, each with an empty frame after it, skip to an act where the gun is on
		// 30 frames after Fire1.
		Play.Frames(1, "Tab"); Play.Frames(1); Play.Frames(1, "Tab"); Play.Frames(1);
		Play.Frames(1, "Fire1");
		Play.Frames(30);
		Assert.Equal(1, Shooter.gunActive);
		Vector3 ship = GameObject.Find("Space_Shooter").transform.position;
		foreach (string n in new[] { "Far", "Mid", "Near" })
		{
			// The targets stand 30, 20 and 10 units above the ship and go onto the radar in the
			// order Far, Mid, Near.
			new GameObject(n).transform.position = ship + new Vector3(0, n == "Far" ? 30 : (n == "Mid" ? 20 : 10), 0);
			GameManage.enemyRadar.Push(n);
		}
		Play.Frames(1, "Fire2");
		// Nine targets are expected, nearest first, cycling through the three enemies three times;
		// two frames later nine special shots exist.
		Assert.Equal(new object[] { "Near", "Mid", "Far", "Near", "Mid", "Far", "Near", "Mid", "Far" }, Shooter.secondaryShotTargets.Cast<object>().ToArray());
		Play.Frames(2);
		Assert.Equal(9, Engine.Objects.FindAll(g => g.name == "BulletSpecialShot(Clone)").Count);
		Assert.True(Brushed("BulletSpecialShot"));
	}

	/// <summary>Whether a shot of the prefab that brushed the ship first still bursts on an enemy.</summary>
	static bool Brushed(string prefab)
	{
		GameObject enemy = new GameObject("Hulk");
		enemy.tag = "Enemies";
		enemy.AddComponent<Collider>().size = new Vector3(2, 2, 2);
		enemy.transform.position = GameObject.Find("Space_Shooter").transform.position + new Vector3(0, 40, 0);
		// The shot spawns on the ship so it touches the ship first; two frames later it is moved
		// onto the enemy.
		GameObject shot = (GameObject)Object.Instantiate(SceneBuilder.prefabs[prefab], GameObject.Find("Space_Shooter").transform.position, Quaternion.identity);
		Play.Frames(2);
		shot.transform.position = enemy.transform.position;
		Play.Frames(2);
		Object.Destroy(enemy);
		// A destroyed Unity object compares as false, so !shot is true when the hit used up the
		// shot.
		return !shot;
	}

	[Fact]
	public void PrimaryFireShootsVolleysByHullWithTheLevelsDamage()
	{
		Play.Scene(0);
		Play.Frames(1, "Fire1");
		Play.Frames(60, "Fire1");
		Assert.Equal(0, GameManage.plshots);
		Play.Frames(6 * 60);
		// At 100 HP two guns fire; the first interval after the start is swallowed.
		Play.Frames(1, "Fire1"); Play.Frames(40, "Fire1");
		Assert.Equal(10, GameManage.plshots);
		Assert.Equal(35, Shooter.gunDamage);
		Assert.Equal("myClip", ((AudioSource)GameObject.Find("Space_Shooter").GetComponents(typeof(AudioSource))[1]).clip.name);
		GameObject shot = Engine.Objects.Find(g => g.name == "PlasmaBullet(Clone)");
		Assert.True(shot.rigidbody.velocity.z > 0);
		// At 120 HP with energize on, 10 frames add 3 shots and raise the damage to 65.
		ColliderHandle.shipHP = 120;
		GameManage.wdEnergize = 1;
		Play.Frames(10, "Fire1");
		GameManage.wdEnergize = 0;
		Assert.Equal(13, GameManage.plshots);
		Assert.Equal(65, Shooter.gunDamage);
		// Fifty idle frames are expected to leave no plasma bullet in the scene.
		Play.Frames(50);
		Assert.Null(Engine.Objects.Find(g => g.name.StartsWith("PlasmaBullet")));
	}

	[Fact]
	public void TheScopeLocksAnEnemyAndShotsHomeOnIt()
	{
		Play.Scene(0);
		Play.Frames(1, "Fire1");
		Play.Frames(6 * 60 + 30);
		GameObject dummy = new GameObject("Dummy");
		dummy.tag = "Enemies";
		dummy.AddComponent<Collider>().size = new Vector3(2, 2, 2);
		// A 2-unit box, tagged and on the radar, 2 units right of the scope reticule, is what the
		// lock is expected to catch.
		dummy.transform.position = GameObject.Find("lookReticuleScope").transform.position + new Vector3(2f, 0, 0);
		GameManage.enemyRadar.Push("Dummy");
		Play.Frames(2);
		Assert.Equal(1, ReticuleScope.lzlock);
		Assert.Same(dummy, ReticuleScope.lzgo);
		// Straight shots would pass beside it; the locked shots turn and explode on it.
		bool hit = false;
		for (int i = 0; i < 40; i++)
		{
			Play.Frames(1, "Fire1");
			// The dummy is put back beside the scope every frame so it keeps pace with the moving
			// rig; an explosion seen on any frame counts as a hit.
			dummy.transform.position = GameObject.Find("lookReticuleScope").transform.position + new Vector3(2f, 0, 0);
			hit |= Engine.Objects.Exists(g => g.name == "Explosion(Clone)");
		}
		Assert.True(hit);
		Assert.True(Brushed("PlasmaBullet"));
		// Moving the dummy 50 units away is expected to drop the lock within two frames.
		dummy.transform.position += new Vector3(50, 0, 0);
		Play.Frames(2);
		Assert.Equal(0, ReticuleScope.lzlock);
	}
}
