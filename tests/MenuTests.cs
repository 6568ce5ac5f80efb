/*
 * Drives the menu scenes with clicks and touches, then checks which level each scene asks for and
 * what it saves. Click is in GUI space with a top-left origin and is used up by the button it
 * hits. Touch is in screen pixels from the bottom-left and lasts one frame. Several tests load a
 * scene again after changing PlayerPrefs, because the scripts read the saved keys when their scene
 * starts.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void MainMenuShowsTheRecordAndQuickRaceLoadsTheGarage() {
		mainMenuScript menu = Load<mainMenuScript>("mainMenu");
		// With no record saved, the text shows a record of 0.
		Assert.Equal("Record: 0 meters", menu.distanceRecordText.text);
		PlayerPrefs.SetFloat("distanceRecord", 120.4f);
		menu = Load<mainMenuScript>("mainMenu");
		// A saved 120.4 shows as a whole 120, and under a different caption.
		Assert.Equal("HIGHSCORE: 120 meters", menu.distanceRecordText.text);
		Click(415, 205);
		Assert.Equal("garage", Application.levelAsked);
		Assert.True(menu.loadingEffect.activeSelf);
	}

	[Fact]
	public void MainMenuCareerLoadsTheModesAndExitShowsAnInterstitialAndQuits() {
		Load<mainMenuScript>("mainMenu");
		Click(80, 190);
		Assert.Equal("modesMenu", Application.levelAsked);
		// The exit button shows one interstitial before it asks to quit.
		Click(460, 30);
		Assert.Equal(1, AdmobAd.Instance().interstitialsShown);
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void ModesMenuSavesPoliceMadnessAndCampaignOpensComingSoon() {
		modesMenuScript modes = Load<modesMenuScript>("modesMenu");
		Click(415, 180);
		Assert.Equal(1, PlayerPrefs.GetInt("raceIndex"));
		Assert.Equal("garage", Application.levelAsked);
		Click(415, 260);
		// Campaign only raises the coming-soon panel, and a click at the screen's centre closes
		// it.
		Assert.True(modes.isComingSoon);
		Click(240, 160);
		Assert.False(modes.isComingSoon);
	}

	[Fact]
	public void ChampionshipAsksBeforeANewOneAndYesStartsOver() {
		PlayerPrefs.SetInt("playerScore", 7);
		PlayerPrefs.SetInt("playerRaceProgress", 3);
		Load<champMainScript>("champMain");
		Touch(150, 180);
		Touch(150, 125);
		// Neither of the first two touches loads a level; only the yes on the third does.
		Assert.Null(Application.levelAsked);
		Touch(150, 100);
		// Starting over clears the score and the progress, and sets division c.
		Assert.Equal(0, PlayerPrefs.GetInt("playerScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("playerRaceProgress"));
		Assert.Equal("c", PlayerPrefs.GetString("division"));
		Assert.Equal("selectDivision", Application.levelAsked);
	}

	[Fact]
	public void DivisionCIsAlwaysOpenAndAOnlyWhenSavedOpen() {
		PlayerPrefs.SetInt("islockedDivA", 1);
		selectDivisionScript menu = Load<selectDivisionScript>("selectDivision");
		Assert.True(menu.lockedDivA.gameObject.activeSelf);
		Touch(390, 130);
		// While A is saved as locked, touching it saves no division and loads no level.
		Assert.Null(Application.levelAsked);
		Touch(90, 130);
		Assert.Equal("c", PlayerPrefs.GetString("division"));
		Assert.Equal("garage", Application.levelAsked);
		PlayerPrefs.SetInt("islockedDivA", 0);
		menu = Load<selectDivisionScript>("selectDivision");
		Assert.False(menu.lockedDivA.gameObject.activeSelf);
		Touch(390, 130);
		Assert.Equal("a", PlayerPrefs.GetString("division"));
		Assert.Equal("garage", Application.levelAsked);
	}

	[Fact]
	public void GarageCyclesTheCarsWithWrapAndTurnsThem() {
		changeCarScript garage = Load<changeCarScript>("garage");
		Click(450, 130);
		Click(450, 130);
		// Two presses of the right arrow bring the index back to 0.
		Assert.Equal(0, garage.carIndex);
		Click(30, 130);
		// The car on show is read one frame after the click.
		Engine.Step();
		Assert.Equal("car1(Clone)", garage.currentVhicle.name);
		Assert.True(garage.lockedText.gameObject.activeSelf);
		Assert.Equal("Price: 500$", garage.carPrice.text);
		float pedestal = garage.circle.transform.eulerAngles.y, car = garage.currentVhicle.transform.eulerAngles.y;
		for (int i = 0; i < 5; i++) Engine.Step();
		// Over five frames the pedestal and the car both turn by 5 degrees.
		Assert.Equal(pedestal + 5, garage.circle.transform.eulerAngles.y, 2);
		Assert.Equal(car + 5, garage.currentVhicle.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void GarageSellsALockedCarOnlyForEnoughMoney() {
		PlayerPrefs.SetInt("playerMoney", 100);
		changeCarScript garage = Load<changeCarScript>("garage");
		Click(450, 130);
		Click(440, 300);
		// A locked car can't be taken on to the track choice.
		Assert.Null(Application.levelAsked);
		Click(252, 296);
		Assert.True(garage.notEnoughTexture.gameObject.activeSelf);
		Click(245, 202);
		// 100 is short of the 500 price, so only the not-enough panel opens, and its button closes
		// it again.
		Assert.False(garage.isNotEnough || garage.notEnoughTexture.gameObject.activeSelf);

		PlayerPrefs.SetInt("playerMoney", 600);
		garage = Load<changeCarScript>("garage");
		Click(450, 130);
		Click(252, 296);
		Assert.True(garage.buyItTexture.gameObject.activeSelf);
		Click(172, 196);
		Assert.Equal(0, garage.carLocked[1]);
		Assert.Equal(0, PlayerPrefs.GetInt("1"));
		// Buying with 600 takes the 500 price and leaves 100. The car is saved as unlocked under
		// its own index.
		Assert.Equal(100, PlayerPrefs.GetInt("playerMoney"));
		Click(30, 130);
		Click(450, 130);
		// Moving away and back rebuilds the car, which now reads itself as bought.
		Engine.Step();
		Assert.Equal(1, garage.currentVhicle.GetComponent<carSpec>().isBought);
		Click(440, 300);
		Assert.Equal(1, PlayerPrefs.GetInt("carIndex"));
		Assert.Equal("choseTrack", Application.levelAsked);
	}

	[Fact]
	public void TrackChoiceStartsOnlyOpenTracks() {
		Load<choseMapScript>("choseTrack");
		Click(190, 230);
		// A click on a closed track asks for no level.
		Assert.Null(Application.levelAsked);
		Click(190, 70);
		Assert.Equal("loading", Application.levelAsked);
		Assert.Equal(0, PlayerPrefs.GetInt("locationIndex"));
		PlayerPrefs.SetInt("track2", 1);
		choseMapScript map = Load<choseMapScript>("choseTrack");
		// After track2 is saved and the scene reloaded, track 2 gets its open picture while track
		// 3 keeps the closed one.
		Assert.Same(map.trackOpenTexture[2], map.tracks[2].normal.background);
		Assert.Same(map.trackCloseTexture[3], map.tracks[3].normal.background);
		Click(190, 230);
		Assert.Equal("loading", Application.levelAsked);
		Assert.Equal(2, PlayerPrefs.GetInt("locationIndex"));
	}
}
