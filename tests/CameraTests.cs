/*
 * Checks the camera scripts: a chase camera that keeps a fixed offset behind its target, follow
 * cameras that pick the saved car, C cycling the cameras and M toggling a map while time is
 * stopped. Each test adds components, steps the engine and then reads transforms or camera flags.
 */
using UnityEngine;
using Xunit;

public class CameraTests : Game {
	/// <summary>
	/// Adds a Camera with the given enabled flag, so the camera scripts have something to switch.
	/// </summary>
	static GameObject Camera(bool enabled) {
		GameObject go = new GameObject("camera");
		go.AddComponent<Camera>().enabled = enabled;
		return go;
	}

	[Fact]
	public void ChaseCameraSitsBehindAndAboveItsTargetAndTurnsWithIt() {
		GameObject car = new GameObject("car");
		car.transform.position = new Vector3(5, 1, 20);
		followTargetCar chase = Scenes.Add<followTargetCar>();
		chase.target = car.transform;
		Engine.Step();
		// With the car at (5, 1, 20), the camera sits at (5, 3.5, 10): 10 back on z and 2.5 up.
		Assert.Equal(new[] { 5f, 3.5f, 10f }, new[] { chase.transform.position.x, chase.transform.position.y, chase.transform.position.z });
		car.transform.eulerAngles = new Vector3(0, 90, 0);
		// After the car turns 90 degrees, the same offset swings onto x, so 5 - 10 gives -5 while
		// z stays at 20.
		Engine.Run(3);
		Assert.Equal(-5, chase.transform.position.x, 1);
		Assert.Equal(20, chase.transform.position.z, 1);
		Assert.Equal(90, chase.transform.eulerAngles.y, 0);
	}

	[Fact]
	public void TheFollowCamerasTakeTheSavedCarWhateverStartsFirst() {
		PlayerPrefs.SetInt("carIndex", 1);
		GameObject[] cars = { new GameObject("car0"), new GameObject("car1") };
		cars[1].transform.position = new Vector3(0, 0, 50);
		GameObject first = Camera(true), second = Camera(true);
		followTargetCar chaseFirst = first.AddComponent<followTargetCar>(), chaseSecond = second.AddComponent<followTargetCar>();
		first.AddComponent<setTargetCar>().cars = cars;
		selectCarScript select = Scenes.Add<selectCarScript>();
		select.cars = cars;
		select.camera = second.camera;
		Engine.Step();
		// car1 is at z 50, so both cameras at z 40 show that the saved index 1 was used, whichever
		// script started first.
		Assert.Equal(40, chaseFirst.transform.position.z, 3);
		Assert.Equal(40, chaseSecond.transform.position.z, 3);
	}

	[Fact]
	public void CMovesToTheNextCameraAndWraps() {
		cameraControl control = Scenes.Add<cameraControl>();
		control.cameras = new[] { Camera(true), Camera(false), Camera(false) };
		Engine.Step();
		// A key press lasts one frame, so each Key call is a single C press.
		Key(KeyCode.C);
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(control.cameras, c => c.camera.enabled));
		Key(KeyCode.C);
		// Three presses over three cameras wrap round to the first.
		Key(KeyCode.C);
		Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(control.cameras, c => c.camera.enabled));
	}

	[Fact]
	public void MShowsTheMapAndStopsTimeUntilPressedAgain() {
		GameObject map = Camera(false);
		map.AddComponent<miniMapCameraControl>();
		Engine.Step();
		// The map's rect is set on the first frame, before M is pressed.
		Assert.Equal(new Rect(80, 10, 300, 300), map.camera.pixelRect);
		Key(KeyCode.M);
		Assert.True(map.camera.enabled);
		Assert.Equal(0, Time.timeScale);
		Key(KeyCode.M);
		Assert.False(map.camera.enabled);
		Assert.Equal(1, Time.timeScale);
	}
}
