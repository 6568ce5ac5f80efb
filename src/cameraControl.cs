/*
 * Cycles through the cameras when C is pressed, leaving only one enabled.
 */
using UnityEngine;

public class cameraControl : MonoBehaviour {
	public int camNumber;
	public GameObject[] cameras;
	public string[] type;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.C)){
			ChangeCamera();
		}
	}

	/// <summary>
	/// Wraps to 0 after the last camera, e.g. 0→1→2→0 with three cameras.
	/// </summary>
	public void ChangeCamera(){
		if(camNumber<cameras.Length-1){
			camNumber++;
		}
		else{
			camNumber=0;
		}
		for(int i=0;i<cameras.Length;i++){
			if(i!=camNumber){
				cameras[i].camera.enabled=false;
			}
		}
		cameras[camNumber].camera.enabled=true;
	}
}
