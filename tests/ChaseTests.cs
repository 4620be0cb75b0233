/*
 * Drives the gameplay scene with the player's typed lines and checks what it leaves behind: where
 * the cars stand, the values saved in PlayerPrefs, which panels are shown and which lines are
 * printed. Chase sets the static LevelSelection.current_level before asking for scene 3, so the
 * scene's scripts find that level already set when they run. Positions and panels are read through
 * GameObject.Find, which returns only active objects, so a marker name such as start resolves to
 * the one level shown and Shown works as a visibility check. The string assertions search the text
 * that Lines returns.
 */
using EVP;
using UnityEngine;
using Xunit;

public class ChaseTests : Play {

	/// <summary>
	/// Starts the chase on level, past the loading screen and the menu, and runs its first frame.
	/// </summary>
	static string Chase (int level) {
		Lines ("wait 0.1");
		LevelSelection.current_level = level;
		Application.LoadLevel (3);
		// wait 0.2 gives two frames: 0.2 / 0.1 rounds to 2, the loop runs once and Run adds the
		// last. The first frame ends by loading scene 3 and sending Awake, and Start runs on the
		// second.
		return Lines ("wait 0.2");
	}

	static Vector3 At (string name) {
		// Throws a NullReferenceException when no active object has that name.
		return GameObject.Find (name).transform.position;
	}

	static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	[Fact]
	public void LevelStartPlacesTheCarAndThreePursuersAndTheCameraFollowsAfterASecond () {
		PlayerPrefs.SetInt ("PlayerScore", 500);
		string seen = Chase (8);
		Assert.Contains ("ads: banner hidden", seen);
		Assert.Contains ("GameCash reads \"500\"", seen);
		Assert.Equal (new[] { false, true, false }, new[] { Shown ("Level7"), Shown ("Level8"), Shown ("Level9") });
		// On level 8 the markers sit at x = 900, as built in Scenes, so each car is expected
		// exactly at its marker.
		Assert.Equal (At ("start"), At ("Gangster"));
		Assert.Equal (At ("police_starting_point"), At ("police_car1"));
		Assert.Equal (At ("police_2_starting_point"), At ("police2"));
		Assert.Equal (At ("police_3_starting_point"), At ("police3"));
		VehicleCameraController follow = Active<VehicleCameraController> ();
		Assert.Equal (GameObject.Find ("Gangster").transform, follow.target);
		Assert.False (follow.enabled);
		// wait 1 runs ten frames, one game second at timeScale 1.
		Lines ("wait 1");
		Assert.True (follow.enabled);
	}

	[Fact]
	public void FewerPursuersOnEarlierLevels () {
		Chase (0);
		Assert.False (Shown ("police2"));
		Chase (4);
		Assert.True (Shown ("police2"));
		Assert.Equal (At ("police_2_starting_point"), At ("police2"));
		Assert.False (Shown ("police3"));
	}

	[Fact]
	public void FinishPaysTheRewardUnlocksTheNextLevelAndAsksForARating () {
		PlayerPrefs.SetInt ("PlayerScore", 500);
		PlayerPrefs.SetInt ("Level", 2);
		Chase (2);
		// No object is named end, so the player's Click takes the active finish marker by tag and
		// passes in its Collider.
		string seen = Lines ("GangsterCar.OnTriggerEnter end");
		// 500 plus level 2's reward of 100 × 3 = 300 gives 800, and Level moves from 2 to 3.
		Assert.Equal (800, PlayerPrefs.GetInt ("PlayerScore"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		Assert.Contains ("TotalCash reads \"$300\"", seen);
		Assert.Contains ("Game Manager plays level complete", seen);
		Assert.True (Shown ("Complete") && Shown ("RateUsDialogue"));
		Assert.False (Shown ("Gangster") || Shown ("PopupPanel"));
	}

	[Fact]
	public void ReplayPaysAgainWithoutUnlocking () {
		PlayerPrefs.SetInt ("Level", 5);
		Chase (1);
		Lines ("GangsterCar.OnTriggerEnter end");
		Chase (1);
		Lines ("GangsterCar.OnTriggerEnter end");
		// Level 1 pays 200 on each of the two runs, 400 in all, while Level stays at 5.
		Assert.Equal (400, PlayerPrefs.GetInt ("PlayerScore"));
		Assert.Equal (5, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void LastLevelShowsTheFinalPanelAndThePromoWhileNotRated () {
		Chase (9);
		Lines ("GangsterCar.OnTriggerEnter end");
		Assert.True (Shown ("Final") && Shown ("PopupPanel"));
		Assert.False (Shown ("Complete") || Shown ("RateUsDialogue"));
		// The second run differs from the first only in RateUs being 1.
		PlayerPrefs.SetInt ("RateUs", 1);
		Chase (9);
		Lines ("GangsterCar.OnTriggerEnter end");
		Assert.False (Shown ("PopupPanel"));
	}

	[Fact]
	public void PromoOnLevelThreeUntilItsStoreLinkWasTaken () {
		Chase (3);
		Lines ("GameManager.Busted");
		Assert.True (Shown ("PopupPanel"));
		PlayerPrefs.SetInt ("PopuP", 1);
		Chase (3);
		Lines ("GameManager.TimeUp");
		Assert.False (Shown ("PopupPanel"));
	}

	[Fact]
	public void BustedShowsItsPanelAndPaysNothing () {
		string seen = Chase (0) + Lines ("GameManager.Busted");
		Assert.Contains ("Message reads \"Busted\"", seen);
		Assert.Contains ("Game Manager plays level failed", seen);
		Assert.True (Shown ("Busted"));
		Assert.False (Shown ("Gangster"));
		Assert.Equal (0, PlayerPrefs.GetInt ("PlayerScore"));
	}

	[Fact]
	public void TimeWarnsThenFreezesTheChase () {
		Chase (0);
		string seen = Lines ("GameManager.TimeUpWarning");
		Assert.Contains ("Message reads \"Last 10 Seconds\"\nGame Manager plays warning", seen);
		Assert.Contains ("Game Manager plays time up", Lines ("GameManager.TimeUp"));
		// Time.timeScale is static and survives scene loads, so NextRestartAndHome checks that
		// Restart and Home set it back to 1.
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("TimeUp"));
	}

	[Fact]
	public void TimeUpAfterTheCarIsGone () {
		Chase (0);
		Lines ("GameManager.Busted", "GameManager.TimeUp");
		Assert.True (Shown ("TimeUp"));
	}

	[Theory]
	[InlineData ("Resume")]
	[InlineData ("PauseExit")]
	public void PauseMutesTheChaseAndLeavingItUndoesThat (string leave) {
		Chase (0);
		string paused = Lines ("GameManager.btnEvents Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("Pause"));
		// The four audio lines must appear next to each other in this order.
		Assert.Contains ("Gangster VehicleAudio disabled\nSiren AudioSource disabled\nMain Camera AudioSource disabled\nPauseMenuSound AudioSource enabled", paused);
		string left = Lines ("GameManager.btnEvents " + leave);
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("HUD"));
		Assert.Contains ("Gangster VehicleAudio enabled\nSiren AudioSource enabled\nMain Camera AudioSource enabled\nPauseMenuSound AudioSource disabled", left);
	}

	[Fact]
	public void NextRestartAndHome () {
		Chase (0);
		Lines ("GangsterCar.OnTriggerEnter end");
		Assert.Contains ("Level1 shown", Lines ("GameManager.btnEvents Next", "wait 0.1"));
		Lines ("GameManager.TimeUp");
		Assert.Contains ("Level1 shown", Lines ("GameManager.btnEvents Restart", "wait 0.1"));
		Assert.Equal (1, Time.timeScale);
		Lines ("GameManager.btnEvents Pause");
		Assert.Contains ("scene 1 scene1 loaded", Lines ("GameManager.btnEvents Home"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void InGamePrompts () {
		Chase (2);
		Lines ("GameManager.Busted");
		Assert.Contains ("ads: rate-us page opened", Lines ("GameManager.btnEvents RateUs"));
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		Assert.Contains ("RateUsDialogue hidden\nads: rate-us page opened", Lines ("GameManager.btnEvents LikeIt"));
		string links = Lines ("GameManager.btnEvents Game1", "GameManager.btnEvents Game2", "GameManager.btnEvents Game3");
		Assert.Contains ("racing.one", links);
		Assert.Contains ("racing.two", links);
		Assert.Contains ("racing.three", links);
		Chase (3);
		Lines ("GameManager.Busted");
		// The PopuP flag must be saved before the store page opens and the popup hides.
		Assert.Contains ("saved PopuP = 1\nopens https://play.google.com/store/apps/details?id=com.example.racing.four\nPopupPanel hidden", Lines ("GameManager.btnEvents Game4"));
		// Clearing RateUs and PopuP lets the rate-us dialogue and the popup appear again, so that
		// Dismiss and PopupCross have something to close.
		PlayerPrefs.DeleteAll ();
		Chase (2);
		Lines ("GameManager.Busted", "GameManager.btnEvents Dismiss");
		Assert.False (Shown ("RateUsDialogue"));
		Chase (3);
		Lines ("GameManager.Busted", "GameManager.btnEvents PopupCross");
		Assert.False (Shown ("PopupPanel"));
	}

	[Fact]
	public void DrivingWithPedalsButtonsWheelAndTilt () {
		Chase (0);
		VehicleController car = Active<GangsterCar> ().GetComponent<VehicleController> ();
		// After inputControls 1 the throttle reads 1; a drag of 100 pixels at 1 degree per pixel
		// turns the wheel to 100 of 200 degrees, steer 0.5, and drag 500 then clamps the wheel at
		// 200, steer 1.
		Lines ("GameManager.inputControls 1", "drag 100");
		Assert.Equal (1, car.throttleInput);
		Assert.Equal (0.5f, car.steerInput);
		Lines ("drag 500", "wait 1");
		Assert.Equal (1, car.steerInput);
		// Let go, the wheel returns at 300 degrees a second, 30 per frame, so from 200 it needs 7
		// frames; the release line's own frame plus the seven of wait 0.7 cover that.
		Lines ("release", "wait 0.7");
		Assert.Equal (0, car.steerInput);
		Lines ("GameManager.btnEvents Buttons", "GameManager.btnSteerInput -1", "wait 1");
		Assert.Equal (-1, car.steerInput);
		Assert.True (Shown ("SteerButtons"));
		Lines ("GameManager.btnEvents Tilt", "tilt 0.25");
		Assert.Equal (0.25f, car.steerInput);
		Assert.Equal (2, PlayerPrefs.GetInt ("Steer"));
		// The argument police_car1 is found by name and its VehicleController passed in, so the
		// next input drives that car while the gangster's throttle stays 1.
		Lines ("GameManager.SetSelectedVehicle police_car1", "GameManager.inputControls -1");
		Assert.Equal (-1, GameObject.Find ("police_car1").GetComponent<VehicleController> ().throttleInput);
		Assert.Equal (1, car.throttleInput);
	}
}
