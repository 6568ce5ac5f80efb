/*
 * If any car was saved, points the camera's followTargetCar at the saved car. It does so in Awake,
 * which runs before followTargetCar's Start copies its target.
 */
using UnityEngine;

public class selectCarScript : MonoBehaviour {
	public GameObject[] cars;
	public Camera camera;
	public int carIndex;
	// Use this for initialization
	void Awake () {
		if(PlayerPrefs.HasKey("carIndex")){
			camera.gameObject.GetComponent<followTargetCar>().target=cars[PlayerPrefs.GetInt("carIndex")].transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
