/*
 * Stands in for the Unity engine, which is not rebuilt: input, immediate-mode GUI, GUI textures and
 * texts, screen, application, saved keys and time. A host sets what a player would do.
 *
 * Coordinate origins, as in Unity: GUI.Button rects and the host's click are in GUI space, pixels
 * from the top-left corner with y down, mapped onto the screen by GUI.matrix. Touches and
 * GUITexture.HitTest are in screen pixels from the bottom-left corner with y up; a GUI element's
 * transform position is in the viewport, 0 to 1 from the bottom-left corner.
 */
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { C, M, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform { LinuxPlayer, Android }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		// The host's click for this frame, in GUI space; null when there is none.
		public static Vector2? click;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static float GetAxis(string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}

		// Host side: an axis holds until set again; a key press lasts the next frame.
		public static void SetAxis(string axisName, float value) {
			axes[axisName] = value;
		}

		public static void PressKey(KeyCode key) {
			keysDown.Add(key);
		}

		internal static void EndFrame() {
			keysDown.Clear();
			click = null;
		}

		internal static void Reset() {
			EndFrame();
			axes.Clear();
			touches = new Touch[0];
		}
	}

	// A blank texture: no pixels are kept.
	public class Texture2D : Object {
		public Texture2D(int width, int height) {
		}
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		// What GUI.Label drew this frame, for a host to read.
		public static readonly List<string> labels = new List<string>();

		// True when this frame's click falls inside the rect as GUI.matrix maps it; a button that
		// takes the click uses it up, as a Unity button does.
		public static bool Button(Rect position, string text, GUIStyle style) {
			if (Input.click == null) return false;
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height, 0));
			if (!new Rect(a.x, a.y, b.x - a.x, b.y - a.y).Contains(Input.click.Value)) return false;
			Input.click = null;
			return true;
		}

		public static void Label(Rect position, string text) {
			labels.Add(text);
		}
	}

	// A GUI element added to an object puts it at the screen's centre, as Unity's new GUI objects.
	public class GUIElement : Behaviour {
	}

	public class GUITexture : GUIElement {
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) {
			Rect r = pixelInset;
			r.x += transform.position.x * Screen.width;
			r.y += transform.position.y * Screen.height;
			return r.Contains(screenPosition);
		}
	}

	public class GUIText : GUIElement {
		public string text;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public static class Screen {
		public static int width = 480;
		public static int height = 320;
		public static int sleepTimeout;
	}

	public static class Application {
		public static RuntimePlatform platform;
		// The level last asked for, and whether quitting was asked; the host acts on them.
		public static string levelAsked;
		public static bool quitAsked;

		public static void LoadLevel(string name) {
			levelAsked = name;
		}

		public static void LoadLevelAsync(string name) {
			levelAsked = name;
		}

		public static void Quit() {
			quitAsked = true;
		}
	}

	// Kept in memory; a missing key reads as 0, 0 or "" unless a default is given.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> keys = new Dictionary<string, object>();

		public static bool HasKey(string key) { return keys.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { keys[key] = value; }
		public static void SetFloat(string key, float value) { keys[key] = value; }
		public static void SetString(string key, string value) { keys[key] = value; }
		public static void DeleteAll() { keys.Clear(); }

		static T Get<T>(string key, T defaultValue) {
			object value;
			return keys.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}
}
