// Stand-in for the Unity engine's objects and components. Only the types and members the game's
// scripts call. Renderers, audio, lights, cameras and particles hold their state and draw or play
// nothing; transforms, GameObjects, Instantiate and Destroy do the plain work their names say.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && !this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (!(obj is null)) Engine.QueueDestroy(obj, t); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true;
		bool activeSelf = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		/// <summary>The object's own flag; Find and the frame loop also need every parent active.</summary>
		public bool active { get { return activeSelf; } set { activeSelf = value; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c)) return c; return null; }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { foreach (Component c in components) if (c.GetType().Name == type) return c; return null; }
		public Component[] GetComponents(Type type) { return components.FindAll(c => type.IsInstanceOfType(c)).ToArray(); }
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(transform, type, found);
			return found.ToArray();
		}
		static void Collect(Transform t, Type type, List<Component> found)
		{
			if (!t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.GetComponents(type));
			foreach (Transform child in t.children) Collect(child, type, found);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>The first active GameObject of the running scene with that name, or null.</summary>
		public static GameObject Find(string name) { return Engine.Find(name); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Light light { get { return gameObject.light; } }
		public Camera camera { get { return gameObject.camera; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		/// <summary>Copies this component's state onto the component of a clone.</summary>
		internal virtual void CopyTo(Component copy, Func<object, object> remap)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Engine components copy all their state; scripts copy what the engine
					// serializes: public fields that are not [NonSerialized], and no UnityScript arrays.
					bool script = this is MonoBehaviour;
					if (script && (!f.IsPublic || f.IsDefined(typeof(NonSerializedAttribute), false) || f.FieldType == typeof(UnityScript.Lang.Array))) continue;
					f.SetValue(copy, remap(f.GetValue(this)));
				}
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				if (!(parentT is null)) parentT.children.Remove(this);
				parentT = value;
				if (!(value is null)) value.children.Add(this);
				position = p; rotation = r;
			}
		}
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		internal Vector3 lossyScale { get { return parentT is null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentT is null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPosition); }
			set
			{
				if (parentT is null) { localPosition = value; return; }
				Vector3 l = Quaternion.Inverse(parentT.rotation) * (value - parentT.position), s = parentT.lossyScale;
				localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return parentT is null ? localRotation : parentT.rotation * localRotation; }
			set { value = Quaternion.Normalize(value); localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public void Translate(Vector3 d) { position = position + rotation * d; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 e) { localRotation = localRotation * Quaternion.Euler(e); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position, Vector3.up); }
		public void LookAt(Transform target) { LookAt(target.position); }

		/// <summary>The direct child with that name, or null.</summary>
		public Transform Find(string n) { foreach (Transform c in children) if (c.name == n || c.gameObject.name == n) return c; return null; }

		internal override void CopyTo(Component copy, Func<object, object> remap)
		{
			Transform t = (Transform)copy;
			t.localPosition = localPosition; t.localRotation = localRotation; t.localScale = localScale;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public sealed class Coroutine { }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Texture : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public void SetFloat(string prop, float value) { props[prop] = value; }
		public void SetColor(string prop, Color value) { props[prop] = value; }
		public void SetTextureOffset(string prop, Vector2 offset) { props[prop + "_offset"] = offset; }
		public Vector2 GetTextureOffset(string prop) { object v; return props.TryGetValue(prop + "_offset", out v) ? (Vector2)v : new Vector2(0, 0); }
		internal Material Copy()
		{
			Material m = (Material)MemberwiseClone();
			foreach (KeyValuePair<string, object> p in props) m.props[p.Key] = p.Value;
			return m;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat = new Material();
		public Material material { get { return mat; } set { mat = value; } }
		internal override void CopyTo(Component copy, Func<object, object> remap)
		{
			((Renderer)copy).enabled = enabled;
			((Renderer)copy).mat = mat.Copy();
		}
	}

	public class ParticleRenderer : Renderer { }

	public class ParticleEmitter : Component
	{
		public bool enabled = true;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Camera : Behaviour { }

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float maxDistance = 500;
		public AudioRolloffMode rolloffMode;
		/// <summary>
		/// In this stub it stays true until Stop, unlike Unity, where it turns false by itself once
		/// a clip that does not loop has finished.
		/// </summary>
		public bool isPlaying;
		/// <summary>Sound is only a state here.</summary>
		public void Play() { isPlaying = clip != null; }
		public void PlayDelayed(float delay) { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource a = go.AddComponent<AudioSource>();
			a.clip = clip;
			a.Play();
			// The host is destroyed after a fixed second in this stub, whatever the clip's length,
			// unlike Unity, which keeps it for the length of the clip.
			Object.Destroy(go, 1);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		/// <summary>A clone starts at rest: velocity is physics state, not kept with the object.</summary>
		internal override void CopyTo(Component copy, Func<object, object> remap) { ((Rigidbody)copy).isKinematic = isKinematic; }
	}

	/// <summary>A box the size of `size` (times the object's scale) around the object's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public ContactPoint[] contacts { get; internal set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine
{
	public enum DepthTextureMode { None, Depth, DepthNormals }
	public enum RenderingPath { UsePlayerSettings, VertexLit, Forward, DeferredLighting }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
