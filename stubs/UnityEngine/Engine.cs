// Stand-in for the Unity engine's player loop and its static services (Time, Input, PlayerPrefs,
// Debug, Application, Screen, Physics). Engine is what a host program drives: it builds a scene
// through sceneBuilder, then calls Step() once a frame, which sends Start, the physics messages,
// Update, resumes coroutines, carries out Destroy and loads a level asked for by LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static readonly HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();
		static int pendingLevel = -1;

		/// <summary>Builds the objects of a build index; the host sets it, LoadLevel calls it.</summary>
		public static Action<int> sceneBuilder;
		public static int loadedLevel { get; private set; }
		public static bool quit;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; }

		internal static void Register(GameObject go) { scene.Add(go); }

		/// <summary>Takes an object and its children out of the running scene, as a prefab asset.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.inScene = false;
			scene.Remove(go);
			foreach (Transform child in go.transform) MakePrefab(child.gameObject);
			return go;
		}

		/// <summary>Every object of the running scene, in the order they were made.</summary>
		public static List<GameObject> Objects { get { return scene.FindAll(g => !g.destroyed); } }

		internal static GameObject Find(string name)
		{
			foreach (GameObject g in scene)
				if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		/// <summary>Drops the running scene and builds another one.</summary>
		public static void LoadLevel(int level)
		{
			foreach (GameObject g in scene.ToArray()) Kill(g);
			scene.Clear(); started.Clear(); routines.Clear(); destroys.Clear(); touching.Clear(); ignored.Clear();
			pendingLevel = -1;
			loadedLevel = level;
			if (sceneBuilder != null) sceneBuilder(level);
		}

		internal static void RequestLevel(int level) { pendingLevel = level; }

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			Func<object, object> remap = null;
			remap = v =>
			{
				object m;
				if (v != null && map.TryGetValue(v, out m)) return m;
				System.Array a = v as System.Array;
				if (a == null) return v;
				System.Array c = (System.Array)a.Clone();
				for (int i = 0; i < c.Length; i++) c.SetValue(remap(c.GetValue(i)), i);
				return c;
			};
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component) ((Component)pair.Key).CopyTo((Component)pair.Value, remap);
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.active = source.active;
			copy.tag = source.tag;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.parent = copy.transform;
			}
			return copy;
		}

		// ---- Destroy ----

		internal static void QueueDestroy(Object obj, float delay) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			GameObject g = obj as GameObject;
			if (!(g is null))
			{
				foreach (Transform child in g.transform) Kill(child.gameObject);
				foreach (Component c in g.components) c.destroyed = true;
				if (!(g.transform.parent is null)) g.transform.parent.children.Remove(g.transform);
				scene.Remove(g);
			}
			else if (obj is Component)
				((Component)obj).gameObject.components.Remove((Component)obj);
		}

		// ---- Coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { LogException(e, r.owner); return false; }
			if (!more) return false;
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds, null included, sets the resume time to
			// now. So a routine started during Update is resumed again in the same frame's
			// coroutine pass, while Unity resumes after yield return null only in the next frame.
			r.resumeAt = Time.time + (w == null ? 0 : w.seconds);
			return true;
		}

		// ---- Messages ----

		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		static MethodInfo Method(Type t, string name)
		{
			Tuple<Type, string> key = Tuple.Create(t, name);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		static void Call(MonoBehaviour b, string message, object arg)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m == null) return;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg });
				if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException, b); }
		}

		static void LogException(Exception e, Component where)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + where.GetType().Name + " on " + where.gameObject.name + ")");
		}

		/// <summary>Sends a message to every script on the object, as the engine does.</summary>
		static void SendMessage(GameObject g, string message, object arg)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && !g.destroyed) Call((MonoBehaviour)c, message, arg);
		}

		static bool Live(Component c) { return !c.destroyed && c.gameObject.inScene && c.gameObject.activeInHierarchy; }

		// ---- The frame ----

		/// <summary>Runs one frame of deltaTime seconds.</summary>
		public static void Step()
		{
			// Unlike Unity, this loop never sends Awake, FixedUpdate, LateUpdate or OnDestroy.
			// Physics runs once per frame here, not on a fixed timestep.
			Time.time += Time.deltaTime;
			RunStarts();
			RunPhysics();
			foreach (GameObject g in scene.ToArray())
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enabled && started.Contains(b) && Live(b)) Call(b, "Update", null);
				}
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || r.owner.gameObject.destroyed) { routines.Remove(r); continue; }
				if (r.resumeAt <= Time.time + 1e-5f && !Advance(r)) routines.Remove(r);
			}
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time + 1e-5f)
				{
					destroys.Remove(d);
					try { Kill(d.Key); } catch (Exception e) { Console.WriteLine("Destroy: " + e); }
				}
			Input.EndFrame();
			if (pendingLevel >= 0) LoadLevel(pendingLevel);
		}

		static void RunStarts()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (GameObject g in scene.ToArray())
					foreach (Component c in g.components.ToArray())
					{
						MonoBehaviour b = c as MonoBehaviour;
						if (b == null || !b.enabled || started.Contains(b) || !Live(b)) continue;
						started.Add(b);
						Call(b, "Start", null);
						again = true;
					}
			}
		}

		// ---- Physics: velocities, then an overlap test of collider boxes ----

		internal static void Ignore(Collider a, Collider b) { ignored.Add(Tuple.Create(a, b)); ignored.Add(Tuple.Create(b, a)); }
		/// <summary>Layer pairs that never touch, as the project's layer collision matrix sets them.</summary>
		internal static readonly HashSet<Tuple<int, int>> ignoredLayers = new HashSet<Tuple<int, int>>();

		static Rigidbody Attached(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				Rigidbody r = t.gameObject.rigidbody;
				if (r) return r;
			}
			return null;
		}

		/// <summary>The world box around the collider's turned and scaled box, as the engine's bounds.</summary>
		static void Bounds(Collider c, out Vector3 min, out Vector3 max)
		{
			Transform t = c.transform;
			Vector3 s = t.lossyScale, p = t.position;
			Quaternion r = t.rotation;
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = c.center + Vector3.Scale(c.size, new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f));
				Vector3 w = p + r * Vector3.Scale(s, corner);
				min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
				max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
			}
		}

		/// <summary>
		/// Non-kinematic bodies move by their velocity alone, with no gravity and no collision
		/// response. Every collider is treated as a box (center and size), and only its world
		/// axis-aligned bounds are tested for overlap, while Unity uses each collider's real shape
		/// and resolves contacts.
		/// </summary>
		static void RunPhysics()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject g in scene.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				Rigidbody body = g.rigidbody;
				if (body && !body.isKinematic) g.transform.position = g.transform.position + body.velocity * Time.deltaTime;
				foreach (Component c in g.components)
					if (c is Collider && ((Collider)c).enabled) colliders.Add((Collider)c);
			}
			int n = colliders.Count;
			Vector3[] mins = new Vector3[n], maxs = new Vector3[n];
			Rigidbody[] bodies = new Rigidbody[n];
			for (int i = 0; i < n; i++) { Bounds(colliders[i], out mins[i], out maxs[i]); bodies[i] = Attached(colliders[i]); }
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					if (bodies[i] == null && bodies[j] == null || bodies[i] == bodies[j]) continue;
					if (ignoredLayers.Contains(Tuple.Create(colliders[i].gameObject.layer, colliders[j].gameObject.layer))) continue;
					if (maxs[i].x < mins[j].x || maxs[j].x < mins[i].x || maxs[i].y < mins[j].y || maxs[j].y < mins[i].y
						|| maxs[i].z < mins[j].z || maxs[j].z < mins[i].z) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(colliders[i], colliders[j]);
					if (!ignored.Contains(pair)) now.Add(pair);
				}
			foreach (Tuple<Collider, Collider> pair in now)
				Contact(pair, touching.Contains(pair) || touching.Contains(Tuple.Create(pair.Item2, pair.Item1)) ? "Stay" : "Enter");
			foreach (Tuple<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && Live(pair.Item1) && Live(pair.Item2)) Contact(pair, "Exit");
			touching = now;
		}

		static void Contact(Tuple<Collider, Collider> pair, string phase)
		{
			Collider a = pair.Item1, b = pair.Item2;
			if (a.isTrigger || b.isTrigger)
			{
				SendMessage(a.gameObject, "OnTrigger" + phase, b);
				SendMessage(b.gameObject, "OnTrigger" + phase, a);
				return;
			}
			SendMessage(a.gameObject, "OnCollision" + phase, Hit(a, b));
			SendMessage(b.gameObject, "OnCollision" + phase, Hit(b, a));
		}

		static Collision Hit(Collider self, Collider other)
		{
			Vector3 p = self.transform.position, q = other.transform.position;
			// The contact point here is only the midpoint between the two transforms, and the
			// normal points from the other object toward this one. Unity reports the real contact
			// points on the surfaces.
			ContactPoint cp = new ContactPoint { point = (p + q) * 0.5f, normal = (p - q).normalized };
			if (cp.normal == Vector3.zero) cp.normal = Vector3.up;
			return new Collision { collider = other, contacts = new[] { cp } };
		}
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// Every frame here lasts exactly 1/60 s, and time moves only inside Step. In Unity,
		/// deltaTime changes with the real frame time.
		/// </summary>
		public static float deltaTime = 1f / 60f;
	}

	public enum KeyCode
	{
		Space, Tab, Escape, PageUp, PageDown, Alpha1, Alpha2, Alpha3, I, J, K, L
	}

	/// <summary>Answers from what the host holds this frame: key and button names, and axis values.</summary>
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>(), axesBefore = new Dictionary<string, float>();

		/// <summary>Tokens: a KeyCode or button name, or Axis=value with _ for a space in the axis name.</summary>
		public static void Hold(params string[] tokens)
		{
			held = new HashSet<string>();
			axes = new Dictionary<string, float>();
			foreach (string t in tokens)
			{
				int eq = t.IndexOf('=');
				if (eq < 0) held.Add(t);
				else axes[t.Substring(0, eq).Replace('_', ' ')] = float.Parse(t.Substring(eq + 1), System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		internal static void EndFrame() { before = held; axesBefore = axes; }

		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key) && !before.Contains(key.ToString()); }
		/// <summary>A button is held by its name, or by its axis when that reads other than 0.</summary>
		public static bool GetButton(string button) { return held.Contains(button) || GetAxis(button) != 0; }
		public static bool GetButtonDown(string button)
		{
			float v;
			return GetButton(button) && !before.Contains(button) && !(axesBefore.TryGetValue(button, out v) && v != 0);
		}
		/// <summary>
		/// The held value comes back at once, with none of the sensitivity and gravity smoothing
		/// Unity applies to axes set up that way.
		/// </summary>
		public static float GetAxis(string axis) { float v; return axes.TryGetValue(axis, out v) ? v : 0; }
	}

	/// <summary>Settings kept in a file (PLAYERPREFS in the environment, or playerprefs.txt here) by Save().</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file;

		public static string path
		{
			get { return file ?? Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
			set { file = value; values = null; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return values;
			}
		}

		static string Text(float f) { return f.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetFloat(string key, float value) { Values[key] = Text(value); }
		public static int GetInt(string key, int fallback) { int v; return HasKey(key) && int.TryParse(Values[key], out v) ? v : fallback; }
		public static float GetFloat(string key, float fallback)
		{
			float v;
			return HasKey(key) && float.TryParse(Values[key], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : fallback;
		}
		/// <summary>
		/// Unity keeps PlayerPrefs in the platform's own store and also writes them when the
		/// application quits. Here nothing reaches the file until Save is called.
		/// </summary>
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
	}

	public static class Application
	{
		/// <summary>Loads the level at the end of this frame; statics stay as they are.</summary>
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Screen
	{
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public static class Physics
	{
		public static void IgnoreCollision(Collider a, Collider b) { Engine.Ignore(a, b); }
		public static void IgnoreLayerCollision(int a, int b)
		{
			Engine.ignoredLayers.Add(Tuple.Create(a, b));
			Engine.ignoredLayers.Add(Tuple.Create(b, a));
		}
	}
}
