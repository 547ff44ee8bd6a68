/*
 * Drives the title screen and level-end flow of scenes 0 to 2 with simulated keys, mouse and gaze.
 * It then checks the shared static game state, saved PlayerPrefs, panel textures and the loaded
 * level. Each test loads a scene with Play.Scene before sending input. Later steps depend on the
 * frames that earlier steps let pass.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	/// <summary>
	/// Panels show their state through the main texture of their material, so its name tells which
	/// image is on screen.
	/// </summary>
	static Texture PanelTexture(string name) { return GameObject.Find(name).renderer.material.mainTexture; }

	[Fact]
	public void TitleKeysChangeSaveAndReadBackTheSettings()
	{
		Play.Scene(0);
		Play.Frames(10);
		// Five keys, one frame each; together they are expected to give scheme 2, both controller
		// flags off, sensitivity 0.7 and damage off.
		Play.Frames(1, "Space"); Play.Frames(1, "K"); Play.Frames(1, "L"); Play.Frames(1, "PageUp"); Play.Frames(1, "I");
		Play.Frames(10);
		Assert.Equal(2, GameManage.controlScheme);
		Assert.Equal(0, GameManage.controllerKill);
		Assert.Equal(0, GameManage.controllerKillAim);
		Assert.Equal(0.7f, GameManage.msensitivity, 3);
		Assert.Equal(0, GameManage.damageexists);
		Assert.Equal("ctrltexture2", PanelTexture("titleActCtrl").name);
		Assert.Equal("audDamageOff", Play.Get<AudioSource>("SfxHandler").clip.name);
		GameManage.damageexists = 1;
		// A new start reads the saved values back; one out of range falls back.
		PlayerPrefs.SetInt("controllerKillMode", 5);
		Engine.LoadLevel(0);
		Play.Frames(10);
		Assert.Equal(2, GameManage.controlScheme);
		Assert.Equal(1, GameManage.controllerKill);
		Assert.Equal(0.7f, GameManage.msensitivity, 3);
	}

	[Fact]
	public void DifficultyStepsSavesAndReloadsTheScene()
	{
		Play.Scene(0);
		Play.Frames(10);
		// One J press steps the saved difficulty to 2 at once, with aggressivity 1.6 for that
		// step.
		Play.Frames(1, "J");
		Assert.Equal(1.6f, EnemyManager.aggressivity);
		Assert.Equal(2, PlayerPrefs.GetInt("difficultySetting", -1));
		Play.Frames(10);
		Assert.Equal("difficulty2", PanelTexture("titleDiff").name);
		// Held for three frames, J advances only one step, from 2 to 3, so a held key counts as a
		// single press.
		Play.Frames(3, "J");
		Assert.Equal(3, PlayerPrefs.GetInt("difficultySetting", -1));
		// The frame without J lets the next press count again; it moves on from 3 and drops
		// aggressivity to 0.7.
		Play.Frames(1); Play.Frames(1, "J");
		Assert.Equal(0.7f, EnemyManager.aggressivity);
	}

	[Fact]
	public void SceneKeysLoadAnotherSceneButNotTheCurrentOne()
	{
		Play.Scene(1);
		// Alpha2 names scene 1, which is already running, so holding it for five frames leaves
		// scene 1 loaded.
		Play.Frames(5, "Alpha2");
		Assert.Equal(1, Engine.loadedLevel);
		Play.Frames(1);
		Play.Frames(1, "Alpha3");
		Assert.Equal(2, Engine.loadedLevel);
		// Writing the command name into lookCommandCall, with no key pressed, is expected to load
		// scene 0 within two frames.
		GameManage.lookCommandCall = "scene";
		Play.Frames(2);
		Assert.Equal(0, Engine.loadedLevel);
	}

	[Fact]
	public void TabLoadsTheNextActAtItsStart()
	{
		Play.Scene(0);
		Play.Frames(5);
		// Three Tab presses, each followed by an empty frame so the next one counts, land at an
		// act that puts the rig at y 1950 and z -8400, on leg 6 with message 4 and music 1.
		for (int act = 0; act <= 2; act++) { Play.Frames(1, "Tab"); Play.Frames(1); }
		Vector3 rig = GameObject.Find("OVRCameraController").transform.position;
		Assert.Equal(1950f, rig.y, 2);
		Assert.Equal(-8400f, rig.z, 2);
		Assert.Equal(-8400f + Ship01MotionManager.zspacing, GameObject.Find("Space_Shooter").transform.position.z, 2);
		Assert.Equal(6, Scene01MotionController.moveat);
		Assert.Equal(4, GameManage.messageat);
		Assert.Equal(1, GameManage.musicat);
	}

	[Fact]
	public void StaringAtAGazeButtonRunsItsCommand()
	{
		Play.Scene(0);
		Play.Frames(5);
		// titleDiff sits where the aim points after 15 units up.
		Play.Frames(18, "Mouse_Y=1");
		// Forty frames of steady aim fire the button once, and sixty more fire it again, moving
		// difficulty from 1 to 2.
		Play.Frames(40);
		Assert.Equal(1, PlayerPrefs.GetInt("difficultySetting", -1));
		Play.Frames(60);
		Assert.Equal(2, PlayerPrefs.GetInt("difficultySetting", -1));
	}

	[Fact]
	public void Fire1StartsTheLevelAndAutostartStartsTheNextOnce()
	{
		Play.Scene(0);
		Play.Frames(5);
		Play.Frames(1, "Fire1");
		Play.Frames(1);
		Assert.Equal(1, GameManage.levelstate);
		// Starting stops the title music and hides the title logo within one frame.
		Assert.False(Play.Get<AudioSource>("MusicHandler").isPlaying);
		Assert.False(GameObject.Find("TitleLogo").renderer.enabled);
		// With autoStartScene at 1 when scene 1 loads, the level starts without Fire1 and the flag
		// is expected to be cleared to 0.
		PlayerPrefs.SetInt("autoStartScene", 1);
		Play.Scene(1);
		PlayerPrefs.SetInt("autoStartScene", 1);
		Engine.LoadLevel(1);
		Play.Frames(2);
		Assert.Equal(1, GameManage.levelstate);
		Assert.Equal(0, PlayerPrefs.GetInt("autoStartScene", -1));
	}

	[Fact]
	public void LevelEndsByObjectiveDeathOrEscapeAndMovesOn()
	{
		Play.Scene(0);
		Play.Frames(1, "Fire1");
		// Marking the objective done ends the game within two frames, shows the completed title
		// and saves autoStartScene as 1.
		GameManage.objectivecomplete = 1;
		Play.Frames(2);
		Assert.Equal(1, GameManage.gameover);
		Assert.Equal("titleGameCompleted", PanelTexture("GameEndTitle").name);
		Assert.Equal(1, PlayerPrefs.GetInt("autoStartScene", -1));
		// About 20 seconds at 60 frames a second later, the end screen is expected to move on to
		// scene 1.
		Play.Frames(20 * 60 + 5);
		Assert.Equal(1, Engine.loadedLevel);

		Play.Scene(2);
		Play.Frames(1, "Fire1");
		// Escape held for 130 frames ends the game with the ended title; after an empty frame,
		// Fire1 reloads scene 2 with gameover cleared.
		Play.Frames(130, "Escape");
		Assert.Equal(1, GameManage.gameover);
		Assert.Equal("titleGameEnded", PanelTexture("GameEndTitle").name);
		Play.Frames(1);
		Play.Frames(1, "Fire1");
		Play.Frames(1);
		Assert.Equal(2, Engine.loadedLevel);
		Assert.Equal(0, GameManage.gameover);
	}

	[Fact]
	public void CameraModeOneShowsTheMainCameraAndForcesSchemeOne()
	{
		// The scene is built with the mode set, as CAMERAMODE=1 sets it for the example.
		SceneBuilder.cameraMode = 1;
		Play.Scene(0);
		// The mode is cleared straight after the build so later scenes build normally; the saved
		// scheme 2 is still expected to be forced to 1.
		SceneBuilder.cameraMode = 0;
		PlayerPrefs.SetInt("controlScheme", 2);
		Play.Frames(1);
		Assert.True(GameObject.Find("MainCamera").camera.enabled);
		Assert.Null(GameObject.Find("ScorePanel3D"));
		Assert.Equal(1, GameManage.controlScheme);
	}
}
