// What Unity's scene files would hold: the objects of each scene, their components and the
// references that the inspector would set. Art is plain named placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	public static readonly string[] names = { "Loading", "scene1", "LevelSelection", "Gameplay" };

	public static void Build (int index) {
		if (index == 0) {
			Make ("Loading").AddComponent<Loading> ();
		} else if (index == 1) {
			Menu ();
		} else if (index == 2) {
			Picker ();
		}
	}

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
		GameObject main = Make ("Main"), settings = Make ("Settings", null, false), exit = Make ("Exit", null, false);
		MainMenu menu = Make ("MainMenu").AddComponent<MainMenu> ();
		menu.panels = new GameObject[] { main, settings, exit };
		menu.ad = menu.gameObject.AddComponent<AudioSource> ();
		menu.ac = Clip ("click");
		menu.removeadsbtn = Make ("RemoveAdsButton", main);
		AllGameIcons icons = Make ("AllGameIcons").AddComponent<AllGameIcons> ();
		icons.icons = new Image[] { Make ("GameIcon1", exit).AddComponent<Image> (), Make ("GameIcon2", exit).AddComponent<Image> () };
		icons.gameIcons = Sprites ("game icon 1", "game icon 2", "game icon 3", "game icon 4");
	}

	static void Picker () {
		LevelSelection picker = Make ("LevelSelection").AddComponent<LevelSelection> ();
		picker.LevelsContainer = Make ("LevelsContainer");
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
}
