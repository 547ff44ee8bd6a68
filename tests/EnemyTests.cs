using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void MinibossesResetAndReportTheirOwnHp()
	{
		Play.Scene(0);
		Play.Frames(1, "Fire1");
		Vector3 rig = GameObject.Find("OVRCameraController").transform.position;
		GameObject.Find("Enemy03Miniboss").transform.position = rig + new Vector3(0, 0, 10);
		GameObject.Find("Enemy04Miniboss").transform.position = rig + new Vector3(0, 0, 10);
		Enemy02ColliderHandle.shipHP = 7;
		Enemy03ColliderHandle.shipHP = 1;
		Enemy04ColliderHandle.shipHP = 1;
		Play.Frames(3);
		Assert.Equal(Enemy03ColliderHandle.shipStartHP, Enemy03ColliderHandle.shipHP);
		Assert.Equal(Enemy04ColliderHandle.shipStartHP, Enemy04ColliderHandle.shipHP);
		Assert.Equal(7, Enemy02ColliderHandle.shipHP);
	}
}
