using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine on a 480x320 screen, where the scripts' 480x320 button
// layout is the screen's own, and builds its scenes through the example's host.
public abstract class Game {
	protected Game() {
		Engine.Reset();
		Screen.width = 480;
		Screen.height = 320;
		AdmobAd.Instance().isInterstitialLoaded = false;
		AdmobAd.Instance().interstitialsShown = 0;
	}

	protected static T Load<T>(string level) where T : MonoBehaviour {
		T main = (T)Scenes.Load(level);
		Engine.Step();
		return main;
	}

	protected static void Frames(int count) {
		for (int i = 0; i < count; i++) Engine.Step();
	}

	protected static void Click(float x, float y) {
		Input.click = new Vector2(x, y);
		Engine.Step();
	}

	protected static void Touch(float x, float y) {
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Began } };
		Engine.Step();
		Input.touches = new Touch[0];
	}

	protected static void Key(KeyCode key) {
		Input.PressKey(key);
		Engine.Step();
	}

	protected static void Crash(GameObject target, float speed, float localZ) {
		Scenes.Crash(target, speed, localZ, "wall");
	}

	protected static AudioSource[] OneShots() {
		return Engine.objects.Where(go => go.name == "One shot audio").Select(go => go.GetComponent<AudioSource>()).ToArray();
	}
}
