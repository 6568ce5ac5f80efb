/*
 * Destroys its own object once lifeTime seconds have passed since Start.
 */
using UnityEngine;

public class destroySkidmark : MonoBehaviour {
	private float startTime;
	public float lifeTime=1f;
	// Use this for initialization
	void Start () {
		startTime=Time.time;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(Time.time>startTime+lifeTime){
			Destroy(gameObject);
		}
	}
}
