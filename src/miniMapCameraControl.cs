/*
 * Toggles the map camera with the M key, setting the time scale to 0 while the map is shown and
 * back to 1 when it is hidden.
 */
using UnityEngine;

public class miniMapCameraControl : MonoBehaviour {
	private bool isMapDisplay;
	public float screenWidth;
	public float screenHeight;

	void Start () {
		screenWidth=Screen.width;
		screenHeight=Screen.height;
		// Square viewport centred horizontally, with side screenHeight-20, starting 10 pixels from
		// the bottom.
		camera.pixelRect=new Rect(screenWidth/2-screenHeight/2, 10, screenHeight-20, screenHeight-20);
	}
	
	void Update () {
		miniMapDisplay();		
	}

	private void miniMapDisplay() {
		if(Input.GetKeyDown(KeyCode.M)){
			if(!isMapDisplay){
				isMapDisplay=true;
				camera.enabled=true;
				Time.timeScale=0;
			}else{
				isMapDisplay=false;
				camera.enabled=false;
				Time.timeScale=1;
			}		
		}
	}
}
