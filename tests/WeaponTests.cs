using UnityEngine;
using Xunit;

public class WeaponTests
{
	[Fact]
	public void PulverizerTargetsTheNearestRadarEnemiesFirst()
	{
		Play.Scene(0);
		Play.Frames(1, "Tab"); Play.Frames(1); Play.Frames(1, "Tab"); Play.Frames(1);
		Play.Frames(1, "Fire1");
		Play.Frames(30);
		Assert.Equal(1, Shooter.gunActive);
		Vector3 ship = GameObject.Find("Space_Shooter").transform.position;
		foreach (string n in new[] { "Far", "Mid", "Near" })
		{
			new GameObject(n).transform.position = ship + new Vector3(0, n == "Far" ? 30 : (n == "Mid" ? 20 : 10), 0);
			GameManage.enemyRadar.Push(n);
		}
		Play.Frames(1, "Fire2");
		Assert.Equal(new object[] { "Near", "Mid", "Far", "Near", "Mid", "Far", "Near", "Mid", "Far" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<object>(Shooter.secondaryShotTargets)));
		Assert.Equal(1, GameManage.SAextendTimer);
		Play.Frames(2);
		Assert.Equal(9, Engine.Objects.FindAll(g => g.name == "BulletSpecialShot(Clone)").Count);
	}
}
