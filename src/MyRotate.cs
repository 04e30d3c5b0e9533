/*
 * Spins the object 1.5 degrees about its Y axis each physics step, 75 degrees per second at
 * Unity's default 0.02-second fixed step.
 */
using UnityEngine;

public class MyRotate : MonoBehaviour {

	// -------------------------------------------
	void Start ()
	{
	}
	
	// -------------------------------------------
	void FixedUpdate ()
	{
		transform.Rotate(0,1.5f,0);
	}
}
