/*
 * The start: plays the engine's part for one path through the game, as a player would, and prints
 * each step: the level, the texts on screen and the race HUD. Run: dotnet run --project example
 */
using System;
using UnityEngine;

static class Program {
	static string level;
	static MonoBehaviour main;

	static void Main() {
		Screen.width = 960;
		Screen.height = 640;
		Load("mainMenu");
		Show("start");
		Click(415, 205, "Quick race");
		Click(450, 130, "Right");
		Click(30, 130, "Left");
		Click(440, 300, "Next");
		Click(190, 70, "track 0");

		mainSceneScript race = (mainSceneScript)main;
		CarControl car = race.currentVhicle.GetComponent<CarControl>();
		Input.SetAxis("Vertical", 1);
		Drive(3, "throttle for 3 s");
		car.gameObject.SendMessage("OnTriggerEnter", Scenes.Zone("closeTrigger"));
		Drive(0.1f, "near miss, closeMoney shown: " + race.closeMoney.gameObject.activeSelf);
		Click(452, 136, "nitro");
		Drive(1, "nitro factor " + car.nitroFactor + ", 1 s on");
		Input.SetAxis("Vertical", 0);
		Drive(1, "throttle released, 1 s on");
		Key(KeyCode.Escape, "Escape");
		Console.WriteLine("    paused: " + race.isPaused + ", time scale " + Time.timeScale);
		Key(KeyCode.Escape, "Escape");
		Console.WriteLine("    paused: " + race.isPaused + ", time scale " + Time.timeScale);
		Scenes.Crash(car.gameObject, 20, -2, "police car");
		Drive(0.1f, "hard crash from behind, hit points " + car.hitPoints + ", alive: " + car.isAlife);
		Console.WriteLine("    distance record saved: " + Mathf.Round(PlayerPrefs.GetFloat("distanceRecord")));
		Click(312, 196, "Menu");
		Console.WriteLine("interstitials shown: " + AdmobAd.Instance().interstitialsShown);
	}

	static void Load(string name) {
		level = name;
		main = Scenes.Load(name);
		Engine.Step();
	}

	// One frame; in the race the host plays physics first: the driving wheels' rpm follow their
	// torque, the car rolls on at its speed, and entering the next part sends that part its trigger.
	static void Frame() {
		mainSceneScript race = main as mainSceneScript;
		if (race != null) {
			CarControl car = race.currentVhicle.GetComponent<CarControl>();
			foreach (WheelCollider wheel in car.wColDrive) wheel.rpm += (wheel.motorTorque * 2 - wheel.rpm) * Time.deltaTime;
			car.transform.position += car.transform.TransformDirection(Vector3.forward) * (car.carSpeedKPH / 3.6f * Time.deltaTime);
			GameObject next = race.visibleParts[2];
			if (car.transform.position.z > next.transform.position.z - race.partLength / 2) next.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
		}
		Engine.Step();
		if (Application.levelAsked != null) Load(Application.levelAsked);
	}

	// Clicks at a point of the scripts' 480x320 layout, scaled to the screen; the screen is shown a
	// frame later, once every script has seen the change.
	static void Click(float x, float y, string step) {
		Input.click = new Vector2(x * Screen.width / 480f, y * Screen.height / 320f);
		Frame();
		Frame();
		Show(step);
	}

	static void Key(KeyCode key, string step) {
		Input.PressKey(key);
		Frame();
		Show(step);
	}

	static void Drive(float seconds, string step) {
		for (float t = 0; t < seconds; t += Engine.step) Frame();
		Show(step);
	}

	static void Show(string step) {
		Console.WriteLine("[" + level + "] " + step);
		foreach (GameObject go in Engine.objects) {
			GUIText text = go.GetComponent<GUIText>();
			if (go.activeSelf && text != null && !string.IsNullOrEmpty(text.text)) Console.WriteLine("    " + text.text);
		}
	}
}
