// Stand-in of the Unity engine (not Unity itself): the host's side, which loads scenes, clones and
// destroys objects, sends the scripts their messages and runs the frame, the physics step and time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Time {
		public static float time, deltaTime, timeScale = 1, realtimeSinceStartup;
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>The nearest box that the ray enters within distance; a box holding the origin is left aside.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			foreach (GameObject g in Host.Live()) {
				Collider c = g.GetComponent<Collider>();
				if (c == null) continue;
				Vector3 low = g.transform.position - c.size * 0.5f, high = g.transform.position + c.size * 0.5f;
				float near = 0, far = distance;
				bool inside = true;
				for (int i = 0; i < 3; i++) {
					inside &= origin[i] > low[i] && origin[i] < high[i];
					if (direction[i] == 0) {
						if (origin[i] < low[i] || origin[i] > high[i]) far = -1;
						continue;
					}
					float a = (low[i] - origin[i]) / direction[i], b = (high[i] - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (inside || near > far) continue;
				distance = near;
				hitInfo.transform = g.transform;
			}
			return hitInfo.transform != null;
		}

		internal static bool Overlap (Collider a, Collider b) {
			Vector3 d = a.transform.position - b.transform.position, reach = (a.size + b.size) * 0.5f;
			return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
		}
	}

	/// <summary>What Unity does around the scripts, and what the host feeds in.</summary>
	public static class Host {
		public const float step = 0.02f;
		/// <summary>Builds a scene's objects by name; Load and Application.LoadLevel call it.</summary>
		public static Action<string> build;
		public static bool quit;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
		internal static bool loading;
		internal static string level;
		static float fixedTime;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static List<GameObject> Live () {
			return scene.FindAll(g => g.activeInHierarchy);
		}

		/// <summary>Takes the object and its children out of the scene, as an asset to clone.</summary>
		public static GameObject Prefab (GameObject g) {
			foreach (Transform t in g.GetComponentsInChildren<Transform>()) {
				t.gameObject.prefab = true;
				scene.Remove(t.gameObject);
			}
			return g;
		}

		public static void Press (KeyCode key) {
			Input.pressed = key;
		}

		/// <summary>A tap at screen pixels from the top left, for this frame's OnGUI.</summary>
		public static void Tap (float x, float y) {
			Event.current = new Event { mousePosition = new Vector2(x, y), tap = true };
		}

		/// <summary>Destroys all but the DontDestroyOnLoad objects, builds the scene, then wakes it.</summary>
		public static void Load (string name) {
			level = null;
			foreach (GameObject g in scene.ToArray()) if (g.transform.parent == null && !g.keep) Remove(g);
			loading = true;
			build(name);
			loading = false;
			foreach (GameObject g in scene.ToArray()) Wake(g);
		}

		public static void Frame () {
			Time.realtimeSinceStartup += step;
			Time.time += step * Time.timeScale;
			Broadcast(null);
			while (fixedTime + step / 2 < Time.time) {
				fixedTime += step;
				Time.deltaTime = step;
				Broadcast("FixedUpdate");
				PhysicsStep();
			}
			Time.deltaTime = step * Time.timeScale;
			Broadcast("Update");
			Broadcast("OnGUI");
			Event.current = new Event();
			Input.pressed = KeyCode.None;
			foreach (KeyValuePair<GameObject, float> d in destroys.ToArray()) {
				if (d.Value > Time.time) continue;
				destroys.Remove(d);
				Remove(d.Key);
			}
			if (level != null) Load(level);
		}

		static void PhysicsStep () {
			List<Collider> boxes = new List<Collider>();
			foreach (GameObject g in Live()) {
				Rigidbody body = g.GetComponent<Rigidbody>();
				if (body != null) {
					if (body.useGravity) body.velocity += Physics.gravity * step;
					g.transform.position += body.velocity * step;
				}
				Collider box = g.GetComponent<Collider>();
				if (box != null) boxes.Add(box);
			}
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++) for (int j = i + 1; j < boxes.Count; j++) {
				Collider a = boxes[i], b = boxes[j];
				if (!(a.isTrigger || b.isTrigger) || !Physics.Overlap(a, b)) continue;
				Tuple<Collider, Collider> pair = Tuple.Create(a, b);
				now.Add(pair);
				if (touching.Contains(pair)) continue;
				Send(a.gameObject, "OnTriggerEnter", b);
				Send(b.gameObject, "OnTriggerEnter", a);
			}
			touching = now;
		}

		/// <summary>Sends a message to the live scripts, each started first; null only starts them.</summary>
		static void Broadcast (string message) {
			foreach (GameObject g in Live()) {
				foreach (Component c in g.components.ToArray()) {
					MonoBehaviour m = c as MonoBehaviour;
					if (m == null || !g.activeInHierarchy) continue;
					if (!m.started) {
						m.started = true;
						Call(m, "Start", null);
					}
					if (message == "OnGUI") GUI.matrix = Matrix4x4.identity;
					if (message != null) Call(m, message, null);
				}
			}
		}

		static void Send (GameObject g, string message, object arg) {
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) Call((MonoBehaviour)c, message, arg);
		}

		/// <summary>Calls a message by name, public or not, with or without its parameter.</summary>
		static void Call (MonoBehaviour m, string message, object arg) {
			string key = m.GetType().FullName + "." + message;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				method = methods[key] = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (method == null) return;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { arg };
			method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Wake (Component c) {
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null || m.awoken) return;
			m.awoken = true;
			Call(m, "Awake", null);
			Call(m, "OnEnable", null);
		}

		static void Wake (GameObject g) {
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) Wake(c);
		}

		static void Remove (GameObject g) {
			if (g.destroyed) return;
			bool was = g.activeInHierarchy;
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
			g.destroyed = true;
			scene.Remove(g);
			if (was) Send(g, "OnDisable", null);
		}

		/// <summary>Copies a GameObject, or a component's, with its children into the scene; returns the copy of what was given.</summary>
		internal static Object Clone (Object original, Vector3? position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Copy(source, null);
			copy.name = source.name + "(Clone)";
			if (position != null) {
				copy.transform.position = position.Value;
				copy.transform.eulerAngles = rotation.eulerAngles;
			}
			foreach (Transform t in copy.GetComponentsInChildren<Transform>()) Wake(t.gameObject);
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		static GameObject Copy (GameObject source, Transform parent) {
			GameObject g = new GameObject(source.name) { tag = source.tag, active = source.active };
			foreach (Component c in source.components) {
				Component n = c is Transform ? g.transform : g.Add((Component)Activator.CreateInstance(c.GetType()));
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) f.SetValue(n, f.GetValue(c));
			}
			g.transform.local = source.transform.local;
			g.transform.up = parent;
			if (parent != null) parent.children.Add(g.transform);
			foreach (Transform child in source.transform.children) Copy(child.gameObject, g.transform);
			return g;
		}
	}
}
