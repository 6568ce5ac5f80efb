/*
 * Shows the track-choice screen. Each track button's background shows an open or closed texture,
 * depending on whether its "track"+i key in PlayerPrefs equals 1, and track 0 is always open.
 * Pressing an open track stores its index under "locationIndex" and loads the loading scene.
 */
using UnityEngine;

public class choseMapScript : MonoBehaviour {
	public GUITexture[] scenes;
	public GUIStyle buttonBack;
	public GUITexture mainTexture;
	public Vector2 touchCoord;

	public bool isTouched;
	public int sceneIndex;
	public GUIStyle[] tracks;
	public Texture2D[] trackOpenTexture;
	public Texture2D[] trackCloseTexture;

	void Start () {
		Vector3 newPosMainTexture=mainTexture.transform.position;
		newPosMainTexture.z=-1;
		mainTexture.transform.position=newPosMainTexture;

		mainTexture.pixelInset=new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);

		tracks[0].normal.background=trackOpenTexture[0];
		// Tracks 1 to 19 start closed, so the style and texture arrays must hold at least 20
		// entries or this loop throws.
		for(int i=1;i<20;i++){
			tracks[i].normal.background=trackCloseTexture[i];
		}

		for(int i=1;i<20;i++){
			if(PlayerPrefs.HasKey("track"+i.ToString())){
				if(PlayerPrefs.GetInt("track"+i.ToString())==1){
					tracks[i].normal.background=trackOpenTexture[i];
				}
			}

		}
	}
	
	void OnGUI(){
		AutoResize(480,320);

		// Track 0 needs no saved key and always starts.
		if(GUI.Button(new Rect(130,10,120,120), string.Empty, tracks[0])){
			PlayerPrefs.SetInt("locationIndex",0);
			Application.LoadLevel("loading");
		}
		
		// "track"+1 builds "track1"; a press on a closed track does nothing, because both the key
		// and the value 1 are required.
		if(GUI.Button(new Rect(290,10,120,120), string.Empty, tracks[1]))
		if(PlayerPrefs.HasKey("track"+1))
		if(PlayerPrefs.GetInt("track"+1)==1){
			PlayerPrefs.SetInt("locationIndex",1);
			Application.LoadLevel("loading");
		}
		
		if(GUI.Button(new Rect(130,170,120,120), string.Empty, tracks[2]))
		if(PlayerPrefs.HasKey("track"+2))
		if(PlayerPrefs.GetInt("track"+2)==1){
			PlayerPrefs.SetInt("locationIndex",2);
			Application.LoadLevel("loading");
		}
		
		if(GUI.Button(new Rect(290,170,120,120), string.Empty, tracks[3]))
		if(PlayerPrefs.HasKey("track"+3))
		if(PlayerPrefs.GetInt("track"+3)==1){
			PlayerPrefs.SetInt("locationIndex",3);
			Application.LoadLevel("loading");
		}

		// Returns to the garage scene.
		if(GUI.Button(new Rect(6,260,70,80),string.Empty, buttonBack)){
			Application.LoadLevel("garage");
		}
	}
	
	private void AutoResize(float screenWidth,float screenHeight){
		Vector3 scale=new Vector3(Screen.width/screenWidth,Screen.height/screenHeight,1);
		GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,scale);		
	}

	// Update is called once per frame
	void Update () {
	}
}
