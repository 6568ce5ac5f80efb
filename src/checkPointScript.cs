using UnityEngine;

public class checkPointScript : MonoBehaviour {

	public GameObject[] checkPoints;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
