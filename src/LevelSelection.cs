/*
 * Runs a level carousel of cards, each a child of LevelsContainer showing a level sprite and a
 * lock overlay as its child 0. Start fills the sprites from the highest unlocked level, places
 * cards through the Animator float "Pos" at -250, 0 or 250 and sets the locks. Right and Left
 * rotate the sibling order, pick each card's new Pos from its current x and give a fresh sprite to
 * the card that wraps round. Select treats the last sibling as the chosen card. The arrows are
 * disabled for 1 second at start and 1.2 seconds after each move.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {

	public GameObject LevelsContainer;
	public GameObject[] levelSwaps;
	public Sprite[] levelSprites;
	/// <summary>
	/// Static so it survives the scene load in Select and can be read by LevelManager in the next
	/// scene.
	/// </summary>
	public static int current_level;
	/// <summary>
	/// Level index tracked by the carousel, wrapped to 0..9.
	/// </summary>
	public int index;
	int move_index;
	/// <summary>
	/// Highest unlocked level from "Level"; cards whose level is at or below it lose their lock.
	/// </summary>
	int unlockLevel;
	private Sprite img;

	public Button leftbtn, rightbtn;


	public AudioSource ad;
	public AudioClip ac;

	// Use this for initialization
	void Start () {

		leftbtn.interactable = false;
		rightbtn.interactable = false;
		Invoke ("ActiveButtons", 1f);
		unlockLevel = PlayerPrefs.GetInt ("Level");
		Debug.Log (unlockLevel);

		// Capped at 9 because the wraps below treat 0 to 9 as the range of sprite indices.
		if (unlockLevel > 9) {
			index = 9;
		} else {
			index = unlockLevel;
		}

		// This loop only fills slots, so levelSwaps must already have at least as many entries as
		// there are children.
		for (int i = 0; i < LevelsContainer.transform.childCount; i++) {
			levelSwaps [i] = LevelsContainer.transform.GetChild (i).gameObject;
		}
		// Assigns sprites from the last card back to the first, counting up from index and
		// wrapping 9 to 0. With unlockLevel 4 and three cards, cards 2, 1 and 0 show levels 4, 5
		// and 6.
		for (int i = levelSwaps.Length - 1; i >= 0; i--) {

					if (index > 9) {
						index = 0;
					} 

					if (index < 0) {
						index = 9;
					}

					levelSwaps [i].GetComponent<Image> ().sprite = levelSprites [index];
					index++;
		}

		// Card 0 starts at -250, card 1 at 250 and card 2 at 0; any further cards keep their Pos.
		for (int i = 0; i < LevelsContainer.transform.childCount; i++) {
			levelSwaps [i] = LevelsContainer.transform.GetChild (i).gameObject;
			if (i == 0) {
				levelSwaps [i].GetComponent<Animator>().SetFloat("Pos", -250);
				continue;
			} else if (i == 1) {
				levelSwaps [i].GetComponent<Animator>().SetFloat("Pos", 250);

			} else if (i == 2) {
				levelSwaps [i].GetComponent<Animator>().SetFloat("Pos", 0);

			}

		}

		// k runs 2, 1, 0 while i counts up: card 2 is always unlocked and the others are locked
		// unless unlockLevel is 8 or more. At 8 the cards show 8, 9 and a wrapped 0, so only card
		// 1 keeps its lock; at 9 or more they show 9, 0 and 1, all open.
		int k = 2;
		for (int i = 0; i <= levelSwaps.Length - 1; i++) {
			if (i == 0) {
				levelSwaps [k].transform.GetChild(0).gameObject.SetActive (false);
			}
			else if (unlockLevel == 8) 
			{
				levelSwaps [1].transform.GetChild(0).gameObject.SetActive (true);
				levelSwaps [0].transform.GetChild(0).gameObject.SetActive (false);
			}
			else if (unlockLevel >= 9) {
				levelSwaps [1].transform.GetChild(0).gameObject.SetActive (false);
				levelSwaps [0].transform.GetChild(0).gameObject.SetActive (false);
			}

			else {
				levelSwaps [k].transform.GetChild(0).gameObject.SetActive (true);
			}
			k--;
		}

		// Resets index because the sprite loop advanced it past the cards.
		if (unlockLevel > 9) {
			index = 9;
		} else {
			index = unlockLevel;
		}
	}
	/// <summary>
	/// Wraps index forward, then gives the card moved to the front the sprite for index + 2,
	/// wrapped. For example, index 8 becomes 9 and level 11 wraps to 1; index 9 wraps to 0 and
	/// gives level 2.
	/// </summary>
	public void Right()
	{
		ad.PlayOneShot (ac);
		leftbtn.interactable = false;
		rightbtn.interactable = false;
		Invoke ("DisableButtons", 1.2f);
		index++;

		if (index > 9) {
			index = 0;
		} 

		if (index < 0) {
			index = 9;
		}

		Debug.Log ("Index is "+index);

		int levelToSet = index + 2;

		if (levelToSet == 10) {
			levelToSet = 0;
		}

		if (levelToSet == 11) {
			levelToSet = 1;
		}

		// Re-read from the current sibling order, which each move changes.
		for (int i = 0; i < LevelsContainer.transform.childCount; i++) {
			levelSwaps [i] = LevelsContainer.transform.GetChild (i).gameObject;
		}
			

		// The last sibling moves to the front at Pos -250 with the new sprite. Each other card
		// shifts one sibling later, and its Pos follows its current x: 250 goes to 0, while -250
		// and 0 go to 250.
		for (int i = 0; i < levelSwaps.Length; i++) {
			if (i == levelSwaps.Length - 1) {
				levelSwaps [i].transform.SetSiblingIndex (0);
				levelSwaps [i].GetComponent<Animator>().SetFloat("Pos", -250);
				levelSwaps [i].GetComponent<Image> ().sprite = levelSprites [levelToSet];
				if (levelToSet <= unlockLevel) {
					levelSwaps [i].transform.GetChild(0).gameObject.SetActive (false);
				}else{
					levelSwaps [i].transform.GetChild(0).gameObject.SetActive (true);
				}
			}
			else{
				levelSwaps [i].transform.SetSiblingIndex (i + 1);
				// Exact float comparisons, so a card still between positions matches none and
				// keeps its Pos.
				if (levelSwaps [i].transform.localPosition.x == 250) {
					levelSwaps [i].GetComponent<Animator> ().SetFloat ("Pos", 0);

				} else if (levelSwaps [i].transform.localPosition.x == -250) {
					levelSwaps [i].GetComponent<Animator> ().SetFloat ("Pos", 250);
				}
				else if (levelSwaps [i].transform.localPosition.x == 0) {
					levelSwaps [i].GetComponent<Animator> ().SetFloat ("Pos", 250);
				} 
			} 



		}
}

	void ActiveButtons()
	{
		leftbtn.interactable = true;
		rightbtn.interactable = true;
	}

	/// <summary>
	/// Re-enables both arrows; Right and Left schedule it 1.2 seconds after each move.
	/// </summary>
	void DisableButtons()
	{
		leftbtn.interactable = true;
		rightbtn.interactable = true;
	}
	/// <summary>
	/// Wraps index from -1 to 9 and gives that level's sprite to the first sibling, which moves to
	/// the end at Pos 0. The others shift one sibling earlier: x 0 goes to 250, x 250 goes to -250,
	/// and a card at -250 keeps its Pos.
	/// </summary>
	public void Left()
	{
		ad.PlayOneShot (ac);
		leftbtn.interactable = false;
		rightbtn.interactable = false;
		Invoke ("DisableButtons", 1.2f);
		index--;
		Debug.Log ("Index is "+index);
		if (index < 0) {
			index = 9;
		}

		for (int i = 0; i < LevelsContainer.transform.childCount; i++) {
			levelSwaps [i] = LevelsContainer.transform.GetChild (i).gameObject;
		}


		for (int i = 0; i < levelSwaps.Length ; i++) {
			if (i == 0) {
				levelSwaps [i].transform.SetSiblingIndex (levelSwaps.Length - 1);
				levelSwaps [i].transform.GetComponent<Animator> ().SetFloat ("Pos", 0);
				levelSwaps [i].GetComponent<Image> ().sprite = levelSprites [index];
				if (index <= unlockLevel) {
					levelSwaps [i].transform.GetChild(0).gameObject.SetActive (false);
				}else{
					levelSwaps [i].transform.GetChild(0).gameObject.SetActive (true);
				}
			} else {
				levelSwaps [i].transform.SetSiblingIndex (i - 1);
				if (levelSwaps [i].transform.localPosition.x == 0) {
					levelSwaps [i].transform.GetComponent<Animator> ().SetFloat ("Pos", 250);

				} else if (levelSwaps [i].transform.localPosition.x == 250) {
					levelSwaps [i].transform.GetComponent<Animator> ().SetFloat ("Pos", -250);
				}
			}
		}
	}

	public void Back()
	{
		ad.PlayOneShot (ac);
		Application.LoadLevel (1);
	}

	/// <summary>
	/// Only the last child is checked. Its sprite name must parse as an integer or int.Parse
	/// throws, and a level above "Level" does nothing beyond the click.
	/// </summary>
	public void Select()
	{
		ad.PlayOneShot (ac);
		for (int i = 0; i < LevelsContainer.transform.childCount; i++) {
			if (i == LevelsContainer.transform.childCount - 1) {
				if (int.Parse(LevelsContainer.transform.GetChild (i).GetComponent<Image> ().sprite.name) <= PlayerPrefs.GetInt ("Level")) {
					Debug.Log ("Current Level = " + LevelsContainer.transform.GetChild (i).GetComponent<Image> ().sprite.name);
					current_level = int.Parse(LevelsContainer.transform.GetChild (i).GetComponent<Image> ().sprite.name);
					Application.LoadLevel (3);
				}
			}
		}
	}


}
