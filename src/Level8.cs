/*
 * Sets up a level with three police cars. The gangster car takes the position and rotation of the
 * "starting" marker, while police_car1, police2 and police3 take only the positions of their named
 * starting points. police2 and police3 are activated before they are moved.
 */
using UnityEngine;

public class Level8 : MonoBehaviour {

	Transform starting_point, police_starting, police_starting2, police_starting3; 
	Transform gangster,police;
	/// <summary>
	/// Assigned as fields because GameObject.Find cannot locate these until Start activates them.
	/// </summary>
	public GameObject police2,police3;

	// Use this for initialization
	void Start () {
		starting_point = GameObject.FindWithTag("starting").GetComponent<Transform>();
		gangster = GameObject.FindWithTag ("gangster").GetComponent<Transform>();
		police = GameObject.Find ("police_car1").GetComponent<Transform> ();
		police_starting = GameObject.Find ("police_starting_point").GetComponent<Transform> ();
		police_starting2 = GameObject.Find ("police_2_starting_point").GetComponent<Transform> ();
		police_starting3 = GameObject.Find ("police_3_starting_point").GetComponent<Transform> ();
		police2.SetActive (true);
		police3.SetActive (true);
		gangster.position = starting_point.position;
		gangster.rotation = starting_point.rotation;
		police.position = police_starting.position;
		police2.GetComponent<Transform> ().position = police_starting2.position;
		police3.GetComponent<Transform> ().position = police_starting3.position;
	}

	void LateUpdate()
	{

	}
}
