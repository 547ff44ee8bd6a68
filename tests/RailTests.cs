using UnityEngine;
using Xunit;

public class RailTests
{
	[Fact]
	public void LevelStartedFromAnActFliesTheLegsLeftAndStops()
	{
		Play.Scene(0);
		for (int act = 0; act <= 3; act++) { Play.Frames(1, "Tab"); Play.Frames(1); }
		Assert.Equal(10, Scene01MotionController.moveat);
		Assert.Equal(2, Scene01MotionController.moves);
		GameManage.damageexists = 0;
		Play.Frames(1, "Fire1");
		// The boss stop leg ends early as a boss kill makes it, then the rig flies the last leg.
		Play.Frames(60);
		Scene01MotionController.movetimecounter = 1783;
		Play.Frames(14 * 60);
		GameManage.damageexists = 1;
		Assert.Equal(0, Scene01MotionController.moves);
		Assert.True(Scene01MotionController.plcurrentz > -7900f);
	}
}
