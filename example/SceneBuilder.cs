// The scenes are not here, so this builds each build index's GameObjects in code, as the engine
// would load them: the objects the scripts look up by name, the player rig, the HUD, the prefabs
// the public fields need (blank placeholder clips and textures), and one of each placed object the
// scene's scripts expect along the rail. Used by the example and by the tests.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class SceneBuilder
{
	static Dictionary<string, GameObject> prefabs;
	static GameObject rig, ship;

	/// <summary>Where each scene's rig starts: x, y, z.</summary>
	public static readonly Vector3[] RigStart = {
		new Vector3(-3.92519f, 1996.554f, -9313.656f), new Vector3(0, 0, -10000), new Vector3(5600, 108.6129f, -8700) };

	/// <summary>The gaze buttons: name, command, and the aim offset (MouseTarget x, y) that points the scope at it.</summary>
	public static readonly object[][] GazeButtons = {
		new object[] { "titleAct", "act", -20f, 10f }, new object[] { "SelectFooter", "scene", -10f, 10f },
		new object[] { "SelectFooterScene1", "scene1", 10f, 10f }, new object[] { "SelectFooterScene2", "scene2", 20f, 10f },
		new object[] { "SelectFooterScene3", "scene3", -20f, -10f }, new object[] { "titleActCtrl", "controls", -10f, -10f },
		new object[] { "MouseUp", "mouse-up", 10f, -10f }, new object[] { "MouseDown", "mouse-down", 20f, -10f },
		new object[] { "titleAimCtrl", "aim", -20f, 0f }, new object[] { "titleMoveCtrl", "movement", 20f, 0f },
		new object[] { "titleDiff", "diff", 0f, 15f } };

	public static void Build(int level)
	{
		prefabs = new Dictionary<string, GameObject>();
		MakePrefabs();
		Vector3 start = RigStart[level];

		rig = Obj("OVRCameraController", start);
		rig.AddComponent<AudioSource>();
		GameManage game = rig.AddComponent<GameManage>();
		game.sceneNumber = level;
		rig.AddComponent<EnemyManager>();
		CameraModeController cams = rig.AddComponent<CameraModeController>();
		cams.cam1 = Obj("CameraLeft", start, rig).AddComponent<Camera>();
		cams.cam2 = Obj("CameraRight", start, rig).AddComponent<Camera>();
		Scene01MotionController motion = rig.AddComponent<Scene01MotionController>();
		motion.resetposx = start.x; motion.resetposy = start.y; motion.resetposz = start.z;
		if (level == 0) rig.AddComponent<Scene01Data>();
		if (level == 1) rig.AddComponent<Scene02Data>();
		if (level == 2) rig.AddComponent<Scene03Data>();
		foreach (string channel in new[] { "CommunicationHandler", "SfxHandler", "Sfx2Handler", "MusicHandler" })
		{
			GameObject g = Obj(channel, start, rig);
			g.AddComponent<AudioSource>();
			g.AddComponent(Type.GetType(channel + ", Game"));
		}
		Obj("OVRBullpenBox", start + new Vector3(0, 1, 6));

		ship = Obj("Space_Shooter", start + new Vector3(0, 0, Ship01MotionManager.zspacing));
		ship.AddComponent<AudioSource>();
		ship.AddComponent<AudioSource>();
		Box(ship, new Vector3(1.5f, 0.6f, 2));
		ship.AddComponent<Rigidbody>().isKinematic = true;
		ship.AddComponent<Ship01MotionManager>().followObject = Obj("FollowObject", start + new Vector3(0, 0, 10), rig).transform;
		Shooter shooter = ship.AddComponent<Shooter>();
		shooter.pulverizerDistanceSource = ship;
		ship.AddComponent<ColliderHandle>();
		ship.AddComponent<MouseLookCustom>();
		Obj("ShipThrust", ship.transform.position, ship).AddComponent<ThrustSpin>();
		GameObject scope = Obj("lookReticuleScope", ship.transform.position + new Vector3(0, 0, 20), ship);
		Box(scope, Vector3.one, true);
		scope.AddComponent<ReticuleScope>();
		Obj("MouseTarget", start + new Vector3(0, 0, 45));

		BuildHud(level, start);
		BuildRail(level, start);
		Wire();
	}

	// ---- helpers ----

	static GameObject Obj(string name, Vector3 position, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<Renderer>();
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = position;
		return g;
	}

	static Collider Box(GameObject g, Vector3 size, bool trigger = false)
	{
		Collider c = g.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = trigger;
		return c;
	}

	static GameObject Prefab(string name, params Type[] scripts)
	{
		GameObject g = Obj(name, Vector3.zero);
		foreach (Type t in scripts) g.AddComponent(t);
		prefabs[name] = g;
		return Engine.MakePrefab(g);
	}

	static GameObject Bullet(string name, params Type[] scripts)
	{
		GameObject g = Prefab(name, scripts);
		g.tag = "Bullets";
		Box(g, new Vector3(0.4f, 0.4f, 0.8f));
		g.AddComponent<Rigidbody>();
		return g;
	}

	static Rigidbody Body(string name) { return prefabs[name].rigidbody; }

	// ---- prefabs ----

	static void MakePrefabs()
	{
		Prefab("Explosion", typeof(DestroyMe));
		Prefab("ExplosionRing", typeof(CannotDetroyMyself));
		Prefab("HitEffect", typeof(DestroyMe));
		Prefab("InvincibilityBubble", typeof(CannotDetroyMyself));
		foreach (string n in new[] { "PlasmaBullet", "PlasmaBulletBlue" }) Bullet(n, typeof(ColliderManage));
		Bullet("Bullet", typeof(ColliderManage)).rigidbody.velocity = new Vector3(0, 0, 90);
		Bullet("BulletSpecialShot", typeof(ColliderManageSpecial));
		Bullet("EnemyBullet", typeof(EnemyBulletCollide));
		Bullet("EnemyBulletHoming", typeof(EnemyBulletCollide), typeof(EnemyBulletHoming));
		Bullet("EnemyBullet02", typeof(Enemy02BulletCollide));
		Bullet("EnemyBullet03Special", typeof(Enemy03BulletCollide));
		Bullet("EnemyBossBullet01", typeof(EnemyBoss01Bullet01Collide));
		Bullet("EnemyBossBullet02", typeof(EnemyBoss01Bullet02Collide));
		Bullet("EnemyCanonBullet", typeof(EnemyBoss01CanonBulletCollide));
		GameObject circle = Prefab("CircleShot", typeof(DestroyMe));
		for (int i = 0; i < 4; i++)
		{
			GameObject part = Engine.MakePrefab((GameObject)UnityEngine.Object.Instantiate(prefabs["EnemyBullet"]));
			part.name = "EnemyBullet";
			part.transform.parent = circle.transform;
			part.transform.localPosition = Quaternion.Euler(0, 0, 90 * i) * new Vector3(1.5f, 0, 0);
		}
		GameObject indicator = Prefab("EnemyIndicatorSpawn", typeof(EnemyIndicatorFollow));
		Obj("EnemyIndicator", Vector3.zero, indicator);
		Obj("EnemyHealth", Vector3.zero, indicator);
		Engine.MakePrefab(indicator);
		((EnemyIndicatorFollow)indicator.GetComponent(typeof(EnemyIndicatorFollow))).hasHealth = 1;
	}

	// ---- HUD ----

	static void BuildHud(int level, Vector3 start)
	{
		GameObject hud = Obj("HUD", start + new Vector3(0, 0, -2), rig);
		List<string> panels = new List<string> { "HealthBarPanel", "LevelBar", "LevelBarBase", "PulverizerBar", "PulverizerBarBase",
			"GameLoading", "GameEndTitle", "GameEndFooter", "MovementIndicator", "sumCountDown1", "sumCountDown2", "ReticuleHolder" };
		for (int i = 1; i <= 5; i++)
		{
			panels.Add("pointsPanel" + i);
			foreach (string sum in new[] { "sumPoints", "sumDestroyed", "sumHits", "sumShots", "sumHitsVs" }) panels.Add(sum + i);
		}
		for (int i = 1; i <= 3; i++) { panels.Add("healthPanel" + i); panels.Add("mousePanel" + i); }
		foreach (string set in new[] { "healthPanel", "ScorePanel", "ControlSelectPanel", "mousePanel", "GameOverTitle", "StartSelectPanel", "SummaryPanel", "DaylightWater" })
		{
			panels.Add(set + "3D");
			panels.Add(set + "2D");
		}
		foreach (string p in panels) Obj(p, hud.transform.position, hud);
		Obj("MainCamera", hud.transform.position, hud).AddComponent<Camera>();
		Obj("HealthIcon", hud.transform.position, hud).AddComponent<HealthChecker>();
		Obj("HealthWarning", hud.transform.position, hud).AddComponent<HealthHide>();
		Obj("InvincibilityPanel", hud.transform.position, hud).AddComponent<InvincibilityFade>();
		Obj("InvincibilityIcon", hud.transform.position, hud).AddComponent<InvincibilityHide>();
		Obj("TitlePanel", hud.transform.position, hud).AddComponent<GameStartFade>();
		Obj("TitleLogo", hud.transform.position, hud).AddComponent<GameStartHide>();
		Obj("GameOverPanel", hud.transform.position, hud).AddComponent<GameOverHide>();
		GameTutorialFade tutorial = Obj("TutorialPanel", hud.transform.position, hud).AddComponent<GameTutorialFade>();
		tutorial.fadeIn = 2; tutorial.fadeOut = 6;
		Vector3 shipAt = start + new Vector3(0, 0, Ship01MotionManager.zspacing);
		foreach (object[] b in GazeButtons)
		{
			Vector3 aim = new Vector3((float)b[2], (float)b[3], 45 - Ship01MotionManager.zspacing);
			GameObject button = Obj((string)b[0], shipAt + aim.normalized * 20, rig);
			Box(button, new Vector3(2, 2, 2), true);
			button.AddComponent<ColliderLookCommand>().commandName = (string)b[1];
		}
	}

	// ---- the rail ----

	static void BuildRail(int level, Vector3 start)
	{
		float z = start.z;
		GameObject light = Obj("SceneLight", start + new Vector3(0, 50, 0));
		light.AddComponent<Light>();
		light.AddComponent<yeild>();
		if (level == 1) Obj("SubspaceTunnel", start, rig).AddComponent<SubspaceMotion>();
		if (level == 0)
		{
			Obj("Floor", start + new Vector3(0, -30, 0)).AddComponent<ScrollFloor>();
			for (int i = 1; i <= 3; i++) Obj("Obstacle" + i, start + new Vector3(10 * i - 20, -25, 60));
		}
	}

	// ---- placeholders and prefab fields ----

	static readonly Dictionary<string, string> prefabFields = new Dictionary<string, string> {
		{ "explosionPrefab", "Explosion" }, { "explosionAltPrefab", "ExplosionRing" }, { "hitEffectPrefab", "HitEffect" },
		{ "deathPrefab", "Explosion" }, { "destructionPrefab", "Explosion" }, { "invBubble", "InvincibilityBubble" },
		{ "ramCharge", "EnemyCanonBullet" }, { "indicatorSpawn", "EnemyIndicatorSpawn" }, { "circleShot", "CircleShot" },
		{ "canonProjectile", "EnemyCanonBullet" }, { "splprojectile", "Bullet" }, { "projectileSpecial1", "BulletSpecialShot" } };

	/// <summary>Fills the public fields the scene would: blank clips and textures, prefabs by field name, the rig and the ship.</summary>
	static void Wire()
	{
		Shooter shooter = (Shooter)ship.GetComponent(typeof(Shooter));
		shooter.projectile = Body("PlasmaBullet");
		shooter.projectile3 = Body("PlasmaBullet");
		shooter.projectile2 = Body("PlasmaBulletBlue");
		List<GameObject> all = new List<GameObject>(Engine.Objects);
		all.AddRange(prefabs.Values);
		foreach (GameObject g in all)
			foreach (Component c in g.GetComponents(typeof(MonoBehaviour)))
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (f.GetValue(c) != null) continue;
					string p;
					if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
					else if (f.FieldType == typeof(Texture)) f.SetValue(c, new Texture { name = f.Name });
					else if (prefabFields.TryGetValue(f.Name, out p))
					{
						GameObject pf = prefabs[p];
						f.SetValue(c, f.FieldType == typeof(GameObject) ? pf : (object)pf.GetComponent(f.FieldType));
					}
					else if (f.Name == "trackCam" || f.Name == "trackMaster") f.SetValue(c, rig);
					else if (f.Name == "trackPlayer") f.SetValue(c, ship);
				}
	}
}
