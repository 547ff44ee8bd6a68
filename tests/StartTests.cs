/*
 * Runs each scene through a title wait, then flies it with Fire1 held, expecting the level
 * started, the rig past its start and shots fired.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Theory]
	[InlineData(0, 900)]
	[InlineData(1, 2100)]
	[InlineData(2, 3300)]
	public void EachSceneStartsFliesItsLegsAndFires(int level, int frames)
	{
		Play.Scene(level);
		float startZ = SceneBuilder.RigStart[level].z;
		Play.Frames(60);
		Assert.Equal(0, GameManage.levelstate);
		Play.Frames(frames, "Fire1");
		Assert.Equal(1, GameManage.levelstate);
		Assert.True(Scene01MotionController.plcurrentz > startZ + 50);
		Assert.True(GameManage.plshots > 0);
	}
}
