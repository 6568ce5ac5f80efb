/*
 * Track segment that hides closedObject on load and sets isCollide once a collider tagged Car
 * enters its trigger.
 */
using UnityEngine;

public class partScript : MonoBehaviour {
	
	public GameObject nextObject;
	public GameObject closedObject;

	public bool isCollide;
	public bool isVisible;

	public GameObject[] traffic;

	void Awake()
	{
		closedObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () 
	{

	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Car") 
		{
			this.isCollide = true;

		}

	}

}
