/*
 * Drives a police car on wheel colliders that starts chasing once it touches an object tagged
 * Player, through its trigger or a collision. Update runs the chase: siren on, currentWaypoint
 * moved among waypoints copied from checkPoint's checkPointScript, and one wanted star lit per
 * chase. When the car ends up over 100 units from its waypoint, the chase ends and one star goes
 * out. FixedUpdate steers toward the waypoint, derives RPM, gear and torque in ShiftGears, and
 * speed, steering and friction in CalculateStiffness, then applies them in SetValuesToColliders.
 * Hard hits cut hitPoints, which switch smoke and fire.
 */
using UnityEngine;

public class policeCarScript : MonoBehaviour {


	public float maxEngineTorque = 500.0f;
	public float minEngineTorque = 250.0f;
	public float maxEngineRPM = 5000.0f;
	public float minEngineRPM = 2850.0f;
	public float xxEngineRPM = 700.0f;
	
	public float maxSteer = 40.0f;
	public float minSteer = 10.0f;
	
	public float maxBrake = 5000.0f;
	public float minBrake = 50.0f;
	
	private float averageWheelRPM;
	private int wheelDriveCount;
	private WheelFrictionCurve wfcF;
	private WheelFrictionCurve wfcS;
	public float testSQRVel;
	private bool isBrakeRelease = false;
	
	public bool randomTargets = true;

	public float frictionForwardExtremumValue = 300.0f;
	public float frictionForwardMinValue = 100.0f;
	public float frictionSidewaysExtremumValue = 300.0f;
	public float frictionSidewaysMinValue = 100.0f;
	
	public GUIText moneyText;

	public GameObject sparks;


	public WheelCollider[] wColDrive; //All wheels, that gives traction
	public WheelCollider[] wColSteer; //Front wheels, that we are steering with
	public WheelCollider[] wColAll; //All wheels

	//Pickup stars
	
	public GUITexture starEnabled1;
	public GUITexture starEnabled2;
	public GUITexture starEnabled3;
	public GUITexture starEnabled4;
	public GUITexture starEnabled5;
	public GUITexture starDisabled1;
	public GUITexture starDisabled2;
	public GUITexture starDisabled3;
	public GUITexture starDisabled4;
	public GUITexture starDisabled5;



	//Telemetry

	//Car speed
	public float sqrVelx;
	public float sqrvelz;
	
	//Engine
	public float[] gearRatio; //Gears
	public int currentGear; //Current gear
	public float engineTorque;  //current engine torque
	public float startRPM; 
	public float engineRPM; //Current engine RPM:

	//Car speed
	public float carSpeedKPH; //Current speed

	//Wheels rotation angel
	public float steer; //Wheels rotation angel


	//Player Input

	public float inputSteer = 0;
	public float inputTorque = 0;
	public Vector2 Acc;

	//Navigation Telemetry

	public Transform COM; //Center of mass
	public Transform PoV; //Car viewpoint
	//Targets coordinates
	public GameObject[] target;
	public int currentWaypoint;
	public Vector3 RelativeWaypointPosition;
	public int lap;
	public float resultTelemetria;
	public float waypointDistance;

	//Sound Telemetry
	public float deltaRPM = 0.005f;
	float deltaTimeForRPM = 0.0005f;
	private float startTimeRPM;
	
	//Shifting gears Telemetry
	
	public float shiftDelay = 0.01f;
	/// <summary>
	/// Seconds one shift blocks the opposite shift, so after an upshift no downshift is allowed for
	/// 1 s.
	/// </summary>
	private float deltaTimeShift = 1.0f;
	private bool canShiftUp = true;
	private bool canShiftDown = true;
	private bool isNeutral = false;
	private bool isOverRPM = false;
	private float startTimeShiftUp;
	private float startTimeShiftDown;
	private float startTimeShiftDelay;


	public float startSpeedKPH;
	//Skid
	public Vector3 contPointCoord;

	//Fire Hit
	public GameObject fire;
	public GameObject smoke;


	//PauseMenu
	public bool isPaused = false;


	//Unstack Telemetry
	public Vector3 point;
	public bool isStop;
	public bool isRear;
	public float stopTime;
	private float rearTime;
	/// <summary>
	/// Seconds the car must stay slow before backing up (stopCount) and seconds it then reverses
	/// (rearCount).
	/// </summary>
	public float stopCount = 2;
	public float rearCount = 1;

	//Flip Telemetry
	public float startTime;

	public Vector3 lastPos;
	private Vector3 newPos;
	
	public bool isAlife = true; //Player is alive
	public float hitPoints = 1000; //Player damage
	public bool isChaseEnabled = false;
	public bool isChaseTriggerTouch = false;
	public float Speed = 0.2f;
	/// <summary>
	/// Set once this chase has lit a star, so each chase lights at most one star and each end
	/// clears at most one.
	/// </summary>
	public bool isStarEnabled = false;
	
	public GameObject checkPoint;
	
	public GameObject siren;
	
	public int raceIndex;
	
	void Start()
	{
		GetComponent<Rigidbody>().centerOfMass = COM.localPosition; //Set center of mass of the car
		
		Screen.sleepTimeout = 0; //Set Sleep mode to OFF on gameStart
		
		SetupWheelFrictionCurve(); //Setup wheel friction curves
		
		startRPM = minEngineRPM; //Set RPM start point to minimal, when car is at rest
		startSpeedKPH = 0;
		
		currentWaypoint = 0; //set point to ZERO
		
		//Get the targets array
		for(int i = 0;i < checkPoint.GetComponent<checkPointScript>().checkPoints.Length;i++)
		{
			// Elements are written by index, so target must already have at least as many slots as
			// checkPoints.
			target[i] = checkPoint.GetComponent<checkPointScript>().checkPoints[i];
		}
		
		moneyText.pixelOffset = new Vector2(Screen.width/8,-Screen.height/2.5f);
		moneyText.fontSize = Screen.height/10;
		moneyText.gameObject.SetActive(false);
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so without a saved raceIndex the money
		// label stays hidden.
		raceIndex = PlayerPrefs.GetInt ("raceIndex");
		
		if(raceIndex == 1)
		{
			moneyText.gameObject.SetActive(true);
			moneyText.text = PlayerPrefs.GetInt ("playerMoney").ToString()+"$";
		}
		

		
	}


	void Update()
	{
		ifAlife();
		isChase();
	}

	void LateUpdate()
	{ 
		// Stored after every Update has run, so lastPos holds this frame's final position.
		lastPos = transform.position; 
	}


	private void isChase()
	{
		if(isChaseTriggerTouch)
		{
			// This is measured before currentWaypoint changes below, so this frame's checks use
			// the distance to the previous waypoint.
			waypointDistance = Vector3.Distance(transform.position,target[currentWaypoint].transform.position);

			if(!isChaseEnabled)
			{
				siren.SetActive(true);
				isChaseEnabled = true;
				//Search nearest point and set currentWaypoint value to it
				//First starting time
				for(int i=0; i<target.Length-1; i++)
				{
					// Picks the first i whose waypoint is closer than the next one, which is the
					// first local minimum along the array rather than the global nearest. For
					// example, distances 30, 20, 25 give 1. With no match, currentWaypoint keeps
					// 0.
					if(Vector3.Distance(transform.position,target[i].transform.position) <
						Vector3.Distance(transform.position,target[i+1].transform.position))
					{
					
						currentWaypoint = i;
						// Returning ends isChase for this frame, so the star and the end check
						// wait until the next frame.
						return;
					}	
				}
			}


			if(isChaseEnabled)
			{

				// When farther than 15 from the current waypoint, the car jumps to the nearest
				// waypoint within 100, scanning every index. If none is that close, tgMin stays 0.
				if(waypointDistance > 15)
				{
					float dis = 100;
					int tgMin = 0;
					float tgDis = 0f;
					for(int i=0; i<target.Length; i++)
					{
						tgDis = Vector3.Distance(transform.position,target[i].transform.position);
						if(tgDis < dis)
						{
							tgMin = i;
							dis = tgDis;
						}	
					}
					currentWaypoint = tgMin;
				}

				// Within 5 of a waypoint the car moves to the previous index, so the chase walks
				// the waypoints downward and stops at 0.
				if(waypointDistance < 5)
				{
					if(currentWaypoint > 0)
					currentWaypoint--;
				}

				//Stars
				if(!isStarEnabled)
				{
					// Lights the first unlit star from 1 to 5. Once all five are lit, nothing
					// changes and isStarEnabled stays false.
					if(!starEnabled1.gameObject.activeSelf)
					{
						starEnabled1.gameObject.SetActive(true);
						isStarEnabled = true;
					}
					else if(!starEnabled2.gameObject.activeSelf)
					{
						starEnabled2.gameObject.SetActive(true);
						isStarEnabled = true;
					}
					
					else if(!starEnabled3.gameObject.activeSelf)
					{
						starEnabled3.gameObject.SetActive(true);
						isStarEnabled = true;
					}
					
					else if(!starEnabled4.gameObject.activeSelf)
					{
						starEnabled4.gameObject.SetActive(true);
						isStarEnabled = true;
					}
					else if(!starEnabled5.gameObject.activeSelf)
					{
						starEnabled5.gameObject.SetActive(true);
						isStarEnabled = true;
					}
					
				}

			}
		}
		
		// waypointDistance is refreshed only while isChaseTriggerTouch is set, so after an end
		// this check keeps passing on the old value. Later passes find isStarEnabled false and
		// remove no further star.
		if(waypointDistance > 100) //Player Car is out of play - end the chase
		{
			

			siren.SetActive(false);

			isChaseEnabled = false;

			currentWaypoint = 0;

			isChaseTriggerTouch = false;
			
			if(isStarEnabled)
			{
				// Turns off the highest lit star. Money is added only when star 1 is the last one
				// lit, so a first escaped chase in race index 1 adds 100 to playerMoney.
				if(starEnabled5.gameObject.activeSelf)
				{
					starEnabled5.gameObject.SetActive(false);
					isStarEnabled = false;
				}
				
				else if(starEnabled4.gameObject.activeSelf)
				{
					starEnabled4.gameObject.SetActive(false);
					isStarEnabled = false;
				}
				else if(starEnabled3.gameObject.activeSelf)
				{
					starEnabled3.gameObject.SetActive(false);
					isStarEnabled = false;
				}
				
				else if(starEnabled2.gameObject.activeSelf)
				{
					starEnabled2.gameObject.SetActive(false);
					isStarEnabled = false;
				}
				
				else if(starEnabled1.gameObject.activeSelf)
				{
					starEnabled1.gameObject.SetActive(false);
					isStarEnabled = false;
					if(raceIndex == 1)
					{
						PlayerPrefs.SetInt ("playerMoney", PlayerPrefs.GetInt ("playerMoney") + 100);
						moneyText.text = PlayerPrefs.GetInt ("playerMoney").ToString()+"$";
					}
				}
				
			}
		}
	}
	

	void FixedUpdate()
	{
		
		// Steering and throttle come from NavigateTowardsWaypoint only when randomTargets is
		// false; otherwise inputSteer and inputTorque keep their current values.
		if(!randomTargets)
		{
			NavigateTowardsWaypoint();
		}
		
		// Order matters. ShiftGears sets engineRPM and currentGear, CalculateStiffness turns them
		// into carSpeedKPH and steer, and SetValuesToColliders applies the result, so ShiftGears
		// itself sees the previous step's carSpeedKPH.
		ShiftGears();
		CalculateStiffness();
		
		SetPoVOrientation();
		
		SetValuesToColliders();

	}

	void OnTriggerStay(Collider col)
	{
		if(col.tag == "Player")
		{
			// Set on every physics step the player stays inside the trigger; only the chase end
			// clears it.
			isChaseTriggerTouch = true;
		}
	}

	public void OnCollisionEnter(Collision col)
	{ 
				

		// Only impacts faster than 2 units per second count, and the loop keeps just the last
		// contact point.
		if(col.relativeVelocity.magnitude > 2.0)
		{

			foreach (ContactPoint contact in col.contacts)
			{
				contPointCoord = transform.InverseTransformPoint(contact.point);
				point = contact.point;
			}

			// Contacts above local y -0.4 cost |z - 2| * 10 points, so a hit at local z -1 costs
			// 30 and one at z 2 costs nothing.
			if(contPointCoord.y > -0.4)
			{
				hitPoints -= Mathf.Abs(contPointCoord.z - 2)*10;
				Instantiate(sparks,point,transform.rotation);
			}
		}

		// Bumping the player starts the chase whatever the impact speed.
		if(col.gameObject.tag == "Player")
		{
			isChaseTriggerTouch = true;
		}
	}


	public void ifAlife()
	{
		// Nothing here sets isAlife back to true. Once it is false, SetValuesToColliders stops
		// updating the wheels, which keep their last torque and steer.
		if(hitPoints < 0)
		{
			isAlife = false;
			fire.SetActive(true);
			smoke.SetActive(false);
			hitPoints  = -1;
		}
		if(hitPoints < 200)
		{
			smoke.SetActive(true);
		}
	}
	
	public void SetValuesToColliders()
	{

		if(isAlife)
		{
			
		//Set steer angle to wheels
		foreach (WheelCollider wheelCol in wColSteer)
		{
			// For example, steer 30 and inputSteer -0.5 give -15 degrees.
			wheelCol.steerAngle = steer*inputSteer;
		}

		//Set torque to wheels
		foreach (WheelCollider wheelCol in wColDrive) 
		{
			// Engine torque times gear ratio, split evenly over the driving wheels: 400 * 3 * 1 /
			// 2 gives 600 per wheel.
			wheelCol.motorTorque = engineTorque * gearRatio[currentGear] * inputTorque/wColDrive.Length;
			wheelCol.brakeTorque = minBrake;
			
			// Wheel speed limiter: above maxEngineRPM / ratio + 500 (5000 / 2.5 + 500 = 2500 rpm),
			// the wheel gets a huge brake torque.
			if(wheelCol.rpm > maxEngineRPM/gearRatio[currentGear] + 500)
			{ 
				wheelCol.brakeTorque = 1000000000;
			}
			else
			{ 
				wheelCol.brakeTorque = minBrake;
				
			}
		}
		
		//Brakes
		foreach (WheelCollider wheelCol in wColAll) 
		{
			// Reverse input while rolling forward brakes hard. Once speed is 0 or negative, the
			// brakes release and the negative motor torque drives the car backward.
			if(inputTorque < 0)
			{
				if(carSpeedKPH > 0)
				{
					wheelCol.motorTorque = 0;
					wheelCol.brakeTorque = maxBrake;
					isBrakeRelease = true;
				}
				else
				{
					wheelCol.brakeTorque = 0;
				}
			}
			// Forward input while rolling backward brakes hard before driving forward; rolling
			// forward, it releases every brake but the speed limiter's.
			if(inputTorque > 0)
			{
				if(carSpeedKPH < 0)
				{
					wheelCol.motorTorque = 0;
					wheelCol.brakeTorque = maxBrake;
				}
				else
				{
					if(System.Array.IndexOf(wColDrive, wheelCol) < 0 || wheelCol.rpm <= maxEngineRPM/gearRatio[currentGear] + 500)
						wheelCol.brakeTorque = 0;
					isBrakeRelease = false;
				} 
			}
			
			// With no input, a light minBrake holds the car.
			if(inputTorque == 0)
			{
				wheelCol.brakeTorque = minBrake;
				if(isBrakeRelease) isBrakeRelease = false;
			}
			
		}
		}
		
	}

	public void SetPoVOrientation()
	{
		// The viewpoint faces backward while carSpeedKPH is negative, that is, while reversing.
		if(carSpeedKPH < 0)
		{
			PoV.transform.localRotation = Quaternion.Euler(0,180,0);
		}
		else
		{
			PoV.transform.localRotation = Quaternion.Euler(0,0,0);
		}
	}
	

	public void CalculateStiffness()
	{
		Vector3 localVelocity = transform.InverseTransformDirection(rigidbody.velocity);
		
		// engineRPM / ratio is the average wheel rpm. Times the circumference 2 * 3.14 * radius
		// and 60 / 1000, it gives km/h, so 500 rpm with radius 0.4 gives 75.36. Reverse rotation
		// makes it negative.
		carSpeedKPH = (engineRPM/gearRatio[currentGear])*wColDrive[0].radius*2*3.14f*60/1000;

		sqrVelx = (localVelocity.x) * (localVelocity.x);
		sqrvelz = (localVelocity.z) * (localVelocity.z);
		

		
		// Steering narrows with speed: 60 km/h gives 40 - 20 = 20 degrees, and 100 km/h gives 6.7,
		// which is raised to minSteer 10 below.
		if(Mathf.Abs(carSpeedKPH)>10)
		{ 
			steer = maxSteer - Mathf.Abs(carSpeedKPH/3);
		}
		else 
		{ 
			steer = maxSteer; 
		}
		
		if(steer < minSteer) steer = minSteer;
		
		// Nearly stopped with no throttle, sideways grip is raised to hold the car in place.
		if(Mathf.Abs(carSpeedKPH) < 5 && inputTorque == 0)
		{
			wfcS.extremumValue = 1500;
			wfcS.asymptoteValue = 750;
		}
		else
		{
			// Sideways grip falls with the square of sideways speed. At 10 units/s this gives 300
			// - 100 = 200 with an asymptote of 100; both are then floored at
			// frictionSidewaysMinValue and half of it.
			wfcS.extremumValue = Mathf.Clamp(frictionSidewaysExtremumValue - sqrVelx, 0 , frictionSidewaysExtremumValue); 
			wfcS.asymptoteValue = Mathf.Clamp(frictionSidewaysExtremumValue/2 - sqrVelx/2, 0 , frictionSidewaysExtremumValue/2);
		}
		
		if(Mathf.Abs(sqrvelz) < 1 && inputTorque == 0)
		{
			wfcF.extremumValue = 2500;
			wfcF.asymptoteValue = 1250;
		}
		else
		{
			// Forward grip falls three times as fast with forward speed squared: 5 units/s gives
			// 300 - 75 = 225, clamped between frictionForwardMinValue and
			// frictionForwardExtremumValue.
			wfcF.extremumValue = Mathf.Clamp(frictionForwardExtremumValue - sqrvelz*3, frictionForwardMinValue , frictionForwardExtremumValue);
			wfcF.asymptoteValue = Mathf.Clamp(frictionForwardExtremumValue/2 - sqrvelz*3/2, frictionForwardMinValue/2 , frictionForwardExtremumValue/2);
		}
		
		if(wfcS.extremumValue < frictionSidewaysMinValue) wfcS.extremumValue = frictionSidewaysMinValue;
		if(wfcS.asymptoteValue < frictionSidewaysMinValue/2) wfcS.asymptoteValue = frictionSidewaysMinValue/2;
		
		// WheelFrictionCurve is a struct, so the new values take effect only by assigning the
		// curves to each wheel again every step.
		foreach (WheelCollider wheelCol in wColDrive) 
		{
			wheelCol.forwardFriction = wfcF;
			wheelCol.sidewaysFriction = wfcS;
		}
		
		foreach (WheelCollider wheelCol in wColSteer) 
		{
			wheelCol.sidewaysFriction = wfcS;
			wheelCol.forwardFriction = wfcF;
		}
	}
	
	public void SetupWheelFrictionCurve()
	{
		// Only the slip points and stiffness set here last; CalculateStiffness overwrites both
		// values on every physics step.
		wfcF = new WheelFrictionCurve();
		wfcF.extremumSlip = 1;
		wfcF.extremumValue = 300;
		wfcF.asymptoteSlip = 2;
		wfcF.asymptoteValue = 150;
		wfcF.stiffness = 0.99f;
		
		wfcS = new WheelFrictionCurve();
		wfcS.extremumSlip = 1;
		wfcS.extremumValue = 300;
		wfcS.asymptoteSlip = 2;
		wfcS.asymptoteValue = 150;
		wfcS.stiffness = 1;
	}
	
	public void ShiftGears() //Shifting gears method
	{ 
		averageWheelRPM = 0;
		wheelDriveCount = 0;
		
		//Calculating engine RPM based on driving wheels RPM
		foreach (WheelCollider wheelCol in wColDrive) 
		{
			averageWheelRPM += wheelCol.rpm;
			wheelDriveCount += 1;
		}
		
		// Average driving-wheel rpm times the current ratio, so wheels at 1000 rpm in a 3.0 gear
		// give 3000.
		engineRPM = (averageWheelRPM/wheelDriveCount)*gearRatio[currentGear];

		//Sound calculation:
		if(Mathf.Abs(engineRPM) < xxEngineRPM)
		{
			// Pitch follows RPM as a fraction of maxEngineRPM, so 2500 of 5000 gives 0.5, with 0.3
			// used near idle.
			audio.pitch = 0.3f;
		}
		else
		{
			audio.pitch = Mathf.Abs(engineRPM/maxEngineRPM);
		}

		//Gear change control
		
		if(engineRPM > maxEngineRPM) //Gear up 
		{
			// An upshift enters neutral for shiftDelay and blocks downshifts for deltaTimeShift,
			// so the gear cannot flip back while RPM settles.
			if(currentGear < gearRatio.Length-1)
			{
				if(canShiftUp) 
				{
					currentGear += 1; 

					isNeutral = true;
					canShiftDown = false;
					startTimeShiftDown =  Time.time;
					
					startTimeShiftDelay = Time.time;
					
				}
			}
			else
			{ 
				// Over max RPM in top gear, torque is cut and the method returns early, leaving
				// the shift timers and startRPM untouched this step.
				engineTorque = 0.01f; 
				isOverRPM = true;
				
				return; //We are at max speed, we must brake and shift down here  
			}
		}
		else if(engineRPM < minEngineRPM) //Gear down 
		{ 
			isOverRPM = false;
			// Negative RPM while reversing also counts as below minEngineRPM, so reversing steps
			// down toward gear 0.
			if(currentGear > 0 )
			{
				if(canShiftDown) 
				{
					currentGear -= 1;

					isNeutral = true;
					canShiftUp = false;
					startTimeShiftUp = Time.time;
					
					startTimeShiftDelay = Time.time;
					
					engineTorque = 0.01f;
					
				}
			}
		}
		
		//Torque calculation
		if(engineRPM > xxEngineRPM && Mathf.Abs(engineRPM) < maxEngineRPM) //In norm
		{
			isOverRPM = false;

			if(!isNeutral)//Normal speed
			{

				// Torque rises linearly from minEngineTorque at idle to maxEngineTorque at max
				// RPM, so 2850 rpm gives 250 * 2150 / 4300 + 250 = 375.
				engineTorque = (maxEngineTorque - minEngineTorque) *(engineRPM - xxEngineRPM)/(maxEngineRPM -xxEngineRPM) + minEngineTorque;
				
				startRPM+=(engineRPM-startRPM);
				
				isOverRPM = false;

			}
			else //Shifted Up or Down
			{
				// While in neutral after a shift, the wheels get near-zero torque.
				engineTorque = 0.01f;
				startRPM = engineRPM;
			}
		}
		else if(engineRPM < xxEngineRPM) //Idle run
		{
			engineTorque = minEngineTorque;
		}
		else //Max speed exceeded
		{ 
			engineTorque = minEngineTorque;
		}
		
		// Caps reversing at 40 km/h, using carSpeedKPH from the previous physics step.
		if(carSpeedKPH < -40)
		{
			engineTorque = 0;
		}
		
		// Shift lockouts expire after deltaTimeShift seconds; neutral ends after shiftDelay.
		if(Time.time > startTimeShiftUp + deltaTimeShift) 
		{
			canShiftUp = true;
		}
		
		if(Time.time > startTimeShiftDown + deltaTimeShift) 
		{
			canShiftDown = true;
		}
		
		if(Time.time > startTimeShiftDelay + shiftDelay) 
		{
			isNeutral = false;
		}

		//Engine RPM control
		if(Mathf.Abs(engineRPM) > maxEngineRPM)
		{
			engineTorque = 0.01f;
		}

		startRPM = engineRPM;


	}
	
	//Navigating towards given waypoint Method
	private void NavigateTowardsWaypoint()
	{
		if(isChaseEnabled)
		{
			if(target.Length > 0)
			{
				if(!isRear)
				{

				// The waypoint is taken at the car's own height, so height differences do not skew
				// steering. x / magnitude is the sine of the angle to it, so 3 right and 4 ahead
				// give 0.6.
				RelativeWaypointPosition = transform.InverseTransformPoint ( target[currentWaypoint].transform.position.x, transform.position.y, target[currentWaypoint].transform.position.z );
				inputSteer = ( RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude );

				// Full throttle unless the waypoint lies exactly to the side.
				if(Mathf.Abs(inputSteer) < 1)
				{
					inputTorque = 1;
				}
				else inputTorque = 0;
			}

				//Unstacking
				if(sqrvelz < 10)
					{
						// Forward speed under about 3.16 units/s (10 squared) starts a timer. If
						// the car is still slow after stopCount seconds, it reverses with opposite
						// steering for rearCount seconds, and while isRear is set the steering
						// block above is skipped so those inputs hold.
						if(!isStop)
						{
							isStop = true;
							stopTime = Time.time;
						}
						else if(Time.time - stopTime > stopCount && !isRear)
						{
							inputTorque = -1;
							inputSteer = -( RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude );
							isRear = true;
							rearTime = Time.time;
						}
					}
					else
					{
					// Moving again resets the stuck timer.
					stopTime = Time.time;
					isStop = false;
					}

					if(isRear && Time.time - rearTime > rearCount)
					{
						// Clearing isStop means a new stopCount wait must pass before any further
						// reversing.
						isRear = false;
						isStop = false;
					}

			}
		}
		else
		{
			// Without a chase the car coasts, and inputSteer keeps its last value.
			inputTorque = 0;
		}
	}
}
