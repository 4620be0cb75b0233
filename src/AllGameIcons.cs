using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The exit prompt's promotion: shows the publisher's other games' icons and changes them at random
/// every changeDelay seconds, from ChangeRandomIcons until StopChangingIcons.
/// </summary>
public class AllGameIcons : MonoBehaviour {

	public static AllGameIcons instance;
	public Image[] icons;
	public Sprite[] gameIcons;
	public float changeDelay = 1f;

	void Awake()
	{
		instance = this;
	}

	public void ChangeRandomIcons()
	{
		for (int i = 0; i < icons.Length; i++) {
			icons [i].sprite = gameIcons [Random.Range (0, gameIcons.Length)];
		}
		Invoke ("ChangeRandomIcons", changeDelay);
	}

	public void StopChangingIcons()
	{
		CancelInvoke ("ChangeRandomIcons");
	}
}
