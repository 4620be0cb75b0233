// Stand-in for the Unity engine's runtime (Unity is not rebuilt here): scene loads, the messages
// Awake, Start, Update and LateUpdate found by name, Invoke on game time, LoadLevel at the end of
// the frame, and a plain renderer that prints one line for each thing a player would see or hear.
// player/ builds the scenes and drives the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		public const float frameTime = 0.1f;
		public static string[] sceneNames;
		public static Action<int> buildScene;
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<Component> components = new List<Component> ();
		public static bool quit;
		internal static int loadedLevel = -1, pendingLevel = -1;
		internal static double time;
		internal static List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		static bool quiet;

		public static void Print (string line) {
			if (!quiet) {
				Console.WriteLine (line);
			}
		}

		/// <summary>
		/// Prints the line when value differs from old, and returns value to store.
		/// </summary>
		public static T Changed<T> (T old, T value, string line) {
			if (!EqualityComparer<T>.Default.Equals (old, value)) {
				Print (line);
			}
			return value;
		}

		/// <summary>
		/// Replaces every object with those of the scene, built silently, then sends Awake to the
		/// active ones.
		/// </summary>
		public static void LoadScene (int index) {
			objects.Clear ();
			components.Clear ();
			invokes.Clear ();
			pendingLevel = -1;
			loadedLevel = index;
			Print ("scene " + index + " " + sceneNames [index] + " loaded");
			quiet = true;
			buildScene (index);
			quiet = false;
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour && c.gameObject.activeInHierarchy) {
					Send (c, "Awake");
				}
			}
		}

		/// <summary>
		/// One frame: Start on behaviours that are due and active, Update, due invokes, LateUpdate,
		/// then the scene that LoadLevel asked for.
		/// </summary>
		public static void Frame () {
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			for (int i = 0; i < components.Count; i++) {
				MonoBehaviour b = components [i] as MonoBehaviour;
				if (b != null && !b.started && b.isActiveAndEnabled) {
					b.started = true;
					Send (b, "Start");
				}
			}
			SendToStarted ("Update");
			foreach (var call in invokes.FindAll (call => call.due <= time + 0.0001)) {
				invokes.Remove (call);
				Send (call.behaviour, call.method);
			}
			SendToStarted ("LateUpdate");
			if (pendingLevel >= 0) {
				LoadScene (pendingLevel);
			}
		}

		static void SendToStarted (string method) {
			for (int i = 0; i < components.Count; i++) {
				MonoBehaviour b = components [i] as MonoBehaviour;
				if (b != null && b.started && b.isActiveAndEnabled) {
					Send (b, method);
				}
			}
		}

		/// <summary>
		/// Calls a message by name, private ones included. Like Unity, an exception in the
		/// script is logged and the game goes on.
		/// </summary>
		public static void Send (Component target, string method, params object[] args) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return;
			}
			try {
				m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Print ("error: " + e.InnerException.GetType ().Name + " in " + target.GetType ().Name + "." + method + ": " + e.InnerException.Message);
			}
		}
	}
}
