/*
 * Drives the player's car on wheel colliders. mainSceneScript sets inputTorque and inputSteer every
 * frame; FixedUpdate turns them into steer angles and motor torque, scaled by nitroFactor, and
 * holds directBrake on every wheel. Hard hits cut hitPoints until the car dies, and each near miss
 * through a traffic car's closeTrigger earns 10 money.
 */
using UnityEngine;

public class CarControl : MonoBehaviour {

	public bool human = true;
	public int carIndex;

	public float maxEngineTorque = 500.0f;
	public float maxSteer = 40.0f;

	public WheelCollider[] wColDrive; //All wheels, that gives traction
	public WheelCollider[] wColSteer; //Front wheels, that we are steering with
	public WheelCollider[] wColAll; //All wheels

	public GameObject HUDCamera; //Cockpit camera
	public GUITexture closeMoney; //Near miss message, handed on by mainSceneScript

	//Player Input
	public float inputSteer = 0;
	public float inputTorque = 0;
	public float nitroFactor = 1;
	public float directBrake = 0;

	//Car speed
	public float carSpeedKPH;

	public Vector3 contPointCoord;
	public bool isAlife = true; //Player is alive
	public float hitPoints = 1000; //Player damage
	public int roundMoney;

	void FixedUpdate()
	{
		// Speed from the first driving wheel: rpm times the circumference 2πr gives metres per
		// minute, and times 60/1000 gives km/h.
		carSpeedKPH = wColDrive[0].rpm * wColDrive[0].radius * 2 * 3.14f * 60 / 1000;

		if(isAlife)
		{
			foreach (WheelCollider wheelCol in wColSteer)
			{
				wheelCol.steerAngle = maxSteer*inputSteer;
			}
			foreach (WheelCollider wheelCol in wColDrive)
			{
				wheelCol.motorTorque = maxEngineTorque * inputTorque * nitroFactor/wColDrive.Length;
			}
			foreach (WheelCollider wheelCol in wColAll)
			{
				wheelCol.brakeTorque = directBrake;
			}
		}
	}

	public void OnCollisionEnter(Collision col)
	{
		// As for the police car: only impacts faster than 2 units per second count, and a contact
		// above local y -0.4 costs |z - 2| * 10 points.
		if(col.relativeVelocity.magnitude > 2.0)
		{
			foreach (ContactPoint contact in col.contacts)
			{
				contPointCoord = transform.InverseTransformPoint(contact.point);
			}
			if(contPointCoord.y > -0.4)
			{
				hitPoints -= Mathf.Abs(contPointCoord.z - 2)*10;
			}
			if(hitPoints < 0)
			{
				isAlife = false;
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		// A near miss: the round's money and the saved money both grow.
		if(col.tag == "closeTrigger")
		{
			roundMoney += 10;
			PlayerPrefs.SetInt("playerMoney", PlayerPrefs.GetInt("playerMoney") + 10);
			closeMoney.gameObject.SetActive(true);
		}
	}
}
