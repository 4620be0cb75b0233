using System;
using System.IO;
using UnityEngine;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the player on a fresh save, at the loading screen, and plays typed lines.
/// </summary>
public abstract class Play {

	protected Play () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Input.acceleration = new Vector3 ();
		LevelSelection.current_level = 0;
		UHMobileNative.instance = new UHMobileNative ();
		Engine.quit = false;
		Console.SetOut (new StringWriter ());
		Player.Boot ();
	}

	/// <summary>
	/// Runs the lines and returns what the player printed for them; no script may fail.
	/// </summary>
	protected static string Lines (params string[] lines) {
		StringWriter seen = new StringWriter ();
		Console.SetOut (seen);
		foreach (string line in lines) {
			Player.Run (line);
		}
		Assert.DoesNotContain ("error:", seen.ToString ());
		return seen.ToString ();
	}

	protected static T Active<T> () where T : Component {
		return (T)Engine.components.Find (c => c is T && c.gameObject.activeInHierarchy);
	}
}
