// Stand-in of the Unity engine (not Unity itself): objects, components and the built-in components
// that the scripts use, written from their callers. Host.cs runs the frame.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;

		public static Object Instantiate (Object original) {
			return Host.Clone(original, null, new Quaternion());
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Host.Clone(original, position, rotation);
		}

		public static void Destroy (Object obj) {
			Destroy(obj, 0);
		}

		public static void Destroy (Object obj, float t) {
			// Only a GameObject can be destroyed here; a component passed in fails the cast and
			// throws, whereas Unity removes just that component. Removal waits for the end of the
			// first frame whose time reaches Time.time + t.
			Host.destroys.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Time.time + t));
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).keep = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true, prefab, keep, destroyed;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			Add(new Transform());
			Host.scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		/// <summary>False for a prefab, a destroyed object, or one whose parent is inactive.</summary>
		public bool activeInHierarchy {
			get { return active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			// Only the flag changes in this stub; Unity also sends OnDisable or OnEnable to the
			// object's scripts.
			active = value;
		}

		internal Component Add (Component c) {
			c.go = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = (T)Add(new T());
			if (!Host.loading && activeInHierarchy) Host.Wake(c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		/// <summary>This object's components first, then its children's, depth first in order.</summary>
		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T> (List<T> found) where T : Component {
			foreach (Component c in components) if (c is T) found.Add((T)c);
			foreach (Transform child in transform.children) child.gameObject.Collect(found);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.scene.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.scene.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T> () where T : Component {
			return go.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
	}

	public class Transform : Component {
		internal Vector3 local;
		internal Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>World position; a child keeps its offset from its parent.</summary>
		public Vector3 position {
			// Only the parent's position is added here; Unity also applies the parent's rotation
			// and scale.
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}

		public Transform parent {
			get { return up; }
			set {
				Vector3 world = position;
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				position = world;
			}
		}

		public void Rotate (Vector3 eulers) {
			eulerAngles += eulers;
		}

		public void Translate (float x, float y, float z) {
			// This moves along world axes, whereas Unity's Translate without a space argument
			// moves along the object's own rotated axes.
			position += new Vector3(x, y, z);
		}
	}

	public enum ForceMode { VelocityChange }

	/// <summary>Moved by the physics step: gravity when useGravity, then velocity.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;

		public void AddForce (Vector3 force, ForceMode mode) {
			velocity += force;
		}
	}

	/// <summary>A box of the given size centred on its object.</summary>
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public bool mute;
		/// <summary>The clip that PlayOneShot was last given.</summary>
		public AudioClip played;

		public void PlayOneShot (AudioClip clip) {
			played = clip;
		}
	}

	public class Camera : Component {
		public Matrix4x4 projectionMatrix;

		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
	}

	public class Material {
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset (string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale (string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureOffset (string propertyName) { return offsets[propertyName]; }
		public Vector2 GetTextureScale (string propertyName) { return scales[propertyName]; }
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class GUITexture : Component {
		public Rect pixelInset;
	}

	public class Texture2D : Object {
		public readonly int width, height;

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}
}
