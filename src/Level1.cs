/*
 * Moves the car tagged "gangster" to the object tagged "starting", copying both position and
 * rotation, and moves "police_car1" to "police_starting_point", copying only its position.
 */
using UnityEngine;

public class Level1 : MonoBehaviour {
	Transform starting_point, police_starting; 
	Transform gangster,police;

	// Use this for initialization
	void Start () {
		starting_point = GameObject.FindWithTag("starting").GetComponent<Transform>();
		gangster = GameObject.FindWithTag ("gangster").GetComponent<Transform>();
		police = GameObject.Find ("police_car1").GetComponent<Transform> ();
		police_starting = GameObject.Find ("police_starting_point").GetComponent<Transform> ();
		gangster.position = starting_point.position;
		gangster.rotation = starting_point.rotation;
		police.position = police_starting.position;
	}

	void LateUpdate()
	{
		
	}
}
