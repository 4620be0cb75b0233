/*
 * Starts loading the scene named "scene1" in the background as soon as this object starts;
 * Openlink opens a store page.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Application.LoadLevelAsync ("scene1");
	}
	
	public void Openlink()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racing.one");
	}
}
