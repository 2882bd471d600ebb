// Stand-in for the Unity engine, which cannot run here: only the members that src/, stubs/ and
// example/ call, each doing for them what Unity does, with no rendering, no sound and no editor.
// The host builds a level, says what input is held and calls Engine.Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Engine.Frame drives everything here: deferred Awake, Start, FixedUpdate, the physics Step,
	/// Update, due coroutines, end-of-frame destruction, then input and level-load bookkeeping, all
	/// over the static scene list that each new GameObject joins.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		public Vector3 normalized => magnitude > 1e-6f ? this * (1 / magnitude) : zero;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion AngleAxis(float degrees, Vector3 axis)
		{
			double half = degrees * Math.PI / 360;
			Vector3 v = axis.normalized * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);

		public static Quaternion FromToRotation(Vector3 from, Vector3 to)
		{
			float angle = (float)(Math.Acos(Math.Clamp(Vector3.Dot(from.normalized, to.normalized), -1, 1)) * 180 / Math.PI);
			Vector3 axis = Vector3.Cross(from, to);
			// Opposite directions: any axis square to from turns one into the other.
			if (axis.magnitude < 1e-6f)
				axis = Vector3.Cross(from, Math.Abs(from.x) < 0.9f ? new Vector3(1, 0, 0) : Vector3.up);
			return AngleAxis(angle, axis);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0, 1);
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public enum KeyCode { Alpha1, Alpha2 }

	public class Object
	{
		public string name;

		// Copies the original's object and components; the copy joins the scene active, as an
		// instance of a prefab does. Returns the copy of what was given.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only the object's own components are copied, without children, and references the
			// copies hold still point at the originals; Unity copies the whole hierarchy, remaps
			// references inside it and keeps the copy of an inactive original inactive.
			foreach (Component c in source.components.Skip(1))
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				if (clone is MonoBehaviour b)
				{
					b.started = false;
					Engine.awaking.Add(b);
				}
			}
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			// Only a GameObject can be destroyed here, since a component fails the cast; Unity
			// removes just that component.
			Engine.doomed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b)
				Engine.awaking.Add(b);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.activeSelf && o.name == name);

		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, body = routine });
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		// Only so that Find finds a child by name; a child does not follow its parent.
		public Transform parent;

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
		public Transform Find(string name) => Engine.scene.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying never turns false, since no clip has a length here; in Unity it does once a
		/// non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip oneShot) { }
	}

	public class Texture : Object { }

	public class MovieTexture : Texture
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class AnimationState
	{
		public int layer;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		Dictionary<int, string> playing = new Dictionary<int, string>();

		/// <summary>
		/// An unknown clip name makes a new state here; Unity's indexer returns null.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();
		// A clip fades out the others on its own layer only.
		public void CrossFade(string name, float fadeLength) { playing[this[name].layer] = name; }
		public bool IsPlaying(string name) => playing.GetValueOrDefault(this[name].layer) == name;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	// Every collider is a sphere round its transform's position.
	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	// The ground is the plane y = 0: a move that would end below it stops on it and is grounded.
	public class CharacterController : Collider
	{
		public float height = 2;
		public Vector3 center;
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}

		// Speed in units a second along x and z, with its own fall.
		public void SimpleMove(Vector3 speed)
		{
			Move(new Vector3(speed.x, -9.81f, speed.z) * Time.deltaTime);
		}
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest collider that the ray meets within distance; one that the ray starts inside is passed over.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Live<Collider>())
			{
				Vector3 m = origin - c.transform.position;
				float b = Vector3.Dot(m, d), q = Vector3.Dot(m, m) - c.radius * c.radius;
				if (q <= 0 || b * b < q)
					continue;
				float t = -b - (float)Math.Sqrt(b * b - q);
				if (t < 0 || t > distance)
					continue;
				distance = t;
				hitInfo.point = origin + d * t;
				hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
				hitInfo.collider = c;
			}
			return hitInfo.collider != null;
		}
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		// The host's part: what is held from now on, until it says again.
		public static void Hold(params string[] names) { held = new HashSet<string>(names); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void Clear() { held.Clear(); before.Clear(); axes.Clear(); }
		internal static void EndFrame() { before = new HashSet<string>(held); }

		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString());
		public static bool GetButton(string name) => GetKey(name);
		public static bool GetButtonDown(string name) => GetKeyDown(name);
		public static bool GetMouseButtonDown(int button) => GetKeyDown("mouse " + button);
		/// <summary>
		/// An axis that was never set reads 0 here, and a set value applies at once; Unity throws
		/// for an axis that is not set up and smooths keyboard axes toward their value.
		/// </summary>
		public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;
	}

	public static class Application
	{
		// The host registers a builder for each level by name.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string loadedLevelName { get; private set; }
		public static bool hasQuit { get; private set; }
		static string next;

		public static void LoadLevel(string name) { next = name; }
		public static void Quit() { hasQuit = true; }
		public static void Clear() { hasQuit = false; }

		internal static void EndFrame()
		{
			if (next == null)
				return;
			loadedLevelName = next;
			next = null;
			Engine.Clear();
			levels[loadedLevelName]();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The host's side of the engine: one call a frame, in Unity's order.
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resume;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<MonoBehaviour> awaking = new List<MonoBehaviour>();
		internal static List<GameObject> doomed = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static double clock;

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			// Awake waits for the next Frame here; Unity calls it during AddComponent or
			// Instantiate on an active object.
			foreach (MonoBehaviour b in awaking.ToArray())
				if (b.gameObject.activeSelf && awaking.Remove(b))
					Send(b, "Awake");
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.enabled && !b.started && b.gameObject.activeSelf)
				{
					b.started = true;
					Send(b, "Start");
				}
			// FixedUpdate and the physics step run once per frame whatever its length; Unity runs
			// them at a fixed step, zero or more times a frame.
			Call("FixedUpdate");
			Step();
			Call("Update");
			foreach (Routine r in routines.ToArray())
				if (!r.owner.gameObject.activeSelf)
					routines.Remove(r);
				else if (clock + 1e-4 >= r.resume && routines.Remove(r))
					Resume(r);
			foreach (GameObject o in doomed)
			{
				o.SetActive(false);
				scene.Remove(o);
			}
			doomed.Clear();
			Input.EndFrame();
			Application.EndFrame();
		}

		internal static void Clear()
		{
			scene.Clear();
			awaking.Clear();
			routines.Clear();
			touching.Clear();
		}

		// The components of a type on active objects, as they stand now.
		internal static T[] Live<T>() => scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();

		static void Call(string message)
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.enabled && b.started && b.gameObject.activeSelf)
					Send(b, message);
		}

		// Messages reach private methods too; one that returns IEnumerator runs as a coroutine.
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
				b.StartCoroutine(routine);
		}

		internal static void Resume(Routine r)
		{
			if (!r.body.MoveNext())
				return;
			// Anything other than WaitForSeconds, a nested coroutine included, waits one frame;
			// Unity waits for a yielded coroutine to finish.
			r.resume = clock + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			routines.Add(r);
		}

		// Rigidbodies move by their velocity; colliders that begin to overlap send their messages.
		static void Step()
		{
			foreach (Rigidbody r in Live<Rigidbody>())
				r.transform.position += r.velocity * Time.deltaTime;
			Collider[] all = Live<Collider>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					Touch(a, b);
					Touch(b, a);
				}
			touching = now;
		}

		static void Touch(Collider self, Collider other)
		{
			bool trigger = self.isTrigger || other.isTrigger;
			Vector3 normal = (self.transform.position - other.transform.position).normalized;
			Collision collision = new Collision { gameObject = other.gameObject, contacts = new[] { new ContactPoint { point = other.transform.position + normal * other.radius, normal = normal } } };
			foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
				if (trigger)
					Send(b, "OnTriggerEnter", other);
				else
					Send(b, "OnCollisionEnter", collision);
		}
	}
}
