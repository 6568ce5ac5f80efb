using UnityEngine;
using Xunit;

public class RaceTests : Game {
	mainSceneScript race;
	CarControl car;

	void Race() {
		race = Load<mainSceneScript>("loading");
		car = race.currentVhicle.GetComponent<CarControl>();
	}

	void Crash(float speed, float localZ) {
		Collision hit = new Collision();
		hit.relativeVelocity = new Vector3(0, 0, speed);
		hit.contacts = new[] { new ContactPoint { point = car.transform.position + new Vector3(0, 0, localZ) } };
		car.gameObject.SendMessage("OnCollisionEnter", hit);
	}

	[Fact]
	public void ThrottleDrivesTheRearWheelsAndTheirRpmShowsAsMph() {
		Race();
		Input.SetAxis("Vertical", 1);
		Engine.Run(0.1f);
		// The axis less GetInput's 0.1 step, split over the two driving wheels.
		Assert.Equal(500 * 0.9f / 2, car.wColDrive[1].motorTorque, 3);
		Assert.Equal(0, car.wColSteer[0].motorTorque);
		foreach (WheelCollider wheel in car.wColDrive) wheel.rpm = 500;
		Engine.Run(0.04f);
		// 500 rpm on a 0.5 radius is 94.2 km/h, shown as 94.2 / 1.7 MPH.
		Assert.Equal("55 MPH", race.speedText.text);
	}

	[Fact]
	public void NitroMultipliesTheTorqueUntilItsTimeRunsOut() {
		Race();
		Input.SetAxis("Vertical", 1);
		Engine.Step();
		Click(452, 136);
		Engine.Step();
		Assert.Equal(500 * 0.9f * 2.5f / 2, car.wColDrive[0].motorTorque, 3);
		Engine.Run(race.nitroAcceptTime);
		Assert.Equal(500 * 0.9f / 2, car.wColDrive[0].motorTorque, 3);
	}

	[Fact]
	public void AHardCrashKillsTheCarAndTheLoseMenuSavesTheRecord() {
		Race();
		Input.SetAxis("Vertical", 1);
		Engine.Step();
		car.transform.position += new Vector3(0, 0, 40);
		PlayerPrefs.SetInt("playerMoney", 30);
		Crash(2, -2);
		Crash(20, -2);
		Assert.Equal(60, car.hitPoints);
		Crash(20, -2);
		Crash(20, -2);
		Engine.Run(0.04f);
		Assert.False(car.isAlife);
		Assert.Equal("Reward: 30$", race.roundScore.text);
		Assert.Equal(40, PlayerPrefs.GetFloat("distanceRecord"));
	}

	[Fact]
	public void ANearMissEarnsTenAndShowsCloseMoneyForTwoSeconds() {
		Race();
		car.gameObject.SendMessage("OnTriggerEnter", Zone("closeTrigger"));
		Engine.Step();
		Assert.Equal(10, PlayerPrefs.GetInt("playerMoney"));
		Assert.Equal("10$", race.roundMoneyText.text);
		Assert.True(race.closeMoney.gameObject.activeSelf);
		Engine.Run(2.1f);
		Assert.False(race.closeMoney.gameObject.activeSelf);
	}

	[Fact]
	public void PassingTenThousandUnlocksTheNextTrackAndShowsClearStageOnce() {
		PlayerPrefs.SetInt("locationIndex", 1);
		Race();
		car.transform.position += new Vector3(0, 0, 10001);
		Engine.Run(0.04f);
		Assert.Equal(1, PlayerPrefs.GetInt("track2"));
		Assert.True(race.clearStage.gameObject.activeSelf);
		Engine.Run(2.1f);
		Assert.False(race.clearStage.gameObject.activeSelf);
	}

	[Fact]
	public void TheGarageHoldsTheCarOnShowWithDirectBrake() {
		changeCarScript garage = Load<changeCarScript>("garage");
		Engine.Step();
		foreach (WheelCollider wheel in garage.currentVhicle.GetComponent<CarControl>().wColAll) Assert.Equal(9999999, wheel.brakeTorque);
	}
}
