/*
 * Keeps a trigger volume on a car and switches the car on and off with the main camera. Entering
 * turns the car on only when rays forward and back along the trigger's axes both hit something
 * more than 15 units away. Exiting hides the car and freezes its physics.
 */
using UnityEngine;

public class visibleTriggerScript : MonoBehaviour {

	public GameObject car; 

	private bool isActive;

	private Camera cam ;
	private Plane[] planes ;
	private bool isCanRespawn = true;

	// Use this for initialization
	void Start () {
		car.rigidbody.isKinematic = true;
		cam = Camera.main;
		planes = GeometryUtility.CalculateFrustumPlanes(cam);
	}
	
	void FixedUpdate () {
		this.transform.position = car.transform.position;
	}

	void OnTriggerEnter (Collider col) {
			if(col.tag == "MainCamera") {
				Vector3 back = transform.TransformDirection(Vector3.back );
				RaycastHit hit;
				Vector3 forward = transform.TransformDirection(Vector3.forward );
				// If either ray hits nothing, Raycast returns false and the car stays inactive.
				if( Physics.Raycast (transform.position, forward , out hit )) {
					if(hit.distance > 15) {
						if( Physics.Raycast (transform.position, back, out hit )) {
							if(hit.distance > 15) {
							car.SetActive(true);
							car.rigidbody.isKinematic = false;
							}
						}
					} 				
				}
			}
	}
	void OnTriggerStay (Collider col) {
	}
	void OnTriggerExit (Collider col) {
				if(col.tag == "MainCamera"){
					car.SetActive(false);
					car.rigidbody.isKinematic = true;
			    }
	}
}
