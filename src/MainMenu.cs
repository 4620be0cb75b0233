/*
 * Runs the main menu. Awake hides the remove-ads button once "RemoveAds" is 1, and Start shows
 * panel 0. BtnEvents maps button names to scene loads, external pages, the settings and exit
 * panels, and steering choices. A steering choice only stores the "Steer" value that GameManager
 * reads at level start. RemoveAdsFunction records the purchase in PlayerPrefs and hides the
 * button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class MainMenu : MonoBehaviour {

	public GameObject[] panels;
	public GameObject[] steeringControls;
	public AudioSource ad;
	public AudioClip ac;

	public GameObject removeadsbtn;

	void Awake()
	{
		
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
			removeadsbtn.SetActive (false);
		}
	}

	// Use this for initialization
	void Start () {
		activatingPanels (0);

	}

	/// <summary>
	/// Shows only panels[val]; an index outside the array hides every panel.
	/// </summary>
	void activatingPanels(int val)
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
	/// Each button plays the click first; a name not listed here does nothing else.
	/// </summary>
	public void BtnEvents(string name)
	{
		ad.PlayOneShot (ac);

		if (name == "Play") {
			Application.LoadLevel (2);

		}

		else if(name == "RateUs")
		{
			UHMobileNative.instance.openRateUsPage ();
		}

		else if(name == "MoreApp")
		{
			UHMobileNative.instance.openMoreAppsPage ();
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

		else if(name == "Settings")
		{
			activatingPanels (1);
		}

		else if(name == "Exit")
		{
			// Exit starts the icon cycling and opens panel 2; No stops it and returns to panel 0,
			// and Yes quits.
			AllGameIcons.instance.ChangeRandomIcons ();
			activatingPanels (2);
		}

		else if(name == "Yes")
		{
			Application.Quit ();
		}

		else if(name == "No")
		{
			AllGameIcons.instance.StopChangingIcons ();
			activatingPanels (0);
		}

		else if(name == "Cross")
		{
			activatingPanels (0);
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
	/// Unlike GameManager's version, this only stores the mode and returns to panel 0, since no
	/// steering controls are shown here.
	/// </summary>
	public void SteerControlsSet(int val)
	{
		PlayerPrefs.SetInt ("Steer", val);
		activatingPanels (0);
	}

	public void RestorePurchase()
	{
		UHMobileNative.instance.restorePurchases ();
	}
	/// <summary>
	/// Marks ads as removed both for the running session and in PlayerPrefs, so Awake hides the
	/// button on later launches.
	/// </summary>
	public void RemoveAdsFunction(Sdkbox.Product _product)
	{
		Debug.Log ("Call Back Remove Ads");
		UHMobileNative.instance.removedAds = true;
		PlayerPrefs.SetInt ("RemoveAds", 1);
		removeadsbtn.SetActive (false);
	}

}
