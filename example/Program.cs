// The start: builds scene SCENE with SceneBuilder, then runs it frame by frame (1/60 s each) while
// reading the input script: one line per step, `FRAMES TOKEN...`, the tokens held for FRAMES frames.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- SCENE INPUTFILE");
			return 2;
		}
		// The game's detailed log, a static its developers switched on in code.
		if (Environment.GetEnvironmentVariable("DEEPLOG") == "1") GameManage.deeplog = 1;
		// The scenes' camera mode, a field set in the editor.
		int.TryParse(Environment.GetEnvironmentVariable("CAMERAMODE"), out SceneBuilder.cameraMode);
		Engine.sceneBuilder = SceneBuilder.Build;
		Engine.LoadLevel(int.Parse(args[0]));
		foreach (string raw in File.ReadAllLines(args[1]))
		{
			string[] parts = raw.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0 || parts[0].StartsWith("#")) continue;
			string[] tokens = new string[parts.Length - 1];
			Array.Copy(parts, 1, tokens, 0, tokens.Length);
			for (int f = int.Parse(parts[0]); f > 0 && !Engine.quit; f--)
			{
				UnityEngine.Input.Hold(tokens);
				Engine.Step();
				if (Mathf.FloorToInt(Time.time * 60 + 0.5f) % 300 == 0) Status();
			}
			if (Engine.quit) break;
		}
		Status();
		// The engine writes the settings out when the player closes.
		PlayerPrefs.Save();
		Console.WriteLine("Run ended at " + Time.time.ToString("F2") + " s in scene " + Engine.loadedLevel + (Engine.quit ? " (quit)" : ""));
		return 0;
	}

	/// <summary>A line of the game's state every 5 s, so a run shows what the scripts do.</summary>
	static void Status()
	{
		Vector3 rig = GameObject.Find("OVRCameraController").transform.position;
		GameObject ship = GameObject.Find("Space_Shooter");
		Vector3 shipAt = ship == null ? Vector3.zero : ship.transform.position - rig;
		Vector3 aim = GameObject.Find("MouseTarget").transform.position - rig;
		Console.WriteLine("[" + Time.time.ToString("F2") + " s] scene " + Engine.loadedLevel + " levelstate " + GameManage.levelstate
			+ " z " + Scene01MotionController.plcurrentz.ToString("F1") + " speed " + Ship01MotionManager.curzspeed.ToString("F3")
			+ " ship " + shipAt.x.ToString("F1") + "," + shipAt.y.ToString("F1") + "," + shipAt.z.ToString("F1")
			+ " aim " + aim.x.ToString("F1") + "," + aim.y.ToString("F1")
			+ " gun " + Shooter.gunActive + " hp " + ColliderHandle.shipHP
			+ " aids " + GameManage.wdRapidReload + GameManage.wdEnergize + GameManage.wdShield + GameManage.shotSpread
			+ " points " + GameManage.shipPoints + " shots " + GameManage.plshots
			+ " hits " + GameManage.plhits + " kills " + GameManage.plkills + " radar " + GameManage.enemyRadar.length + " gameover " + GameManage.gameover);
		// With the detailed log, the scenery's state too.
		if (GameManage.deeplog == 1)
			Console.WriteLine("  scenery: thrust " + Look("ShipThrust", g => g.renderer.material.GetTextureOffset("_MainTex").y.ToString("F2"))
				+ " floor z " + Look("Floor", g => (g.transform.position.z - rig.z).ToString("F1"))
				+ " tunnel " + Look("SubspaceTunnel", g => g.renderer.material.GetTextureOffset("_MainTex").ToString())
				+ " light " + Look("SceneLight", g => g.light.intensity.ToString("F2"))
				+ " circle " + Look("ReticuleCircle1", g => g.transform.localRotation.ToString())
				+ " glow y " + Look("ShipGlow", g => (g.transform.position.y - rig.y).ToString("F1"))
				+ " horizon " + Look("Horizon", g => (g.transform.position.z - rig.z).ToString("F1"))
				+ "\n  hud:" + string.Concat(Array.ConvertAll(new[] { "HealthWarning", "InvincibilityIcon", "TitleLogo", "GameOverPanel",
					"TutorialPanel", "BossBanner", "Boss02SegmentTwoBanner", "ScorePanel3D", "ScorePanel2D" }, n => " " + n + " " + Look(n, g => g.renderer.enabled ? "on" : "off")))
				+ " MainCamera " + Look("MainCamera", g => g.camera.enabled ? "on" : "off") + " scheme " + GameManage.controlScheme);
	}

	static string Look(string name, Func<GameObject, string> what)
	{
		GameObject g = GameObject.Find(name);
		return g == null ? "-" : what(g);
	}
}
