/*
 * Checks small scene scripts one at a time: siren blinking, skidmark lifetime, crash sounds,
 * music, car specs, the race HUD and interstitial loading. Each test builds only the objects it
 * needs and then runs frames or time.
 */
using UnityEngine;
using Xunit;

public class SceneTests : Game {
	[Fact]
	public void TheSirenLightBlinksFacingTheCamera() {
		GameObject camera = new GameObject("camera");
		camera.transform.position = new Vector3(10, 0, 0);
		GameObject light = new GameObject("siren");
		MeshRenderer mesh = light.AddComponent<MeshRenderer>();
		sirenLightScript siren = light.AddComponent<sirenLightScript>();
		// The camera stands at x 10, so facing it means a yaw of 90.
		siren.camera = camera.transform;
		siren.stopTime = 0.05f;
		siren.lightTime = 0.11f;
		Engine.Step();
		// The light is off on the first frame and on three frames later. It is still on after five
		// more frames and off again one frame after that.
		Assert.False(mesh.enabled);
		Assert.Equal(90, light.transform.eulerAngles.y, 3);
		Frames(3);
		Assert.True(mesh.enabled);
		Frames(5);
		Assert.True(mesh.enabled);
		Frames(1);
		Assert.False(mesh.enabled);
	}

	[Fact]
	public void ASkidmarkVanishesAfterItsLifeTime() {
		GameObject mark = new GameObject("skidmark");
		mark.AddComponent<destroySkidmark>().lifeTime = 0.5f;
		Engine.Run(0.4f);
		// A destroyed object reads as false, so mark tells whether it still exists.
		Assert.True(mark);
		Engine.Run(0.2f);
		Assert.False(mark);
	}

	[Fact]
	public void CrashSoundsPlayForAHitButNotForACheckpointAndShowTheName() {
		crashSounds crash = Scenes.Add<crashSounds>();
		crash.sounds = new[] { new AudioClip() };
		crash.name = "crash";
		crash.transform.position = new Vector3(1, 2, 3);
		Engine.Step();
		crash.gameObject.SendMessage("OnTriggerEnter", Scenes.Zone("checkpoint"));
		// A checkpoint plays nothing. A Car plays the one clip as a one-shot at the object's
		// position.
		Assert.Empty(OneShots());
		crash.gameObject.SendMessage("OnTriggerEnter", Scenes.Zone("Car"));
		AudioSource sound = Assert.Single(OneShots());
		Assert.Same(crash.sounds[0], sound.clip);
		Assert.Equal(crash.transform.position, sound.transform.position);
		Engine.Step();
		// On the next frame, the GUI labels include the object's name.
		Assert.Contains("crash", GUI.labels);
	}

	[Fact]
	public void MusicPlaysARandomClipAndAnotherWhenItEnds() {
		GameObject player = new GameObject("music");
		AudioSource source = player.AddComponent<AudioSource>();
		musicScript music = player.AddComponent<musicScript>();
		music.musicClips = new[] { new AudioClip { length = 1 }, new AudioClip { length = 1 } };
		Engine.Step();
		Assert.Contains(source.clip, music.musicClips);
		Engine.Run(0.9f);
		Assert.True(source.isPlaying);
		Engine.Run(0.2f);
		// The clips are one second long, so still playing after 1.1 seconds means a next clip has
		// begun.
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void CarSpecReadsTheCarAndItsPurchase() {
		GameObject car = (GameObject)Object.Instantiate(Scenes.Car(1), Vector3.zero, Quaternion.identity);
		Engine.Step();
		carSpec spec = car.GetComponent<carSpec>();
		// Reading car 1's spec also writes isBought1, saved as not bought.
		Assert.Equal(new[] { 1500f, 40f, 30f, 750f }, new[] { spec.carMass, spec.carMoblility, spec.carStrength, spec.carPower });
		Assert.Equal(0, spec.isBought);
		Assert.True(PlayerPrefs.HasKey("isBought1"));
	}

	[Fact]
	public void TheRaceHudFindsTheHumanCarStopsEveryBodyAndSizesTheLabels() {
		playerPlaceScript hud = Scenes.Add<playerPlaceScript>();
		hud.cars = new[] { Scenes.Car(0), Scenes.Car(1) };
		hud.cars[0].GetComponent<CarControl>().human = false;
		Engine.Step();
		// Car 0 is set not human, so car 1 is the human one.
		Assert.Equal(1, hud.humanCar);
		Assert.All(hud.cars, car => Assert.True(car.rigidbody.isKinematic));
		// The place label's offset scales with the 480x320 screen.
		Assert.Equal(new Vector2(-480 / 2.2f, 320 / 3.8f), hud.playerPlace.pixelOffset);
		Assert.Equal(10, hud.playerLap.pixelOffset.y);
		Assert.Equal(32, hud.playerPlace.fontSize);
	}

	[Fact]
	public void AnInterstitialIsLoadedWhenItsSceneStarts() {
		Scenes.Add<interstitialAdScript>();
		Engine.Step();
		// Starting the scene loads an interstitial.
		Assert.True(AdmobAd.Instance().isInterstitialLoaded);
	}
}
