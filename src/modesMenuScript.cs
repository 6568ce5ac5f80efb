/*
 * A mode-select menu. Start stretches the background to fill the screen, and OnGUI draws its
 * buttons on a 480x320 layout. Free ride and police store raceIndex 0 or 1 in PlayerPrefs and open
 * the garage. Campaign only shows a coming-soon panel, which closes when it is tapped.
 */
using UnityEngine;

public class modesMenuScript : MonoBehaviour {
	public GUIStyle buttonBack;

	public GUIStyle buttonFreeRide;
	public GUIStyle buttonPoliceMadness;
	public GUIStyle buttonCampaign;

	public GUIStyle buttonIsComingSoon;

	public GUITexture	mainTexture;

	public bool			isComingSoon;

	// Use this for initialization
	void Start () {
		Vector3 pos					 							= mainTexture.transform.position;
		pos.z													= -8;
		mainTexture.transform.position							= pos;
		
		mainTexture.pixelInset									= new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
	}

	//OnGUI
	void OnGUI(){
		AutoResize(480, 320); 

		//Back
		if(GUI.Button(new Rect(0, 240, 70, 80), string.Empty, buttonBack)){
			Application.LoadLevel("mainMenu");
		}

		//FreeRide
		if(GUI.Button(new Rect(370, 50, 90, 100), string.Empty, buttonFreeRide)){
			PlayerPrefs.SetInt("raceIndex", 0);
			Application.LoadLevel("garage");
		}
		//PoliceMadness
		if(GUI.Button(new Rect(370, 130, 90, 100), string.Empty, buttonPoliceMadness)){
			PlayerPrefs.SetInt("raceIndex", 1);
			Application.LoadLevel("garage");
		}
		//Campaign
		if(GUI.Button(new Rect(370, 210, 90, 100), string.Empty, buttonCampaign)){
			isComingSoon		= true;
		}

		//IsComingSoon
		if(isComingSoon && GUI.Button(new Rect(120, 80, 240, 160), string.Empty, buttonIsComingSoon)){
			isComingSoon		= false;
		}
	}

	/// <summary>
	/// Stretches the 480x320 layout to the real screen, so the button rects above scale with the
	/// device.
	/// </summary>
	void AutoResize(float screenWidth, float screenHeight) { 
		Vector3 scale 										= new Vector3(Screen.width / screenWidth, Screen.height / screenHeight, 1); 
		GUI.matrix =  Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); 
	} 
}
