// A stand-in for the Unity engine, not the engine: objects, scripts and the frame loop, written from
// how the game's scripts use them. Engine holds what the real engine keeps to itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static void Destroy(Object obj) {
			if (obj != null) Engine.doomed.Add(obj);
		}

		// Copies the original's whole object with its components; references that led into the
		// original lead to the copy's own parts.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			var parts = new Dictionary<object, object> { [source] = copy };
			copy.components.Clear();
			foreach (var c in source.components) {
				var part = c.Copy();
				parts[c] = part;
				copy.components.Add(part);
			}
			foreach (var part in copy.components)
				for (var t = part.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(part) is object v && parts.TryGetValue(v, out var own)) f.SetValue(part, own);
			copy.transform = (Transform)parts[source.transform];
			copy.transform.position = position;
			return (Object)parts[original];
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Engine.scene.Add(this);
			transform = AddComponent<Transform>();
		}

		// Stand-in only: keeps this object out of the scene, as a prefab.
		public GameObject Prefab() {
			Engine.scene.Remove(this);
			return this;
		}

		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject;
		public bool enabled = true;
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public Collider collider => gameObject.GetComponent<Collider>();

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;

		public Vector3 position {
			// This only adds the parent's position, while Unity also applies the parent's rotation
			// and scale, which this stub lacks.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void Translate(Vector3 translation) => localPosition += translation;
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			var c = new Coroutine(routine);
			if (!c.done) Engine.coroutines.Add(c);
			return c;
		}
	}

	public class Coroutine {
		readonly IEnumerator routine;
		internal bool done;

		internal Coroutine(IEnumerator routine) {
			this.routine = routine;
			Step();
		}

		// Runs to the next yield, unless it waits for a coroutine that is still running.
		internal void Step() {
			if (!(routine.Current is Coroutine inner && !inner.done)) done = !routine.MoveNext();
		}
	}

	// Stand-in only: the scene and the frame loop that the example drives.
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		public static string[] levels;
		public static Action<string> build;
		internal static List<Object> doomed = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<T> All<T>() => scene.ToList().SelectMany(g => g.components.OfType<T>()).ToList();
		internal static List<Collider> Colliders() => All<Collider>().Where(c => c.enabled).ToList();

		public static void Load(string level) {
			scene.Clear();
			doomed.Clear();
			coroutines.Clear();
			touching.Clear();
			GUI.boxes.Clear();
			Application.loadedLevelName = level;
			build(level);
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.down = Input.pressed;
			Input.pressed = new HashSet<string>();
			// Awake runs here, at the start of the next frame, while Unity calls Awake as soon as
			// an active object is created or instantiated.
			var fresh = All<MonoBehaviour>().Where(b => !b.started).ToList();
			foreach (var b in fresh) Send(b, "Awake");
			foreach (var b in fresh) {
				b.started = true;
				Send(b, "Start");
			}
			// Update goes to every started script even when enabled is false, while Unity skips
			// disabled behaviours.
			foreach (var b in All<MonoBehaviour>().Where(b => b.started)) Send(b, "Update");
			foreach (var c in coroutines.ToList()) c.Step();
			coroutines.RemoveAll(c => c.done);
			// Each non-kinematic body moves by its velocity once a frame, with no gravity. Unity
			// applies gravity by default and steps physics at FixedUpdate's fixed rate.
			foreach (var r in All<Rigidbody>().Where(r => !r.isKinematic)) r.transform.position += r.velocity * deltaTime;

			var colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].Meets(colliders[j].transform.position, colliders[j].radius)) now.Add((colliders[i], colliders[j]));
			// Any two enabled colliders that start to overlap get OnCollisionEnter, with or
			// without a rigidbody, and they pass through each other. Unity needs a non-kinematic
			// rigidbody on one of them and separates solid colliders.
			foreach (var (a, b) in now.Where(pair => !touching.Contains(pair))) {
				Hit(a, b);
				Hit(b, a);
			}
			touching = now;

			GUI.boxes.Clear();
			foreach (var b in All<MonoBehaviour>().Where(b => b.started)) Send(b, "OnGUI");
			foreach (var o in doomed)
				if (o is GameObject g) scene.Remove(g);
				else ((Component)o).gameObject.components.Remove((Component)o);
			doomed.Clear();
			var level = Application.next;
			Application.next = null;
			if (level != null) Load(level);
		}

		static void Hit(Collider own, Collider other) {
			var collision = new Collision { gameObject = other.gameObject, rigidbody = other.rigidbody };
			foreach (var b in own.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnCollisionEnter", collision);
		}

		// Finds a message by name whatever its access; what it throws is logged and the frame goes on.
		static void Send(MonoBehaviour b, string message, params object[] args) {
			try {
				b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(b.GetType().Name + ": " + e.InnerException);
			}
		}
	}

	public static class Application {
		public static string loadedLevelName;
		// Stand-in only: Quit was called, and the run ends.
		public static bool quit;
		internal static string next;

		public static void LoadLevel(string name) => next = name;
		public static void LoadLevel(int index) => next = Engine.levels[index];
		public static void Quit() => quit = true;
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

		// Stand-in only: the button is down in the next frame.
		public static void Press(string button) => pressed.Add(button);
		public static bool GetButtonDown(string button) => down.Contains(button);
	}

	public static class Debug {
		public static void Log(object message) => Console.Error.WriteLine(message);
	}
}
