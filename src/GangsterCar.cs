using UnityEngine;
using EVP;

/// <summary>
/// Lives on the player car. Reaching a trigger tagged "end" finishes the level.
/// </summary>
public class GangsterCar : MonoBehaviour {
	private GameManager gm;
	// Use this for initialization
	void Start () {
		gm = GameObject.Find ("Game Manager").GetComponent<GameManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == "end")
		{
			Debug.Log ("Level End");
			// Cash must be saved before LevelComplete, which deactivates this object.
			gm.SaveGameCash ();
			gm.LevelComplete ();               
		}
	}
}
