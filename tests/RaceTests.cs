/*
 * Runs the race scene: throttle, nitro, crashes, money, distance, road parts recycled ahead of the
 * car, pause, the lose menu, the camera button, Android controls and traffic spawned at waypoints.
 * Race loads the loading scene and keeps its main script and the spawned car's controller. Most
 * tests then drive the car by setting the Vertical axis and running time.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Game {
	mainSceneScript race;
	CarControl car;

	/// <summary>
	/// Loading again replaces both fields, so a test can race twice.
	/// </summary>
	void Race() {
		race = Load<mainSceneScript>("loading");
		car = race.currentVhicle.GetComponent<CarControl>();
	}

	[Fact]
	public void ThrottleDrivesTheRearWheelsAndTheirRpmShowsAsMph() {
		Race();
		Input.SetAxis("Vertical", 1);
		Engine.Run(0.1f);
		// The axis less GetInput's 0.1 step, split over the two driving wheels.
		Assert.Equal(500 * 0.9f / 2, car.wColDrive[1].motorTorque, 3);
		// The steering wheels get no drive torque.
		Assert.Equal(0, car.wColSteer[0].motorTorque);
		// The driving wheels' rpm is set directly, which fixes the speed read below.
		foreach (WheelCollider wheel in car.wColDrive) wheel.rpm = 500;
		Engine.Run(0.04f);
		// 500 rpm on a 0.5 radius is 94.2 km/h, shown as 94.2 / 1.609 MPH.
		Assert.Equal("59 MPH", race.speedText.text);
	}

	[Fact]
	public void NitroMultipliesTheTorqueUntilItsTimeRunsOut() {
		Race();
		Input.SetAxis("Vertical", 1);
		Engine.Step();
		// The click lands on the nitro button, and torque is read one frame later.
		Click(452, 136);
		Engine.Step();
		// Nitro raises each driving wheel from 225 to 225 × 2.5 = 562.5.
		Assert.Equal(500 * 0.9f * 2.5f / 2, car.wColDrive[0].motorTorque, 3);
		Engine.Run(race.nitroAcceptTime);
		// Once nitroAcceptTime has passed, the torque is back at the plain 225.
		Assert.Equal(500 * 0.9f / 2, car.wColDrive[0].motorTorque, 3);
	}

	[Fact]
	public void AHardCrashKillsTheCarAndTheLoseMenuSavesTheRecord() {
		Race();
		Input.SetAxis("Vertical", 1);
		Engine.Step();
		car.transform.position += new Vector3(0, 0, 40);
		PlayerPrefs.SetInt("playerMoney", 30);
		Crash(car.gameObject, 2, -2);
		// Neither the slow hit nor the fast hit at local z 2 leaves hitPoints other than 30. The
		// same speed at local z -2 then kills the car.
		Crash(car.gameObject, 20, 2);
		Assert.Equal(30, car.hitPoints);
		Crash(car.gameObject, 20, -2);
		Engine.Run(0.04f);
		Assert.False(car.isAlife);
		// The reward shows the saved money, and the 40 units driven become the distance record.
		Assert.Equal("Reward: 30$", race.roundScore.text);
		Assert.Equal(40, PlayerPrefs.GetFloat("distanceRecord"));
	}

	[Fact]
	public void ANearMissEarnsTenAndShowsCloseMoneyForTwoSeconds() {
		Race();
		car.gameObject.SendMessage("OnTriggerEnter", Scenes.Zone("closeTrigger"));
		Engine.Step();
		// The near miss adds 10 both to the saved money and to the round's money text.
		Assert.Equal(10, PlayerPrefs.GetInt("playerMoney"));
		Assert.Equal("10$", race.roundMoneyText.text);
		Assert.True(race.closeMoney.gameObject.activeSelf);
		Engine.Run(2.1f);
		// The close-money label hides after about two seconds.
		Assert.False(race.closeMoney.gameObject.activeSelf);
	}

	[Fact]
	public void PassingTenThousandUnlocksTheNextTrackAndShowsClearStageOnce() {
		PlayerPrefs.SetInt("locationIndex", 1);
		Race();
		car.transform.position += new Vector3(0, 0, 10001);
		Engine.Run(0.04f);
		// Passing 10000 on location 1 unlocks track2, the next index.
		Assert.Equal(1, PlayerPrefs.GetInt("track2"));
		Assert.True(race.clearStage.gameObject.activeSelf);
		Engine.Run(2.1f);
		// The clear-stage label hides again after about two seconds.
		Assert.False(race.clearStage.gameObject.activeSelf);
	}

	[Fact]
	public void TheGarageHoldsTheCarOnShowWithDirectBrake() {
		changeCarScript garage = Load<changeCarScript>("garage");
		Engine.Step();
		// In the garage every wheel is braked at 9999999, which holds the car on show in place.
		foreach (WheelCollider wheel in garage.currentVhicle.GetComponent<CarControl>().wColAll) Assert.Equal(9999999, wheel.brakeTorque);
	}

	[Fact]
	public void TheRaceLaysOutThreePartsAndTheCameraFollowsTheSavedCar() {
		PlayerPrefs.SetInt("carIndex", 1);
		Race();
		Assert.Equal("car1(Clone)", race.currentVhicle.name);
		// The three parts start 25 apart, from z 75.
		Assert.Equal(new[] { 75f, 100f, 125f }, System.Array.ConvertAll(race.visibleParts, part => part.transform.position.z));
		Assert.All(race.visibleParts, part => Assert.True(part.GetComponent<partScript>().isVisible));
		Input.SetAxis("Vertical", 1);
		Engine.Run(1);
		car.transform.position += new Vector3(0, 0, 12);
		Engine.Run(0.04f);
		// Driving 12 units shows as distance 12, and after one second the clock reads one second.
		Assert.Equal("12", race.distanceText.text);
		Assert.StartsWith("00:00:01:", race.timeToWinText.text);
		// The race camera trails the car by 10 on z.
		Assert.Equal(car.transform.position.z - 10, race.camera.transform.position.z, 3);
	}

	[Fact]
	public void TheCarEnteringTheThirdPartRecyclesTheFirstAhead() {
		Race();
		GameObject first = race.visibleParts[0], third = race.visibleParts[2];
		third.SendMessage("OnTriggerEnter", Scenes.Zone("track"));
		Engine.Step();
		// A part entered by anything other than the car stays where it is.
		Assert.Same(third, race.visibleParts[2]);
		third.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
		Engine.Step();
		Assert.Same(third, race.visibleParts[1]);
		// The car entering the third part makes it the middle one, and a new part goes 25 further
		// on, at 150. The first part drops to y -1000 and returns to the random pool.
		Assert.Equal(new[] { 100f, 125f, 150f }, System.Array.ConvertAll(race.visibleParts, part => part.transform.position.z));
		Assert.Equal(-1000, first.transform.position.y);
		Assert.Contains(first, race.randomParts);
	}

	[Fact]
	public void EscapePausesAndEscapeAgainResumesWithAnInterstitial() {
		Race();
		Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		// Pausing hides the up button by giving it zero width.
		Assert.Equal(0, race.buttonUp.pixelInset.width);
		Key(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Assert.True(race.buttonUp.pixelInset.width > 0);
		// Resuming, not pausing, shows the one interstitial.
		Assert.Equal(1, AdmobAd.Instance().interstitialsShown);
	}

	[Fact]
	public void TheLoseMenuRestartsOrGoesToTheMenuAfterAnInterstitial() {
		Race();
		car.hitPoints = 0;
		// With no hit points left, a single crash opens the lose menu.
		Crash(car.gameObject, 20, -2);
		Click(172, 196);
		Assert.Equal("loading", Application.levelAsked);
		Race();
		car.hitPoints = 0;
		Crash(car.gameObject, 20, -2);
		Click(312, 196);
		Assert.Equal("mainMenu", Application.levelAsked);
		// The interstitial count is reset only when a test starts, so 2 means one for each menu
		// button.
		Assert.Equal(2, AdmobAd.Instance().interstitialsShown);
	}

	[Fact]
	public void TheCameraButtonSwitchesToTheCockpitAndBack() {
		Race();
		// The camera button swaps the race camera for the car's cockpit camera.
		Click(451, 53);
		Assert.False(race.camera.activeSelf);
		Assert.True(car.HUDCamera.activeSelf);
		Click(451, 53);
		Assert.True(race.camera.activeSelf);
		Assert.False(car.HUDCamera.activeSelf);
	}

	[Fact]
	public void OnAndroidATouchOnTheLeftControlSteersLeft() {
		PlayerPrefs.SetInt("isButtons", 1);
		Application.platform = RuntimePlatform.Android;
		Race();
		// The touch at (40, 40), in screen pixels from the bottom-left, lies on the left control
		// and lasts one frame.
		Touch(40, 40);
		Engine.Step();
		// Steering reaches one 0.1 step of input times maxSteer.
		Assert.Equal(-0.1f * car.maxSteer, car.wColSteer[0].steerAngle, 3);
	}

	[Fact]
	public void AWaypointSpawnsItsPartsTrafficAndPutsItBackWhenThePartShowsAgain() {
		Race();
		partScript part = race.visibleParts[1].GetComponent<partScript>();
		GameObject traffic = part.GetComponent<wayPointScript>().waypointVhicle;
		Assert.Equal("traffic(Clone)", traffic.name);
		// The traffic car is spawned at its part's position.
		Assert.Equal(part.transform.position, traffic.transform.position);
		traffic.transform.position = new Vector3(0, 0, 999);
		part.isVisible = false;
		Engine.Step();
		part.isVisible = true;
		Engine.Step();
		// Hiding the part and showing it again brings the moved traffic car back there.
		Assert.Equal(part.transform.position, traffic.transform.position);
	}
}
