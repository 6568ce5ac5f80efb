using UnityEngine;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void MainMenuShowsTheRecordAndQuickRaceLoadsTheGarage() {
		mainMenuScript menu = Load<mainMenuScript>("mainMenu");
		Assert.Equal("Record: 0 meters", menu.distanceRecordText.text);
		PlayerPrefs.SetFloat("distanceRecord", 120.4f);
		menu = Load<mainMenuScript>("mainMenu");
		Assert.Equal("HIGHSCORE: 120 meters", menu.distanceRecordText.text);
		Click(415, 205);
		Assert.Equal("garage", Application.levelAsked);
		Assert.True(menu.loadingEffect.activeSelf);
	}
}
