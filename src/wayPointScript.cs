/*
 * Spawns a random vehicle from the parent track's traffic list at this waypoint, then moves it
 * back onto the waypoint whenever that track part turns visible again.
 */
using UnityEngine;


public class wayPointScript : MonoBehaviour {
	public bool isStop = false;
	public float speed;
	public float brakeMultiplier;
	public GameObject[] nextTargets;
	public GameObject waypointVhicle;
	public GameObject parentTrack;

	private bool isBecomeVisible = false;
	public bool isRespawn = true; 


	// Use this for initialization
	void Start () {
		if(isRespawn) {
			waypointVhicle =Instantiate(parentTrack.GetComponent<partScript>().traffic[Random.Range(0,parentTrack.GetComponent<partScript>().traffic.Length)],this.transform.position,this.transform.rotation) as GameObject;
		}
			
	}
	void FixedUpdate () {
		if(isRespawn) {
			if(parentTrack.GetComponent<partScript>().isVisible) {
				// The flag limits the reset to once per visible stretch and is cleared when the
				// part is hidden.
				if(!isBecomeVisible) {
					waypointVhicle.transform.position = this.transform.position;
					waypointVhicle.transform.rotation = this.transform.rotation;
						isBecomeVisible = true;
					
				
				}
			} else {
				isBecomeVisible = false;
			}
		}
	}
}
