/*
 * Holds an inspector-set array of target GameObjects and has no behaviour.
 */
using UnityEngine;

public class targetsScript : MonoBehaviour {
	
	public GameObject[] targets;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
