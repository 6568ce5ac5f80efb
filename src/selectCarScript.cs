/*
 * If any car was saved, points the camera's followTargetCar at cars[carIndex], using the
 * inspector's carIndex, not the saved value.
 */
using UnityEngine;

public class selectCarScript : MonoBehaviour {
	public GameObject[] cars;
	public Camera camera;
	public int carIndex;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.HasKey("carIndex")){
			camera.gameObject.GetComponent<followTargetCar>().target=cars[carIndex].transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
