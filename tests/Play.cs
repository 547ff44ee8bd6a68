// Builds a scene with the example's SceneBuilder and drives frames through the stand-in's loop.
// Statics live on between tests as between scenes, so each start resets them as the game does.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static void Scene(int level)
	{
		// Lets go of what the last test held, so the first press here counts as a press.
		Frames(1);
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "railshooter-tests-prefs.txt");
		File.Delete(PlayerPrefs.path);
		Engine.sceneBuilder = SceneBuilder.Build;
		Engine.LoadLevel(level);
		Get<GameManage>("OVRCameraController").resetGameState();
		ColliderHandle.shipHP = 100;
		GameManage.shotLevel = 1;
		GameManage.damageexists = 1;
		// The dice start over, as in a fresh start, so what a scene does depends on it alone.
		Random.seed = 0;
	}

	/// <summary>Starts the level from the act with damage off; act -1 is the scene's own start.</summary>
	public static void StartAct(int level, int act)
	{
		Scene(level);
		GameManage.damageexists = 0;
		Frames(30);
		// After the reset (resetGameState) the first Tab selects act 0.
		for (int i = 0; i <= act; i++) { Frames(1, "Tab"); Frames(5); }
		Frames(2);
		Frames(1, "Fire1");
	}

	public static void Frames(int count, params string[] tokens)
	{
		for (int i = 0; i < count; i++)
		{
			Input.Hold(tokens);
			Engine.Step();
		}
	}

	public static T Get<T>(string objectName) where T : Component
	{
		return GameObject.Find(objectName).GetComponent<T>();
	}
}

public static class Shots
{
	/// <summary>Fires one enemy shot of the prefab named at Space_Shooter from just ahead of it.</summary>
	public static GameObject At(string prefab)
	{
		Vector3 ship = GameObject.Find("Space_Shooter").transform.position;
		GameObject shot = (GameObject)Object.Instantiate(SceneBuilder.prefabs[prefab], ship + new Vector3(0, 0, 3), Quaternion.identity);
		shot.rigidbody.velocity = new Vector3(0, 0, -30);
		return shot;
	}
}
