/*
 * The host's part: builds, from the game's real scripts, the scenes that the scripts load by name,
 * as Unity would load them from the project. Engine scenes are not written as files, and the art
 * is blank placeholders.
 */
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes {

	// Builds the level in an empty scene and returns its main script.
	public static MonoBehaviour Load(string level) {
		Engine.Clear();
		Application.levelAsked = null;
		switch (level) {
			case "mainMenu":
				Add<interstitialAdScript>();
				mainMenuScript menu = Add<mainMenuScript>();
				menu.loadingEffect = new GameObject("loadingEffect");
				return menu;
			case "modesMenu":
				return Add<modesMenuScript>();
			case "selectDivision":
				selectDivisionScript divisions = Add<selectDivisionScript>();
				divisions.loadingEffect = new GameObject("loadingEffect");
				return divisions;
			case "champMain":
				// No script loads it by name; the host holds it so that it can be opened.
				return Add<champMainScript>();
			case "garage":
				changeCarScript garage = Add<changeCarScript>();
				garage.cars = new[] { Car(0), Car(1) };
				garage.carPrices = new[] { 0, 500 };
				garage.carLocked = new[] { 0, 1 };
				garage.circle = new GameObject("circle");
				garage.lockedText.text = "LOCKED";
				garage.buyItTexture.gameObject.SetActive(false);
				garage.notEnoughTexture.gameObject.SetActive(false);
				return garage;
			case "choseTrack":
				choseMapScript map = Add<choseMapScript>();
				map.tracks = new GUIStyle[20];
				map.trackOpenTexture = new Texture2D[20];
				map.trackCloseTexture = new Texture2D[20];
				Blank(map);
				return map;
			case "loading":
				// Stands for the race of the chosen track.
				mainSceneScript race = Add<mainSceneScript>();
				race.nextTrack = "track" + (PlayerPrefs.GetInt("locationIndex") + 1);
				race.vehicles = new[] { Car(0), Car(1) };
				race.playerResps = new[] { new GameObject("playerResp") };
				race.playerResps[0].transform.position = new Vector3(0, 0, 100);
				race.visibleParts = new GameObject[3];
				race.randomParts = new[] { Part(), Part() };
				race.camera = new GameObject("camera");
				race.camera.tag = "MainCamera";
				race.camera.AddComponent<Camera>();
				race.camera.AddComponent<followTargetCar>();
				race.closeMoney.gameObject.SetActive(false);
				race.clearStage.gameObject.SetActive(false);
				return race;
		}
		return null;
	}

	// The host as physics: a hit on the target at that speed, touching it at localZ along its length.
	public static void Crash(GameObject target, float speed, float localZ, string by) {
		Collision hit = new Collision();
		hit.relativeVelocity = new Vector3(0, 0, speed);
		hit.gameObject = new GameObject(by);
		hit.contacts = new[] { new ContactPoint { point = target.transform.position + new Vector3(0, 0, localZ) } };
		target.SendMessage("OnCollisionEnter", hit);
	}

	// The host as physics: a trigger zone with that tag, for a script's OnTriggerEnter.
	public static Collider Zone(string tag) {
		GameObject zone = new GameObject(tag);
		zone.tag = tag;
		return zone.AddComponent<Collider>();
	}

	public static T Add<T>(string tag = "Untagged") where T : Component, new() {
		GameObject go = new GameObject(typeof(T).Name);
		go.tag = tag;
		T c = go.AddComponent<T>();
		Blank(c);
		return c;
	}

	// Fills a script's art-only fields, and the empty slots of its art arrays, with blank ones.
	public static void Blank(Component c) {
		foreach (FieldInfo f in c.GetType().GetFields()) {
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (t != typeof(GUITexture) && t != typeof(GUIText) && t != typeof(GUIStyle) && t != typeof(Texture2D)) continue;
			Array slots = f.GetValue(c) as Array;
			if (slots != null) {
				for (int i = 0; i < slots.Length; i++) if (slots.GetValue(i) == null) slots.SetValue(Art(t), i);
			} else if (!f.FieldType.IsArray && f.GetValue(c) == null) {
				f.SetValue(c, Art(t));
			}
		}
	}

	static object Art(Type t) {
		if (t == typeof(GUIStyle)) return new GUIStyle();
		if (t == typeof(Texture2D)) return new Texture2D(1, 1);
		GameObject go = new GameObject("blank " + t.Name);
		return t == typeof(GUIText) ? (object)go.AddComponent<GUIText>() : go.AddComponent<GUITexture>();
	}

	// Four wheels, the front two steering and the rear two driving.
	static WheelCollider[] Wheels(GameObject car) {
		WheelCollider[] wheels = new WheelCollider[4];
		for (int i = 0; i < 4; i++) wheels[i] = car.AddComponent<WheelCollider>();
		return wheels;
	}

	// A car prefab as the garage shows it and the race spawns it; the cockpit camera is its own.
	public static GameObject Car(int index) {
		GameObject car = Engine.Prefab(new GameObject("car" + index));
		car.tag = "Car";
		car.AddComponent<Rigidbody>().mass = 1200 + 300 * index;
		car.AddComponent<SphereCollider>().radius = 2;
		CarControl control = car.AddComponent<CarControl>();
		control.carIndex = index;
		control.hitPoints = 30;
		control.maxEngineTorque = 500 + 250 * index;
		control.wColAll = Wheels(car);
		control.wColSteer = new[] { control.wColAll[0], control.wColAll[1] };
		control.wColDrive = new[] { control.wColAll[2], control.wColAll[3] };
		control.HUDCamera = Engine.Prefab(new GameObject("HUDCamera"));
		control.HUDCamera.AddComponent<Camera>();
		car.AddComponent<carSpec>();
		return car;
	}

	// A track part prefab: its closed gate, one traffic waypoint on the part, and its traffic car.
	static GameObject Part() {
		GameObject part = Engine.Prefab(new GameObject("part"));
		partScript p = part.AddComponent<partScript>();
		p.closedObject = Engine.Prefab(new GameObject("closedObject"));
		p.traffic = new[] { Traffic() };
		wayPointScript waypoint = part.AddComponent<wayPointScript>();
		waypoint.parentTrack = part;
		waypoint.nextTargets = new GameObject[0];
		return part;
	}

	// A traffic car sleeps until a visible trigger wakes it.
	public static GameObject Traffic() {
		GameObject car = Engine.Prefab(new GameObject("traffic"));
		car.SetActive(false);
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		carBotScript bot = car.AddComponent<carBotScript>();
		bot.COM = car.transform;
		bot.randomTargets = true;
		bot.gearRatio = new[] { 3f, 2f, 1.5f };
		bot.wColAll = Wheels(car);
		bot.wColSteer = new[] { bot.wColAll[0], bot.wColAll[1] };
		bot.wColDrive = new[] { bot.wColAll[2], bot.wColAll[3] };
		return car;
	}
}
