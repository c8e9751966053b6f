// Stand-in for the Unity engine, not Unity itself: its player loop and scene loading. Engine is no
// Unity API: it is the handle by which the host (the example, the tests) loads scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		// Builds the named scene's objects and answers its build index.
		public static Func<string, int> sceneLoader;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static KeyCode keyDown;
		static double time;
		static readonly List<Routine> routines = new List<Routine>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double at;
		}

		// Ends every object not kept by DontDestroyOnLoad, loads the scene and sends OnLevelWasLoaded.
		internal static void Load(string name) {
			foreach (GameObject g in objects.ToArray()) {
				if (!g.kept && g.transform.parent == null)
					Object.Destroy(g);
			}
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneLoader(name);
			Debug.Log("scene loaded: " + name);
			Wake();
			foreach (Behaviour b in Active())
				Call(b, "OnLevelWasLoaded", Application.loadedLevel);
		}

		// Takes a prefab out of the scene: nothing finds, updates or shows it until Instantiate copies it.
		public static void Prefab(GameObject g) {
			Remove(g, false);
		}

		internal static void Remove(GameObject g, bool destroy) {
			g.destroyed = destroy;
			objects.Remove(g);
			foreach (Component c in g.components)
				c.destroyed = destroy;
			foreach (Transform child in g.transform.children)
				Remove(child.gameObject, destroy);
		}

		// Awake, once, for each component whose object is active.
		internal static void Wake() {
			foreach (Behaviour b in Active()) {
				if (!b.awoken && Live(b)) {
					b.awoken = true;
					Call(b, "Awake");
				}
			}
		}

		public static void Frame() {
			time += Time.unscaledDeltaTime;
			Wake();
			foreach (Behaviour b in Active()) {
				if (!b.started && Live(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			Send("FixedUpdate");
			Send("Update");
			foreach (Routine r in routines.ToArray()) {
				if (time >= r.at) {
					routines.Remove(r);
					if (Live(r.owner))
						Step(r.owner, r.body);
				}
			}
			Send("LateUpdate");
			keyDown = KeyCode.None;
		}

		public static void Press(KeyCode key) {
			keyDown = key;
			Frame();
		}

		public static void Wait(float seconds) {
			for (int i = 0; i < Math.Round(seconds / Time.unscaledDeltaTime); i++)
				Frame();
		}

		// Runs a coroutine to its next yield; WaitForSeconds counts frame time.
		internal static void Step(MonoBehaviour owner, IEnumerator body) {
			if (!body.MoveNext())
				return;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, body = body, at = time + (wait != null ? wait.seconds : 0) });
		}

		static List<Behaviour> Active() {
			List<Behaviour> found = new List<Behaviour>();
			foreach (GameObject g in objects.ToArray()) {
				if (g.activeInHierarchy)
					found.AddRange(g.components.FindAll(c => c is Behaviour).ConvertAll(c => (Behaviour)c));
			}
			return found;
		}

		static bool Live(Behaviour b) {
			return b && b.gameObject.activeInHierarchy;
		}

		static void Send(string message) {
			foreach (Behaviour b in Active()) {
				if (b.started)
					Call(b, message);
			}
		}

		// Message methods are found by name, private ones included; an exception is logged and the
		// loop goes on, as in the engine.
		static void Call(Behaviour b, string message, params object[] args) {
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (!Live(b) || method == null || method.GetParameters().Length != args.Length)
				return;
			try {
				method.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}
	}
}
