/*
 * Sets three powerup flags in scene 0, switches scenes with the Alpha2 key and expects each flag
 * to be back at zero in scene 1.
 */
using UnityEngine;
using Xunit;

public class PowerupTests
{
	[Fact]
	public void NoPowerupCarriesOverIntoTheNextScene()
	{
		Play.Scene(0);
		Play.Frames(2);
		GameManage.shotSpread = 1;
		GameManage.wdShield = 1;
		GameManage.wdShieldKilled = 1;
		Play.Frames(1, "Alpha2");
		Play.Frames(1);
		Assert.Equal(1, Engine.loadedLevel);
		Assert.Equal(0, GameManage.shotSpread);
		Assert.Equal(0, GameManage.wdShield);
		Assert.Equal(0, GameManage.wdShieldKilled);
	}
}
