/*
 * Points this object's followTargetCar at the saved car, or at car 0 if none was saved. It does so
 * in Awake, which runs before followTargetCar's own Start copies its target.
 */
using UnityEngine;

public class setTargetCar : MonoBehaviour {

	public GameObject[] cars;
	void Awake () {
		if(PlayerPrefs.HasKey("carIndex")){
			gameObject.GetComponent<followTargetCar>().target=cars[PlayerPrefs.GetInt("carIndex")].transform;
		}else{
			gameObject.GetComponent<followTargetCar>().target=cars[0].transform;		
		}
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
