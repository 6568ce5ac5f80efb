/*
 * Blinks this object's mesh while keeping it turned toward camera: hidden for stopTime seconds,
 * then shown for lightTime seconds, repeating. startTime marks the last toggle.
 */
using UnityEngine;

public class sirenLightScript : MonoBehaviour {

	public bool isLight  = false;
	public float startTime;

	public Transform camera;

	public float lightTime = 0.1f;
	public float stopTime = 0.1f;

	// Use this for initialization
	void Start () {
	
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		startTime = Time.time;

	}
	
	// Update is called once per frame
	void Update () {

		transform.LookAt (camera);
	
		if(!isLight && Time.time > startTime + stopTime) 
		{
			isLight = true;
			gameObject.GetComponent<MeshRenderer>().enabled = true;
			// Resetting startTime makes the second check below fail this frame, so at most one
			// toggle happens per frame.
			startTime = Time.time;
		}
		if(isLight && Time.time > startTime + lightTime)
		{
			isLight = false;
			gameObject.GetComponent<MeshRenderer>().enabled = false;
			startTime = Time.time;
		}

	}
}
