using UnityEngine;
using Xunit;

public class VehicleTests : Game {
	static TrailerControl Trailer() {
		GameObject go = new GameObject("trailer");
		go.AddComponent<Rigidbody>();
		TrailerControl trailer = go.AddComponent<TrailerControl>();
		trailer.COM = go.transform;
		trailer.support = new GameObject("support");
		trailer.supportLength = 0.055f;
		trailer.cargoMass = 2000;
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
		Assert.Equal(10000, trailer.rigidbody.mass);
		Engine.Run(0.2f);
		Assert.Equal(-0.06f, trailer.support.transform.localPosition.y, 3);
		trailer.connectSound = new AudioClip();
		trailer.gameObject.SendMessage("OnTriggerEnter", new GameObject("head").AddComponent<Collider>());
		Assert.True(trailer.isConnected);
		Assert.Contains(Engine.objects, go => go.GetComponent<AudioSource>() && go.GetComponent<AudioSource>().clip == trailer.connectSound);
		foreach (WheelCollider wheel in trailer.wColAll) wheel.rpm = 100;
		Input.SetAxis("Vertical", -1);
		Engine.Step();
		Assert.All(trailer.wColAll, wheel => Assert.Equal(trailer.maxBrake, wheel.brakeTorque));
		Input.SetAxis("Vertical", 0);
		Engine.Step();
		Assert.All(trailer.wColAll, wheel => Assert.Equal(trailer.minBrake, wheel.brakeTorque));
		Assert.Equal(-0.04f, trailer.support.transform.localPosition.y, 3);
	}

	[Fact]
	public void TrailerFrictionFollowsSpeedAndSlipAboveItsFloors() {
		TrailerControl trailer = Trailer();
		WheelCollider wheel = trailer.wColAll[0];
		Assert.Equal(new[] { 2500f, 1250f, 2500f, 1250f }, Curves(wheel));
		wheel.rpm = 50;
		trailer.inputTorque = 1;
		Engine.Step();
		Assert.Equal(2500 / trailer.carSpeedKPH, Curves(wheel)[0], 3);
		Assert.Equal(new[] { 300f, 150f }, new[] { Curves(wheel)[2], Curves(wheel)[3] });
		trailer.rigidbody.velocity = new Vector3(10, 0, 0);
		Engine.Step();
		Assert.Equal(new[] { 200f, 100f, 200f, 100f }, Curves(wheel));
		trailer.rigidbody.velocity = new Vector3(20, 0, 0);
		Engine.Step();
		Assert.Equal(new[] { 100f, 50f, 100f, 50f }, Curves(wheel));
	}
}
