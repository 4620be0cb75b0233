/*
 * Places the gangster car at the "starting" marker with its rotation, and moves police_car1 and
 * police2 to their named starting points, copying only their positions. police2 is activated
 * before it is moved.
 */
using UnityEngine;

public class Level4 : MonoBehaviour {
	Transform starting_point, police_starting, police_starting2; 
	Transform gangster,police;
	/// <summary>
	/// Held as a field and not found by name, since GameObject.Find returns only active objects and
	/// this one is activated in Start.
	/// </summary>
	public GameObject police2;

	// Use this for initialization
	void Start () {
		starting_point = GameObject.FindWithTag("starting").GetComponent<Transform>();
		gangster = GameObject.FindWithTag ("gangster").GetComponent<Transform>();
		police = GameObject.Find ("police_car1").GetComponent<Transform> ();
		police_starting = GameObject.Find ("police_starting_point").GetComponent<Transform> ();
		police_starting2 = GameObject.Find ("police_2_starting_point").GetComponent<Transform> ();
		police2.SetActive (true);
		gangster.position = starting_point.position;
		gangster.rotation = starting_point.rotation;
		police.position = police_starting.position;
		police2.GetComponent<Transform> ().position = police_starting2.position;
	}

	void LateUpdate()
	{

	}
}
