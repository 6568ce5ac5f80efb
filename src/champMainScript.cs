/*
 * Runs the championship menu: Start sizes the background and buttons from the screen and hides the
 * new-championship splash and its yes/no buttons behind zero-size rects. Update checks every began
 * touch against the buttons, and the isDialogBox flag links them: the new-championship button
 * opens the dialog, continue and back are ignored while it is open, and yes or no close it. Yes
 * also resets the saved progress before loading the division scene.
 */
using UnityEngine;

public class champMainScript : MonoBehaviour {

	public GUITexture newChampionship;
	public GUITexture continueChamp;
	public GUITexture buttonPrev;
	public GUITexture mainTexture;
	public GUITexture buttonNo;
	public GUITexture buttonYes;
	public GUITexture newChampSplash;
	public bool isDialogBox;

	// Use this for initialization
	void Start () {
		// The background gets z -8, the splash 2 and the yes/no buttons 3, keeping the same x and
		// y.
		Vector3 guiPos = mainTexture.transform.position;
		guiPos.z = -8;
		mainTexture.transform.position = guiPos;
		mainTexture.pixelInset = new Rect (-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);


		newChampionship.pixelInset = new Rect(-Screen.width/2.8f,0,Screen.width/3,Screen.height/8);
		continueChamp.pixelInset = new Rect(-Screen.width/2.8f,-Screen.height/6,Screen.width/3,Screen.height/8);
		buttonPrev.pixelInset = new Rect(-Screen.width/2.1f,-Screen.height/2.1f,Screen.width/5,Screen.height/10);

		guiPos.z = 2;
		newChampSplash.transform.position = guiPos;
		// A zero-size inset keeps the splash hidden until Update sizes it.
		newChampSplash.pixelInset = new Rect(0,0,0,0);

		guiPos.z = 3;
		buttonYes.transform.position = guiPos;
		buttonYes.pixelInset = new Rect(0,0,0,0);
		buttonNo.transform.position = guiPos;
		buttonNo.pixelInset = new Rect(0,0,0,0);
	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.touches[i];
			if (touch.phase == TouchPhase.Began && newChampionship.HitTest(touch.position)) {
				isDialogBox = true;
			}
			// Continue and back test isDialogBox; yes and no do not.
			if (touch.phase == TouchPhase.Began && continueChamp.HitTest(touch.position) && !isDialogBox) {
					Application.LoadLevel("garage");
				}
			if (touch.phase == TouchPhase.Began && buttonPrev.HitTest(touch.position) && !isDialogBox) {
				Application.LoadLevel("mainMenu");
			}
			if (touch.phase == TouchPhase.Began && buttonYes.HitTest(touch.position)) {
				isDialogBox = false;
				// Wipes score and race progress and starts again from division c.
				PlayerPrefs.SetInt("playerScore", 0);
				PlayerPrefs.SetInt("playerRaceProgress",0);
				PlayerPrefs.SetString("division", "c");
				Application.LoadLevel("selectDivision");
			}
			if (touch.phase == TouchPhase.Began && buttonNo.HitTest(touch.position)) {
				isDialogBox = false;
			}
		}
		// Insets are rebuilt every frame from the flag, e.g. on 800x480 yes sits at (-200,-120)
		// and no at (100,-120), each 100x60.
		if (isDialogBox) {
			buttonYes.pixelInset = new Rect(-Screen.width/4,-Screen.height/4,Screen.width/8,Screen.height/8);
			buttonNo.pixelInset = new Rect(Screen.width/4-Screen.width/8,-Screen.height/4,Screen.width/8,Screen.height/8);
			newChampSplash.pixelInset = new Rect(-Screen.width/3,-Screen.height/3,Screen.width/1.5f,Screen.height/1.5f);
		} else {
			buttonYes.pixelInset = new Rect(0,0,0,0);
			buttonNo.pixelInset = new Rect(0,0,0,0);
			newChampSplash.pixelInset = new Rect(0,0,0,0);
		}
	}
}
