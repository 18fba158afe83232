// The game starts to its menu, and Play sends the bull in and starts a run.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstStartShowsTheMenuMakesTheUuidAndGivesFreeRevives()
	{
		// On first start the menu exists and both counters read zero.
		Assert.NotNull(Find("Anchor/Game_Menu_HUD"));
		Assert.Equal("0", Text("Anchor/Game_Menu_HUD/CoinsLabel"));
		Assert.Equal("0", Text("Anchor/Game_Menu_HUD/ScoreLabel"));
		Assert.Equal("Tyge", Get<UISprite>("Anchor/Game_Menu_HUD/CharacterName").spriteName);
		// The stored UUID must parse as a Guid, whatever its format.
		Assert.True(Guid.TryParse(PlayerPrefs.GetString("UUID"), out _));
		Assert.Equal(5, PlayerPrefs.GetInt("SaveMeCount"));
	}

	[Fact]
	public void ReturningPlayerSeesHisCoinsScoreAndCharacterAndKeepsHisUuidAndRevives()
	{
		// The UUID from the first start is kept so the reload below can be checked against it.
		string uuid = PlayerPrefs.GetString("UUID");
		PlayerPrefs.SetInt("Coins", 120);
		PlayerPrefs.SetInt("HighScore", 900);
		PlayerPrefs.SetInt("SelCharacter", 1);
		PlayerPrefs.SetInt("EnableTutorial", 1);
		PlayerPrefs.SetInt("SaveMeCount", 2);
		// Reloading level 1 makes the menu read the prefs set above, and the short run lets it
		// draw them.
		Application.LoadLevel(1);
		Do("run 0.1");
		Assert.Equal("120", Text("Anchor/Game_Menu_HUD/CoinsLabel"));
		Assert.Equal("900", Text("Anchor/Game_Menu_HUD/ScoreLabel"));
		// SelCharacter 1 shows the T-Rawn sprite, where the default showed Tyge.
		Assert.Equal("T-Rawn", Get<UISprite>("Anchor/Game_Menu_HUD/CharacterName").spriteName);
		Assert.Equal(uuid, PlayerPrefs.GetString("UUID"));
		// The stored two revives must survive the reload rather than go back to five.
		Assert.Equal(2, PlayerPrefs.GetInt("SaveMeCount"));
	}

	[Fact]
	public void TheWinningScreensContinueHidesItAndShowsTheMenu()
	{
		GameObject winning = Get<Common_Script>("Anchor").WinningHUD;
		Do("send Anchor/Game_Menu_HUD Play_Clicked");
		// The winning screen is switched on directly instead of by finishing a run.
		winning.SetActive(true);
		Do("send Anchor Continue", "run 0.1");
		Assert.False(winning.activeSelf);
		Assert.NotNull(Find("Anchor/Game_Menu_HUD"));
	}

	[Fact]
	public void PlayBringsTheBullInThenRunsOverRoadMadeAhead()
	{
		Do("send Anchor/Game_Menu_HUD Play_Clicked");
		Assert.Equal(GameState.BullIncoming, MainScript.Instance.gameState);
		Assert.Null(Find("Anchor/Game_Menu_HUD"));
		Assert.NotNull(Find("Anchor/Game_Play_HUD"));
		Do("run 1.5");
		// The bull's entry lasts between 1.5 and 2 seconds, so the state flips only in the second
		// run.
		Assert.Equal(GameState.BullIncoming, MainScript.Instance.gameState);
		Do("run 0.5");
		Assert.Equal(GameState.GameRunning, MainScript.Instance.gameState);
		// Three platforms stand 135 apart along z, from 270 to 540.
		Assert.Equal(new[] { 270f, 405f, 540f }, GameObject.FindGameObjectsWithTag("Platform").Select(p => p.transform.position.z).OrderBy(z => z));

		Do("run 3");
		int distance = Score.distance;
		Do("run 1");
		Transform player = Find("MainPlayer").transform;
		// The first sample must be positive and below the later one, so distance keeps growing.
		Assert.InRange(distance, 1, Score.distance - 1);
		// The camera trails the player by 10 units and the bull by 18, each within 1.
		Assert.Equal(player.position.z - 10f, Find("CameraGO").transform.position.z, 1f);
		Assert.Equal(player.position.z - 18f, Find("Bull").transform.position.z, 1f);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("CoinPat"));
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Kart"));
	}
}
