// Stand-in for the Unity engine (4.x scripting API), not the engine: the types and members that the
// game's scripts call, and a plain player loop (Engine) that the host steps one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// The host's side: the scene's objects and one frame of the player loop. Plug-ins hand their
	/// results to Later, and they arrive at the start of the next frame.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static double time;
		static List<Action> later = new List<Action>();

		/// <summary>An object kept out of the scene, to be cloned with Object.Instantiate.</summary>
		public static GameObject Prefab (string name)
		{
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		public static void Later (Action action)
		{
			later.Add(action);
		}

		public static void Clear ()
		{
			foreach (GameObject go in objects.ToList())
				if (objects.Contains(go)) Object.Destroy(go);
		}

		public static void Step (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			List<Action> due = later;
			later = new List<Action>();
			foreach (Action action in due) Run(action);
			Phase(b => { if (!b.started) { b.started = true; Send(b, "Start"); } });
			Phase(b => { if (b.started) Send(b, "Update"); });
			Phase(b => b.RunDue());
			Camera cam = Camera.main;
			RaycastHit hit;
			// Mouse messages come after Update here, while Unity sends its OnMouse events before
			// Update in the same frame.
			if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
				hit.collider.gameObject.Notify("OnMouseOver");
			Phase(b => { if (b.started) Send(b, "OnGUI"); });
			Input.Clear();
		}

		static void Phase (Action<MonoBehaviour> call)
		{
			List<MonoBehaviour> all = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in all)
				if (b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy) Run(() => call(b));
		}

		/// <summary>Calls a message by name, private ones too; returns what it returned.</summary>
		internal static object Send (Component target, string message)
		{
			object result = null;
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) Run(() => result = method.Invoke(target, null));
			return result;
		}

		/// <summary>A script's exception is logged and the loop goes on, as in the engine.</summary>
		static void Run (Action action)
		{
			try { action(); }
			catch (Exception e) { Console.WriteLine(e is TargetInvocationException ? e.InnerException : e); }
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = (GameObject)original;
			GameObject clone = new GameObject(from.name + "(Clone)");
			clone.tag = from.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// Only this object's own components are copied, and shallowly, so a list field stays
			// shared with the original. Unity's Instantiate also clones the child objects and
			// gives the copy its own serialized lists and arrays.
			foreach (Component c in from.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)c.MemberwiseClone();
				MonoBehaviour b = copy as MonoBehaviour;
				if (b != null) b.Restart();
				clone.Attach(copy);
			}
			return clone;
		}

		public static void Destroy (Object obj)
		{
			// Removal is immediate and only OnDisable is sent. Unity delays Destroy until the end
			// of the frame and also calls OnDestroy.
			foreach (GameObject go in ((GameObject)obj).Tree().ToList())
			{
				if (go.activeInHierarchy) go.Notify("OnDisable");
				Engine.objects.Remove(go);
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool inactive;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		internal bool inScene { get { return Engine.objects.Contains(this); } }
		public bool activeInHierarchy { get { return !inactive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			List<GameObject> was = Engine.objects.Where(o => o.activeInHierarchy).ToList();
			inactive = !value;
			foreach (GameObject o in Engine.objects.ToList())
				if (was.Contains(o) != o.activeInHierarchy) o.Notify(o.activeInHierarchy ? "OnEnable" : "OnDisable");
		}

		/// <summary>A script without a parameterless constructor is made without a constructor call.</summary>
		public T AddComponent<T> () where T : Component
		{
			Type type = typeof(T);
			T c = (T)(type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : RuntimeHelpers.GetUninitializedObject(type));
			Attach(c);
			return c;
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && inScene && activeInHierarchy)
			{
				Engine.Send(c, "Awake");
				if (((Behaviour)c).enabled) Engine.Send(c, "OnEnable");
			}
		}

		internal void Notify (string message)
		{
			if (!inScene) return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				if (b.enabled) Engine.Send(b, message);
		}

		/// <summary>This object and every object below it in the scene.</summary>
		internal IEnumerable<GameObject> Tree ()
		{
			yield return this;
			foreach (GameObject child in Engine.objects.Where(o => o.transform.parent == transform).ToList())
				foreach (GameObject go in child.Tree()) yield return go;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return Tree().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// In this stub an unused tag gives an empty array, unlike Unity, which throws for a
			// tag that is not defined.
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return gameObject.GetComponentsInChildren<T>().FirstOrDefault();
		}
	}

	public class Behaviour : Component
	{
		bool disabled;

		public bool enabled
		{
			get { return !disabled; }
			set
			{
				if (value == enabled) return;
				disabled = !value;
				if (this is MonoBehaviour && gameObject.inScene && gameObject.activeInHierarchy)
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		List<KeyValuePair<double, string>> invokes;
		List<KeyValuePair<double, IEnumerator>> routines;

		internal void Restart ()
		{
			started = false;
			invokes = null;
			routines = null;
		}

		public void Invoke (string methodName, float time)
		{
			(invokes ??= new List<KeyValuePair<double, string>>()).Add(new KeyValuePair<double, string>(Engine.time + time, methodName));
		}

		/// <summary>Runs to the first yield now; the rest steps on with the frames.</summary>
		public void StartCoroutine (string methodName)
		{
			Resume(Engine.Send(this, methodName) as IEnumerator);
		}

		void Resume (IEnumerator routine)
		{
			if (routine == null || !routine.MoveNext()) return;
			// Only WaitForSeconds delays a routine; any other yielded value, null included, is due
			// at once. So a routine started in Update resumes in the same frame's RunDue phase,
			// where Unity would resume it on the next frame.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			(routines ??= new List<KeyValuePair<double, IEnumerator>>()).Add(new KeyValuePair<double, IEnumerator>(Engine.time + (wait == null ? 0 : wait.seconds), routine));
		}

		internal void RunDue ()
		{
			if (invokes != null)
				foreach (var due in invokes.Where(i => i.Key <= Engine.time).ToList())
				{
					invokes.Remove(due);
					Engine.Send(this, due.Value);
				}
			if (routines != null)
				foreach (var due in routines.Where(r => r.Key <= Engine.time).ToList())
				{
					routines.Remove(due);
					Resume(due.Value);
				}
		}

		public static void print (object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		public Vector3 localEulerAngles { get { return rotation.eulerAngles; } }

		public void Rotate (Vector3 eulers)
		{
			// This adds Euler angles, which matches Unity's Rotate only for turns about a single
			// axis; Unity composes the rotations in local space.
			rotation = Quaternion.Euler(rotation.eulerAngles + eulers);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public void Normalize ()
		{
			float length = (float)Math.Sqrt(x * x + y * y);
			if (length > 1E-05f) { x /= length; y /= length; }
			else { x = 0; y = 0; }
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString ()
		{
			return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	/// <summary>Held as Euler angles: the scripts only make, copy and compare rotations.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return default(Quaternion); } }

		public static Quaternion Euler (Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static float Min (float a, float b)
		{
			return Math.Min(a, b);
		}
	}

	/// <summary>Only the alpha is read.</summary>
	public struct Color
	{
		public float a;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public enum KeyCode { F = 102, Mouse0 = 323 }

	/// <summary>What the host sets for one frame: the pointer, and the keys and buttons pressed or released.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static HashSet<KeyCode> up = new HashSet<KeyCode>();

		public static void Press (KeyCode key) { down.Add(key); }
		public static void Release (KeyCode key) { up.Add(key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButtonDown (int button) { return down.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp (int button) { return up.Contains(KeyCode.Mouse0 + button); }

		internal static void Clear ()
		{
			down.Clear();
			up.Clear();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>Kept in memory for the process; a missing key reads 0 or "".</summary>
	public static class PlayerPrefs
	{
		public static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		public static bool HasKey (string key) { return saved.ContainsKey(key); }
		public static void SetInt (string key, int value) { saved[key] = value; }
		public static void SetString (string key, string value) { saved[key] = value; }
		public static void Save () { }

		public static int GetInt (string key)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString (string key)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is string ? (string)value : "";
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed at 800 by 480. Unity reports the real display size and does not let
		/// scripts assign it.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	/// <summary>Level loads and opened links are printed and the last of each kept for the host.</summary>
	public static class Application
	{
		public static int levelAsked = -1;
		public static string urlOpened;

		public static void LoadLevel (int index)
		{
			// Nothing is loaded here, unlike Unity, which replaces the scene with the level at
			// that index.
			levelAsked = index;
			Console.WriteLine("LoadLevel " + index);
		}

		public static void OpenURL (string url)
		{
			urlOpened = url;
			Console.WriteLine("OpenURL " + url);
		}
	}

	/// <summary>On screen at its position's x and y as fractions of the screen, plus pixelInset.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public static class GUI
	{
		public static GUISkin skin;
	}

	public class GUISkin
	{
		public GUIStyle box = new GUIStyle();
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	/// <summary>Orthographic, looking along +z: one screen pixel to one world unit, the screen's centre at the camera.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray { origin = transform.position + new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0) };
		}
	}

	/// <summary>Always along +z, as the camera looks.</summary>
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>A box of the given size around its object.</summary>
	public class Collider : Component
	{
		public Vector3 size;
	}

	public static class Physics
	{
		/// <summary>The nearest collider whose box the ray meets.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			float nearest = float.PositiveInfinity;
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
			{
				Collider c = o.GetComponent<Collider>();
				if (c == null) continue;
				Vector3 p = o.transform.position, r = ray.origin;
				float distance = p.z - c.size.z / 2 - r.z;
				// A box the ray starts inside still counts (distance plus depth at least 0), while
				// Unity's raycast does not detect colliders that contain its origin.
				if (Math.Abs(r.x - p.x) <= c.size.x / 2 && Math.Abs(r.y - p.y) <= c.size.y / 2 && distance + c.size.z >= 0 && distance < nearest)
				{
					nearest = distance;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}

	public class Material : Object { }

	public class AudioSource : Behaviour
	{
		float level;
		public float volume { get { return level; } set { level = Math.Clamp(value, 0f, 1f); } }
	}

	public class ParticleSystem : Component
	{
		public Color startColor;
		public float emissionRate;
	}

	public class Light : Behaviour
	{
		public float intensity;
		public float range;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
