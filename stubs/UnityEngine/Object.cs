// Stand-in for the Unity engine, not Unity itself: the objects, components and hierarchy that the
// game's scripts use, with only the members that they and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// An object tests true while it exists and false once destroyed.
		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// A component passed here is left in place by this stub, while Unity removes it.
		/// Destruction is also immediate here, while Unity waits until after the current Update
		/// loop.
		/// </summary>
		public static void Destroy(Object o) {
			GameObject g = o as GameObject;
			if (!g)
				return;
			g.transform.parent = null;
			Engine.Remove(g, true);
		}

		/// <summary>
		/// Only a GameObject works here, since a component makes the cast throw, whereas Unity
		/// keeps that component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) {
			((GameObject)o).kept = true;
		}

		// Copies the object with its components and children, points references among the copied
		// objects at the copies and wakes the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, copies);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (pair.Key is Component) {
					// Only public fields carry over to the copy; Unity also copies private fields
					// marked SerializeField.
					foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), copies));
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake();
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(original.name);
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component c in original.components) {
				if (!(c is Transform))
					copies[c] = copy.Add((Component)Activator.CreateInstance(c.GetType(), true));
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copies).transform.parent = copy.transform;
			copy.self = original.activeSelf;
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> copies) {
			Object[] array = value as Object[];
			if (array != null) {
				array = (Object[])array.Clone();
				for (int i = 0; i < array.Length; i++)
					array [i] = (Object)Remap(array [i], copies);
				return array;
			}
			Object copy;
			return value is Object && copies.TryGetValue((Object)value, out copy) ? copy : value;
		}

		// Active objects only, as an array of the type asked for.
		public static Object[] FindObjectsOfType(Type type) {
			ArrayList found = new ArrayList();
			foreach (GameObject g in Engine.objects) {
				if (!g.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(g))
					found.Add(g);
				foreach (Component c in g.components) {
					if (type.IsInstanceOfType(c))
						found.Add(c);
				}
			}
			return (Object[])found.ToArray(type);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, kept;

		public GameObject(string name) {
			this.name = name;
			Add(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return self; } set { SetActive(value); } }

		public void SetActive(bool value) {
			self = value;
			if (value)
				Engine.Wake();
		}

		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)Add(new T());
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T)
					return (T)(object)c;
			}
			return default(T);
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// This stub also searches inactive objects, whereas Unity by default returns only
		/// components on active ones.
		/// </summary>
		public T GetComponentInChildren<T>() {
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++)
				found = transform.children [i].gameObject.GetComponentInChildren<T>();
			return found;
		}

		// Finds an active object by name, or by a path "a/b/c" of names up its parents.
		public static GameObject Find(string name) {
			string[] path = name.Split('/');
			foreach (GameObject g in Engine.objects) {
				if (g.activeInHierarchy && Matches(g.transform, path, path.Length - 1))
					return g;
			}
			return null;
		}

		static bool Matches(Transform t, string[] path, int i) {
			if (t == null || t.gameObject.name != path [i])
				return false;
			return i == 0 || Matches(t.parent, path, i - 1);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}
	}

	// A component that the player loop sends its messages to.
	public class Behaviour : Component {
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// Returns nothing, whereas Unity's StartCoroutine returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Engine.Step(this, routine);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}
}
