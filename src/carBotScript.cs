using UnityEngine;

public class carBotScript : MonoBehaviour {

	public GameObject sparks;

	public WheelCollider[] wColDrive;			//COLLIDERS ARRAY WE WILL APPLY MOTORTORQUE TO
	public WheelCollider[] wColSteer;			//JUST 2 FRONT WHEEL COLLIDERS TO APPLY STEERING TORQUE TO
	public WheelCollider[] wColAll;				//ALL WHEELS FOR APPLYING BRAKETORQUE

	public float sqrVelx;						//SQUARE VELOCITIES FOR SETTING WHEEL FRICTION IN SIDEWAYS AND FORWARD DIRECTIONS 
	public float sqrvelz;
	
	public float[] gearRatio;					//ARRAY OF GEARRATIO. NUMBER OF ELEMENTS IS NUMBER OF AVAILABLE GEARS
	public int currentGear;						//INDEX FOR THE CURRENT GEAR TO GET RATIO FROM THE ARRAY

	public float engineTorque;					//CURRENT ENGINE TORQUE
	public float startRPM;					// THIS IS A SHORTCUT FOR DISPLAYING DIFFICULTY

	public float engineRPM;						//ENGINE RPM, CALCULATED IN SCRIPT
	public float carSpeedKPH;					//CARSPEED KPH, CALCULATED FROM ENGINE RPM
	
	public float steer; 						//STEER ANGLE, CALCULATED IN SCRIPT
	public float inputSteer;					//STEER INPUT
	public float inputTorque;					//THROTTLE INPUT

	public Vector2 Acc;							//accelerometer AXIS

	public Transform COM;						//CENTER OF MASS OF THE CHASSIS
	public Transform PoV;						//COCKPIT MODEL TO SWITCH WHEN CAR IS IN REAR GEAR

	public GameObject[] target;					//TARGET WAYPOINTS
	public int currentWaypoint = 0;		//CURRENT WAYPOINT
	public GameObject currentWaypointObject;		//CURRENT WAYPOINT FOR RANDOM TARGETS
	public bool randomTargets;					//IF RANDOM TARGETS == TRUE, SOURCE OF TARGET IS RANDOM WAYPOINT, ELSE TARGET IS PRESET
	public GameObject randomTarget;					//TRANSFORM OF THE RANDOM TARGET TO CALCULATE RELATIVE POSITION

	public Vector3 RelativeWaypointPosition;	//POSITION OF THE TARGET RELATIVE TO CAR
	public int lap;						// LAPCOUNT

	public float resultTelemetria;
	public float waypointDistance;				//DISTANCE TO TARGET

	private float averageWheelRPM;					//CALCULATING AVERAGE RPM OF WHEEL COLLIDERS
	private int wheelDriveCount = 0;				//DIVISIOR FOR AVERAGE WHEEL RPM SEE ABOVE

	private WheelFrictionCurve wfcF;			//FRICTION CURVES FOR FORWARD AND SIDEWAYS DIRECTIONS
	private WheelFrictionCurve wfcS;
	public float testSQRVel;

	private bool isBrakeRelease;				//BOOL TO DETERMINE WHEN CAR IS NOT BREAKING

	private float startTimeRPM;
	private bool isNeutral;
	private bool isOverRPM;

	private float startTimeShiftUp;
	private float startTimeShiftDown;
	private float startTimeShiftDelay;
	public float startSpeedKPH;

	public Vector3 contPointCoord;
	public bool isPaused;
	public Vector3 point;

	public bool isStop;
	public bool isRear;
	public float stopTime;
	private float rearTime;

	private Vector3 relativeVelocity;

	private void OnTriggerEnter(Collider col) {
		if(col.tag == "checkpoint")
		{

			if (col.GetComponent<wayPointScript>().nextTargets.Length > 0) {
				currentWaypointObject = col.GetComponent<wayPointScript>().nextTargets[0];

			} else {
				currentWaypointObject = null;
			}
		}
	}

	public void OnCollisionEnter(Collision col) {
	}

	public float maxEngineTorque = 500;			//MAX ENGINE TORQUE
	public float minEngineTorque = 250;			//MINIMUM ENGINE TORQUE

	public float maxEngineRPM = 5000;			//MAXIMUM RPM ALL TIME
	public float minEngineRPM = 2850;			//MINIMUM RPM ALL TIME
	
	public float xxEngineRPM = 700;				//RPM WHEN TORQUE IS MINIMUM

	public float maxSteer = 40;					//MAX STEERING ANGLE
	public float minSteer = 10;					//MIN STEERING ANGLE

	public float maxBrake = 5000;				//BRAKE TORQUE
	public float minBrake = 50;					//MINIMUM BRAKE TORQUE TO KEEP CAR IN PLACE

	public float frictionForwardExtremumValue = 300; //DEFAULT FRICTION EXTREMUM VALUE
	public float frictionForwardMinValue = 100;//MINIMUM FRICTION VALUE AT HIGHER SPEED

	public float frictionSidewaysExtremumValue = 300; //DEFAULT FRICTION EXTREMUM VALUE
	public float frictionSidewaysMinValue = 100;//MINIMUM FRICTION VALUE AT HIGHER SPEED

	public float deltaRPM = 0.005f;
	

	private float deltaTimeForRPM = 0.0005f;	//USED TO GET RPM VALUE
	public float shiftDelay = 0.01f;			//DELAY AFTER A SHIFT DURING WHICH THE CAR STAYS IN NEUTRAL
	private float deltaTimeShift = 1;			//TIME DELAY BETWEEN SHIFTS
	private bool canShiftUp = true;				//CAN SHIFT BOOL
	private bool canShiftDown = true;			//CAN SHIFT BOOL

	public float hitPoints = 1000;
	public bool isAlife = true;

	public float stopCount = 2f;
	public float rearCount = 1f;



	private void Awake () {

		GetComponent<Rigidbody>().centerOfMass = COM.localPosition;	//SET CENTER OF MASS ON START. YOU CAN CHANGE IT IN INSPECTOR, CHASSIS WILL FOLLOW
		Screen.sleepTimeout = 0;
		SetupWheelFrictionCurve();
		startRPM = minEngineRPM; 
		startSpeedKPH = 0f;// THIS IS A SHORTCUT FOR DISPLAYING DIFFICULTY
		currentWaypointObject = null;						//NO RANDOM WAYPOINT UNTIL THE FIRST CHECKPOINT HANDS ONE ON
	}
	
	private void Update () {


	}
	
	private void FixedUpdate () {

		if(!randomTargets) {
			NavigateTowardsWaypoint ();	//NAVIGATE USING TARGETS
		} else if(randomTargets) {
			NavigateRandomWaypoint();	//NAVIGATE USING RANDOM WAYPOINTS
		}
		ShiftGears();				//SHIFTER
		CalculateStiffness();		//SETS FRICTION
		SetValuesToColliders();		//APPLIES MOTORTORQUE AND HANDLING
		

	}

	public void ifAlife() {

		if (hitPoints < 0) {
			isAlife = false;
			hitPoints = -1;
		}

		if (hitPoints < 200) {

		}
	}

	public void SetValuesToColliders () {
		if (isAlife) {
			foreach (WheelCollider wheelCol in wColSteer) 	//APPLIES STEER VALUE TO TWO WHEEL COLLIDERS
			{
				wheelCol.steerAngle = steer * inputSteer;
			}
			foreach (WheelCollider wheelDrive in wColDrive) 	//APPLIES MOTOR TORQUE TO ALL WHEEL COLLIDERS
			{
				wheelDrive.motorTorque = engineTorque * gearRatio [currentGear] * inputTorque / wColDrive.Length;
				wheelDrive.brakeTorque = minBrake;
				if (wheelDrive.rpm > (maxEngineRPM / gearRatio [currentGear]) + 500)			//BRAKE WHEELS SPINNING FASTER THAN THE GEAR ALLOWS
					 {
					wheelDrive.brakeTorque = 1000;
			
				} else {
					wheelDrive.brakeTorque = minBrake;
				}
		}
			foreach (WheelCollider wheelCol in wColAll) 	//APPLIES BRAKE TORQUE TO ALL WHEEL COLLIDERS, MOTORTORQUE DISABLED
			{

				if (inputTorque < 0)										//IF INPUT IS NEGATIVE
				{
					if (carSpeedKPH > 0f ) {									//AND CAR SPEEDKPH IS POSITIVE
						wheelCol.motorTorque = 0;								//DISABLE MOTORTORQUE
						wheelCol.brakeTorque = maxBrake * Mathf.Abs(inputTorque);		//AND APPLY BRAKETORQUE
						isBrakeRelease = true;
					} else {

							wheelCol.brakeTorque = 0;}

				}

				if (inputTorque > 0)										//IF INPUT TORQUE IS POSITIVE
				{
					if (carSpeedKPH < 0f ) {									//AND CARSPEED IS NEGATIVE
						wheelCol.motorTorque = 0;								//DISABLE MOTORTORQUE
						wheelCol.brakeTorque = maxBrake * Mathf.Abs(inputTorque);
					} else {
						if (System.Array.IndexOf(wColDrive, wheelCol) < 0 || wheelCol.rpm <= (maxEngineRPM / gearRatio [currentGear]) + 500)	//KEEP THE BRAKE ON DRIVE WHEELS SPINNING FASTER THAN THE GEAR ALLOWS
							wheelCol.brakeTorque = 0;
						isBrakeRelease = false;
					}

				}

				if (inputTorque == 0)										//IF INPUT TORQUE IS ZERO
				{
					wheelCol.brakeTorque = minBrake;						//APPLY MINIMUM BRAKETORQUE TO KEEP CAR IN PLACE
					
					if (isBrakeRelease == true) {
						isBrakeRelease = false;
					}
				}


			}

		}
	}

	public void SetPoVOrientation () {
		if (carSpeedKPH < 0f ) {								//IF CAR SPEED IS NEGATIVE
			PoV.transform.localRotation = Quaternion.Euler(0,180,0);	//CHANGE COCKPIT MODEL ORIENTATION
		} else {
			PoV.transform.localRotation = Quaternion.Euler(0,0,0);		//SET COCKPIT MODEL BACK
		}
	}

	public void CalculateStiffness () {
		relativeVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
		carSpeedKPH = (engineRPM / gearRatio [currentGear]) * wColDrive [0].radius * 2 * 3.14f * 60 / 1000;		//CALCULATE CAR SPEED

		sqrVelx = (relativeVelocity.x)*(relativeVelocity.x);
		sqrvelz = (relativeVelocity.z)*(relativeVelocity.z);
		if (Mathf.Abs(carSpeedKPH) > 10) {										//IF CAR SPEED IS HIGHER THAT 10
			steer = maxSteer - Mathf.Abs(carSpeedKPH / 3);						//GET STEER ANGLE AS MAXSTEER - CARSPEED/3 
		} else {steer = maxSteer;}												//OTHERWISE CALL MAXSTEER
		
		if (steer < minSteer) { steer = minSteer; }								//IF IT BECAME LOWER, CALL MINSTEER

		/// !!!!!!!!!!!!!!!   START FRICTION !!!!!!!!!!!!!!!!!!!!!!!
		if (Mathf.Abs (carSpeedKPH) < 5f && inputTorque == 0) {
			wfcS.extremumValue = 1500f;								
			wfcS.asymptoteValue = 750f;
		} else {
			wfcS.extremumValue = Mathf.Clamp 					//USE DROPPING EXTREMUM SIDEWAYS FRICTION
					(frictionSidewaysExtremumValue - (sqrVelx), 0, 							//WITH MIN PROPOSED VALUE
					 frictionSidewaysExtremumValue );					//AND MAX EXTREMUM VALUE			AS THE CAR HERE USES ARCADE MODEL
		
			wfcS.asymptoteValue = Mathf.Clamp 					//USE DROPPING ASYMPTOTE SIDEWAYS FRICTION
					(frictionSidewaysExtremumValue / 2 - (sqrVelx / 2), 0, 					//WITH MIN PROPOSED VALUE
					frictionSidewaysExtremumValue / 2);				//AND MAX EXTREMUM VALUE
		}

		if (Mathf.Abs (sqrvelz) < 1f && inputTorque == 0) {
			wfcF.extremumValue = 2500f;								
			wfcF.asymptoteValue = 1250f;
		}else {
			wfcF.extremumValue = Mathf.Clamp 					//USE DROPPING EXTREMUM FORWARD FRICTION
					(frictionForwardExtremumValue - (sqrvelz / 2), frictionForwardMinValue, 							//WITH MIN PROPOSED VALUE
					 frictionForwardExtremumValue );					//AND MAX EXTREMUM VALUE			AS THE CAR HERE USES ARCADE MODEL
		
			wfcF.asymptoteValue = Mathf.Clamp 					//USE DROPPING ASYMPTOTE FORWARD FRICTION
					(frictionForwardExtremumValue / 2 - (sqrvelz / 4), frictionForwardMinValue / 2, 					//WITH MIN PROPOSED VALUE
					frictionForwardExtremumValue / 2);				//AND MAX EXTREMUM VALUE
		}
	
			if (wfcS.extremumValue < frictionSidewaysMinValue) {
				wfcS.extremumValue = frictionSidewaysMinValue; }		//SET EXTREMUM TO MIN IF FRICTION IS TOO LOW
			if (wfcS.asymptoteValue < frictionSidewaysMinValue / 2) {
				wfcS.asymptoteValue = frictionSidewaysMinValue / 2; }
	
			foreach (WheelCollider wheelDrive in wColDrive) 	//APPLY WHEELFRICTIONCURVES HERE 
			{
				wheelDrive.forwardFriction = wfcF;
				wheelDrive.sidewaysFriction = wfcS;
			}
		foreach (WheelCollider wheelCol in wColSteer) 	//APPLY WHEELFRICTIONCURVES HERE 
		{
			wheelCol.sidewaysFriction = wfcS;
			wheelCol.forwardFriction = wfcF;
		}

		/// !!!!!!!!!!!!!!!   END FRICTION !!!!!!!!!!!!!!!!!!!!!!!

	}

	public void SetupWheelFrictionCurve () { 	//INITIAL VALUES FOR FORWARD AND SIDEWAYS FRICTION CURVES. CHANGED ON FIXEDUPDATE THOUGH.
		wfcF = new WheelFrictionCurve ();
		wfcF.extremumSlip = 1f;
		wfcF.extremumValue = 300;
		wfcF.asymptoteSlip = 2f;
		wfcF.asymptoteValue = 150;
		wfcF.stiffness = 0.99f;
		
		wfcS = new WheelFrictionCurve ();
		wfcS.extremumSlip = 1f;
		wfcS.extremumValue = 300;
		wfcS.asymptoteSlip = 2f;
		wfcS.asymptoteValue = 150;
		wfcS.stiffness = 1f;

	}

	public void ShiftGears () {							// STUPID AUTOSHIFTING
		averageWheelRPM = 0;							//SEE SHIFTING ALGORYTHM BELOW
		wheelDriveCount = 0;
		foreach (WheelCollider wheelDrive in wColDrive) 
		{
			averageWheelRPM += wheelDrive.rpm;
			wheelDriveCount++;
		}
		
		engineRPM = (averageWheelRPM / wheelDriveCount) * gearRatio[currentGear];
		if (Mathf.Abs (engineRPM) < xxEngineRPM) {
			audio.pitch = 0.3f;
		} else {
			audio.pitch = Mathf.Abs (engineRPM / maxEngineRPM);//pitch calc
		}
		if (audio.pitch > 1) {
			audio.pitch = 1;
		}

		if (engineRPM > maxEngineRPM)				//IF ENGINERPM IS OVER MAXENGINERPM
		{
			if (currentGear < gearRatio.Length - 1)	//AND GEARS ARE STILL AVAILABLE TO SHIFT TO
			{
				if (canShiftUp == true)				//IF ENOUGH TIME HAS PASSED SINCE THE LAST DOWNSHIFT
				{
					currentGear ++;					//SHIFT UP
					isNeutral = true;
					canShiftDown = false;
					startTimeShiftDown = Time.time;
					startTimeShiftDelay = Time.time;

				}

			}
			else {
				engineTorque = 0.01f;				//IF YOU ARE READACHING END OF AVAILABLE GEARS, OR THE CAR IS IN REAR GEAR, TORQUE BECAME ZERO
				isOverRPM = true;
				return;
			}
			
		}

		else if (engineRPM < minEngineRPM)			//IF ENGINERPM IS LOWER THAT MINENGINERPM
		{
			isOverRPM = false;
			if (currentGear > 0 && canShiftDown == true)	//IF THERE ARE SOME GEARS TO SHIFT DOWN TO
			{
				currentGear --;							//SHIFT DOWN
				isNeutral = true;
				canShiftUp = false;
				startTimeShiftUp = Time.time;
				startTimeShiftDelay = Time.time;
				engineTorque = 0.01f;
			}

		}

		if (engineRPM > xxEngineRPM && Mathf.Abs(engineRPM) < maxEngineRPM)
		{
				isOverRPM = false;
			if (isNeutral == false) {
				engineTorque = (maxEngineTorque - minEngineTorque)*(engineRPM - xxEngineRPM)/(maxEngineRPM - xxEngineRPM) + minEngineTorque;
				startRPM += engineRPM - startRPM ;
				isOverRPM = false;
			}
			else {engineTorque = 0.01f; startRPM = engineRPM; }

		}
		else if (engineRPM < xxEngineRPM)
		{
			engineTorque = minEngineTorque;
		} else {engineTorque = minEngineTorque;}
			if (carSpeedKPH < -40) { engineTorque = 0f; }
		if (Time.time > startTimeShiftUp + deltaTimeShift) {
			canShiftUp = true;
		}
		if (Time.time > startTimeShiftDown + deltaTimeShift) {
			canShiftDown = true;
		}
		if (Time.time > startTimeShiftDelay + shiftDelay) {
			isNeutral = false;
		}

		if (Mathf.Abs (engineRPM) > maxEngineRPM) {
			engineTorque = 0.01f;
		}

		startRPM = engineRPM;
		
	}

	private void NavigateTowardsWaypoint () {
		if (target.Length > 0) { 									//IF TARGET ARRAY NOT EMPTY
			
				if(!isRear) {
					RelativeWaypointPosition = transform.InverseTransformPoint (target [currentWaypoint].transform.position.x, transform.position.y, target [currentWaypoint].transform.position.z);		// CALC RELATIVE POSITION
					inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude; 																//COMPUTE STEER INPUT
					///ADD THROTTLE INPUT
					if (Mathf.Abs (inputSteer) < 1f) {
					inputTorque = 0.5f;
					} else {
						inputTorque = 0;
					}
				}

			if (RelativeWaypointPosition.magnitude < 5 && !randomTargets) {								//IF RELATIVEWAYPOINT IS CLOSER THAT 5
				currentWaypoint ++;															//ASSIGN NEXT WAYPOINT
				if (currentWaypoint >= target.Length) { 										//AND ADD LAP
					currentWaypoint = 0;
					lap++;
				}
			}

				if (RelativeWaypointPosition.magnitude < 15 && sqrvelz > target[currentWaypoint].GetComponent<wayPointScript>().speed) {
					inputTorque = -(1/RelativeWaypointPosition.magnitude);
					
				}

			if(sqrvelz < 1f) {
				if(!isStop) {
					isStop = true;
					stopTime = Time.time;
				} else if (Time.time - stopTime > stopCount  && !isRear) {
					inputTorque = -1f;
					inputSteer = -RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude; //COMPUTE STEER INPUT
					isRear = true;
					rearTime = Time.time;
				}
			} else {
				stopTime = Time.time;
				isStop = false;
			}

			if(isRear && Time.time - rearTime > rearCount) {
					isRear = false;
				isStop = false;
			}

			waypointDistance = Vector3.Distance (transform.position, target [currentWaypoint].transform.position);	//COMPUTE DISTANCE FROM CAR TO WAYPOINT
			
		}

	}


	private void NavigateRandomWaypoint () {

		if (currentWaypointObject != null) {				//IF THERE IS A WAYPOINT TO NAVIGATE TO

			if(!isRear) {
				RelativeWaypointPosition = transform.InverseTransformPoint (currentWaypointObject.transform.position.x, transform.position.y, currentWaypointObject.transform.position.z);		//COMPUTE RELATIVE POSITION
				inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude; 	//COMPUTE STEER INPUT

				if (Mathf.Abs (inputSteer) < 1f) {												//IF THE STEER INPUT IS LOWER THAN 1; INPUT THROTTLE
					inputTorque = 0.5f;
				} else {
					inputTorque = 0;
				}

				if (RelativeWaypointPosition.magnitude < 15 && sqrvelz > currentWaypointObject.GetComponent<wayPointScript>().speed) {
					inputTorque = -(1/RelativeWaypointPosition.magnitude);
					
				}
			}

					RaycastHit hit;
			Vector3 forward = transform.TransformDirection (Vector3.forward);
			if (Physics.Raycast (transform.position, forward, out hit) && hit.distance < 5 && hit.collider.tag != "visibleTrigger" ) {
				inputTorque = -1;
			} 




			if(sqrvelz < 1f) {
				if(!isStop) {
					isStop = true;
					stopTime = Time.time;
				} else if (Time.time - stopTime > stopCount  && !isRear) {
					inputTorque = - 1f;
					inputSteer = -RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude; //COMPUTE STEER INPUT
					isRear = true;
					rearTime = Time.time;
				}
			} else {
				stopTime = Time.time;
				isStop = false;
			}

			if(isRear && Time.time - rearTime > rearCount) {
				isRear = false;
				isStop = false;
			}

			waypointDistance = Vector3.Distance (transform.position, currentWaypointObject.transform.position);	//GET DISTANCE
																
		} else {														//IF NO RANDOM WAYPOINT TO NAVIGATE TO
			inputTorque = 0.5f;											//APPLY ENGINE POWER
			inputSteer = 0;
		}
	}


}
