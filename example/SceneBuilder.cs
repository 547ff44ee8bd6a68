// The scenes are not here, so this builds each build index's GameObjects in code, as the engine
// would load them: the objects the scripts look up by name, the player rig, the HUD, the prefabs
// the public fields need (blank placeholder clips and textures), and one of each placed object the
// scene's scripts expect along the rail. Used by the example and by the tests.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The static fields are shared by every helper below and are replaced on each Build call, so after
/// a second build only the newest scene's rig, ship and prefab table are reachable here.
/// </summary>
public static class SceneBuilder
{
	/// <summary>
	/// Maps a prefab name to the object Prefab built, stored before that object is passed to
	/// Engine.MakePrefab; Body and Wire index it by name, so a name not made in MakePrefabs throws
	/// KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, GameObject> prefabs;
	/// <summary>The scene's camera mode (CameraModeController.cameraMode): 0 the headset, 1 a screen.</summary>
	public static int cameraMode;
	/// <summary>
	/// Build sets both before it calls BuildHud, BuildRail and Wire, which parent objects to rig
	/// and hand rig and ship to script fields.
	/// </summary>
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

	/// <summary>
	/// Program hands this method to Engine.sceneBuilder, and it is called with the build index. The
	/// order matters: layer rules and prefabs come first, because Enemy01, Boss01 and Wire read
	/// prefabs; the rig and ship come next, because the HUD and the rail use them; Wire runs last,
	/// so it sees every object built.
	/// </summary>
	public static void Build(int level)
	{
		// A new table for each build, so prefab entries from an earlier scene are not used again.
		prefabs = new Dictionary<string, GameObject>();
		// Player bullets on layer 8 pass through one another, and enemy bullets on layer 9 pass
		// through beams on layer 10.
		Physics.IgnoreLayerCollision(PlayerShots, PlayerShots);
		Physics.IgnoreLayerCollision(EnemyShots, EnemyBeams);
		MakePrefabs();
		// The level indexes RigStart, so only 0, 1 and 2 are valid; any other value throws
		// IndexOutOfRangeException before any object is made.
		Vector3 start = RigStart[level];

		rig = Obj("OVRCameraController", start);
		rig.AddComponent<AudioSource>();
		GameManage game = rig.AddComponent<GameManage>();
		game.sceneNumber = level;
		rig.AddComponent<EnemyManager>();
		CameraModeController cams = rig.AddComponent<CameraModeController>();
		// This copies the static that Program fills from CAMERAMODE; when that variable is unset
		// or not a number, int.TryParse leaves 0, the headset mode.
		cams.cameraMode = cameraMode;
		cams.cam1 = Obj("CameraLeft", start, rig).AddComponent<Camera>();
		cams.cam2 = Obj("CameraRight", start, rig).AddComponent<Camera>();
		Scene01MotionController motion = rig.AddComponent<Scene01MotionController>();
		motion.resetposx = start.x; motion.resetposy = start.y; motion.resetposz = start.z;
		// Each scene gets exactly one data script. Scene01Data fetches Scene01MotionController
		// from its own object, so it has to sit on the rig next to the motion controller.
		if (level == 0) rig.AddComponent<Scene01Data>();
		if (level == 1) rig.AddComponent<Scene02Data>();
		if (level == 2) rig.AddComponent<Scene03Data>();
		// Each channel name is both the object's name and the name of a script class, resolved by
		// Type.GetType from the assembly named Game.
		foreach (string channel in new[] { "CommunicationHandler", "SfxHandler", "Sfx2Handler", "MusicHandler" })
		{
			GameObject g = Obj(channel, start, rig);
			// The AudioSource is added before the script, because MusicHandler.Start reads
			// transform.audio.volume.
			g.AddComponent<AudioSource>();
			g.AddComponent(Type.GetType(channel + ", Game"));
		}
		Obj("OVRBullpenBox", start + new Vector3(0, 1, 6));

		// The ship starts Ship01MotionManager.zspacing ahead of the rig along z and is not a child
		// of the rig.
		ship = Obj("Space_Shooter", start + new Vector3(0, 0, Ship01MotionManager.zspacing));
		ship.AddComponent<AudioSource>();
		ship.AddComponent<AudioSource>();
		Box(ship, new Vector3(1.5f, 0.6f, 2));
		// Kinematic, so physics does not push the ship; only its scripts move it.
		ship.AddComponent<Rigidbody>().isKinematic = true;
		// FollowObject rides 10 ahead of the head, which the headset turns.
		GameObject head = Obj("Head", start, rig);
		head.AddComponent<Headset>();
		// FollowObject is a child of Head, 10 ahead of the start, so turning the head swings the
		// point that the ship's motion manager follows.
		ship.AddComponent<Ship01MotionManager>().followObject = Obj("FollowObject", start + new Vector3(0, 0, 10), head).transform;
		Shooter shooter = ship.AddComponent<Shooter>();
		shooter.pulverizerDistanceSource = ship;
		ship.AddComponent<ColliderHandle>();
		ship.AddComponent<MouseLookCustom>();
		Obj("ShipThrust", ship.transform.position, ship).AddComponent<ThrustSpin>();
		// The scope sits where the aim points, as far ahead as MouseTarget.
		GameObject scope = Obj("lookReticuleScope", ship.transform.position + new Vector3(0, 0, 45 - Ship01MotionManager.zspacing), ship);
		// A trigger, so ReticuleScope's OnTriggerEnter and OnTriggerExit fire as Enemies-tagged
		// objects pass through the 4×4×10 box.
		Box(scope, new Vector3(4, 4, 10), true);
		scope.AddComponent<ReticuleScope>();
		// Not parented; Program's Status reports its position relative to the rig as the aim.
		Obj("MouseTarget", start + new Vector3(0, 0, 45));

		BuildHud(level, start);
		BuildRail(level, start);
		Wire();
	}

	// ---- helpers ----

	static GameObject Obj(string name, Vector3 position, GameObject parent = null)
	{
		// Every object gets a Renderer, because Program's Look reads g.renderer.enabled on HUD
		// objects by name.
		GameObject g = new GameObject(name);
		g.AddComponent<Renderer>();
		// The parent is set before the position, so the given position is the world position
		// whatever the parent's transform is.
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
		// Prefab templates are made at the origin with their scripts attached, and they are
		// entered in the table under their own name.
		GameObject g = Obj(name, Vector3.zero);
		foreach (Type t in scripts) g.AddComponent(t);
		prefabs[name] = g;
		return Engine.MakePrefab(g);
	}

	/// <summary>The layers of the player's shots, which pass through one another, and of the
	/// enemies' shots and beams, which pass through each other.</summary>
	const int PlayerShots = 8, EnemyShots = 9, EnemyBeams = 10;

	static GameObject Bullet(string name, params Type[] scripts)
	{
		GameObject g = Prefab(name, scripts);
		g.tag = "Bullets";
		// The layer is picked by name prefix: "EnemyBulletHoming" goes to layer 9 and
		// "PlasmaBullet" to layer 8.
		g.layer = name.StartsWith("Enemy") ? EnemyShots : PlayerShots;
		Box(g, new Vector3(0.25f, 0.25f, 0.8f));
		// The Rigidbody is what Body returns, so Body works on prefabs made through Bullet; the
		// other prefabs in MakePrefabs get no Rigidbody here.
		g.AddComponent<Rigidbody>();
		return g;
	}

	/// <summary>
	/// Returns the Rigidbody of a named prefab, which is used as the projectile fields' type.
	/// </summary>
	static Rigidbody Body(string name) { return prefabs[name].rigidbody; }

	// ---- prefabs ----

	static void MakePrefabs()
	{
		Prefab("Explosion", typeof(DestroyMe));
		Prefab("ExplosionRing", typeof(CannotDetroyMyself));
		Prefab("HitEffect", typeof(DestroyMe));
		Prefab("InvincibilityBubble", typeof(CannotDetroyMyself));
		// The three player bullet prefabs differ only in name and share the same collision script.
		foreach (string n in new[] { "PlasmaBullet", "PlasmaBulletBlue", "Bullet" }) Bullet(n, typeof(ColliderManage));
		Bullet("BulletSpecialShot", typeof(ColliderManageSpecial));
		Bullet("EnemyBullet", typeof(EnemyBulletCollide));
		Bullet("EnemyBulletHoming", typeof(EnemyBulletCollide), typeof(EnemyBulletHoming));
		Bullet("EnemyBullet02", typeof(Enemy02BulletCollide));
		Bullet("EnemyBullet03Special", typeof(Enemy03BulletCollide));
		Bullet("EnemyBossBullet01", typeof(EnemyBoss01Bullet01Collide));
		Bullet("EnemyBossBullet02", typeof(EnemyBoss01Bullet02Collide));
		Bullet("EnemyCanonBullet", typeof(EnemyBoss01CanonBulletCollide));
		// The circle shot is a DestroyMe prefab holding four bullets as children.
		GameObject circle = Prefab("CircleShot", typeof(DestroyMe));
		for (int i = 0; i < 4; i++)
		{
			// Each copy is made from the EnemyBullet prefab, so EnemyBullet has to be built on an
			// earlier line.
			GameObject part = Engine.MakePrefab((GameObject)UnityEngine.Object.Instantiate(prefabs["EnemyBullet"]));
			part.name = "EnemyProtonBullet";
			part.transform.parent = circle.transform;
			// The copies are rotated 90° apart around z at radius 1.5: i=0 at (1.5, 0, 0), i=1 at
			// (0, 1.5, 0), i=2 at (−1.5, 0, 0) and i=3 at (0, −1.5, 0).
			part.transform.localPosition = Quaternion.Euler(0, 0, 90 * i) * new Vector3(1.5f, 0, 0);
		}
		GameObject indicator = Prefab("EnemyIndicatorSpawn", typeof(EnemyIndicatorFollow));
		// EnemyIndicator and EnemyHealth are attached as children after Prefab has already run
		// once, and Engine.MakePrefab is called again on the indicator afterwards.
		Obj("EnemyIndicator", Vector3.zero, indicator);
		Obj("EnemyHealth", Vector3.zero, indicator);
		Engine.MakePrefab(indicator);
		indicator.GetComponent<EnemyIndicatorFollow>().hasHealth = 1;
	}

	// ---- HUD ----

	static void BuildHud(int level, Vector3 start)
	{
		// The HUD sits 2 behind the start as a child of the rig, so it moves with the rig.
		GameObject hud = Obj("HUD", start + new Vector3(0, 0, -2), rig);
		List<string> panels = new List<string> { "HealthBarPanel", "LevelBar", "LevelBarBase", "PulverizerBar", "PulverizerBarBase",
			"GameLoading", "GameEndTitle", "GameEndFooter", "MovementIndicator", "sumCountDown1", "sumCountDown2", "ReticuleHolder" };
		// For each i from 1 to 5 this adds a points panel and five summary fields, 30 names in
		// all.
		for (int i = 1; i <= 5; i++)
		{
			panels.Add("pointsPanel" + i);
			foreach (string sum in new[] { "sumPoints", "sumDestroyed", "sumHits", "sumShots", "sumHitsVs" }) panels.Add(sum + i);
		}
		for (int i = 1; i <= 3; i++) { panels.Add("healthPanel" + i); panels.Add("mousePanel" + i); }
		// Each set gets a 3D and a 2D variant, 16 objects in all.
		foreach (string set in new[] { "healthPanel", "ScorePanel", "ControlSelectPanel", "mousePanel", "GameOverTitle", "StartSelectPanel", "SummaryPanel", "DaylightWater" })
		{
			panels.Add(set + "3D");
			panels.Add(set + "2D");
		}
		foreach (string p in panels) Obj(p, hud.transform.position, hud);
		// This Find succeeds only because ReticuleHolder was created by the panel loop just above.
		GameObject reticule = GameObject.Find("ReticuleHolder");
		Obj("ReticuleCircle1", reticule.transform.position, reticule).AddComponent<CircleRotate1>();
		Obj("ReticuleCircle2", reticule.transform.position, reticule).AddComponent<CircleRotate2>();
		// Program's Status reports whether this camera is enabled.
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
			// The button sits at shipAt + (x, y, 45 − zspacing), which is start + (x, y, 45), the
			// depth of MouseTarget. Moving MouseTarget by the button's x, y puts the scope on it;
			// for example titleAct lies at start + (−20, 10, 45).
			Vector3 aim = new Vector3((float)b[2], (float)b[3], 45 - Ship01MotionManager.zspacing);
			GameObject button = Obj((string)b[0], shipAt + aim, rig);
			Box(button, new Vector3(2, 2, 2), true);
			// The button's command string comes from the table's second slot, and its trigger box
			// is 2 on each side.
			button.AddComponent<ColliderLookCommand>().commandName = (string)b[1];
		}
	}

	// ---- the rail ----

	/// <summary>Where the rig's rail passes at z, read off the scene's legs.</summary>
	static Vector3 RailAt(int level, float z)
	{
		Vector3 s = RigStart[level];
		// The rail holds s.y until z = −9000, then descends 0.52 per unit of z down to a floor of
		// 1950. At z = −8950 the drop is 50 × 0.52 = 26, giving y ≈ 1970.55; at z = −8900 the drop
		// is 52, giving 1944.55, which is clamped to 1950.
		if (level == 0) return new Vector3(s.x, System.Math.Max(1950, s.y - System.Math.Max(0, z + 9000) * 0.52f), z);
		// The tunnel scene runs straight along z at x = 0, y = 0.
		if (level == 1) return new Vector3(0, 0, z);
		// Any level besides 0 and 1 follows scene 2's legs, a sequence of fixed x and y plateaus
		// keyed by z. For example, z = −3000 gives x = 5100 and y = 420; z = −1000 gives x = 4900
		// and y = 550.
		return new Vector3(z < -5350 ? 5550 : (z < -2600 ? 5100 : 4900), z < -3250 ? s.y : (z < -1550 ? 420 : 550), z);
	}

	static void BuildRail(int level, Vector3 start)
	{
		// Status reports this light's intensity.
		GameObject light = Obj("SceneLight", start + new Vector3(0, 50, 0));
		light.AddComponent<Light>();
		light.AddComponent<yeild>();
		// Far scenery keeps its distance ahead of the rig, a glow follows the ship, and the test
		// beam's particles are off.
		Obj("Horizon", start + new Vector3(0, 0, 900)).AddComponent<maintainSpacingFromPlayer>();
		Obj("ShipGlow", start).AddComponent<FollowSomething>().offy = -1;
		GameObject particles = Obj("ParticleBeam", start + new Vector3(0, 10, 60));
		particles.AddComponent<ParticleRenderer>();
		particles.AddComponent<beamtest>();
		// The tunnel exists only in scene 1 and is parented to the rig, so it travels with it.
		if (level == 1) Obj("SubspaceTunnel", start, rig).AddComponent<SubspaceMotion>();
		if (level == 0)
		{
			Obj("Floor", start + new Vector3(0, -30, 0)).AddComponent<ScrollFloor>();
			// The three obstacles sit 60 ahead and 25 below the start, at x offsets of −10, 0 and
			// 10.
			for (int i = 1; i <= 3; i++) Obj("Obstacle" + i, start + new Vector3(10 * i - 20, -25, 60));
		}
		// z of each placed object along this scene's rail (NaN: none in this scene). The minibosses
		// and their checkpoints stand at the scene's stop legs (scene 1, the tunnel, has one, for
		// miniboss 03); in scene 0 the first miniboss, if it escapes, comes back as
		// Enemy20Miniboss_Shooter at the second stop.
		float[][] marks = {
			new float[] { -9150, -9080, -9050, -9000, -8960, -8850, -8525, -8575, float.NaN, -8395, -8170, -8245, -8200, -8040, -7870, -7850 },
			new float[] { -9700, -9600, -9500, -9300, -9200, -9000, float.NaN, -8250, -7520, -7595, float.NaN, -7000, -6800, 0, -6500, -6100 },
			new float[] { -6700, -6600, -8100, -7000, -6900, -6800, -5900, -5850, float.NaN, -5150, -3700, -3795, -4300, -1755, -1700, -150 } };
		// Slots in marks: 0 path ship, 1 spline ship, 2 asteroid, 3 health zone, 4 aids, then
		// checkpoints 01 to 04 at slots 5, 7, 9 and 11 with minibosses 02 to 04 at 6, 8 and 10, 12
		// the cannon, 13 the boss, 14 Checkpoint05 and 15 the level end. Scene 1's boss slot holds
		// 0 and is never read.
		float[] m = marks[level];
		EnemyShip01MotionManager pathShip = Enemy01("Enemy01Path", RailAt(level, m[0]));
		pathShip.enemyPath = "up";
		EnemyShip01MotionManager splineShip = Enemy01("Enemy01Spline", RailAt(level, m[1]));
		splineShip.enemySplinePath = "center-pass-01";
		GameObject container = Obj("SplinePath01", RailAt(level, m[1]));
		container.AddComponent<pathContainerMovement>();
		Transform[] nodes = new Transform[4];
		for (int i = 0; i < 4; i++)
			nodes[i] = Obj("SplineNode" + i, RailAt(level, m[1]) + new Vector3(8 - 5 * i, 3 - 2 * i, 30 - 10 * i), container).transform;
		// shipSplineAnimator needs at least two nodes and moves the ship only once its
		// enableMovement is 1.
		splineShip.GetComponent<shipSplineAnimator>().splineNodes = nodes;
		// With neither path nor spline a ship stalks the player; this one fires circle shots. The
		// beamer flies its path with its beam.
		Enemy01("Enemy01Stalker", RailAt(level, m[0] + 35)).gunType = "circle";
		EnemyShip01MotionManager beamer = Enemy01("Enemy01Beamer", RailAt(level, m[0] - 50));
		beamer.enemyPath = "beamer-dwell-lr";
		beamer.gunType = "beam";
		Beam("plasmaBeamMedium", beamer.gameObject);
		GameObject asteroid = Obj("Asteroid", RailAt(level, m[2]));
		Box(asteroid, new Vector3(3, 3, 3));
		asteroid.AddComponent<AsteroidCollision>();
		GameObject zone = Obj("HealthZone", RailAt(level, m[3]));
		Box(zone, new Vector3(4, 4, 2), true);
		zone.AddComponent<HealthZoneMotion>();
		zone.AddComponent<HealthZoneCollision>();
		zone.AddComponent<UnityCollisionsAreDrunk>();
		// Two reloads in a row: the second extends the first.
		string[] kinds = { "reload", "reload", "energize", "shield", "spread" };
		for (int i = 0; i < kinds.Length; i++)
		{
			// The aids are spaced 12 apart around m[4], at m[4] − 12, m[4], m[4] + 12, m[4] + 24
			// and m[4] + 36. Their 2-deep boxes do not overlap.
			GameObject aid = Obj("WeaponDefenseAid" + kinds[i], RailAt(level, m[4] + 12 * (i - 1)));
			aid.tag = "Powerups";
			Box(aid, new Vector3(12, 8, 2), true);
			aid.AddComponent<WeaponDefenseAidCollision>().powerupType = kinds[i];
		}
		Checkpoint("Checkpoint01", RailAt(level, m[5]));
		// A NaN slot skips that miniboss: scene 1 has neither miniboss 02 nor 04, and scenes 0 and
		// 2 have no miniboss 03.
		if (!float.IsNaN(m[6])) Enemy("Enemy02Miniboss", RailAt(level, m[6]), typeof(EnemyShip02MotionManager), typeof(Enemy02ColliderHandle));
		// This z is fixed and is not read from marks.
		if (level == 0) Enemy("Enemy20Miniboss_Shooter", RailAt(level, -8345), typeof(EnemyShip02MotionManager), typeof(Enemy02ColliderHandle));
		Checkpoint("Checkpoint02", RailAt(level, m[7]));
		if (!float.IsNaN(m[8])) Enemy("Enemy03Miniboss", RailAt(level, m[8]), typeof(EnemyShip03MotionManager), typeof(Enemy03ColliderHandle));
		Checkpoint("Checkpoint03", RailAt(level, m[9]));
		if (!float.IsNaN(m[10]))
		{
			GameObject e04 = Enemy("Enemy04Miniboss", RailAt(level, m[10]), typeof(EnemyShip04MotionManager), typeof(Enemy04ColliderHandle));
			Beam("PlasmaBeam", e04);
			Obj("Enemy04Turret", e04.transform.position, e04).AddComponent<Enemy04Turret>();
		}
		Checkpoint("Checkpoint04", RailAt(level, m[11]));
		// The cannon sits 8 above the rail point.
		GameObject canon = Obj("EnemyCanon01", RailAt(level, m[12]) + new Vector3(0, 8, 0));
		canon.AddComponent<EnemyCanon01Control>();
		Beam("PlasmaBeamLong", canon);
		// Only scenes 0 and 2 build a boss, so scene 1's m[13] is never used.
		if (level == 0) Boss01(RailAt(level, m[13]));
		if (level == 2) Boss02(RailAt(level, m[13]));
		// Only scene 0 reads slot 14.
		if (level == 0) Checkpoint("Checkpoint05", RailAt(level, m[14]));
		// Scene 1, the tunnel, is a transition level with no boss to kill.
		Checkpoint("CheckpointEndLevel", RailAt(level, m[15])).requireObjective = level == 1 ? 0 : 1;
	}

	static CheckpointCollision Checkpoint(string name, Vector3 at)
	{
		GameObject g = Obj(name, at);
		// Checkpoints are 30 × 30 triggers that are 2 deep, wide enough that the rig's path
		// crosses them. The component is returned so the caller can set requireObjective.
		Box(g, new Vector3(30, 30, 2), true);
		return g.AddComponent<CheckpointCollision>();
	}

	static GameObject Enemy(string name, Vector3 at, params Type[] scripts)
	{
		GameObject g = Obj(name, at);
		g.tag = "Enemies";
		// Type-01 ships are small; minibosses and the boss are bigger targets.
		Box(g, name.StartsWith("Enemy01") ? new Vector3(2, 1.2f, 2) : (name.StartsWith("EnemyBoss") ? new Vector3(10, 4, 8) : new Vector3(6, 3, 5)));
		for (int i = 0; i < 3; i++) g.AddComponent<AudioSource>();
		foreach (Type t in scripts) g.AddComponent(t);
		// Both Enemy02 and Enemy20 ships get Enemy02ThrustSpin on their thrust child.
		Obj(name + "Thrust", at, g).AddComponent(name.StartsWith("Enemy02") || name.StartsWith("Enemy20") ? typeof(Enemy02ThrustSpin) : typeof(EnemyThrustSpin));
		return g;
	}

	static EnemyShip01MotionManager Enemy01(string name, Vector3 at)
	{
		// Every type-01 ship carries shipSplineAnimator, and only Enemy01Spline is given nodes.
		GameObject g = Enemy(name, at, typeof(EnemyShip01MotionManager), typeof(Enemy01ColliderHandle), typeof(shipSplineAnimator));
		Obj("Enemy01ThrustPlume", at, g).AddComponent<EnemyThrustSpin>();
		EnemyShip01MotionManager motion = g.GetComponent<EnemyShip01MotionManager>();
		// These are set before Wire runs, and Wire skips fields that are not null, so the ship
		// keeps these instead of the EnemyBullet02 that prefabFields lists for projectile and
		// projectile2.
		motion.projectile = Body("EnemyBullet");
		motion.projectile2 = Body("EnemyBulletHoming");
		return motion;
	}

	static EnemyBeamController Beam(string name, GameObject owner)
	{
		// The beam sits 20 behind its owner as a child, on the beam layer that ignores enemy
		// bullets.
		GameObject beam = Obj(name, owner.transform.position + new Vector3(0, 0, -20), owner);
		beam.layer = EnemyBeams;
		beam.AddComponent<ParticleRenderer>();
		beam.AddComponent<ParticleEmitter>();
		beam.AddComponent<AudioSource>();
		Box(beam, new Vector3(1, 1, 40));
		Obj("Shaft", beam.transform.position, beam).AddComponent<BeamShaftMotion>();
		return beam.AddComponent<EnemyBeamController>();
	}

	static void Boss01(Vector3 at)
	{
		GameObject boss = Enemy("EnemyBoss01", at, typeof(EnemyBoss01MotionManager), typeof(EnemyBoss01ColliderHandle));
		foreach (string part in new[] { "scorpion-body", "scorpion-cannon", "scorpion-hitzone" }) Obj(part, at, boss);
		Obj("BossBanner", at, boss).AddComponent<GameElementFade>();
		EnemyBoss01MotionManager motion = boss.GetComponent<EnemyBoss01MotionManager>();
		motion.projectile = Body("EnemyBossBullet01");
		motion.projectile2 = Body("EnemyBossBullet02");
		// projectile3 is set explicitly here, so Wire's EnemyBossBullet02 entry for that field
		// does not apply.
		motion.projectile3 = Body("EnemyBossBullet01");
		motion.canonProjectile = Body("EnemyCanonBullet");
	}

	static void Boss02(Vector3 at)
	{
		// The ground of the arena, where the fallen foundation lands.
		Box(Obj("Landscape", at + new Vector3(0, -40, 0)), new Vector3(200, 6, 200)).gameObject.AddComponent<CollisionWithTerrain>();
		// Unlike the other bosses, this boss is built with Obj, not Enemy, so its root has no tag
		// and no box. Hits land on the Enemies-tagged segments and their hulls.
		GameObject boss = Obj("EnemyBoss02", at);
		for (int i = 0; i < 2; i++) boss.AddComponent<AudioSource>();
		EnemyBoss02Manager manager = boss.AddComponent<EnemyBoss02Manager>();
		manager.segmentOneName = "Boss02SegmentOne";
		manager.segmentTwoName = "Boss02SegmentTwo";
		manager.weaponBaseName = "Boss02Weapon";
		string[] segments = { "Boss02SegmentOne", "Boss02SegmentTwo" };
		for (int i = 0; i < 2; i++)
		{
			// Segment two is the foundation under segment one, which takes no hits until it falls.
			// Segment one's z axis points up, so when the foundation falls it shifts down along it
			// (261 frames of 3 × (ability - 1), 78.3 units at the default difficulty's 1.1) into
			// the foundation's place.
			GameObject seg = Obj(segments[i], at + new Vector3(0, i == 0 ? 77.3f : -1, 0), boss);
			if (i == 0) seg.transform.rotation = Quaternion.Euler(-90, 0, 0);
			seg.tag = "Enemies";
			seg.AddComponent<AudioSource>();
			seg.AddComponent<Rigidbody>().isKinematic = true;
			EnemyBoss02SegmentCollider part = seg.AddComponent<EnemyBoss02SegmentCollider>();
			part.shipSegment = i == 0 ? "first" : "second";
			part.ignoreCollisions = i == 0 ? 1 : 0;
			Obj(segments[i] + "Banner", at, seg).AddComponent<GameElementFade>();
			// The segments are large: a hull reaches 25 toward the player, within the shots' range
			// when the boss hovers 60 ahead.
			GameObject hull = Obj(segments[i] + "Hull", seg.transform.position, seg);
			// Half of the 50 depth gives the 25 reach toward the player.
			Box(hull, new Vector3(16, 16, 50));
			hull.tag = "Enemies";
			// The hull names its segment, so EnemyRemoteCollision can refer back to it by that
			// name.
			hull.AddComponent<EnemyRemoteCollision>().myParentName = segments[i];
		}
		Obj("Boss02SegmentOneVulnerable", at, boss);
		foreach (string w in new[] { "SmallLeft", "SmallRight", "Large" }) Obj("Boss02Weapon" + w, at, boss).AddComponent<EnemyBoss02Turret>();
		foreach (string d in new[] { "Center", "Left", "Right" })
		{
			GameObject driver = Obj("BossBeam" + d + "Driver", at, boss);
			driver.AddComponent<EnemyBeamDriver>();
			// Each beam is a child of its driver, so EnemyBeamDriver moves the beam with it.
			Beam("plasmaBeamBoss" + d, driver);
		}
	}

	// ---- placeholders and prefab fields ----

	static readonly Dictionary<string, string> prefabFields = new Dictionary<string, string> {
		{ "explosionPrefab", "Explosion" }, { "explosionAltPrefab", "ExplosionRing" }, { "hitEffectPrefab", "HitEffect" },
		{ "deathPrefab", "Explosion" }, { "destructionPrefab", "Explosion" }, { "invBubble", "InvincibilityBubble" },
		{ "ramCharge", "EnemyCanonBullet" }, { "indicatorSpawn", "EnemyIndicatorSpawn" }, { "circleShot", "CircleShot" },
		{ "canonProjectile", "EnemyCanonBullet" }, { "splprojectile", "Bullet" }, { "projectileSpecial1", "BulletSpecialShot" },
		{ "projectile", "EnemyBullet02" }, { "projectile2", "EnemyBullet02" }, { "projectile3", "EnemyBossBullet02" },
		{ "rapidProjectile1", "EnemyBossBullet01" }, { "rapidProjectile2", "EnemyBossBullet02" }, { "rapidProjectile3", "EnemyBossBullet01" },
		{ "bigProjectile", "EnemyBullet03Special" }, { "bigProjectile2", "EnemyBullet03Special" } };

	/// <summary>Fills the public fields the scene would: blank clips and textures, prefabs by field name, the rig and the ship.</summary>
	static void Wire()
	{
		Shooter shooter = ship.GetComponent<Shooter>();
		// The shooter's fields are set before the loop below, because the loop would otherwise
		// give projectile and projectile2 EnemyBullet02 and give projectile3 EnemyBossBullet02.
		shooter.projectile = Body("PlasmaBullet");
		shooter.projectile3 = Body("PlasmaBullet");
		shooter.projectile2 = Body("PlasmaBulletBlue");
		// A copy of the engine's object list, extended with each prefab and its direct children,
		// so the circle shot's bullets are wired as well.
		List<GameObject> all = new List<GameObject>(Engine.Objects);
		foreach (GameObject p in prefabs.Values)
		{
			all.Add(p);
			// The circle shot's bullets are children of its prefab.
			foreach (Transform child in p.transform) all.Add(child.gameObject);
		}
		// Only public instance fields of MonoBehaviours are visited, so private fields such as
		// ReticuleScope's trackCam are left for the scripts to fill themselves.
		foreach (GameObject g in all)
			foreach (Component c in g.GetComponents(typeof(MonoBehaviour)))
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					// Fields that already hold a value keep it, which is why Build's explicit
					// assignments survive.
					if (f.GetValue(c) != null) continue;
					string p;
					if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
					else if (f.FieldType == typeof(Texture)) f.SetValue(c, new Texture { name = f.Name });
					else if (prefabFields.TryGetValue(f.Name, out p))
					{
						GameObject pf = prefabs[p];
						// A GameObject field gets the prefab object itself; any other field type
						// gets the prefab's component of that type. For example, the Rigidbody
						// field projectile on a miniboss gets EnemyBullet02's Rigidbody.
						f.SetValue(c, f.FieldType == typeof(GameObject) ? pf : (object)pf.GetComponent(f.FieldType));
					}
					else if (f.Name == "trackCam" || f.Name == "trackMaster") f.SetValue(c, rig);
					else if (f.Name == "trackPlayer") f.SetValue(c, ship);
				}
	}
}
