/*
 * Runs one endless-road driving round. Awake lays out three road segments around the first spawn
 * point, keeps one idle copy of each segment prefab parked far below the scene, spawns the saved
 * vehicle and sizes the buttons and HUD texts from the screen size. Each frame, Update feeds
 * keyboard or touch input into the car's CarControl, handles pausing, advances the timer and
 * distance, and moves the rear segment ahead whenever the front one's partScript reports
 * isCollide. OnGUI draws the camera and nitro buttons and, once the car is dead or the round is
 * lost, saves the reward and best distance. PlayerPrefs carries money, car choice, control mode,
 * track unlocks and the record between scenes.
 */
using UnityEngine;

public class mainSceneScript : MonoBehaviour {
	public float			timeToWin;
	public string 			nextTrack;
	public GameObject[]		vehicles;
	public GameObject 		currentVhicle;
	public int				currentVehicleIndex;
	public GameObject[]		playerResps;
	public GameObject[] 	botCars;
	public GameObject[]		visibleParts;
	public GameObject[] 	randomParts;
	public GameObject 		currentPart;
	/// <summary>
	/// Scratch holder for the rear segment while setNextPart rotates the three visible slots and
	/// swaps it into the pool.
	/// </summary>
	private GameObject		tempPart;
	/// <summary>
	/// Spacing along z between neighbouring segments, so the start layout sits at spawn z - 25, z
	/// and z + 25.
	/// </summary>
	public float 			partLength = 25;
	public float 			currentPartCoordinates;
	private bool			isNext;
	public GameObject 		start;
	public GameObject 		finish;
	public Vector2			Acc;
	public GUITexture		buttonGo;
	public GUITexture 		buttonUp;
	public GUITexture 		buttonDown;
	public GUITexture 		buttonLeft;
	public GUITexture 		buttonRight;
	public GUITexture 		buttonPause;
	public GUIStyle			buttonHiLow;
	public GUIStyle			buttonChangeCamera;
	public Texture2D		Hi;
	public Texture2D		Low;
	public GUIStyle			buttonLockOnOff;
	public Texture2D		lockOn;
	public Texture2D		lockOff;

	public GUITexture		pausedMenu;
	public GUITexture		pauseExitButton;
	public GUITexture		closeMoney;
	public GUITexture		clearStage;
	public GUITexture		pausePlayButton;
	public GUITexture		youLoose;

	public GUIStyle			looseMenu;
	public GUIStyle			looseRestart;
	public GUIStyle			youWin;

	private float			nitroCount = 100;
	public					GUIStyle nitroButton;
	public					Texture2D nitroActive;
	public					Texture2D nitroInactive;
	private					bool isNitroActive = true;
	/// <summary>
	/// Both nitro times are seconds counted from timeNitroPressed: the boost ends after
	/// nitroAcceptTime and the button is usable again after nitroRechargeTime.
	/// </summary>
	public					float nitroRechargeTime = 10;
	public					float nitroAcceptTime = 3;

	public 	GUIText 		speedText;
	public 	GUIText 		distanceText;
	public 	GUIText 		timeToWinText;

	public GUIText 			roundScore;
	public GUIText 			roundMoneyText;

	public 	bool 			isPaused;
	public					bool isMap;
	public 	bool 			isPressed;
	public 	bool 			isLow;
	public 	bool 			isLock;
	public 	float 			startTime;
	public 	float 			gameTime;
	
	public 	bool			isLoose;
	public 	bool			isWin;
	public	bool			isStart;

	public 	GameObject 		camera;
	private GameObject 		HUDCamera;

	private float			timeToCloseReward;
	private float			timeToCloseClearStage;
	/// <summary>
	/// Saved money at scene start; the reward shown on loss is the saved money then minus this.
	/// </summary>
	private float			oldMoney;

	//Let's calculate distance
	private float			startDistance;
	private float			distance;
	private float 			timeNitroPressed;

	/// <summary>
	/// Control mode read from PlayerPrefs: 1 means on-screen steering buttons with self-centring, 0
	/// means steering comes straight from the Horizontal axis each frame.
	/// </summary>
	private int 			isButtons;

	void Awake(){
		// Requests the interstitial early, because ShowInterstitialAd is called later when
		// resuming from pause, restarting or leaving the scene.
		AdmobAd.Instance().LoadInterstitialAd(true);

		oldMoney = PlayerPrefs.GetInt("playerMoney");
		
		// Slot 0 is behind the spawn point, slot 1 always uses the first prefab at the spawn
		// point, and slot 2 is a random prefab one partLength ahead.
		visibleParts[0]				= Instantiate(randomParts[Random.Range(0, randomParts.Length)], new Vector3(playerResps[0].transform.position.x, playerResps[0].transform.position.y, playerResps[0].transform.position.z - partLength), playerResps[0].transform.rotation) as GameObject; 
		visibleParts[1]				= Instantiate(randomParts[0], playerResps[0].transform.position, playerResps[0].transform.rotation) as GameObject; 
		visibleParts[2]				= Instantiate(randomParts[Random.Range(0, randomParts.Length)], new Vector3(playerResps[0].transform.position.x, playerResps[0].transform.position.y, playerResps[0].transform.position.z + partLength), playerResps[0].transform.rotation) as GameObject; 
		visibleParts[0].gameObject.GetComponent<partScript>().isVisible = true;
		visibleParts[1].gameObject.GetComponent<partScript>().isVisible = true;
		visibleParts[2].gameObject.GetComponent<partScript>().isVisible = true;

		// Replaces each prefab reference with a live instance parked at y = -1000, so from here
		// randomParts is a pool of idle segments. It runs after the visible ones are created, so
		// the pool and visibleParts never share an object.
		for (int i = 0; i < randomParts.Length; i++) {
			randomParts[i]				= Instantiate(randomParts[i], new Vector3(0, -1000, 0), transform.rotation) as GameObject; 
		}

		isButtons = PlayerPrefs.GetInt("isButtons");

		// A first run has no saved car, so index 0 is stored before it is read.
		if(!PlayerPrefs.HasKey("carIndex")){
			PlayerPrefs.SetInt("carIndex", 0);
		}

		currentVehicleIndex = PlayerPrefs.GetInt("carIndex");

		int k						= Random.Range(0, playerResps.Length);
		// The car appears 10 units along x from the first spawn point. The follow camera starts
		// active and the car's own HUD camera starts off.
		currentVhicle				= Instantiate(vehicles[currentVehicleIndex], new Vector3(playerResps[0].transform.position.x + 10, playerResps[0].transform.position.y, playerResps[0].transform.position.z), playerResps[0].transform.rotation) as GameObject; 
		HUDCamera					= currentVhicle.GetComponent<CarControl>().HUDCamera;
		currentVhicle.GetComponent<CarControl>().closeMoney			= closeMoney;
		HUDCamera.SetActive(false);

		camera.GetComponent<followTargetCar>().target				= currentVhicle.transform;
		camera.transform.position									= currentVhicle.transform.position;

		Vector3 loosePos 											= youLoose.transform.position;
		loosePos.z 													= 10;
		youLoose.transform.position									= loosePos;

		//GUITextures pixelInset
		buttonGo.pixelInset										= new Rect(-Screen.width / 4, -Screen.height / 4, Screen.width / 2, Screen.height / 2);
		// Screen.width and Screen.height are ints, so every division truncates. On 800x480,
		// buttonUp becomes x = 400 - 114 - 26 = 260, y = -240 + 40 = -200, size 160x160.
		buttonUp.pixelInset										= new Rect(Screen.width / 2 - Screen.width / 7 - Screen.width / 30, -Screen.height / 2 + Screen.width / 20, Screen.width / 5, Screen.width / 5);
		buttonDown.pixelInset									= new Rect(Screen.width / 2 - Screen.width / 7 * 2 - Screen.width / 30, -Screen.height / 2 + Screen.width / 20, Screen.width / 7, Screen.width / 7);
		buttonLeft.pixelInset									= new Rect(-Screen.width / 2 + Screen.width / 20, -Screen.height / 2 + Screen.width / 20, Screen.width / 7, Screen.width / 7);
		buttonRight.pixelInset									= new Rect(-Screen.width / 2 + Screen.width / 20 + Screen.width / 7, -Screen.height / 2 + Screen.width / 20, Screen.width / 7, Screen.width / 7);
		buttonPause.pixelInset									= new Rect(Screen.width / 2 - Screen.width / 12, Screen.height / 2 - Screen.height / 10, Screen.width / 20, Screen.width / 20);
		youLoose.pixelInset										= new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
		closeMoney.pixelInset									= new Rect(Screen.width / 4, Screen.width / 10, Screen.width / 4, Screen.width / 15);
		clearStage.pixelInset									= new Rect(Screen.width / 4, Screen.width / 10, Screen.width / 4, Screen.width / 15);
		// The pause menu and its buttons start with zero size and are only enlarged when the game
		// is paused.
		pausedMenu.pixelInset									= new Rect(Screen.width / 2, Screen.height / 2, 0, 0);
		pausePlayButton.pixelInset								= new Rect(Screen.width / 2, Screen.height / 2, 0, 0);
		pauseExitButton.pixelInset								= new Rect(Screen.width / 2, Screen.height / 2, 0, 0);

		//GUITexts pixelOffset
		roundMoneyText.pixelOffset 								= new Vector2(-Screen.width / 2.2f, Screen.height / 3.5f);
		roundMoneyText.fontSize									= Screen.height / 15;

		speedText.pixelOffset 									= new Vector2(-Screen.width / 2.2f, Screen.height / 2.9f);
		speedText.fontSize										= Screen.height / 15;

		roundScore.pixelOffset 									= new Vector2(0, 0);
		roundScore.fontSize										= Screen.height / 5;

		distanceText.pixelOffset 								= new Vector2(-Screen.width / 2.2f, Screen.height / 2.4f);
		distanceText.fontSize 									= Screen.height / 15;

		timeToWinText.pixelOffset 								= new Vector2(-Screen.width / 2.2f, Screen.height / 2.1f);
		timeToWinText.fontSize 									= Screen.height / 15;
		timeToWinText.text 										= timeToWin.ToString();

		//Start distance
		startDistance											= currentVhicle.transform.position.z;
	}
	// Update is called once per frame
	void Update () {
		// Input runs first so that isStart and the car's torque and steer are current before the
		// timer and HUD are updated below.
		GetInput();
		PauseMenu();

		getSpeed();
		getCarAlife();

		startFinish();
		
		setNextPart();
		disableRewardMessages();

		// The timer starts on the first nonzero input and stops once the car is no longer alive.
		// While paused it also stands still, because Time.deltaTime is 0 when timeScale is 0.
		if(isStart && currentVhicle.GetComponent<CarControl>().isAlife){
			gameTime												+= Time.deltaTime;
		}

		// Overwrites the timeToWin text set in Awake. For example, 75.5 s shows as "00:01:15:500".
		System.TimeSpan t 											= System.TimeSpan.FromSeconds(gameTime);
		timeToWinText.text 											= string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D3}", t.Hours, t.Minutes, t.Seconds, t.Milliseconds);

		distance													= currentVhicle.transform.position.z - startDistance; 
		distanceText.text											= Mathf.Round(distance).ToString();
		roundMoneyText.text 										= currentVhicle.GetComponent<CarControl>().roundMoney + "$";
		
		calculateNitro();
	}

	void calculateNitro(){
		// OnGUI sets nitroFactor to 2.5 and stamps timeNitroPressed. Pressed at t = 20, the boost
		// returns to 1 after t = 23 and the button is restored after t = 30.
		if(!isNitroActive){
			if(Time.time > timeNitroPressed + nitroAcceptTime){
				currentVhicle.GetComponent<CarControl>().nitroFactor	= 1;
			}

			if(Time.time > timeNitroPressed + nitroRechargeTime){
				//Reset the count
				isNitroActive = true;
				nitroButton.normal.background = nitroActive;
			}
		}
	}

	void disableRewardMessages(){
		// While a message is hidden, its timestamp keeps following the current time. Once
		// CarControl or startFinish shows it, it stays up for just over 2 seconds of scaled time.
		if(!closeMoney.gameObject.activeSelf){
			timeToCloseReward			= Time.time;
		}

		if(closeMoney.gameObject.activeSelf && Time.time - timeToCloseReward > 2){
			closeMoney.gameObject.SetActive(false);
		}

		if(!clearStage.gameObject.activeSelf){
			timeToCloseClearStage		= Time.time;
		}
		
		if(clearStage.gameObject.activeSelf && Time.time - timeToCloseClearStage > 2){
			clearStage.gameObject.SetActive(false);
		}
	}

	// Set the next track
	void setNextPart(){
		// When the car reaches the front segment, the rear one is parked back at y = -1000 and the
		// others shift back one slot. A random pooled segment is then placed partLength ahead of
		// the new front. Segments at z 0, 25 and 50 become 25, 50 and 75.
		if(visibleParts[2].GetComponent<partScript>().isCollide){
			visibleParts[0].gameObject.GetComponent<partScript>().isVisible	= false;
			tempPart														= visibleParts[0];

			tempPart.transform.position										= new Vector3(0, -1000, 0);
			tempPart.GetComponent<partScript>().isCollide					= false;
			tempPart.GetComponent<partScript>().closedObject.SetActive(false);

			visibleParts[0]													= visibleParts[1];
			visibleParts[1] 												= visibleParts[2];

			// Any pool index works, because pooled segments are never in visibleParts.
			int	tempPartIndex												= Random.Range(0, randomParts.Length);

			randomParts[tempPartIndex].transform.position					= new Vector3(visibleParts[2].transform.position.x, visibleParts[2].transform.position.y, visibleParts[2].transform.position.z + partLength);
			randomParts[tempPartIndex].transform.rotation					= playerResps[0].transform.rotation;
			visibleParts[2]													= randomParts[tempPartIndex];

			visibleParts[2].gameObject.GetComponent<partScript>().isVisible	= true;
			visibleParts[1].gameObject.GetComponent<partScript>().isVisible	= false;
			visibleParts[0].gameObject.GetComponent<partScript>().isVisible	= false;

			// The retired segment takes the vacated pool slot, so the pool keeps its size and
			// stays separate from the visible set.
			randomParts[tempPartIndex]										= tempPart;

			// closedObject is switched on for the segment now behind the car; the retired
			// segment's copy was switched off above.
			visibleParts[0].GetComponent<partScript>().closedObject.SetActive(true);
		}
	}

	void startFinish(){
		// This runs every frame past 10000 units. The message appears only on the first crossing,
		// because the flag is checked before it is set to 1.
		if (distance > 10000) {
			if (PlayerPrefs.GetInt(nextTrack) != 1) {
				clearStage.gameObject.SetActive(true);
			}
			PlayerPrefs.SetInt(nextTrack, 1);
		}

	}

	void AutoResize(float screenWidth, float screenHeight) { 
		// The int/float divisions give float scale factors. On 960x640 both factors are 2, so a
		// button at (438, 40) draws at (876, 80).
		Vector3 scale 										= new Vector3(Screen.width / screenWidth, Screen.height / screenHeight, 1); 
		GUI.matrix =  Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); 
	} 

	//OnGUI
	void OnGUI(){
		AutoResize(480, 320); 

		// These buttons exist only while the round is still running and the car is alive.
		if(!isLoose && !isWin && currentVhicle.GetComponent<CarControl>().isAlife){
			if(GUI.Button(new Rect(438, 40, 26, 26), string.Empty, buttonChangeCamera)){
				// Switches between the follow camera and the car's HUD camera. The follow camera
				// is moved onto the car before it is re-enabled.
				if(!camera.activeSelf){
					camera.transform.position				= currentVhicle.transform.position;
					camera.SetActive(true);
					HUDCamera.SetActive(false);
				}else if(camera.activeSelf){
					camera.SetActive(false);
					HUDCamera.SetActive(true);
				}
			}

			if(GUI.Button(new Rect(420, 100, 65, 73), string.Empty, nitroButton)){
				// Presses during the recharge period are ignored; calculateNitro restores
				// isNitroActive later.
				if(isNitroActive){
					currentVhicle.GetComponent<CarControl>().nitroFactor = 2.5f;

					isNitroActive					= false;
					timeNitroPressed				= Time.time;
					nitroButton.normal.background 	= nitroInactive;
				}
			}	
		}
		
		//Show lose message
		if(!currentVhicle.GetComponent<CarControl>().isAlife || isLoose){
			if(isStart){
				roundScore.text 		= "Reward: " + (PlayerPrefs.GetInt("playerMoney") - oldMoney).ToString() + "$";
				if(PlayerPrefs.HasKey("distanceRecord")){
					if(PlayerPrefs.GetFloat("distanceRecord") < distance){
						PlayerPrefs.SetFloat("distanceRecord", distance);
					}
				}else{
					PlayerPrefs.SetFloat("distanceRecord", distance);
				}
			}

			// Both end-of-round buttons show the interstitial before loading their scene.
			if(GUI.Button(new Rect(280, 160, 65, 73), string.Empty, looseMenu)){
				AdmobAd.Instance().ShowInterstitialAd();
				Application.LoadLevel("mainMenu");
			}

			if(GUI.Button(new Rect(140, 160, 65, 73), string.Empty, looseRestart)){
				AdmobAd.Instance().ShowInterstitialAd();
				Application.LoadLevel("loading");
			}
			isStart 				= false;
		}
	}

	public void getCarAlife(){
	}
	public void getSpeed(){
		// Converts km/h to mph, so 100 KPH shows as 62 MPH.
		speedText.text 											= Mathf.Round(currentVhicle.GetComponent<CarControl>().carSpeedKPH / 1.609f).ToString() + " MPH";
	}

	public void PauseMenu(){
		// Escape toggles pause. Pausing freezes time, brings the menu forward, enlarges it and
		// collapses the driving buttons to zero size.
		if(Input.GetKeyDown(KeyCode.Escape)){
			//If the game don't paused
			if (!isPaused){
				Time.timeScale											= 0;

				Vector3 pos 											= pausedMenu.transform.position;
				pos.z 													= -1;
				pausedMenu.transform.position							= pos;

				pausedMenu.pixelInset									= new Rect(-Screen.width / 4, -Screen.height / 4, Screen.width / 2, Screen.height / 2);
				pausePlayButton.pixelInset								= new Rect(Screen.width / 5 - Screen.width / 7, -Screen.height / 5, Screen.width / 7, Screen.width / 7);
				pauseExitButton.pixelInset								= new Rect(-Screen.width / 5, -Screen.height / 5, Screen.width / 7, Screen.width / 7);

				buttonUp.pixelInset 									= new Rect(0, 0, 0, 0);
				buttonDown.pixelInset 									= new Rect(0, 0, 0, 0);
				buttonLeft.pixelInset 									= new Rect(0, 0, 0, 0);
				buttonRight.pixelInset 									= new Rect(0, 0, 0, 0);

				isPaused												= true;
			}
			//Else
			else if(isPaused){
				// Resuming restores the same button rects Awake uses, so a layout change must be
				// made in both places and in the touch resume branch.
				Time.timeScale											= 1;

				AdmobAd.Instance().ShowInterstitialAd();

				pausedMenu.pixelInset									= new Rect(Screen.width / 2, Screen.height / 2, 0, 0);
				pausePlayButton.pixelInset								= new Rect(Screen.width / 2, Screen.height / 2, 0, 0);
				pauseExitButton.pixelInset								= new Rect(Screen.width / 2, Screen.height / 2, 0, 0);

				buttonUp.pixelInset										= new Rect(Screen.width / 2 - Screen.width / 7 - Screen.width / 30, -Screen.height / 2 + Screen.width / 20, Screen.width / 5, Screen.width / 5);
				buttonDown.pixelInset									= new Rect(Screen.width / 2 - Screen.width / 7 * 2 - Screen.width / 30, -Screen.height / 2 + Screen.width / 20, Screen.width / 7, Screen.width / 7);
				buttonLeft.pixelInset									= new Rect(-Screen.width / 2 + Screen.width / 20, -Screen.height / 2 + Screen.width / 20, Screen.width / 7, Screen.width / 7);
				buttonRight.pixelInset									= new Rect(-Screen.width / 2 + Screen.width / 20 + Screen.width / 7, -Screen.height / 2 + Screen.width / 20, Screen.width / 7, Screen.width / 7);

				isPaused												= false;
			}
		}
	}

	public void GetInput(){
		// Off Android, the keyboard axes are written straight into CarControl each frame, before
		// the decay below is applied.
		if(Application.platform != RuntimePlatform.Android){
			currentVhicle.GetComponent<CarControl>().inputTorque = Input.GetAxis("Vertical");
			currentVhicle.GetComponent<CarControl>().inputSteer = Input.GetAxis("Horizontal");
		}

		// In button mode, steering eases back toward 0 by 0.05 per frame. It snaps to 0 below 0.05
		// so that float leftovers do not keep the car turning.
		if(currentVhicle.GetComponent<CarControl>().inputSteer > 0 && isButtons == 1){
			currentVhicle.GetComponent<CarControl>().inputSteer -= 0.05f;
			isStart = true;
		}
		if(currentVhicle.GetComponent<CarControl>().inputSteer < 0 && isButtons == 1){
			currentVhicle.GetComponent<CarControl>().inputSteer += 0.05f;
			isStart = true;
		}
		if(Mathf.Abs(currentVhicle.GetComponent<CarControl>().inputSteer) < 0.05f && isButtons == 1){
			currentVhicle.GetComponent<CarControl>().inputSteer = 0;
		}

		//InputTorque
		if(currentVhicle.GetComponent<CarControl>().inputTorque > 0){
			currentVhicle.GetComponent<CarControl>().inputTorque -= 0.1f;
			isStart = true;
		}
		if(currentVhicle.GetComponent<CarControl>().inputTorque < 0){
			currentVhicle.GetComponent<CarControl>().inputTorque += 0.1f;
			isStart = true;
		}

		// In axis mode, steering is replaced by the axis every frame, which overrides the decay
		// above.
		if(isButtons == 0){
			currentVhicle.GetComponent<CarControl>().inputSteer = Input.GetAxis("Horizontal");
		}

		//Get Mobile Input
		if (Application.platform == RuntimePlatform.Android){
			// Each touch adds 0.1 to steering or 0.2 to torque per frame, set against the decay of
			// 0.05 or 0.1, so a held button has a net effect of +0.05 or +0.1 per frame. Touch
			// positions count from the bottom-left corner in pixels.
			for (int i = 0; i < Input.touchCount; i++){
				Touch touch 									= Input.touches[i];

				Acc												= Input.GetTouch(i).position;
				if(!isPaused){
					//Left
					if(Acc.x < Screen.width / 7 + Screen.width / 20 && Acc.y < Screen.width / 7 + Screen.width / 20 && isButtons == 1 && currentVhicle.GetComponent<CarControl>().inputSteer > -1){
						currentVhicle.GetComponent<CarControl>().inputSteer -= 0.1f;
					}
					//Right
					if(Acc.x > Screen.width / 7 + Screen.width / 20 * 2 && Acc.x < Screen.width / 7 * 2 + Screen.width / 20 * 2 && Acc.y < Screen.width / 7 + Screen.width / 20	&& isButtons == 1 && currentVhicle.GetComponent<CarControl>().inputSteer < 1){
						currentVhicle.GetComponent<CarControl>().inputSteer += 0.1f;
					}
					//Down
					if(Acc.x > Screen.width - (Screen.width / 7 * 2 + Screen.width / 30 * 3)  && Acc.x < Screen.width - (Screen.width / 7 + Screen.width / 30 * 2) && Acc.y < Screen.width / 7 + Screen.width / 20 && currentVhicle.GetComponent<CarControl>().inputTorque > -1){
						currentVhicle.GetComponent<CarControl>().inputTorque -= 0.2f;
					}
					//Up
					if(Acc.x > Screen.width - (Screen.width / 7 + Screen.width / 30 * 2) && Acc.y < Screen.width / 7 + Screen.width / 20 && currentVhicle.GetComponent<CarControl>().inputTorque < 1){
						currentVhicle.GetComponent<CarControl>().inputTorque += 0.2f;
					}
					//Pause
					if(touch.phase == TouchPhase.Stationary && buttonPause.HitTest(touch.position) && !isPaused){
						Time.timeScale											= 0;
						
						Vector3 pos 											= pausedMenu.transform.position;
						pos.z 													= -1;
						pausedMenu.transform.position							= pos;
						
						pausedMenu.pixelInset									= new Rect(-Screen.width / 4, -Screen.height / 4, Screen.width / 2, Screen.height / 2);
						pausePlayButton.pixelInset								= new Rect(Screen.width / 5 - Screen.width / 7, -Screen.height / 5, Screen.width / 7, Screen.height / 7);
						pauseExitButton.pixelInset								= new Rect(-Screen.width / 5, -Screen.height / 5, Screen.width / 7, Screen.height / 7);
						
						buttonUp.pixelInset 									= new Rect(0, 0, 0, 0);
						buttonDown.pixelInset 									= new Rect(0, 0, 0, 0);
						buttonLeft.pixelInset 									= new Rect(0, 0, 0, 0);
						buttonRight.pixelInset 									= new Rect(0, 0, 0, 0);
						
						isPaused												= true;
					}
					//Play
					if(touch.phase == TouchPhase.Began && buttonGo.HitTest(touch.position)){
						Time.timeScale											= 1;
						
						buttonGo.pixelInset										= new Rect(0, 0, 0, 0);
					}
				//If game paused	
				}else if (isPaused){
					//Play
					if(touch.phase == TouchPhase.Began && pausePlayButton.HitTest(touch.position)){
						Time.timeScale											= 1;

						AdmobAd.Instance().ShowInterstitialAd();

						pausedMenu.pixelInset									= new Rect(Screen.width / 2, Screen.height / 2, 0, 0);
						pausePlayButton.pixelInset								= new Rect(Screen.width / 2, Screen.height / 2, 0, 0);
						pauseExitButton.pixelInset								= new Rect(Screen.width / 2, Screen.height / 2, 0, 0);
						
						buttonUp.pixelInset										= new Rect(Screen.width / 2 - Screen.width / 7 - Screen.width / 30, -Screen.height / 2 + Screen.width / 20, Screen.width / 5, Screen.width / 5);
						buttonDown.pixelInset									= new Rect(Screen.width / 2 - Screen.width / 7 * 2 - Screen.width / 30, -Screen.height / 2 + Screen.width / 20, Screen.width / 7, Screen.width / 7);
						buttonLeft.pixelInset									= new Rect(-Screen.width / 2 + Screen.width / 20, -Screen.height / 2 + Screen.width / 20, Screen.width / 7, Screen.width / 7);
						buttonRight.pixelInset									= new Rect(-Screen.width / 2 + Screen.width / 20 + Screen.width / 7, -Screen.height / 2 + Screen.width / 20, Screen.width / 7, Screen.width / 7);
						
						isPaused												= false;
					}
					//Exit
					if(touch.phase == TouchPhase.Began && pauseExitButton.HitTest(touch.position)){
						// timeScale is reset before leaving, because it stays in effect after a
						// scene loads and a paused value would freeze the garage.
						Time.timeScale											= 1;
						AdmobAd.Instance().ShowInterstitialAd();
						Application.LoadLevel("garage");
					}
				}
			}
		}
	}
}
