// What Unity's scene files would hold: the objects of each scene, their components and the
// references that the inspector would set. Art is plain named placeholders.
using UnityEngine;
using UnityEngine.UI;
using EVP;

/// <summary>
/// Each scene is built while Engine.LoadScene keeps printing off, so the setters that print here
/// (SetActive, position, enabled) stay silent, and Awake is sent only after Build returns.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Application.LoadLevelAsync looks scenes up by these names, so each name's index must match
	/// its branch in Build.
	/// </summary>
	public static readonly string[] names = { "Loading", "scene1", "LevelSelection", "Gameplay" };

	public static void Build (int index) {
		if (index == 0) {
			Make ("Loading").AddComponent<Loading> ();
		} else if (index == 1) {
			Menu ();
		} else if (index == 2) {
			Picker ();
		} else if (index == 3) {
			Chase ();
		}
	}

	/// <summary>
	/// An object's activeInHierarchy also needs every ancestor active, so an object made active
	/// under a hidden parent is missed by Find and FindWithTag and gets no Start until that parent
	/// is shown.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject made = new GameObject (name);
		made.transform.parent = parent == null ? null : parent.transform;
		made.SetActive (active);
		return made;
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static Sprite[] Sprites (params string[] names) {
		return System.Array.ConvertAll (names, name => new Sprite { name = name });
	}

	static void Menu () {
		// Only Main starts shown; Settings and Exit are made hidden, so the two game icons under
		// Exit are not active until Exit is.
		GameObject main = Make ("Main"), settings = Make ("Settings", null, false), exit = Make ("Exit", null, false);
		MainMenu menu = Make ("MainMenu").AddComponent<MainMenu> ();
		menu.panels = new GameObject[] { main, settings, exit };
		menu.ad = menu.gameObject.AddComponent<AudioSource> ();
		menu.ac = Clip ("click");
		menu.removeadsbtn = Make ("RemoveAdsButton", main);
		AllGameIcons icons = Make ("AllGameIcons").AddComponent<AllGameIcons> ();
		icons.icons = new Image[] { Make ("GameIcon1", exit).AddComponent<Image> (), Make ("GameIcon2", exit).AddComponent<Image> () };
		// Two Image slots draw from four sprites, so a random pick in AllGameIcons can choose
		// among all four for each slot.
		icons.gameIcons = Sprites ("game icon 1", "game icon 2", "game icon 3", "game icon 4");
	}

	static void Picker () {
		LevelSelection picker = Make ("LevelSelection").AddComponent<LevelSelection> ();
		picker.LevelsContainer = Make ("LevelsContainer");
		// Three slides, each with an Image, an Animator whose SetFloat sets its local x, and a
		// Lock child.
		for (int i = 0; i < 3; i++) {
			GameObject slide = Make ("Slide" + i, picker.LevelsContainer);
			slide.AddComponent<Image> ();
			slide.AddComponent<Animator> ();
			Make ("Lock" + i, slide);
		}
		picker.levelSwaps = new GameObject[3];
		picker.levelSprites = Sprites ("0", "1", "2", "3", "4", "5", "6", "7", "8", "9");
		picker.leftbtn = Make ("Left").AddComponent<Button> ();
		picker.rightbtn = Make ("Right").AddComponent<Button> ();
		picker.ad = picker.gameObject.AddComponent<AudioSource> ();
		picker.ac = Clip ("click");
	}

	static GameObject Marker (string name, GameObject level, float x, float z) {
		GameObject marker = Make (name, level);
		marker.transform.position = new Vector3 (x, 0, z);
		return marker;
	}

	/// <summary>
	/// The gameplay scene: LevelManager first, so that its Start runs before GameManager's.
	/// </summary>
	static void Chase () {
		LevelManager manager = Make ("LevelManager").AddComponent<LevelManager> ();
		manager.levels = Make ("levels");
		// police_car1 starts shown while police2 and police3 start hidden; the level scripts below
		// get references to the hidden two.
		GameObject police2 = Make ("police2", null, false), police3 = Make ("police3", null, false);
		foreach (GameObject police in new GameObject[] { Make ("police_car1"), police2, police3 }) {
			police.AddComponent<VehicleController> ();
		}
		// For i = 8, x = 900, so start is at (900, 0, 0), the police marker at (900, 0, -30), the
		// second at (890, 0, -40), the third at (910, 0, -40) and finish at (900, 0, 1800).
		for (int i = 0; i < 10; i++) {
			// Every level starts hidden with all its markers, and Find and FindWithTag return only
			// active objects, so names such as start and tags such as starting and end resolve to
			// the one level that is shown.
			GameObject level = Make ("Level" + i, manager.levels, false);
			float x = 100 * (i + 1);
			Marker ("start", level, x, 0).tag = "starting";
			Marker ("police_starting_point", level, x, -30);
			// Second-pursuer markers exist from level 3 and third-pursuer markers from level 7,
			// the same bounds at which the script below switches from Level1 to Level4 and to
			// Level8.
			if (i >= 3) {
				Marker ("police_2_starting_point", level, x - 10, -40);
			}
			if (i >= 7) {
				Marker ("police_3_starting_point", level, x + 10, -40);
			}
			GameObject end = Marker ("finish", level, x, 1000 + 100 * i);
			end.tag = "end";
			// This Collider is what "GangsterCar.OnTriggerEnter end" hands over: no object is
			// named end, so the player falls back to the tag and finds this marker in the shown
			// level.
			end.AddComponent<Collider> ();
			if (i < 3) {
				level.AddComponent<Level1> ();
			} else if (i < 7) {
				level.AddComponent<Level4> ().police2 = police2;
			} else {
				Level8 script = level.AddComponent<Level8> ();
				script.police2 = police2;
				script.police3 = police3;
			}
		}
		GameObject car = Make ("Gangster");
		car.tag = "gangster";
		VehicleController vc = car.AddComponent<VehicleController> ();
		car.AddComponent<VehicleAudio> ();
		car.AddComponent<GangsterCar> ();
		GameObject view = Make ("Main Camera");
		// Camera.main finds the camera through this tag.
		view.tag = "MainCamera";
		view.AddComponent<Camera> ();
		view.AddComponent<VehicleCameraController> ();
		AudioSource music = view.AddComponent<AudioSource> ();
		music.clip = Clip ("music");
		music.loop = true;
		GameObject siren = Make ("Siren");
		siren.tag = "police_audio";
		siren.AddComponent<AudioSource> ();
		GameObject menuSound = Make ("PauseMenuSound");
		menuSound.tag = "objective_audio";
		// The pause menu's source starts disabled; the pause test expects it enabled while paused,
		// with the siren, music and engine sound disabled.
		menuSound.AddComponent<AudioSource> ().enabled = false;
		Make ("GameCash").AddComponent<Text> ();
		GameManager game = Make ("Game Manager").AddComponent<GameManager> ();
		for (int i = 0; i < 10; i++) {
			// The reward is 100 × (level + 1), so level 2 pays 300.
			game.level_cash [i] = 100 * (i + 1);
		}
		game.message = Make ("Message");
		game.message.AddComponent<Text> ();
		game.total_cash = Make ("TotalCash").AddComponent<Text> ();
		// Only HUD is made active; the other five panels start hidden.
		game.panels = System.Array.ConvertAll (new string[] { "HUD", "Pause", "Complete", "Busted", "TimeUp", "Final" }, name => Make (name, null, name == "HUD"));
		// All three steering controls start hidden under HUD, and only the wheel, index 0, gets a
		// SteeringWheel, which is the handler the player's drag and release reach.
		game.steeringControls = new GameObject[] { Make ("Wheel", game.panels [0], false), Make ("SteerButtons", game.panels [0], false), Make ("TiltControl", game.panels [0], false) };
		game.steeringControls [0].AddComponent<SteeringWheel> ();
		game.RateUsDialogue = Make ("RateUsDialogue", null, false);
		game.PopupPanel = Make ("PopupPanel", null, false);
		game.ad = game.gameObject.AddComponent<AudioSource> ();
		game.ad2 = game.gameObject.AddComponent<AudioSource> ();
		game.btnclick = Clip ("click");
		game.levelComplete = Clip ("level complete");
		game.levelFailed = Clip ("level failed");
		game.Warning = Clip ("warning");
		game.TimeUp1 = Clip ("time up");
		game.gp = Clip ("gp");
		game.vc = vc;
	}
}
