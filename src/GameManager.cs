/*
 * Runs one play session of a level. Start points the camera at the car tagged "gangster", takes
 * the level index from LevelManager.level, shows the saved cash and opens panel 0 with the
 * steering mode stored under "Steer". Each frame, Update feeds the chosen steering source into the
 * shared VehicleController. LevelComplete, Busted and TimeUp each silence the chase audio, play a
 * result clip, switch to a result panel and may show the rate or popup dialogs. btnEvents routes
 * UI button names to pause, scene loads, links and steering changes, and progress is kept in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using EVP;


public class GameManager : MonoBehaviour {

	/// <summary>
	/// Reward per level, indexed by level, so level must stay within 0 to 9 wherever this array is
	/// read.
	/// </summary>
	public int[] level_cash = new int[10]; 
	int saved_cash;
	Text cash_text;
	public GameObject message;
	Text messageText;
	/// <summary>
	/// Copied once in Start; it selects the reward in level_cash and decides which dialogs the
	/// result methods show.
	/// </summary>
	int level;
	public Text total_cash;
	/// <summary>
	/// Screens that activatingPanels switches so only one is visible: the calls below use 0 while
	/// playing, 1 for pause, 2 for level complete, 3 for busted, 4 for time up and 5 for completing
	/// level 9.
	/// </summary>
	public GameObject[] panels;
	public VehicleController vc;
	/// <summary>
	/// One object per steering mode, indexed by the "Steer" value: 0 carries the SteeringWheel read
	/// in Update, 1 is selected by the "Buttons" event and 2 by "Tilt".
	/// </summary>
	public GameObject[] steeringControls;

	public GameObject RateUsDialogue;



	public AudioSource ad,ad2;
	public AudioClip btnclick,levelComplete,levelFailed,Warning,TimeUp1,gp;
	public GameObject PopupPanel;

	void Awake()
	{
		UHMobileNative.instance.hideBanner ();
	}

	/// <summary>
	/// Scheduled by Start one second after the camera target is set, so the camera only begins
	/// following once it has a target.
	/// </summary>
	void camActive()
	{
		Camera.main.GetComponent<VehicleCameraController> ().enabled = true;
	}

	// Use this for initialization
	void Start () {



		// "FirstCycle" is written here and again by each result method.
		PlayerPrefs.SetInt ("FirstCycle", 1);
		// timeScale is global and survives scene loads; the Next button reloads without resetting
		// it, so this restores normal speed after TimeUp or Pause left it at 0.
		Time.timeScale = 1;
		Camera.main.GetComponent<VehicleCameraController> ().enabled = false;
		Camera.main.GetComponent<VehicleCameraController> ().target = GameObject.FindWithTag ("gangster").GetComponent<Transform> ();
		Invoke ("camActive", 1f);

		// LevelManager.Start copies this static from LevelSelection.current_level.
		level = LevelManager.level;
		cash_text = GameObject.Find ("GameCash").GetComponent<Text> ();
		messageText = message.GetComponent<Text> ();
		ShowGameCash ();
		message.SetActive (false);
		activatingPanels (0);
		// An unset "Steer" key reads as 0, so the wheel is the default mode.
		SteerControlsSet (PlayerPrefs.GetInt("Steer"));




	}

	/// <summary>
	/// Mode 0 reads the wheel's clamped value and mode 2 the device tilt x on every frame; mode 1
	/// sets nothing here, so steering then comes only from btnSteerInput.
	/// </summary>
	void Update()
	{
		if (PlayerPrefs.GetInt("Steer") == 0)
		{
			vc.steerInput = steeringControls [0].GetComponent<SteeringWheel> ().GetClampedValue ();
		}
		if (PlayerPrefs.GetInt("Steer") == 2)
		{
			vc.steerInput = Input.acceleration.x;
		}

	}
		
	/// <summary>
	/// Adds this level's reward to the stored total; for example, a stored 500 with
	/// level_cash[level] 200 becomes 700. GangsterCar calls it just before LevelComplete, and each
	/// call adds the reward again.
	/// </summary>
	public void SaveGameCash()
	{
		saved_cash = PlayerPrefs.GetInt ("PlayerScore");

		int total_score = saved_cash + level_cash [level];
		PlayerPrefs.SetInt ("PlayerScore", total_score);
	}


	/// <summary>
	/// Shows the stored running total, not the reward for the current level.
	/// </summary>
	public void ShowGameCash()
	{
		saved_cash = PlayerPrefs.GetInt ("PlayerScore");
		cash_text.text =""+ saved_cash;
	}


	public void LevelComplete()
	{
		
		PlayerPrefs.SetInt ("FirstCycle", 1);
		GameObject.FindWithTag ("gangster").SetActive (false);
		// Disabling the camera's AudioSource stops its current playback, and it is re-enabled
		// after the result clip is set.
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = false;
		GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().enabled = false;
		ad.clip = levelComplete;
		ad.loop = false;
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = true;
		ad.Play ();
		// Unlocks the next level only when this one is the highest unlocked. With "Level" at 4,
		// finishing level 4 makes it 5, but finishing level 2 leaves it at 4.
		if (PlayerPrefs.GetInt ("Level") == level) {
			PlayerPrefs.SetInt ("Level",(PlayerPrefs.GetInt("Level") + 1));
		}
		total_cash.text = "$" + level_cash [level];
		// Level 9 is the last index of level_cash, so it gets panel 5 instead of the usual
		// complete panel 2.
		if (level == 9) {
			activatingPanels (5);

		} else {
			activatingPanels (2);
		}

		// The rate dialog appears after levels 2 and 6 while "RateUs" is still 0; every other
		// level hides it.
		if (level == 2) {
			if (PlayerPrefs.GetInt("RateUs") == 0) {
				RateUsDialogue.SetActive (true);
			}
		} else if (level == 6) {
			if (PlayerPrefs.GetInt("RateUs") == 0) {
				RateUsDialogue.SetActive (true);
			}
		}
		else 
		{
			RateUsDialogue.SetActive (false);
		}

			// The popup shows at level 3 until "PopuP" is set, and at level 9 while "RateUs" is 0;
			// every other level hides it.
			if (level == 3) {
			if (PlayerPrefs.GetInt ("PopuP") == 0) {
				PopupPanel.SetActive (true);
			}
		} else if (level == 9) {
			if (PlayerPrefs.GetInt("RateUs") == 0) {
				PopupPanel.SetActive (true);
			}
		}
		else 
		{
			PopupPanel.SetActive (false);
		}
	}


	/// <summary>
	/// Uses the same stop-then-play audio sequence as LevelComplete, with the failed clip, the
	/// "Busted" message and panel 3. Cash and the unlocked level are left unchanged.
	/// </summary>
	public void Busted()
	{
		PlayerPrefs.SetInt ("FirstCycle", 1);
		GameObject.FindWithTag ("gangster").SetActive (false);
		GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().enabled = false;
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = false;
		ad.clip = levelFailed;
		ad.loop = false;
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = true;
		ad.Play ();
		message.SetActive (true);
		messageText.text = "Busted";    
		activatingPanels (3);

		if (level == 2) {
			if (PlayerPrefs.GetInt("RateUs") == 0) {
				RateUsDialogue.SetActive (true);
			}
		} else if (level == 6) {
			if (PlayerPrefs.GetInt("RateUs") == 0) {
				RateUsDialogue.SetActive (true);
			}
		}
		else 
		{
			RateUsDialogue.SetActive (false);
		}

		if (level == 3) {
			if (PlayerPrefs.GetInt ("PopuP") == 0) {
				PopupPanel.SetActive (true);
			}
		} else if (level == 9) {
			if (PlayerPrefs.GetInt("RateUs") == 0) {
				PopupPanel.SetActive (true);
			}
		}
		else 
		{
			PopupPanel.SetActive (false);
		}
	}

	/// <summary>
	/// PlayOneShot layers the warning over whatever ad is playing; the message stays visible until
	/// something else hides it.
	/// </summary>
	public void TimeUpWarning()
	{
		message.SetActive (true);
		messageText.text = "Last 10 Seconds";    
			ad.PlayOneShot (Warning);
	}

	public void TimeUp()
	{
		PlayerPrefs.SetInt ("FirstCycle", 1);

		// FindWithTag finds only active objects, so after the car has been deactivated this
		// returns null. The check keeps TimeUp from throwing in that case.
		if (GameObject.FindWithTag ("gangster") != null) {
			GameObject.FindWithTag ("gangster").SetActive (false);
		}
		GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().enabled = false;
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = false;
		ad.clip = TimeUp1;
		ad.loop = false;
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = true;
		ad.Play ();
		// Freezes the game; only the Resume, Restart, Home or PauseExit events, or the next Start,
		// set timeScale back to 1.
		Time.timeScale = 0;
		activatingPanels (4);

		if (level == 2) {
			if (PlayerPrefs.GetInt("RateUs") == 0) {
				RateUsDialogue.SetActive (true);
			}
		} else if (level == 6) {
			if (PlayerPrefs.GetInt("RateUs") == 0) {
				RateUsDialogue.SetActive (true);
			}
		}
		else 
		{
			RateUsDialogue.SetActive (false);
		}

		if (level == 3) {
			if (PlayerPrefs.GetInt ("PopuP") == 0) {
				PopupPanel.SetActive (true);
			}
		} else if (level == 9) {
			if (PlayerPrefs.GetInt("RateUs") == 0) {
				PopupPanel.SetActive (true);
			}
		}
		else 
		{
			PopupPanel.SetActive (false);
		}
	}

	/// <summary>
	/// Each UI button passes its name; a name not listed here only plays the click. Pause freezes
	/// time and swaps the vehicle and chase audio for the objective audio, and Resume and PauseExit
	/// reverse exactly those steps.
	/// </summary>
	public void btnEvents(string name)
	{

		ad.PlayOneShot (btnclick);
		if (name == "Pause") {
			Time.timeScale = 0;
			activatingPanels (1);
			GameObject.FindWithTag ("gangster").GetComponent<VehicleAudio>().enabled = false;
			GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().enabled = false;
			GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = false;
	        GameObject.FindWithTag ("objective_audio").GetComponent<AudioSource> ().enabled = true;
		}
		else if(name == "Resume")
		{
			Time.timeScale = 1;
			activatingPanels (0);
			GameObject.FindWithTag ("gangster").GetComponent<VehicleAudio>().enabled = true;
			GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().enabled = true;
			GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = true;
			GameObject.FindWithTag ("objective_audio").GetComponent<AudioSource> ().enabled = false;
		}
		else if(name == "Next")
		{
			// Advances the static level and reloads the current scene, where LevelManager and
			// GameManager read the new index.
			LevelSelection.current_level++;
			Application.LoadLevel (Application.loadedLevel);
		}
		else if(name == "Restart")
		{
			Time.timeScale = 1;
			Application.LoadLevel (Application.loadedLevel);
		}
		else if(name == "Home")
		{
			Time.timeScale = 1;
			// Loads build index 1, the same scene that LevelSelection.Back loads.
			Application.LoadLevel (1);
		}
		else if(name == "RateUs")
		{
			UHMobileNative.instance.openRateUsPage ();
			// Setting "RateUs" to 1, here or in LikeIt, stops the result methods from showing the
			// rate dialog.
			PlayerPrefs.SetInt ("RateUs", 1);
		}
		else if (name == "Game1") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racing.one");
		}
		else if (name == "Game2") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racing.two");
		}
		else if (name == "Game3") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racing.three");
		}
		else if (name == "Game4") {
			// Sets "PopuP" so the level-3 popup no longer appears.
			PlayerPrefs.SetInt ("PopuP", 1);
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racing.four");
			PopupPanel.SetActive (false);	
		}

		else if (name == "PopupCross") {
			PopupPanel.SetActive (false);	
		}

		else if (name == "Dismiss") {
			RateUsDialogue.SetActive (false);	
		}


		else if (name == "LikeIt") {
			PlayerPrefs.SetInt ("RateUs", 1);
			RateUsDialogue.SetActive (false);
			UHMobileNative.instance.openRateUsPage ();
		}
		else if (name == "PauseExit")
		{
			Time.timeScale = 1;
			activatingPanels (0);
			GameObject.FindWithTag ("gangster").GetComponent<VehicleAudio>().enabled = true;
			GameObject.FindWithTag ("police_audio").GetComponent<AudioSource> ().enabled = true;
			GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().enabled = true;
			GameObject.FindWithTag ("objective_audio").GetComponent<AudioSource> ().enabled = false;
		}

		else if (name == "Tilt") 
		{
			SteerControlsSet (2);
		}
		else if (name == "Steering") 
		{
			SteerControlsSet (0);
		}
		else if (name == "Buttons") 
		{
			SteerControlsSet (1);
		}

	}

	/// <summary>
	/// Enables only panels[val]; a val outside the array hides every panel.
	/// </summary>
	public void activatingPanels(int val)
	{
		for (int i = 0; i < panels.Length; i++) {
			if (i == val) {
				panels[i].SetActive (true);
			} 
			else {
				panels[i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Saves the mode first so Update uses it from the next frame, then shows only the matching
	/// control object.
	/// </summary>
	public void SteerControlsSet(int val)
	{
		PlayerPrefs.SetInt ("Steer", val);
	
		for (int i = 0; i < steeringControls.Length; i++) {
			if (i == val) {
				steeringControls[i].SetActive (true);
			} 
			else {
				steeringControls[i].SetActive (false);
			}
		}
	}


	/// <summary>
	/// Called by UI buttons to set the throttle directly; btnSteerInput does the same for steering,
	/// though Update overwrites it in modes 0 and 2.
	/// </summary>
	public void inputControls(int val)
	{
		vc.throttleInput = val;
	}

	/// <summary>
	/// Replaces the controller that Update and the input methods write to.
	/// </summary>
	public void SetSelectedVehicle(VehicleController vcon)
	{
		vc = vcon;
	}


	public void btnSteerInput(int val)
	{
		vc.steerInput = val;
	}
}
