/*
 * Shows the main menu: Start sets a default for the isButtons pref, fills the screen with the
 * background, hides the loading effect and prints the saved distance record. OnGUI lays four image
 * buttons out on a 480x320 grid scaled to the screen; three switch on the loading effect and load
 * a scene, and exit shows an interstitial ad then quits.
 */
using UnityEngine;

public class mainMenuScript : MonoBehaviour {

	public GUITexture mainTexture;

	public GUIStyle careerModeButton;
	public GUIStyle quickRaceButton;
	public GUIStyle optionsButton;
	public GUIStyle exitButton;


	public Vector2 touchCoord;
	public bool isTouched;

	public string lockedCars;
	public GameObject loadingEffect;

	public GUIText distanceRecordText;
	
	// Use this for initialization
	void Start () {

		// Written only when absent, so a stored value survives.
		if (!PlayerPrefs.HasKey ("isButtons")) {
			PlayerPrefs.SetInt ("isButtons", 1);
		}

		Vector3 guiPos = mainTexture.transform.position;
		guiPos.z = -8;
		mainTexture.transform.position = guiPos;
		mainTexture.pixelInset = new Rect (-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);

		loadingEffect.SetActive (false);

		distanceRecordText.pixelOffset = new Vector2 (-Screen.width / 2.6f, -Screen.height / 2.4f);
		// Font follows screen height, e.g. 480 pixels gives 26.
		distanceRecordText.fontSize = Screen.height / 18;
		if (PlayerPrefs.HasKey ("distanceRecord")) {
			// Rounds the stored float, e.g. 1234.6 shows as 1235.
			distanceRecordText.text = "HIGHSCORE: " + Mathf.Round (PlayerPrefs.GetFloat ("distanceRecord")).ToString () + " meters";
		} else {
			distanceRecordText.text = "Record: 0 meters";
		}

	}

	void  OnGUI () {
		// Set before the buttons so their rects are in 480x320 units, e.g. on 960x640 the rect at
		// 370,150 lands at 740,300.
		AutoResize (480, 320);


		if (GUI.Button (new Rect (370, 150, 90, 110), string.Empty, quickRaceButton)) {
			loadingEffect.SetActive (true);
			Application.LoadLevel ("garage");
		}


		if (GUI.Button (new Rect (370, 220, 90, 90), string.Empty, optionsButton)) {
			loadingEffect.SetActive (true);
			Application.LoadLevel ("options");
		}

		if (GUI.Button (new Rect (20, 160, 120, 60), string.Empty, careerModeButton)) {
			loadingEffect.SetActive (true);
			Application.LoadLevel ("modesMenu");
		}

		if (GUI.Button (new Rect (440, 10, 40, 40), string.Empty, exitButton)) {
			AdmobAd.Instance().ShowInterstitialAd();
			Application.Quit ();
		}
	}
	
	private void AutoResize(float screenWidth, float screenHeight){
		
		// Width and height scale separately, so buttons stretch on other aspect ratios.
		Vector3 screenScale = new Vector3(  Screen.width / screenWidth, Screen.height / screenHeight, 1);
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, screenScale);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
