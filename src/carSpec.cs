/*
 * Copies the car's mass, steering limit, hit points and peak engine torque into display fields on
 * start, and loads its bought flag from PlayerPrefs.
 */
using UnityEngine;

public class carSpec : MonoBehaviour {

	public float carMass;
	public float carMoblility;
	public float carStrength;
	public float carPower;
	public int isBought;
	public int price;

	// Use this for initialization
	void Start () {
		carMass = gameObject.rigidbody.mass;
		carMoblility = gameObject.GetComponent<CarControl>().maxSteer;
		carStrength = gameObject.GetComponent<CarControl>().hitPoints;
		carPower = gameObject.GetComponent<CarControl>().maxEngineTorque;
		// Stores 0 for an unseen index; only index above 0 reads it, so index 0 keeps its
		// Inspector value.
		if (!PlayerPrefs.HasKey("isBought" + gameObject.GetComponent<CarControl>().carIndex.ToString())) {
			PlayerPrefs.SetInt("isBought" + gameObject.GetComponent<CarControl>().carIndex.ToString(),0);
		}
		if (gameObject.GetComponent<CarControl>().carIndex > 0) {
			isBought =PlayerPrefs.GetInt("isBought" + gameObject.GetComponent<CarControl>().carIndex.ToString()); 
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
