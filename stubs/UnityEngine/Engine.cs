// Stand-in for the Unity engine (not the engine itself): loading a scene, running its frames, and
// the static services the game's scripts call. Engine is the stand-in's own; the rest keep
// Unity's names.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		// The builders of the scenes by name; the start registers them.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;
		// The current scene's objects.
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour, string, float)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static string sceneToLoad;
		static HashSet<(Collider, Collider)> inside = new HashSet<(Collider, Collider)>();

		// Drops the current scene's objects, builds the named one, then wakes and starts it.
		public static void Load(string name)
		{
			objects.Clear();
			invokes.Clear();
			inside.Clear();
			sceneToLoad = null;
			scenes[name]();
			StartNew();
		}

		// One frame of 0.02 s game time, scaled by Time.timeScale.
		public static void Frame()
		{
			StartNew();
			if (Time.timeScale > 0)
			{
				Time.deltaTime = 0.02f;
				Send("FixedUpdate");
				Triggers();
			}
			Time.deltaTime = 0.02f * Time.timeScale;
			Send("Update");
			List<(MonoBehaviour, string, float)> waiting = invokes;
			invokes = new List<(MonoBehaviour, string, float)>();
			foreach ((MonoBehaviour behaviour, string method, float time) in waiting)
			{
				if (time - Time.deltaTime <= 0.0001f)
				{
					behaviour.Call(method);
				}
				else
				{
					invokes.Add((behaviour, method, time - Time.deltaTime));
				}
			}
			Input.keysDown.Clear();
			if (sceneToLoad != null)
			{
				Load(sceneToLoad);
			}
		}

		// The components of that type on the shown objects.
		internal static List<T> Active<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		// Awake on every behaviour shown for the first time, and only then Start on each.
		static void StartNew()
		{
			List<MonoBehaviour> behaviours = Active<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awoken))
			{
				behaviour.awoken = true;
				behaviour.Call("Awake");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
		}

		// Inactive objects get no calls, including those hidden earlier in the same pass.
		static void Send(string method)
		{
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
			{
				if (behaviour.gameObject.activeInHierarchy)
				{
					behaviour.Call(method);
				}
			}
		}

		// OnTriggerEnter on a trigger's object when another collider comes inside its box.
		static void Triggers()
		{
			List<Collider> colliders = Active<Collider>();
			foreach (Collider trigger in colliders.Where(c => c.isTrigger))
			{
				foreach (Collider other in colliders.Where(c => c.gameObject != trigger.gameObject))
				{
					if (!trigger.Overlaps(other))
					{
						inside.Remove((trigger, other));
					}
					else if (inside.Add((trigger, other)) && trigger.gameObject.activeInHierarchy)
					{
						trigger.gameObject.Send("OnTriggerEnter", other);
					}
				}
			}
			inside.RemoveWhere(pair => !pair.Item1.gameObject.activeInHierarchy || !pair.Item2.gameObject.activeInHierarchy);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		Escape
	}

	// Set by the start: the keyboard's Horizontal axis, the device's tilt and the keys pressed down
	// in this frame.
	public static class Input
	{
		public static float horizontal;
		public static Vector3 acceleration;
		public static List<KeyCode> keysDown = new List<KeyCode>();

		public static float GetAxis(string axisName)
		{
			return axisName == "Horizontal" ? horizontal : 0;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	// Kept in memory while the program runs.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static bool HasKey(string key)
		{
			return ints.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Application
	{
		// The scene loads again once the frame ends.
		public static void LoadLevel(string name)
		{
			Engine.sceneToLoad = name;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}
	}

	// Writes to standard error, apart from the screen the start prints.
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
