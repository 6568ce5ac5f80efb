/*
 * Stands in for the Unity engine, which is not rebuilt: the stand-in's own frame loop, which a host
 * drives. It keeps the scene's live objects and calls the scripts' messages by name, whatever their
 * visibility, as Unity does. It simulates no physics: collisions and triggers come from the host,
 * through GameObject.SendMessage.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static float step = 0.02f;
		internal static readonly List<GameObject> scene = new List<GameObject>();

		public static IEnumerable<GameObject> objects {
			get { return scene.FindAll(go => go); }
		}

		// A host's prefab is not a scene object: it gets no frame calls, its clones do.
		public static GameObject Prefab(GameObject go) {
			scene.Remove(go);
			return go;
		}

		// Empties the scene, as loading another level does.
		public static void Clear() {
			scene.Clear();
		}

		// Starts over: an empty scene, time 0, no input, no level asked for, no saved keys.
		public static void Reset() {
			Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Input.Reset();
			GUI.matrix = Matrix4x4.identity;
			Application.levelAsked = null;
			Application.quitAsked = false;
			Application.platform = RuntimePlatform.LinuxPlayer;
			PlayerPrefs.DeleteAll();
		}

		// One frame: time advances by step times the time scale; then Awake for each behaviour not yet
		// awake, Start for each not yet started, FixedUpdate (not while time stands), Update,
		// LateUpdate and OnGUI. The host's key presses and click last this one frame.
		public static void Step() {
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Each("Awake", b => !b.awake, b => b.awake = true);
			Each("Start", b => b.awake && !b.started, b => b.started = true);
			if (Time.timeScale > 0) Each("FixedUpdate", b => b.started, null);
			Each("Update", b => b.started, null);
			Each("LateUpdate", b => b.started, null);
			GUI.labels.Clear();
			Each("OnGUI", b => b.started, null);
			scene.RemoveAll(go => go.destroyed);
			Input.EndFrame();
		}

		public static void Run(float seconds) {
			for (float t = 0; t < seconds; t += step) Step();
		}

		static void Each(string method, Func<MonoBehaviour, bool> when, Action<MonoBehaviour> mark) {
			for (int i = 0; i < scene.Count; i++) {
				GameObject go = scene[i];
				for (int j = 0; j < go.components.Count; j++) {
					MonoBehaviour b = go.components[j] as MonoBehaviour;
					if (b == null || !go.active || go.destroyed || !b.enabled || !when(b)) continue;
					if (mark != null) mark(b);
					Call(b, method, null);
				}
			}
		}

		internal static void Call(Component c, string method, object value) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
