// What happens during a run, and the road, music and props around it, played through the example's typed commands.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game through the host's typed commands: touch, hit and leave make contacts by tag or
/// by layer, optionally with a given part of the player; swipe, key and gui give input; send
/// delivers a message to the object at a path; run advances game time in seconds. Assertions read
/// objects found by path, PlayerPrefs, the score and mission managers and the host's log. Returning
/// reloads the scene with saved prefs and the tutorial marked done, while tests without it play the
/// tutorial a new install starts with. LoseRun ends a run and waits until Save Me is up.
/// </summary>
public class RunJobsTests : GameTest
{
	static MovementScript Player => Find("MainPlayer").GetComponent<MovementScript>();

	static MissionManager Missions => Find("GameManager").GetComponent<MissionManager>();

	/// <summary>
	/// Bars in order; all three on means no hit taken, and each obstacle contact turns off the
	/// highest bar still on.
	/// </summary>
	static bool[] Bars() => new[] { Score.HealthBar1.activeSelf, Score.HealthBar2.activeSelf, Score.HealthBar3.activeSelf };

	/// <summary>A returning player past the tutorial, with these saved values: the scene is loaded again with them.</summary>
	static void Returning(params (string key, int value)[] prefs)
	{
		// EnableTutorial 1 marks the tutorial done, so the run skips its gated swipes and
		// bounce-only obstacles.
		PlayerPrefs.SetInt("EnableTutorial", 1);
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		// The prefs must be written before this reload because the scene reads them while
		// starting, and the tenth of a second lets that start-up finish.
		Application.LoadLevel(1);
		Do("run 0.1");
	}

	/// <summary>Two obstacles, then the hit that ends the run; Save Me opens three seconds later.</summary>
	static void LoseRun() => Do("touch Obstacle", "touch Obstacle", "hit Obstacle", "run 3.1");

	[Fact]
	public void SwipesChangeLaneJumpAndRollOnceTheTutorialAllowsThem()
	{
		StartRun();
		// Before the FreeToSwipeLeftRight contact the tutorial ignores lane swipes, so the runner
		// stays in the middle lane 1.
		Do("swipe left", "run 0.5");
		Assert.Equal(1, Player.playerLane);
		// Once swipes are allowed, lanes sit 5 units apart around x = 0: lane 0 near -5 and lane 2
		// near 5, within 0.5.
		Do("touch FreeToSwipeLeftRight", "swipe left", "run 0.5");
		Assert.Equal(0, Player.playerLane);
		Assert.Equal(-5f, Find("MainPlayer").transform.position.x, 0.5f);
		Do("swipe right", "swipe right", "run 0.5");
		Assert.Equal(2, Player.playerLane);
		Assert.Equal(5f, Find("MainPlayer").transform.position.x, 0.5f);
		// A jump lifts the runner above y = 2 within 0.2 s, and a down swipe 1.5 s later starts
		// the roll.
		Do("swipe up", "run 0.2");
		Assert.True(Find("MainPlayer").transform.position.y > 2f);
		Do("run 1.5", "swipe down");
		Assert.Equal(PlayerAnimation.Roll, Player.playerAnimation);
	}

	[Fact]
	public void TutorialContactsShowArrowsAndAllowMovesAndTutCompleteEndsIt()
	{
		// A saved level 3 without EnableTutorial still plays the tutorial; its counter reads x1
		// until TutComplete and x4 afterwards.
		PlayerPrefs.SetInt("CurrentLevel", 3);
		StartRun();
		Do("touch TUT-COL-LEFT");
		Assert.NotNull(Find("Anchor/Game_Play_HUD/LeftArrow"));
		// Only the arrowed direction counts: from lane 1, a working right swipe and then a left
		// would end in lane 1, so lane 0 shows the right swipe was ignored.
		Do("swipe right", "swipe left", "run 0.3");
		Assert.Equal(0, Player.playerLane);
		Do("touch TUT-COL-UP");
		Assert.NotNull(Find("Anchor/Game_Play_HUD/TopArrow"));
		Do("swipe up", "run 0.2");
		Assert.True(Find("MainPlayer").transform.position.y > 2f);
		Assert.Equal("x1", Text("Anchor/Game_Play_HUD/Level/MissionCounter"));
		// About a second after the jump both arrows are gone.
		Do("run 0.8");
		Assert.Null(Find("Anchor/Game_Play_HUD/LeftArrow"));
		Assert.Null(Find("Anchor/Game_Play_HUD/TopArrow"));
		// TutComplete saves EnableTutorial as 1, shows CompleteLabel and removes every
		// TutEnv-tagged object.
		Do("touch TutComplete", "run 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("EnableTutorial"));
		Assert.NotNull(Find("Anchor/Game_Play_HUD/CompleteLabel"));
		Assert.Equal("x4", Text("Anchor/Game_Play_HUD/Level/MissionCounter"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("TutEnv"));
		// The label is at full scale one second later and shrunk to zero two seconds after that.
		Do("run 1");
		Assert.Equal(Vector3.one, Find("Anchor/Game_Play_HUD/CompleteLabel").transform.localScale);
		Do("run 2");
		Assert.Equal(Vector3.zero, Find("Anchor/Game_Play_HUD/CompleteLabel").transform.localScale);
	}

	[Fact]
	public void CoinsAddToTheRunTheWalletAndTheMissionAndTheMagnetPullsThem()
	{
		StartRun();
		// One coin counts in the run, in the saved wallet and against the 100-coin mission, whose
		// label drops to 99 left, and it logs the coin sound.
		Do("touch Coins");
		Assert.Equal(1, Score.Coins);
		Assert.Equal(1, Score.GetCoins());
		Assert.Equal("Collect 100 Coins.  [b1d968]99 Left[-]", Missions.FirstMissionLabel.text);
		Assert.True(Logged("PlayOneShot CoinCollect"));
		// Together these two contacts add 11 coins, giving 12 in both run and wallet, and put one
		// letter in TotalLetterCount.
		Do("touch CoinPat", "touch Multiplier");
		Assert.Equal(12, Score.Coins);
		Assert.Equal(12, Score.GetCoins());
		Assert.Equal(1, Score.TotalLetterCount);

		// With the magnet on, a coin pattern that enters the player's PowerRange is pulled in, so
		// within a second some CoinPat lies less than 10 units from the runner.
		Do("touch Magnet", "touch CoinPat MainPlayer/PowerRange", "run 1");
		Vector3 player = Find("MainPlayer").transform.position;
		Assert.Contains(GameObject.FindGameObjectsWithTag("CoinPat"), c => Vector3.Distance(c.transform.position, player) < 10f);
	}

	[Theory]
	[InlineData("Magnet", "MAGNET", PlayerState.Magnetron, "Store Upgrade_IMG_king's Bling")]
	[InlineData("PogoStick", "PogoStick", PlayerState.PogoStick, "Store Upgrade_IMG_Shoe")]
	[InlineData("Sprinter", "Copter", PlayerState.Invincible, "Store Upgrade_IMG_Jacket")]
	public void PowerUpHoldsItsStateForTheUpgradedTimeThenResets(string tag, string upgrade, PlayerState state, string image)
	{
		// Upgrade level 1 for this power-up, saved before the run so that its duration follows it.
		PlayerPrefs.SetInt(upgrade, 1);
		StartRun();
		float speed = Player.speed;
		// At 1.1 s the slider shows 80 to 90 percent left, the HUD shows the power-up's image and
		// the runner is faster.
		Do("touch " + tag, "run 1.1");
		Assert.Equal(state, MainScript.Instance.playerState);
		Assert.Equal(image, Get<UISprite>("Anchor/Game_Play_HUD/PowerUp/PowerUpImage").spriteName);
		Assert.InRange(Get<UISlider>("Anchor/Game_Play_HUD/PowerUp/PowerUpSlider").sliderValue, 0.8f, 0.9f);
		Assert.True(Player.speed > speed);
		// The state still holds at 6.7 s and is over by 7.2 s, so the level-1 duration ends
		// between them; speed then returns exactly to its starting value.
		Do("run 5.6");
		Assert.Equal(state, MainScript.Instance.playerState);
		Do("run 0.5");
		Assert.Equal(PlayerState.Ordinary, MainScript.Instance.playerState);
		Assert.Null(Find("Anchor/Game_Play_HUD/PowerUp"));
		Assert.Equal(speed, Player.speed);
		Assert.False(Player.IsSuperSneaker);
	}

	[Fact]
	public void ObstacleContactsCostHealthBarsAndTheLastHitEndsTheRun()
	{
		// Past the tutorial, obstacle contacts cost health bars instead of only bouncing the
		// runner.
		Returning();
		StartRun();
		// A Kart contact turns off the third bar and makes the runner blink.
		Do("touch Kart");
		Assert.Equal(new[] { true, true, false }, Bars());
		Assert.True(Player.IsBlink);
		// After 3.5 s a Tree contact turns off the second bar; with one bar left the run goes on.
		Do("run 3.5", "touch Tree");
		Assert.Equal(new[] { true, false, false }, Bars());
		Assert.False(MainScript.Instance.game_over);
		// The hit ends the run and saves its distance as the best score, since no best had been
		// saved.
		Do("hit Obstacle");
		Assert.True(MainScript.Instance.game_over);
		Assert.True(Score.distance > 0);
		Assert.Equal(Score.distance, Score.GetScore());
		// 1.5 s after the hit the bull's flash renderer and its unmuted audio source are on.
		Do("run 1.5");
		Assert.True(Get<MeshRenderer>("Bull/BullModel/Flash").enabled);
		Assert.True(Get<AudioSource>("Bull/BullModel").enabled);
		Assert.False(Get<AudioSource>("Bull/BullModel").mute);
		// Save Me is not up 2.9 s after the hit but is by 3.1 s, in place of the play HUD.
		Do("run 1.4");
		Assert.Null(Find("Anchor/SaveMe_HUD"));
		Do("run 0.2");
		Assert.NotNull(Find("Anchor/SaveMe_HUD"));
		Assert.Null(Find("Anchor/Game_Play_HUD"));
	}

	[Fact]
	public void InTheTutorialObstaclesOnlyBounceTheRunner()
	{
		// Without Returning the tutorial runs: obstacles take health down to 75 but do not end the
		// run.
		StartRun();
		Do("touch Obstacle", "touch SlideOb", "hit Obstacle");
		Assert.Equal(75, Score.playerHealth);
		// The contact sends the runner backwards at -0.8, and within 0.9 s it runs forward at 1
		// again.
		Assert.Equal(-0.8f, Player.direction);
		Assert.False(MainScript.Instance.game_over);
		Do("run 0.9");
		Assert.Equal(1f, Player.direction);
	}

	[Fact]
	public void HillsPlacePooledObstaclesOnTheirCheckpointsWhenTheyComeInSight()
	{
		GameObject[] pieces = Find("GameManager").GetComponent<CreateScript>()._Village;
		// Every road piece becomes piece 2, so only hills are laid.
		for (int i = 0; i < pieces.Length; i++) pieces[i] = pieces[2]; // a road of hill pieces only
		StartRun();
		// After 11.25 s the three hills at or ahead of the camera each hold an active pooled
		// obstacle, never a WideSmallBarrigade, on all four checkpoints; positions are compared
		// with Vector3's approximate ==.
		Do("run 11.25");
		GameObject[] pool = Find("GameManager").GetComponent<ObjectPoolingScript>()._obstaclePoolArr;
		float camera = Find("CameraGO").transform.position.z;
		HillPointsScripts[] hills = Host.ActiveObjects().Where(g => g.name == "Hill" && g.transform.position.z >= camera)
			.Select(g => g.GetComponent<HillPointsScripts>()).ToArray();
		Assert.Equal(3, hills.Length);
		Assert.All(hills.SelectMany(h => new[] { h._checkPoint1, h._checkPoint2, h._checkPoint3, h._checkPoint4 }),
			p => Assert.Contains(pool, o => o.activeSelf && o.transform.position == p.transform.position && o.name != "WideSmallBarrigade"));
	}

	[Fact]
	public void HillsInSightBeyondThePoolsFreeObstaclesLeaveCheckpointsEmpty()
	{
		GameObject[] pieces = Find("GameManager").GetComponent<CreateScript>()._Village;
		for (int i = 0; i < pieces.Length; i++) pieces[i] = pieces[2];
		ObjectPoolingScript pool = Find("GameManager").GetComponent<ObjectPoolingScript>();
		// Dropping the pool's last obstacle leaves eleven obstacles for the three hills' twelve
		// checkpoints.
		pool._obstaclePoolArr = pool._obstaclePoolArr[..^1]; // eleven obstacles for three hills' twelve checkpoints
		StartRun();
		Do("run 11.25");
		// Every obstacle past index 0 ends up in use, and because Dispose fails on script errors,
		// running out of obstacles must not raise one.
		Assert.All(pool._obstaclePoolArr.Skip(1), o => Assert.True(o.activeSelf));
	}

	[Fact]
	public void EachLevelsRoadGetsHarderAtOneThousandAndSevenThousand()
	{
		// At level 11 the road is MEDIUM below 1000 distance, MEDIUM_HARD from 1000 to 7000 and
		// HARD beyond 7000, checked at 20, 100 and 620 s.
		Returning(("CurrentLevel", 11));
		StartRun();
		Do("run 20");
		Assert.InRange(Score.distance, 1, 999);
		Assert.Equal(DifficultyLevel.MEDIUM, MainScript.Instance.difficultyLevel);
		Do("run 80");
		Assert.InRange(Score.distance, 1000, 7000);
		Assert.Equal(DifficultyLevel.MEDIUM_HARD, MainScript.Instance.difficultyLevel);
		Do("run 520");
		Assert.True(Score.distance > 7000);
		Assert.Equal(DifficultyLevel.HARD, MainScript.Instance.difficultyLevel);
		Assert.False(MainScript.Instance.IsLevelEasy);

		// Returning reloads the scene within the same test; at level 2 the road is EASY_MEDIUM
		// after 100 s.
		Returning(("CurrentLevel", 2));
		StartRun();
		Do("run 100");
		Assert.Equal(DifficultyLevel.EASY_MEDIUM, MainScript.Instance.difficultyLevel);
	}

	[Fact]
	public void SaveMeRevivesWhileRevivesLastAndItsTimerEndsInGameOver()
	{
		Returning();
		StartRun();
		LoseRun();
		// With no SaveMeCount saved, the HUD offers 5 revives and asks for 1 on this first loss.
		Assert.Equal("1", Text("Anchor/SaveMe_HUD/RequiredRevives"));
		Assert.Equal("5", Text("Anchor/SaveMe_HUD/TotalRevives"));
		// Three seconds on, the timer's fill is 0, yet paying still revives.
		Do("run 3");
		Assert.Equal(0f, Get<UISprite>("Anchor/SaveMe_HUD/Timer").fillAmount);
		// Paying spends one revive (5 to 4), closes Save Me, brings back the play HUD and makes
		// the runner blink; it covers more than 10 units in the next 3 s, after which the blink
		// has stopped.
		Do("send Anchor/SaveMe_HUD Spend_Coins", "run 0.1");
		Assert.Equal(4, PlayerPrefs.GetInt("SaveMeCount"));
		Assert.Null(Find("Anchor/SaveMe_HUD"));
		Assert.NotNull(Find("Anchor/Game_Play_HUD"));
		Assert.True(Player.IsBlink);
		float z = Find("MainPlayer").transform.position.z;
		Do("run 3");
		Assert.True(Find("MainPlayer").transform.position.z > z + 10f);
		Assert.False(Player.IsBlink);

		// The second loss asks for 2 revives; left alone, Save Me gives way to game over within
		// 3.5 s and no revive is spent.
		Do("hit Obstacle", "run 3.1");
		Assert.Equal("2", Text("Anchor/SaveMe_HUD/RequiredRevives"));
		Do("run 3.5");
		Assert.Null(Find("Anchor/SaveMe_HUD"));
		Assert.NotNull(Find("Anchor/Game_Over_HUD"));
		Assert.Equal(GameState.GameOver, MainScript.Instance.gameState);
		Assert.Equal(4, PlayerPrefs.GetInt("SaveMeCount"));
	}

	[Fact]
	public void WithoutRevivesSaveMeOpensTheirPopupWhichLeadsToTheShopsRevivePanel()
	{
		// With SaveMeCount 0, paying opens the not-enough popup over the game-over screen, and its
		// button opens the shop on the Starters panel.
		Returning(("SaveMeCount", 0));
		StartRun();
		LoseRun();
		Do("send Anchor/SaveMe_HUD Spend_Coins", "run 0.1");
		Assert.NotNull(Find("Anchor/Not_Enough_Revive_HUD"));
		Assert.NotNull(Find("Anchor/Game_Over_HUD"));
		Do("send Anchor/Not_Enough_Revive_HUD Get_Here_Clicked");
		Assert.Null(Find("Anchor/Not_Enough_Revive_HUD"));
		Assert.NotNull(Find("Anchor/Game_shop_HUD/Starters_Panel"));
		Assert.Null(Find("Anchor/Game_shop_HUD/Power_Up_Panel"));
	}

	[Fact]
	public void GameOverCountsToTheRunsDistanceAndCoinsAndRetryStartsARunAtOnce()
	{
		// The saved best of 5 is beaten by this run, so NewHighScore appears.
		Returning(("HighScore", 5));
		StartRun();
		Do("touch Coins", "touch Coins", "touch Coins", "run 4");
		LoseRun();
		Do("run 3.5");
		// Left alone, Save Me gives way to game over; 3.5 s on, the score is still counting, rises
		// by 1 in the next 0.02 s and equals the run's distance 2 s later.
		int counted = int.Parse(Text("Anchor/Game_Over_HUD/Score"));
		Do("run 0.02");
		Assert.Equal(counted + 1, int.Parse(Text("Anchor/Game_Over_HUD/Score")));
		Do("run 2");
		Assert.Equal(Score.distance.ToString(), Text("Anchor/Game_Over_HUD/Score"));
		// RunCoins is this run's 3 coins and Coins is the wallet, also 3 because no coins were
		// saved.
		Assert.Equal("3", Text("Anchor/Game_Over_HUD/RunCoins"));
		Assert.Equal("3", Text("Anchor/Game_Over_HUD/Coins"));
		Assert.Equal(Score.distance.ToString(), Text("Anchor/Game_Over_HUD/BestScore"));
		Assert.NotNull(Find("Anchor/Game_Over_HUD/NewHighScore"));

		// Retry skips the menu: the play HUD is up at once with distance 0, and the run is under
		// way 2 s later.
		Do("send Anchor/Game_Over_HUD Retry_Clicked", "run 0.1");
		Assert.Null(Find("Anchor/Game_Menu_HUD"));
		Assert.NotNull(Find("Anchor/Game_Play_HUD"));
		Assert.Equal(0, Score.distance);
		Do("run 2");
		Assert.Equal(GameState.GameRunning, MainScript.Instance.gameState);
	}

	[Fact]
	public void ASignedInPlayersBestScoreGoesToFacebookAtGameOver()
	{
		// Host.Settings points RUNNER_FB_GRAPH at a temporary JSON file holding the signed-in user
		// and one friend; posted scores are written into it.
		string graph = Path.GetTempFileName();
		File.WriteAllText(graph, "{\"me\":{\"id\":\"1\",\"name\":\"Ann\"},\"friends\":[{\"id\":\"2\",\"name\":\"Bob\"}]}");
		Host.Settings["RUNNER_FB_GRAPH"] = graph;
		PlayerPrefs.SetInt("EnableTutorial", 1);
		// Sign-in happens on the leaderboard screen before the run.
		Do("send Anchor/Game_Menu_HUD HighScore_Clicked", "send Anchor/LeaderBoard_Hud OnFBLoginClicked", "send Anchor/LeaderBoard_Hud OnBackButtonClicked", "run 0.1");
		StartRun();
		Do("run 4");
		LoseRun();
		// Touching Save Me's background goes straight to game over, where the best score is posted
		// into the file as a score field.
		Do("send Anchor/SaveMe_HUD OnBackGroundTouch", "run 0.5");
		int posted = Score.GetScore();
		Assert.Contains("\"score\": " + posted, File.ReadAllText(graph));

		// After a retry and 8 s of running the network is switched off, so the new, higher best
		// goes unposted and the file still holds the earlier score.
		Do("send Anchor/Game_Over_HUD Retry_Clicked", "run 2", "run 6", "net off");
		LoseRun();
		Do("send Anchor/SaveMe_HUD OnBackGroundTouch", "run 0.5");
		Assert.True(Score.GetScore() > posted);
		Assert.Contains("\"score\": " + posted, File.ReadAllText(graph));
		File.Delete(graph);
	}

	[Theory]
	[InlineData("Home_Clicked", "Anchor/Game_Menu_HUD")]
	[InlineData("Mission_Clicked", "Anchor/Game_Pause_HUD/MissionButtons")]
	[InlineData("SettingClicked", "Anchor/Game_Setting_HUD")]
	[InlineData("Store_Clicked", "Anchor/Game_shop_HUD")]
	[InlineData("Shop_Clicked", "Anchor/Game_shop_HUD")]
	[InlineData("Our_Gang_Clicked", "Anchor/OurGangHUD")]
	[InlineData("HighScore_Clicked", "Anchor/LeaderBoard_Hud")]
	public void GameOverButtonsOpenTheirScreens(string button, string screen)
	{
		Returning();
		StartRun();
		LoseRun();
		// Touching Save Me's background goes straight to game over, and that screen's button then
		// opens its screen.
		Do("send Anchor/SaveMe_HUD OnBackGroundTouch", "send Anchor/Game_Over_HUD " + button, "run 0.1");
		Assert.NotNull(Find(screen));
	}

	[Fact]
	public void PauseStopsTheRunAndResumeRetryAndHomeLeaveIt()
	{
		StartRun();
		// Escape pauses the game: the pause buttons replace the play HUD and the runner's z stays
		// fixed while paused.
		Do("key Escape", "run 0.5");
		Assert.Equal(GameState.GamePaused, MainScript.Instance.gameState);
		Assert.NotNull(Find("Anchor/Game_Pause_HUD/PauseButtons"));
		Assert.Null(Find("Anchor/Game_Play_HUD"));
		float z = Find("MainPlayer").transform.position.z;
		Do("run 1");
		Assert.Equal(z, Find("MainPlayer").transform.position.z);
		// A second Escape resumes, and a third pauses at once, without any time passing.
		Do("key Escape", "run 0.5");
		Assert.Equal(GameState.GameRunning, MainScript.Instance.gameState);
		Assert.True(Find("MainPlayer").transform.position.z > z);
		Do("key Escape");
		Assert.Equal(GameState.GamePaused, MainScript.Instance.gameState);
		Assert.NotNull(Find("Anchor/Game_Pause_HUD"));
		Do("send Anchor/Game_Pause_HUD Resume_Clicked");
		// Settings opened from the pause screen go back to the pause screen, not to the run.
		Do("send Anchor Pause_Clicked", "send Anchor/Game_Pause_HUD Setting_Clicked", "send Anchor/Game_Setting_HUD Back_Clicked");
		Assert.NotNull(Find("Anchor/Game_Pause_HUD"));
		// The app losing focus pauses a running game.
		Do("send Anchor/Game_Pause_HUD Resume_Clicked", "send Anchor OnApplicationPause true");
		Assert.Equal(GameState.GamePaused, MainScript.Instance.gameState);
		Assert.NotNull(Find("Anchor/Game_Pause_HUD"));

		Do("send Anchor/Game_Pause_HUD Retry_Clicked", "run 2");
		Assert.NotNull(Find("Anchor/Game_Play_HUD"));
		Assert.Equal(GameState.GameRunning, MainScript.Instance.gameState);
		// Home from pause returns to the menu in GameReady; the menu's mission screen is the pause
		// HUD's MissionButtons, and HomeMisssion_Clicked goes back to the menu.
		Do("send Anchor Pause_Clicked", "send Anchor/Game_Pause_HUD Home_Clicked", "run 0.1");
		Assert.NotNull(Find("Anchor/Game_Menu_HUD"));
		Assert.Equal(GameState.GameReady, MainScript.Instance.gameState);
		Do("send Anchor/Game_Menu_HUD Mission_Clicked");
		Assert.NotNull(Find("Anchor/Game_Pause_HUD/MissionButtons"));
		Do("send Anchor/Game_Pause_HUD HomeMisssion_Clicked");
		Assert.NotNull(Find("Anchor/Game_Menu_HUD"));
	}

	[Fact]
	public void HeadStartPickerTakesOneChoiceInItsWindowAndItemsSpendTheirCounts()
	{
		// The player owns one AirDrop and nothing else.
		PlayerPrefs.SetInt("AirDrop", 1);
		StartRun();
		// Right at the start the picker takes no choice; after 3 s AirDrop is taken, and later
		// choices, by gui or by message, do not replace it.
		Do("gui GhostBull");
		Assert.Equal(HeadStart.None, MainScript.Instance._HeadStart);
		Do("run 3", "gui AirDrop", "gui Invincible");
		Assert.Equal(HeadStart.Airdrop, MainScript.Instance._HeadStart);
		Do("send Anchor/Game_Play_HUD Invincible");
		Assert.Equal(HeadStart.Airdrop, MainScript.Instance._HeadStart);
		// By the end the single AirDrop has been spent and the choice is still Airdrop.
		Do("send Anchor/Game_Play_HUD GhostBull", "send Anchor/Game_Play_HUD AirDrop");
		Assert.Equal(0, PlayerPrefs.GetInt("AirDrop"));
		Assert.Equal(HeadStart.Airdrop, MainScript.Instance._HeadStart);
	}

	[Fact]
	public void CompletingTheSubMissionsPaysTheRewardAndMovesToTheNextLevel()
	{
		// One coin and one jump short of the first level's two missions, which the pause screen
		// shows as 1 left each and 0% done.
		Returning(("Coins", 99), ("TotalJumpOvers", 19));
		StartRun();
		Do("send Anchor Pause_Clicked");
		Assert.Equal("Collect 100 Coins.  [b1d968]1 Left[-]", Text("Anchor/Game_Pause_HUD/Missions/FirstMission"));
		Assert.Equal("Jump Over 20 Obstacles. [b1d968]1 Left[-]", Text("Anchor/Game_Pause_HUD/Missions/SecondMission"));
		Assert.Equal("0% Done", Text("Anchor/Game_Pause_HUD/Missions/MissionPercentage"));
		// A jump with a contact on layer 15 counts as a jump-over (19 to 20) and costs no health
		// bar.
		Do("send Anchor/Game_Pause_HUD Resume_Clicked", "swipe up", "touch layer:15");
		Assert.Equal(20, Score.TotalJumpOvers);
		Assert.Equal(new[] { true, true, true }, Bars());
		// The last coin completes the level: 99 + 1 = 100 plus the 50-coin reward gives 150, the
		// counter reads x2 and the next mission asks for gold letters.
		Do("touch Coins");
		Assert.Equal(1, Missions.CurrentLevelNumber);
		Assert.Equal(150, Score.GetCoins());
		Assert.Equal("x2", Text("Anchor/Game_Play_HUD/Level/MissionCounter"));
		Assert.Equal("Collect 2 Gold Letters. [b1d968]2 Left[-]", Missions.FirstMissionLabel.text);
		// The mission-complete banner is up 1.1 s later.
		Do("run 1.1");
		Assert.NotNull(Find("Anchor/DailyMissionTokenHUD/MissionComplete"));

		// A saved level 2 with 2 magnets loads as level 3, showing the second mission line and its
		// check.
		Returning(("CurrentLevel", 2), ("TotalMagnetCount", 2));
		Assert.Equal(3, Missions.CurrentLevelNumber);
		Assert.True(Missions.SecondMissionLabel.gameObject.activeSelf && Missions.Check2.gameObject.activeSelf);
		// A saved level 8 with these counts loads with a slide mission that has all 100 left.
		Returning(("CurrentLevel", 8), ("TotalShoeCount", 6), ("TotalTshirtCount", 6), ("TotalRollDowns", 40));
		Assert.Equal("Slide below 100 Obstacle. [b1d968]100 Left[-]", Missions.FirstMissionLabel.text);
	}

	[Fact]
	public void ASavedGameWhoseLevelIsCompleteAtStartPaysItsRewardOnce()
	{
		// Host.Reset starts a new process, so the loaded scene itself must pay any reward that the
		// saved game has earned.
		Host.Reset(); // a new process: the level is loaded with the saved game
		// Level 1 counts as complete on load: level 2 and 200 + 100 = 300 coins.
		Returning(("CurrentLevel", 1), ("Coins", 200), ("TotalLetterCount", 2), ("TotalRollDowns", 10));
		Assert.Equal((2, 300), (Missions.CurrentLevelNumber, Score.GetCoins()));
		// Playing and then going home must not pay the same reward again.
		Do("send Anchor/Game_Menu_HUD Play_Clicked", "run 2", "send Anchor Pause_Clicked", "send Anchor/Game_Pause_HUD Home_Clicked", "run 0.1");
		Assert.Equal((2, 300), (Missions.CurrentLevelNumber, Score.GetCoins()));
	}

	[Fact]
	public void TheLastLevelsCompletionShowsAllMissionsDone()
	{
		// Level 19 is two-thirds done, with only the coin mission (99999 of 100000) left.
		Returning(("CurrentLevel", 19), ("Coins", 99999), ("TotalLetterCount", 15), ("TotalMagnetCount", 15));
		StartRun();
		Assert.Equal("67% Done", Missions.MissionPercentage.text);
		// One coin completes the last level: 99999 + 1 + 700 reward = 100700, the counter reads
		// x20 and the all-missions-done screen shows.
		Do("touch Coins");
		Assert.Equal(20, Missions.CurrentLevelNumber);
		Assert.Equal(100700, Score.GetCoins());
		Assert.Equal("x20", Text("Anchor/Game_Play_HUD/Level/MissionCounter"));
		Assert.True(Missions.AllMissionDoneScreen.activeSelf);
		Assert.Equal("Collect 100000 Coins.   [b1d968] Done[-]", Missions.FirstMissionLabel.text);
		// Reloading keeps level 20 and the coins and shows the done screen again without paying a
		// second time.
		Application.LoadLevel(1);
		Do("run 0.1");
		Assert.Equal((20, 100700), (Missions.CurrentLevelNumber, Score.GetCoins()));
		Assert.True(Missions.AllMissionDoneScreen.activeSelf);
	}

	[Fact]
	public void DailyLetterIsPlacedAheadAndCollectedAndTheDailyScreenShowsTheWord()
	{
		StartRun();
		// The day's word is saved under ChalangeString and is one of the scene's daily words.
		string word = PlayerPrefs.GetString("ChalangeString");
		Assert.Contains(word, Scene.DailyWords);
		GameObject letter = Find("Pool/DailyChallengeLetter");
		Assert.NotNull(letter);
		// The letter sits exactly 67.34 units past some platform's z.
		Assert.Contains(GameObject.FindGameObjectsWithTag("Platform"), p => p.transform.position.z + 67.34f == letter.transform.position.z);
		// Collecting the letter sets IndexVal to 1, hides the letter and marks the word's first
		// letter white in the HUD.
		Do("touch DailyChallenge", "run 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("IndexVal"));
		Assert.False(letter.activeSelf);
		Assert.Equal("[ffffff]" + word[0] + "[-]" + word.Substring(1), Text("Anchor/DailyMissionTokenHUD/DailyText/DailyTokenLabel"));

		// The menu's daily panel shows the same marked word, and the cell for today's weekday
		// reads Today.
		Do("send Anchor Pause_Clicked", "send Anchor/Game_Pause_HUD Home_Clicked", "run 0.1", "send Anchor/Game_Menu_HUD Missions_Clicked", "run 0.1");
		Assert.Equal("[ffffff]" + word[0] + "[-]" + word.Substring(1), Text("Anchor/Game_Daily_HUD/Daily_Panel/Word"));
		Assert.Equal("Today", Text("Anchor/Game_Daily_HUD/Daily_Panel/Week/" + System.DateTime.Now.DayOfWeek));
		Assert.StartsWith("Next Challenge \nin [ffcc00]", Text("Anchor/Game_Daily_HUD/Daily_Panel/NextChallenge"));
	}

	[Fact]
	public void TheWordsLastLetterGivesARewardAndItsTokenAndNoMoreLettersCome()
	{
		StartRun();
		int length = PlayerPrefs.GetString("ChalangeString").Length;
		// Collects every letter of the word, one contact each.
		for (int i = 0; i < length; i++) Do("touch DailyChallenge", "run 0.1");
		// Completion saves 1 and grants one reward item, which adds 1 to exactly one of the three
		// item counts.
		Assert.Equal(1, PlayerPrefs.GetInt("DailyChallangeCompletValue"));
		Assert.Contains(MovementScript.RewardItem, new[] { "AirDrop", "Invincibility", "GhostBull" });
		Assert.Equal(1, PlayerPrefs.GetInt("AirDrop") + PlayerPrefs.GetInt("Invinciblity") + PlayerPrefs.GetInt("GhostBull"));
		Do("run 4");
		// Four seconds later the challenge-complete screen shows an Icon_ sprite.
		Assert.StartsWith("Icon_", Get<UISprite>("Anchor/DailyMissionTokenHUD/ChallengeComplete/ChallengeReward").spriteName);
		// After an EnvironmentDestroy exit and 4 s, no letter is left in the pool.
		Do("leave EnvironmentDestroy MainPlayer/PowerRange", "run 4");
		Assert.Null(Find("Pool/DailyChallengeLetter"));
	}

	[Fact]
	public void CurvePathBendsTheRoadOnItsTimerAndTheFadeSetsItsShaderValues()
	{
		// Before a run the road material already holds its starting curve, fade colour and
		// distance.
		Material road = Find("GameManager").GetComponent<CurvePath>().Mats[0];
		Assert.Equal(new Vector4(40000f, 50000f, 45000f, 0f), road.GetVector("_FarCurve"));
		Assert.Equal(new Color(77f, 35f, 80f) / 255f, road.GetColor("_FadeOutColor"));
		Assert.Equal(0.4f, road.GetFloat("_Dist"));
		StartRun();
		// After 1 s the near curve has begun to bend, and pausing freezes it.
		Do("run 1");
		Vector4 near = road.GetVector("_NearCurve");
		Assert.InRange(near.x, 5f, 60f);
		Do("send Anchor Pause_Clicked", "run 0.5");
		Assert.Equal(near, road.GetVector("_NearCurve"));
		// 4.5 s after resuming, the curve has settled at (60, -80) with QOffset.x at 0; it then
		// swings to about 1.5 to 2 with _Dist 50 and, 26 s later, to about -2 to -1.5 with _Dist
		// 40.
		Do("send Anchor/Game_Pause_HUD Resume_Clicked", "run 4.5");
		Assert.Equal(new Vector4(60f, -80f, 0f, 0f), road.GetVector("_NearCurve"));
		Assert.Equal(0f, road.GetVector("_QOffset").x);
		Do("run 2");
		Assert.InRange(road.GetVector("_QOffset").x, 1.5f, 2f);
		Assert.Equal(50f, road.GetFloat("_Dist"));
		Do("run 26");
		Assert.InRange(road.GetVector("_QOffset").x, -2f, -1.5f);
		Assert.Equal(40f, road.GetFloat("_Dist"));
	}

	[Fact]
	public void MusicFollowsMenuAndRunAndTheSoundSettingMutesEffects()
	{
		// The camera's environment source plays MenuMusic on the menu and switches to GameMusic
		// once a run starts.
		AudioSource music = Find("CameraGO/AudioManager").GetComponent<Audiomanager>().audioSourceEnvironment;
		Assert.Equal("MenuMusic", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.True(Logged("Play MenuMusic"));
		StartRun();
		Assert.Equal("GameMusic", music.clip.name);
		Do("touch Coins");
		Assert.True(Logged("PlayOneShot CoinCollect"));
		Assert.False(Logged("(muted)"));
		// Toggling sound in the settings mutes the music and makes later one-shots log as muted.
		Do("send Anchor Pause_Clicked", "send Anchor/Game_Pause_HUD Setting_Clicked", "send Anchor/Game_Setting_HUD Sound_Clicked",
			"send Anchor/Game_Setting_HUD Back_Clicked", "send Anchor/Game_Pause_HUD Resume_Clicked", "touch Magnet");
		Assert.True(Logged("PlayOneShot ChainCollect (muted)"));
		Assert.True(music.mute);
		// Retry plays GameMusic again, checked as the newest Play line in the log.
		Do("send Anchor Pause_Clicked", "send Anchor/Game_Pause_HUD Retry_Clicked", "run 0.1");
		Assert.Equal("Play GameMusic", Host.Log.Last(line => line.StartsWith("Play ")));
	}

	[Fact]
	public void PropsDriveSpinHideBreakAnimateAndSwitchThemselvesOff()
	{
		StartRun();
		// The nearest kart and coin pattern by z, and the arrow's sprite, are sampled before any
		// time passes.
		Transform car = GameObject.FindGameObjectsWithTag("Kart").OrderBy(k => k.transform.position.z).First().transform;
		Transform coin = GameObject.FindGameObjectsWithTag("CoinPat").OrderBy(c => c.transform.position.z).First().transform;
		SpriteRenderer arrow = Find("Arrow").GetComponent<SpriteRenderer>();
		float carZ = car.position.z;
		Quaternion spin = coin.rotation;
		string sprite = arrow.sprite.name;
		// Within 0.15 s the coin has turned and the arrow's sprite has changed.
		Do("run 0.15");
		Assert.NotEqual(spin, coin.rotation);
		Assert.NotEqual(sprite, arrow.sprite.name);
		// Over 5 s the car moves toward smaller z; after touching it, it stops at speed 0 and the
		// coin pattern's parent has switched itself off.
		Do("run 5");
		Assert.True(car.position.z < carZ);
		Do("touch Kart", "run 5");
		Assert.Equal(0f, car.GetComponent<CarContrller>().speed);
		Assert.False(coin.parent.gameObject.activeSelf);

		GameObject breaking = Find("Breaking");
		// A layer-17 TutorialObstacle contact destroys Breaking and spawns an ObstaclePFX clone,
		// which is gone 1.1 s later.
		Do("touch layer:17 TutorialObstacle", "run 0.05");
		Assert.True(breaking == null);
		Assert.NotNull(Find("ObstaclePFX(Clone)"));
		Do("run 1.1");
		Assert.Null(Find("ObstaclePFX(Clone)"));

		// Once the tutorial ends and the player leaves an EnvironmentDestroy, a FallingSign
		// appears and is gone 2 s later.
		Do("touch TutComplete", "leave EnvironmentDestroy MainPlayer/PowerRange", "run 0.1");
		Assert.NotNull(Find("FallingSign"));
		Do("run 2");
		Assert.Null(Find("FallingSign"));
	}
}
