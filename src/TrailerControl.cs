/*
 * Runs the trailer's wheel physics every physics step. While the trailer is hitched, the vertical
 * input axis sets each wheel's brake torque against the current direction of travel. The wheel
 * friction curves are rebuilt from speed and sideways slip, and the support leg is moved a small
 * step toward its raised or lowered height. Start must run first, since it builds the base
 * friction curves, records the support's resting position and sets the mass as trailer plus cargo.
 */
using UnityEngine;

public class TrailerControl : MonoBehaviour {

	public bool isActive=true;
	public bool isConnected=false;

	public GameObject support;
	public float supportUpY;
	public float supportLength;

	public WheelCollider[] wColAll;

	public float carSpeedKPH;

	public float maxBrake=5000;
	public float minBrake=50;

	public float frictionForwardExtremumValue=300;
	public float frictionForwardMinValue=100;
	public float frictionSidewaysExtremumValue=300;
	public float frictionSidewaysMinValue=100;

	public float inputTorque;

	public float trailerMass=8000;

	public Transform COM;

	float averageWheelRPM = 0;

	WheelFrictionCurve wfcF;
	WheelFrictionCurve wfcS;

	public float testSQRVel;

	Vector3 supportStartPos;
	bool isStartMission;
	bool isEnterTruckCollider;

	public AudioClip connectSound;

	public GameObject destinationMarker;
	public Vector3 cargoDestinationPosition;
	public float cargoMass;
	public float cargoReward;
	public float cargoCost;
	public float cargoBreakable;
	public string cargoName;

	void Start () {
		rigidbody.centerOfMass = COM.localPosition;
		// cargoMass is read only here, so cargo must be assigned before Start runs, or the trailer
		// keeps its empty mass.
		rigidbody.mass = trailerMass + cargoMass;

		Screen.sleepTimeout = 0;

		SetupWheelFrictionCurve();

		supportStartPos=support.transform.localPosition;

	}

	void OnGUI(){
	}

	void FixedUpdate () {

		// When unhitched, inputTorque keeps whatever value it last had, so the brake logic below
		// keeps acting on that old input.
		if(isConnected){
			inputTorque = Input.GetAxis("Vertical");
		}
	
		CalculateStiffness();
		setSupport();

		// Input against the direction of travel (reverse while rolling forward, or forward while
		// rolling back) applies maxBrake; every other case keeps only the light minBrake drag, so
		// the wheels always carry some brake torque.
		foreach(WheelCollider wc in wColAll){
			if(inputTorque<0){
				if(carSpeedKPH>0){
					wc.brakeTorque=maxBrake;
				}else{
					wc.brakeTorque=minBrake;
				}
			}
			if(inputTorque>0){
				if(carSpeedKPH<0){
					wc.brakeTorque=maxBrake;
				}else{
					wc.brakeTorque=minBrake;
				}		
			}
			if(inputTorque==0){
				wc.brakeTorque=minBrake;			
			}				
		}

	}



	public void OnTriggerEnter(Collider other) {
		if(other.name=="head"){
			isConnected=true;
			AudioSource.PlayClipAtPoint(connectSound,transform.position);
		}
	}

	public void OnTriggerExit(Collider other) {
	}

	/// <summary>
	/// Moves the support 0.01 units per physics step, down to supportUpY-supportLength when
	/// unhitched and up to supportUpY when hitched; because supportStartPos is written back on
	/// every call, any other change to the support's local position is overwritten.
	/// </summary>
	public void setSupport(){
		if(!isConnected){
			if(support.transform.localPosition.y>supportUpY-supportLength){
				supportStartPos.y-=0.01f;
			}
		}else{
			if(support.transform.localPosition.y<supportUpY){
				supportStartPos.y+=0.01f;
			}			
		}

		support.transform.localPosition=supportStartPos;
	}

	public void CalculateStiffness(){
		Vector3 localVel = transform.InverseTransformDirection (rigidbody.velocity);
		// Speed comes from the first wheel only: rpm times the circumference 2πr gives metres per
		// minute, and times 60/1000 gives km/h, e.g. 100 rpm with radius 0.5 gives
		// 100*0.5*2*3.14*60/1000 = 18.84; it is negative when the wheel turns backwards.
		carSpeedKPH = wColAll [0].rpm * wColAll[0].radius * 2 * 3.14f * 60 / 1000;
		// Squared local sideways speed; sqrSpeedF below is the squared forward speed.
		float sqrVel = localVel.x * localVel.x;
		float sqrSpeedF = localVel.z * localVel.z;

		// Nearly stopped and barely sliding: sideways grip rises as speed falls, e.g. 5 km/h gives
		// 2500/5 = 500 and 250; exactly zero uses the fixed 2500/1250 to avoid dividing by zero.
		if ((Mathf.Abs (carSpeedKPH) <15)&&(Mathf.Abs (sqrVel) <  2)) {		
			if(carSpeedKPH!=0){
			wfcS.extremumValue=2500/(Mathf.Abs(carSpeedKPH));
			wfcS.asymptoteValue=1250/(Mathf.Abs(carSpeedKPH));
			}else if(carSpeedKPH==0){
				wfcS.extremumValue=2500;
				wfcS.asymptoteValue=1250;			
			}
		} else {
			// Otherwise grip falls with the squared sideways speed, clamped to [0, base], e.g.
			// base 300 with 10 m/s sideways gives 300-100 = 200 and 150-50 = 100.
			wfcS.extremumValue=Mathf.Clamp(frictionSidewaysExtremumValue-sqrVel,0,frictionSidewaysExtremumValue);
			wfcS.asymptoteValue=Mathf.Clamp((frictionSidewaysExtremumValue/2)-sqrVel/2,0,frictionSidewaysExtremumValue/2);
		}
		// Almost still with no input: forward grip is made very high so the trailer holds its
		// place.
		if ((Mathf.Abs (sqrSpeedF) < 1)&&(inputTorque==0)) {
			wfcF.extremumValue=2500;
			wfcF.asymptoteValue=1250;
		} else {
			wfcF.extremumValue=Mathf.Clamp(frictionForwardExtremumValue-sqrVel,0,frictionForwardExtremumValue);
			wfcF.asymptoteValue=Mathf.Clamp((frictionForwardExtremumValue/2)-sqrVel/2,0,frictionForwardExtremumValue/2);		
		}

		// Floors keep every curve at or above the configured minimum, and the asymptotes at or
		// above half of it, whatever the formulas above produced.
		if(wfcF.extremumValue<frictionForwardMinValue){
			wfcF.extremumValue=frictionForwardMinValue;
		}
		if(wfcF.asymptoteValue<frictionForwardMinValue/2){
			wfcF.asymptoteValue=frictionForwardMinValue/2;
		}
		if(wfcS.extremumValue<frictionSidewaysMinValue){
			wfcS.extremumValue=frictionSidewaysMinValue;
		}
		if(wfcS.asymptoteValue<frictionSidewaysMinValue/2){
			wfcS.asymptoteValue=frictionSidewaysMinValue/2;
		}

		foreach(WheelCollider wc in wColAll){
				wc.forwardFriction=wfcF;
				wc.sidewaysFriction=wfcS;
		}
	}

	/// <summary>
	/// Only the slip points and stiffness set here last; the extremum and asymptote values are
	/// replaced by CalculateStiffness on every physics step.
	/// </summary>
	public void SetupWheelFrictionCurve () {

		wfcF = new WheelFrictionCurve();
		wfcF.extremumSlip = 1;
		wfcF.extremumValue = 300;
		wfcF.asymptoteSlip = 2;
		wfcF.asymptoteValue = 150;
		wfcF.stiffness = 1;

		wfcS = new WheelFrictionCurve();
		wfcS.extremumSlip = 1;
		wfcS.extremumValue = 300;
		wfcS.asymptoteSlip = 2;
		wfcS.asymptoteValue = 150;
		wfcS.stiffness = 1;
		
	}




}
