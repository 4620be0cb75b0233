// The start: does Unity's part for the game's scripts. It builds the scenes (Scenes.cs), runs
// frames, hands each typed line to the scripts as a button, a drag or the device would, and lets
// the renderer in stubs/UnityEngine print what a player sees and hears.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Player {

	static void Main (string[] args) {
		PlayerPrefs.Open ("playerprefs.txt");
		Boot ();
		TextReader input = args.Length > 0 ? File.OpenText (args [0]) : Console.In;
		string line;
		while (!Engine.quit && (line = input.ReadLine ()) != null) {
			Run (line);
		}
	}

	/// <summary>
	/// Loads scene 0, the loading screen, as the game starts.
	/// </summary>
	public static void Boot () {
		Engine.sceneNames = Scenes.names;
		Engine.buildScene = Scenes.Build;
		Engine.LoadScene (0);
	}

	/// <summary>
	/// Carries out one typed line, then runs one frame.
	/// </summary>
	public static void Run (string line) {
		string[] words = line.Trim ().Split (' ', 2);
		string arg = words.Length > 1 ? words [1] : null;
		if (words [0] == "wait") {
			for (int frames = (int)Math.Round (Number (arg) / Engine.frameTime); frames > 1; frames--) {
				Engine.Frame ();
			}
		} else if (words [0] == "tilt") {
			Input.acceleration = new Vector3 (Number (arg), 0, 0);
		} else if (words [0] == "drag") {
			Handler<IDragHandler> ()?.OnDrag (new PointerEventData { delta = new Vector2 (Number (arg), 0) });
		} else if (words [0] == "release") {
			Handler<IPointerUpHandler> ()?.OnPointerUp (new PointerEventData ());
		} else {
			Click (words [0].Split ('.'), arg);
		}
		Engine.Frame ();
	}

	static float Number (string text) {
		float value;
		if (!float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
			Engine.Print ("not a number: " + text);
		}
		return value;
	}

	static T Handler<T> () where T : class {
		T handler = Engine.components.Find (c => c is T && c.gameObject.activeInHierarchy) as T;
		if (handler == null) {
			Engine.Print ("nothing on screen takes " + typeof (T).Name);
		}
		return handler;
	}

	/// <summary>
	/// Type.Method [arg]: calls a public method of the active component of that type, as a
	/// button's on-click would. A component parameter names the active object that holds it.
	/// </summary>
	static void Click (string[] names, string arg) {
		Component target = names.Length == 2 ? Engine.components.Find (c => c.GetType ().Name == names [0] && c.gameObject.activeInHierarchy) : null;
		MethodInfo method = target == null ? null : target.GetType ().GetMethod (names [1]);
		if (method == null) {
			Engine.Print ("nothing on screen answers " + string.Join (".", names));
			return;
		}
		ParameterInfo[] parameters = method.GetParameters ();
		object[] args = new object[parameters.Length];
		if (parameters.Length == 1 && arg != null) {
			Type type = parameters [0].ParameterType;
			if (typeof (Component).IsAssignableFrom (type)) {
				GameObject holder = GameObject.Find (arg) ?? GameObject.FindWithTag (arg);
				args [0] = holder == null ? null : holder.GetComponent (type);
			} else if (typeof (IConvertible).IsAssignableFrom (type)) {
				try {
					args [0] = Convert.ChangeType (arg, type, CultureInfo.InvariantCulture);
				} catch (SystemException) {
				}
			}
		}
		if (parameters.Length > (arg == null ? 0 : 1) || parameters.Length == 1 && args [0] == null) {
			Engine.Print ("no such argument for " + string.Join (".", names) + ": " + arg);
			return;
		}
		Engine.Send (target, names [1], args);
	}
}
