/*
 * Checks the vehicle controllers: the trailer's hitch, brakes and friction, the police car's
 * chase, gears and damage, the traffic bots' driving, and the trigger that wakes parked cars.
 * Helpers build each vehicle from bare objects with just the fields its script uses, then step
 * once so its start code runs. The tests then set wheel rpm, velocity, position or axes and step
 * again.
 */
using UnityEngine;
using Xunit;

public class VehicleTests : Game {
	static TrailerControl Trailer() {
		GameObject go = new GameObject("trailer");
		go.AddComponent<Rigidbody>();
		TrailerControl trailer = go.AddComponent<TrailerControl>();
		// The trailer's own transform serves as its centre of mass.
		trailer.COM = go.transform;
		trailer.support = new GameObject("support");
		trailer.supportLength = 0.055f;
		trailer.cargoMass = 2000;
		// Two wheels on the trailer object itself are enough for the all-wheel checks.
		trailer.wColAll = new[] { go.AddComponent<WheelCollider>(), go.AddComponent<WheelCollider>() };
		Engine.Step();
		return trailer;
	}

	static float[] Curves(WheelCollider wheel) {
		return new[] { wheel.sidewaysFriction.extremumValue, wheel.sidewaysFriction.asymptoteValue, wheel.forwardFriction.extremumValue, wheel.forwardFriction.asymptoteValue };
	}

	[Fact]
	public void TrailerLowersItsSupportUntilHitchedThenBrakesAgainstTheTravel() {
		TrailerControl trailer = Trailer();
		// With cargoMass 2000 given, the mass reads 10000 after start.
		Assert.Equal(10000, trailer.rigidbody.mass);
		Engine.Run(0.2f);
		// While unhitched, the support lowers over time.
		Assert.Equal(-0.06f, trailer.support.transform.localPosition.y, 3);
		trailer.connectSound = new AudioClip();
		// Any collider entering counts as the hitch here.
		trailer.gameObject.SendMessage("OnTriggerEnter", new GameObject("head").AddComponent<Collider>());
		Assert.True(trailer.isConnected);
		// Hitching plays connectSound once, as a one-shot.
		Assert.Same(trailer.connectSound, Assert.Single(OneShots()).clip);
		foreach (WheelCollider wheel in trailer.wColAll) wheel.rpm = 100;
		Input.SetAxis("Vertical", -1);
		Engine.Step();
		// Reverse input while the wheels roll forward brakes every wheel at maxBrake.
		Assert.All(trailer.wColAll, wheel => Assert.Equal(trailer.maxBrake, wheel.brakeTorque));
		Input.SetAxis("Vertical", 0);
		Engine.Step();
		// With no input the brake drops to minBrake, and the hitched support rises to -0.04.
		Assert.All(trailer.wColAll, wheel => Assert.Equal(trailer.minBrake, wheel.brakeTorque));
		Assert.Equal(-0.04f, trailer.support.transform.localPosition.y, 3);
	}

	[Fact]
	public void TrailerFrictionFollowsSpeedAndSlipAboveItsFloors() {
		TrailerControl trailer = Trailer();
		WheelCollider wheel = trailer.wColAll[0];
		// Both friction curves start at an extremum of 2500 and an asymptote of 1250.
		Assert.Equal(new[] { 2500f, 1250f, 2500f, 1250f }, Curves(wheel));
		wheel.rpm = 50;
		trailer.inputTorque = 1;
		Engine.Step();
		// With torque applied and the wheel turning, sideways grip is 2500 divided by the speed in
		// km/h. Forward grip drops to 300 and 150.
		Assert.Equal(2500 / trailer.carSpeedKPH, Curves(wheel)[0], 3);
		Assert.Equal(new[] { 300f, 150f }, new[] { Curves(wheel)[2], Curves(wheel)[3] });
		trailer.rigidbody.velocity = new Vector3(10, 0, 0);
		Engine.Step();
		// At velocity 10 all four values are 200 and 100. At 20 they halve to 100 and 50, so grip
		// falls in step with speed.
		Assert.Equal(new[] { 200f, 100f, 200f, 100f }, Curves(wheel));
		trailer.rigidbody.velocity = new Vector3(20, 0, 0);
		Engine.Step();
		Assert.Equal(new[] { 100f, 50f, 100f, 50f }, Curves(wheel));
	}

	static GameObject Waypoint(float x, float z) {
		// A checkpoint-tagged waypoint that doesn't respawn, with a collider so a bot can enter
		// it.
		wayPointScript waypoint = Scenes.Add<wayPointScript>("checkpoint");
		waypoint.isRespawn = false;
		waypoint.speed = 10;
		waypoint.transform.position = new Vector3(x, 0, z);
		waypoint.gameObject.AddComponent<Collider>();
		return waypoint.gameObject;
	}

	static policeCarScript Police(int raceIndex) {
		// raceIndex is saved before the car's first frame.
		PlayerPrefs.SetInt("raceIndex", raceIndex);
		policeCarScript police = Scenes.Add<policeCarScript>();
		police.gameObject.AddComponent<Rigidbody>();
		police.gameObject.AddComponent<AudioSource>();
		// The centre of mass and the point of view both use the car's own transform.
		police.COM = police.PoV = police.transform;
		police.gearRatio = new[] { 3f, 2f, 1.5f };
		// The same two wheels both drive and count as all wheels; no wheel steers.
		police.wColAll = police.wColDrive = new[] { police.gameObject.AddComponent<WheelCollider>(), police.gameObject.AddComponent<WheelCollider>() };
		police.wColSteer = new WheelCollider[0];
		police.checkPoint = new GameObject("checkPoint");
		// Three checkpoints 20 apart on z, from 0 to 40.
		police.checkPoint.AddComponent<checkPointScript>().checkPoints = new[] { Waypoint(0, 0), Waypoint(0, 20), Waypoint(0, 40) };
		police.target = new GameObject[3];
		police.siren = new GameObject("siren");
		police.fire = new GameObject("fire");
		police.smoke = new GameObject("smoke");
		police.sparks = Engine.Prefab(new GameObject("sparks"));
		// The stars, fire, smoke and siren start inactive, so the tests see only what the script
		// turns on.
		foreach (GUITexture star in new[] { police.starEnabled1, police.starEnabled2, police.starEnabled3, police.starEnabled4, police.starEnabled5, police.fire.AddComponent<GUITexture>(), police.smoke.AddComponent<GUITexture>(), police.siren.AddComponent<GUITexture>() }) star.gameObject.SetActive(false);
		Engine.Step();
		return police;
	}

	[Fact]
	public void TouchingThePlayerStartsAChaseAndEscapingEndsItForMoney() {
		policeCarScript police = Police(1);
		Assert.Equal("0$", police.moneyText.text);
		police.transform.position = new Vector3(0, 0, 25);
		// A Player zone staying in the trigger starts the chase.
		police.gameObject.SendMessage("OnTriggerStay", Scenes.Zone("Player"));
		Engine.Step();
		Assert.True(police.siren.activeSelf);
		// At z 25 the car heads for checkpoint index 1, the one at z 20.
		Assert.Equal(1, police.currentWaypoint);
		Engine.Step();
		// One star shows on the frame after the chase starts.
		Assert.True(police.starEnabled1.gameObject.activeSelf);
		Assert.False(police.starEnabled2.gameObject.activeSelf);
		police.transform.position = new Vector3(0, 0, 500);
		Engine.Run(0.1f);
		Assert.False(police.siren.activeSelf);
		Assert.False(police.starEnabled1.gameObject.activeSelf);
		// Getting 500 away ends the chase, clears the star and pays 100, both saved and shown.
		Assert.Equal(100, PlayerPrefs.GetInt("playerMoney"));
		Assert.Equal("100$", police.moneyText.text);
	}

	[Fact]
	public void PoliceGearsShiftUpPastMaxRpmAndNotBackWithinTheLockout() {
		policeCarScript police = Police(0);
		foreach (WheelCollider wheel in police.wColDrive) wheel.rpm = 2000;
		Engine.Step();
		// At 2000 rpm the car shifts up from gear 0 to 1.
		Assert.Equal(1, police.currentGear);
		foreach (WheelCollider wheel in police.wColDrive) wheel.rpm = 100;
		Engine.Run(0.5f);
		// At low rpm the car stays in gear 1 for at least 0.5 seconds. It is back in 0 by 1.1.
		Assert.Equal(1, police.currentGear);
		Engine.Run(0.6f);
		Assert.Equal(0, police.currentGear);
	}

	[Fact]
	public void HitsCostThePoliceCarHitPointsThenSmokeThenFire() {
		policeCarScript police = Police(0);
		police.hitPoints = 230;
		Crash(police.gameObject, 20, -2);
		Crash(police.gameObject, 20, 2);
		Engine.Step();
		// Starting from 230, the two hits leave 190, with smoke showing and no fire yet.
		Assert.Equal(190, police.hitPoints);
		Assert.True(police.smoke.activeSelf);
		Assert.False(police.fire.activeSelf);
		for (int i = 0; i < 5; i++) Crash(police.gameObject, 20, -2);
		Engine.Step();
		Assert.True(police.fire.activeSelf);
		// Five more hits bring fire and kill the car.
		Assert.False(police.isAlife);
	}

	// A traffic car, woken.
	static carBotScript Bot(float z) {
		// Instantiate returns an Object, hence the cast to GameObject.
		GameObject car = (GameObject)Object.Instantiate(Scenes.Traffic(), new Vector3(0, 0, z), Quaternion.identity);
		car.SetActive(true);
		return car.GetComponent<carBotScript>();
	}

	[Fact]
	public void ABotDrivesItsWaypointsInLapsAndSlowsNearThem() {
		carBotScript bot = Bot(0);
		bot.randomTargets = false;
		bot.target = new[] { Waypoint(10, 20), Waypoint(0, 40) };
		Engine.Step();
		// The first waypoint lies to the right, at x 10, so steering is positive at a torque of
		// 0.5.
		Assert.True(bot.inputSteer > 0);
		Assert.Equal(0.5f, bot.inputTorque);
		bot.rigidbody.velocity = new Vector3(0, 0, 5);
		bot.transform.position = new Vector3(10, 0, 10);
		Engine.Run(0.04f);
		// Moving at 5 with the waypoint 10 away, the bot eases off to -0.1.
		Assert.Equal(-0.1f, bot.inputTorque, 3);
		bot.transform.position = new Vector3(10, 0, 17);
		Engine.Step();
		// Within 3 of the waypoint, it moves on to the next one.
		Assert.Equal(1, bot.currentWaypoint);
		bot.transform.position = new Vector3(0, 0, 38);
		Engine.Step();
		Assert.Equal(0, bot.currentWaypoint);
		// Reaching the last waypoint wraps to 0 and counts a lap.
		Assert.Equal(1, bot.lap);
	}

	[Fact]
	public void ARandomBotTakesTheCheckpointsTargetAndBrakesForAnObstacle() {
		carBotScript bot = Bot(0);
		Engine.Step();
		// Before its first checkpoint it drives straight on, at the origin too.
		Assert.Equal(0, bot.inputSteer);
		Assert.Equal(0.5f, bot.inputTorque);
		GameObject checkpoint = Waypoint(0, 0), next = Waypoint(0, 50);
		checkpoint.GetComponent<wayPointScript>().nextTargets = new[] { next, Waypoint(5, 105) };
		bot.gameObject.SendMessage("OnTriggerEnter", checkpoint.GetComponent<Collider>());
		Engine.Step();
		// Entering the checkpoint takes next, from its nextTargets, as the bot's target.
		Assert.Same(next, bot.currentWaypointObject);
		Assert.Equal(0.5f, bot.inputTorque);
		GameObject obstacle = new GameObject("obstacle");
		obstacle.AddComponent<SphereCollider>();
		obstacle.transform.position = new Vector3(0, 0, 4);
		Engine.Step();
		// A collider 4 ahead makes the bot brake fully.
		Assert.Equal(-1, bot.inputTorque);
		obstacle.tag = "visibleTrigger";
		Engine.Step();
		// Once tagged visibleTrigger, the same collider is ignored.
		Assert.Equal(0.5f, bot.inputTorque);
	}

	[Fact]
	public void AStuckBotBacksOutForRearCount() {
		carBotScript bot = Bot(-100);
		Engine.Step();
		bot.currentWaypointObject = Waypoint(3, -50);
		// After stopCount seconds without getting near its target, the bot backs out.
		Engine.Run(bot.stopCount + 0.1f);
		Assert.True(bot.isRear);
		Assert.Equal(-1, bot.inputTorque);
		// Backing out steers negative here, for a target at x 3.
		Assert.True(bot.inputSteer < 0);
		Engine.Run(bot.rearCount + 0.1f);
		Assert.False(bot.isRear);
		// After rearCount seconds it drives forward again.
		Assert.Equal(0.5f, bot.inputTorque);
	}

	[Fact]
	public void TheCamerasTriggerWakesACarOnlyWithRoomAheadAndBehind() {
		GameObject car = new GameObject("car");
		car.AddComponent<Rigidbody>();
		car.SetActive(false);
		visibleTriggerScript trigger = Scenes.Add<visibleTriggerScript>();
		trigger.car = car;
		GameObject ahead = new GameObject("ahead"), behind = new GameObject("behind");
		ahead.AddComponent<SphereCollider>();
		behind.AddComponent<SphereCollider>();
		ahead.transform.position = new Vector3(0, 0, 10);
		behind.transform.position = new Vector3(0, 0, -20);
		Engine.Step();
		trigger.gameObject.SendMessage("OnTriggerEnter", Scenes.Zone("MainCamera"));
		// With only 10 of room ahead, the camera entering leaves the car asleep.
		Assert.False(car.activeSelf);
		ahead.transform.position = new Vector3(0, 0, 20);
		trigger.gameObject.SendMessage("OnTriggerEnter", Scenes.Zone("MainCamera"));
		// At 20 ahead and 20 behind the car wakes, and its body stops being kinematic.
		Assert.True(car.activeSelf);
		Assert.False(car.rigidbody.isKinematic);
		trigger.gameObject.SendMessage("OnTriggerExit", Scenes.Zone("MainCamera"));
		Assert.False(car.activeSelf);
		// The camera leaving puts the car back to sleep and makes it kinematic again.
		Assert.True(car.rigidbody.isKinematic);
	}
}
