/*
 * Stands in for the Unity engine, which is not rebuilt: the scene's objects and components, with
 * only the members that the game's scripts and a host call. There is no hierarchy: every object
 * stands alone, so local position and rotation are the world ones.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		// False for null and for a destroyed object, as in Unity.
		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		/// <summary>
		/// The object tests false at once, and a destroyed component stays in its object's list,
		/// where GetComponent still finds it; Unity removes it and waits until the frame ends.
		/// </summary>
		public static void Destroy(Object o) {
			o.destroyed = true;
			GameObject go = o as GameObject;
			if (go != null) foreach (Component c in go.components) c.destroyed = true;
		}

		// Clones a GameObject with copies of its components; references to the original or to its
		// components point at the clone's. The clone joins the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.active = source.active;
			var map = new Dictionary<Object, Object> { { source, clone }, { source.transform, clone.transform } };
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				MonoBehaviour b = copy as MonoBehaviour;
				// Awake waits for the next Engine.Step, whereas Unity calls it on an active clone
				// before Instantiate returns; reference fields other than objects and arrays, such
				// as lists, still point at the original's.
				if (b != null) b.awake = b.started = false;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Component c in clone.components) {
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						f.SetValue(c, Remap(f.GetValue(c), map));
					}
				}
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return map[original];
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			if (o != null) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			Array array = value as Array;
			if (array == null) return value;
			array = (Array)array.Clone();
			for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
			return array;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject() : this("GameObject") {
		}

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SetActive(bool value) {
			active = value;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				T found = c as T;
				if (found != null) return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is GUIElement) transform.position = new Vector3(0.5f, 0.5f, 0);
			return c;
		}

		// Calls the named method, whatever its visibility, on every component that has one.
		public void SendMessage(string methodName, object value) {
			// A message that no component takes passes silently, whereas Unity's default options
			// log an error.
			foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake;
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		public void LookAt(Transform target) {
			LookAt(target.position);
		}

		// Turns the forward axis toward the point with no roll: yaw about y, then pitch about x.
		public void LookAt(Vector3 point) {
			Vector3 d = point - position;
			float yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg;
			float pitch = -Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			rotation = Quaternion.Euler(pitch, yaw, 0);
		}

		public void Rotate(float x, float y, float z) {
			rotation = rotation * Quaternion.Euler(x, y, z);
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}

		public Vector3 InverseTransformDirection(Vector3 direction) {
			return Quaternion.Inverse(rotation) * direction;
		}

		public Vector3 InverseTransformPoint(Vector3 point) {
			return Quaternion.Inverse(rotation) * (point - position);
		}

		public Vector3 InverseTransformPoint(float x, float y, float z) {
			return InverseTransformPoint(new Vector3(x, y, z));
		}
	}
}
