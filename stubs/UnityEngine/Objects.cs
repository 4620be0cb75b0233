// Stand-in for UnityEngine (Unity is not rebuilt here): the objects, components and services that
// src/ calls, each printing through Engine what a player would see or hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class GameObject {
		public string name, tag = "Untagged";
		public Transform transform;
		List<Component> parts = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = Engine.Changed (active, value, name + (value ? " shown" : " hidden"));
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof (T));
		}

		public Component GetComponent (Type type) {
			return parts.Find (c => type.IsInstanceOfType (c));
		}

		/// <summary>
		/// Unity sends Awake as soon as a component is added to an active object; this stub sends
		/// none here, and only Engine.LoadScene sends Awake.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			parts.Add (c);
			Engine.components.Add (c);
			return c;
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.activeInHierarchy && o.name == name);
		}

		/// <summary>
		/// An unknown tag gives null here, where Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag (string tag) {
			return Engine.objects.Find (o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set { on = Engine.Changed (on, value, name + " " + GetType ().Name + (value ? " enabled" : " disabled")); }
		}

		public bool isActiveAndEnabled { get { return on && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Engine.time + time));
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll (call => call.behaviour == this && call.method == methodName);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation;
		Vector3 place;
		Transform up;
		List<Transform> children = new List<Transform> ();

		/// <summary>
		/// position and localPosition are separate fields here and children do not move with a
		/// parent, while in Unity they are linked.
		/// </summary>
		public Vector3 position {
			get { return place; }
			set {
				place = value;
				Engine.Print (name + " at " + value);
			}
		}

		public Transform parent {
			get { return up; }
			set {
				if (up != null) {
					up.children.Remove (this);
				}
				up = value;
				if (up != null) {
					up.children.Add (this);
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		/// <summary>
		/// On an object with no parent this stub throws, while Unity reorders root objects.
		/// </summary>
		public void SetSiblingIndex (int index) {
			up.children.Remove (this);
			up.children.Insert (index, this);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				GameObject o = GameObject.FindWithTag ("MainCamera");
				return o == null ? null : o.GetComponent<Camera> ();
			}
		}
	}

	public class Collider : Component {
	}

	public class AudioClip {
		public string name;
	}

	public class Sprite {
		public string name;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;

		public void Play () {
			PlayOneShot (clip);
		}

		/// <summary>
		/// Heard only while the source is enabled and its object active.
		/// </summary>
		public void PlayOneShot (AudioClip clip) {
			if (isActiveAndEnabled) {
				Engine.Print (name + " plays " + clip.name);
			}
		}
	}

	public class Animator : Behaviour {
		/// <summary>
		/// The slide's animator controller (scene data) moves the object to local x = the value;
		/// here it settles at once.
		/// </summary>
		public void SetFloat (string parameter, float value) {
			transform.localPosition.x = value;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();
		static string file;

		/// <summary>
		/// Stand-in only: keeps the preferences in the file at path between runs of the player.
		/// </summary>
		public static void Open (string path) {
			file = path;
			if (File.Exists (path)) {
				foreach (string line in File.ReadAllLines (path)) {
					string[] pair = line.Split ('=');
					values [pair [0]] = int.Parse (pair [1]);
				}
			}
		}

		public static int GetInt (string key) {
			return values.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
			Engine.Print ("saved " + key + " = " + value);
			if (file != null) {
				File.WriteAllLines (file, values.Select (pair => pair.Key + "=" + pair.Value));
			}
		}

		/// <summary>
		/// Only the values in memory are cleared; the file keeps the old ones until the next SetInt
		/// rewrites it, while Unity removes them from storage.
		/// </summary>
		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Time {
		public static float timeScale = 1, deltaTime;
	}

	public static class Input {
		public static Vector3 acceleration;
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		public static void LoadLevel (int index) {
			Engine.pendingLevel = index;
		}

		public static void LoadLevelAsync (string name) {
			LoadLevel (Array.IndexOf (Engine.sceneNames, name));
		}

		public static void OpenURL (string url) {
			Engine.Print ("opens " + url);
		}

		public static void Quit () {
			Engine.Print ("quit");
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Print ("log: " + message);
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			return Math.Clamp (value, min, max);
		}

		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}
	}

	public static class Random {
		static System.Random source = new System.Random ();

		public static int Range (int min, int max) {
			return source.Next (min, max);
		}
	}
}
