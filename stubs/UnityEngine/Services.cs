// Stand-in of the Unity engine (not Unity itself): input, screen, GUI, PlayerPrefs, Application and
// Debug as the scripts use them. The host sets the input; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { None, Escape }

	public static class Input {
		public static Vector3 acceleration;
		internal static KeyCode pressed;

		public static float GetAxis (string axisName) {
			float value;
			Host.axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetKeyDown (KeyCode key) {
			return key == pressed;
		}
	}

	public static class Screen {
		public static int width = 800, height = 1280;
	}

	public class Event {
		public static Event current = new Event();
		public Vector2 mousePosition;
		internal bool tap;
	}

	public class GUIStyle {
		public static GUIStyle none = new GUIStyle();
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void DrawTexture (Rect position, Texture2D image) {
		}

		public static bool Button (Rect position, Texture2D image) {
			return Button(position, image, GUIStyle.none);
		}

		/// <summary>True when this frame's tap falls inside the rect as GUI.matrix puts it on the screen.</summary>
		public static bool Button (Rect position, Texture2D image, GUIStyle style) {
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height, 0));
			return Event.current.tap && new Rect(a.x, a.y, b.x - a.x, b.y - a.y).Contains(Event.current.mousePosition);
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt (string key) {
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}

	public static class Application {
		public static void Quit () {
			Host.quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine("OpenURL " + url);
		}

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			Host.level = name;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}
}
