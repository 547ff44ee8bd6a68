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
}
