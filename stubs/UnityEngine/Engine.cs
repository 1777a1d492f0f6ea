// Stand-in for the Unity engine (not on these machines): the player loop, scenes and the static
// services the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The player loop. The host registers the scenes in build order and runs the frames.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> Roots = new List<GameObject> ();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static int pending = -1;
		static float fixedTime;
		public static bool quit;

		public static void AddScene (string name, Action build) {
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		public static void Reset () {
			Roots.Clear ();
			scenes.Clear ();
			pending = -1;
			fixedTime = 0;
			quit = false;
			Time.timeScale = 1;
		}

		internal static void Load (int index) {
			pending = index;
		}

		internal static void Load (string name) {
			pending = scenes.FindIndex (s => s.Key == name);
		}

		/// <summary>
		/// Swaps in a requested scene, starts new behaviours, then runs FixedUpdate once per 0.02 s
		/// of scaled time and Update once.
		/// </summary>
		public static void Frame (float deltaTime) {
			if (pending >= 0) {
				Roots.RemoveAll (g => !g.keep);
				Application.loadedLevel = pending;
				pending = -1;
				scenes[Application.loadedLevel].Value ();
			}
			Time.unscaledDeltaTime = deltaTime;
			Each (null);
			for (fixedTime += deltaTime * Time.timeScale; fixedTime > Time.fixedDeltaTime / 2; fixedTime -= Time.fixedDeltaTime)
				Each ("FixedUpdate");
			Each ("Update");
			Input.held.Clear ();
		}

		static void Each (string method) {
			foreach (var behaviour in GameObject.Active (Roots).SelectMany (g => g.Behaviours).ToList ())
				if (behaviour.gameObject.activeInHierarchy) {
					if (!behaviour.started) {
						behaviour.started = true;
						Call (behaviour, "Start");
					}
					if (method != null)
						Call (behaviour, method);
				}
		}

		/// <summary>Calls a method by name, if the target has it; an exception is logged.</summary>
		internal static void Call (object target, string method, params object[] args) {
			var found = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				Try (() => found.Invoke (target, found.GetParameters ().Length == 0 ? null : args));
		}

		internal static void Try (Action action) {
			try {
				action ();
			} catch (Exception e) {
				var cause = e is TargetInvocationException ? e.InnerException : e;
				Debug.Log (cause.GetType ().Name + ": " + cause.Message);
			}
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform => RuntimePlatform.Android;

		public static void LoadLevel (int index) {
			Engine.Load (index);
		}

		public static void LoadLevel (string name) {
			Engine.Load (name);
		}

		/// <summary>No store or browser here: prints the address.</summary>
		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float unscaledDeltaTime;
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();

		/// <summary>The host holds a key for one frame.</summary>
		public static void Hold (KeyCode key) {
			held.Add (key);
		}

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		static readonly Dictionary<string, float> floats = new Dictionary<string, float> ();

		public static int GetInt (string key) {
			return ints.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static float GetFloat (string key) {
			return floats.GetValueOrDefault (key);
		}

		public static void SetFloat (string key, float value) {
			floats[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
			floats.Clear ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		/// <summary>max is excluded.</summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble () * (max - min);
		}
	}
}
