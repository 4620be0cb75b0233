/*
 * Drives the menu, settings, store links, ad removal and the level picker carousel by feeding
 * typed lines to the player through Lines, then checks the printed output, PlayerPrefs and the
 * active components. Each test starts on a fresh save at the loading screen. Picker and Slides are
 * shared by the carousel tests: Picker saves the unlocked level and reopens the picker, and Slides
 * reads the carousel back as text.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void StartUpLoadsTheMenuAndOpenlinkOpensTheStorePage () {
		string seen = Lines ("Loading.Openlink");
		Assert.Contains ("opens https://play.google.com/store/apps/details?id=com.example.racing.one", seen);
		Assert.Contains ("scene 1 scene1 loaded", seen);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void PanelsAndTheExitPromptWithChangingIcons () {
		Lines ("wait 0.2");
		Assert.Contains ("Main hidden\nSettings shown", Lines ("MainMenu.BtnEvents Settings"));
		Assert.Contains ("Main shown\nSettings hidden", Lines ("MainMenu.BtnEvents Cross"));
		string exit = Lines ("MainMenu.BtnEvents Exit", "wait 3");
		Assert.Contains ("Exit shown", exit);
		// Splitting on the phrase gives one more piece than there are matches, so this expects
		// four icon changes during the three second wait.
		Assert.Equal (4, exit.Split ("GameIcon1 shows sprite").Length - 1);
		string no = Lines ("MainMenu.BtnEvents No", "wait 3");
		Assert.Contains ("Main shown\nExit hidden", no);
		// Once No is pressed, the icons stop changing.
		Assert.DoesNotContain ("shows sprite", no);
		Assert.Contains ("quit", Lines ("MainMenu.BtnEvents Yes"));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void LinksGoThroughThePluginAndTheStore () {
		string seen = Lines ("wait 0.2", "MainMenu.BtnEvents RateUs", "MainMenu.BtnEvents MoreApp", "MainMenu.BtnEvents Game1", "MainMenu.BtnEvents Game2", "MainMenu.BtnEvents Game3");
		Assert.Contains ("ads: rate-us page opened\nMainMenu plays click\nads: more-apps page opened", seen);
		Assert.Contains ("racing.one", seen);
		Assert.Contains ("racing.two", seen);
		Assert.Contains ("racing.three", seen);
	}

	[Fact]
	public void SteeringChoiceIsStoredAndTheChaseStartsWithIt () {
		Lines ("wait 0.2", "MainMenu.BtnEvents Settings");
		// Each choice saves its Steer value and returns to Main, so Settings is pressed again to
		// bring the panel back for the next choice.
		foreach (var (choice, steer) in new[] { ("Tilt", 2), ("Steering", 0), ("Buttons", 1) }) {
			Assert.Contains ("saved Steer = " + steer + "\nMain shown", Lines ("MainMenu.BtnEvents " + choice, "MainMenu.BtnEvents Settings"));
		}
		// The last saved choice is Buttons (Steer 1), so gameplay should show the buttons and no
		// active SteeringWheel.
		Application.LoadLevel (3);
		Assert.Contains ("SteerButtons shown", Lines ("wait 0.2"));
		Assert.Null (Active<SteeringWheel> ());
	}

	[Fact]
	public void RemoveAdsHidesTheButtonNowAndOnTheNextLoadButRestoringFindsNothing () {
		Lines ("wait 0.2");
		Assert.Contains ("nothing was bought", Lines ("MainMenu.RestorePurchase"));
		Assert.Equal (0, PlayerPrefs.GetInt ("RemoveAds"));
		// Calls the purchase callback directly with an empty product, without going through a
		// store.
		Active<MainMenu> ().RemoveAdsFunction (new Sdkbox.Product ());
		Assert.True (UHMobileNative.instance.removedAds);
		Assert.Equal (1, PlayerPrefs.GetInt ("RemoveAds"));
		Assert.Null (GameObject.Find ("RemoveAdsButton"));
		Application.LoadLevel (1);
		// The flag survives in PlayerPrefs, so the reloaded menu hides the button again.
		Assert.Contains ("scene 1 scene1 loaded\nRemoveAdsButton hidden", Lines ("wait 0.1"));
	}

	[Fact]
	public void PlayOpensThePickerAndBackReturns () {
		Assert.Contains ("scene 2 LevelSelection loaded", Lines ("wait 0.2", "MainMenu.BtnEvents Play"));
		Assert.Contains ("scene 1 scene1 loaded", Lines ("LevelSelection.Back"));
	}

	/// <summary>
	/// Opens the picker from the menu with levels 0 to unlocked open.
	/// </summary>
	static void Picker (int unlocked) {
		PlayerPrefs.SetInt ("Level", unlocked);
		// Reloading the menu makes it read the new Level value.
		Application.LoadLevel (1);
		Lines ("wait 0.2", "MainMenu.BtnEvents Play", "wait 0.1");
	}

	/// <summary>
	/// The slides' sprites from first sibling to last, the centre one; * marks a lock overlay.
	/// </summary>
	static string Slides () {
		Transform container = GameObject.Find ("LevelsContainer").transform;
		string slides = "";
		for (int i = 0; i < container.childCount; i++) {
			Transform slide = container.GetChild (i);
			// Child 0 of each slide is the lock overlay; activeSelf looks only at its own flag.
			slides += " " + slide.GetComponent<Image> ().sprite.name + (slide.GetChild (0).gameObject.activeSelf ? "*" : "");
		}
		return slides.Trim ();
	}

	[Fact]
	public void CarouselOpensOnTheHighestLevelAndTurnsBothWays () {
		Picker (3);
		// With Level 3 the centre slide is 3 and is open, while 4 and 5 are locked.
		Assert.Equal ("5* 4* 3", Slides ());
		Assert.False (Active<LevelSelection> ().rightbtn.interactable);
		Lines ("wait 1");
		Assert.True (Active<LevelSelection> ().rightbtn.interactable);
		string right = Lines ("LevelSelection.Right");
		Assert.Contains ("LevelSelection plays click", right);
		Assert.Contains ("Right not clickable", right);
		// A right turn raises every slide by one, so the centre becomes the locked 4.
		Assert.Equal ("6* 5* 4*", Slides ());
		Lines ("wait 1.2", "LevelSelection.Left");
		Assert.Equal ("5* 4* 3", Slides ());
	}

	[Fact]
	public void CarouselWrapsBetweenNineAndZero () {
		Picker (0);
		Lines ("LevelSelection.Left");
		// Left from 0 wraps round to 9 as the neighbour, and 9 is locked.
		Assert.Equal ("1* 0 9*", Slides ());
		Picker (9);
		Lines ("LevelSelection.Right");
		// Right from 9 wraps to 0, and all three slides are open.
		Assert.Equal ("2 1 0", Slides ());
	}

	[Fact]
	public void CarouselLocksNearTheLastLevels () {
		Picker (8);
		// Level 8 leaves only 9 locked; the wrapped 0 is open.
		Assert.Equal ("0 9* 8", Slides ());
		Picker (10);
		Assert.Equal ("1 0 9", Slides ());
	}

	[Fact]
	public void SelectLoadsAnOpenCentreLevelOnly () {
		Picker (2);
		// Right centres the locked 3, so Select loads nothing. Left brings back the open 2, which
		// Select loads and stores.
		Assert.DoesNotContain ("scene 3", Lines ("LevelSelection.Right", "LevelSelection.Select"));
		Assert.Contains ("scene 3 Gameplay loaded", Lines ("LevelSelection.Left", "LevelSelection.Select"));
		Assert.Equal (2, LevelSelection.current_level);
	}
}
