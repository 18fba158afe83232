// The shop, characters, leaderboards, achievements, feedback, settings and device check,
// played through the example's typed commands; where a job talks to the game's server, the score server
// stand-in runs on a free loopback port and WWW is pointed at it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class ScreenJobsTests : GameTest
{
	const string Shop = "Anchor/Game_shop_HUD", Gang = "Anchor/OurGangHUD", Board = "Anchor/LeaderBoard_Hud";
	const string TRaww = Gang + "/ScrollView/TRawwPage/TRAWW";
	const string Menu = "Anchor/Game_Menu_HUD", Settings = "Anchor/Game_Setting_HUD", Feedback = "Anchor/FeedBack_HUD";
	ScoreServer server;
	string graph;

	/// <summary>
	/// Runs after every test, including failed ones, so a server started by Server() is stopped and
	/// the temporary account files do not build up.
	/// </summary>
	public override void Dispose()
	{
		// The server is null in tests that never called Server(), so the null-conditional call
		// skips the stop for them.
		server?.Stop();
		// Both files are deleted together because a test can point RUNNER_PREFS at the account
		// file's name plus ".prefs". File.Delete does not throw when that second file was never
		// written.
		if (graph != null) { File.Delete(graph); File.Delete(graph + ".prefs"); }
		base.Dispose();
	}

	/// <summary>The score and feedback server on a free loopback port, with WWW pointed at it.</summary>
	ScoreServer Server()
	{
		// Port 0 asks the operating system for any free port. The real number is only known from
		// server.Port after Start.
		server = new ScoreServer(0);
		server.Start();
		// WWW requests are built on RUNNER_WWW_BASE, so setting it here sends every request the
		// game makes during this test to the server just started.
		Host.Settings["RUNNER_WWW_BASE"] = "http://127.0.0.1:" + server.Port;
		return server;
	}

	/// <summary>A Facebook account: the player Ann and three friends, one without a score.</summary>
	void Graph()
	{
		// A fresh temporary file per test keeps parallel runs from reading each other's accounts.
		// The path is kept in the field so Dispose can delete it.
		graph = Path.GetTempFileName();
		// The friend with id 3 has no score field. The friends leaderboard is expected to show
		// that friend last with 0.
		File.WriteAllText(graph, "{\"me\":{\"id\":\"1\",\"name\":\"Ann Lee\",\"first_name\":\"Ann\"},\"friends\":[" +
			"{\"id\":\"2\",\"name\":\"Bob Stone\",\"score\":300},{\"id\":\"3\",\"name\":\"Cy\"},{\"id\":\"4\",\"name\":\"Dana Ruiz\",\"score\":450}]}");
		Host.Settings["RUNNER_FB_GRAPH"] = graph;
	}

	/// <summary>The requests in flight answered, then frames for the coroutines waiting on them.</summary>
	static void Answered()
	{
		// Blocks for up to five seconds until every outstanding WWW request has its response. A
		// timeout fails the test instead of letting later assertions read a half-filled screen.
		Assert.True(WWW.WaitPending(5000));
		// The responses are ready, but coroutines waiting on them only resume on a frame. A tenth
		// of a second of play lets them run and update the screen.
		Do("run 0.1");
	}

	/// <summary>A player with that many coins opens the shop from the menu.</summary>
	static void OpenShop(int coins)
	{
		// The coin balance is set before the shop opens so the shop's coin label shows this amount
		// from the start.
		Score.SetCoins(coins);
		Do("send Anchor Shop_Clicked");
	}

	/// <summary>The run under way leaves the tutorial and goes on to its game-over screen.</summary>
	static void GameOver()
	{
		// Leaves the tutorial, runs for three seconds, and touches obstacles twice before the hit.
		// The eight seconds afterwards cover the delay before the game-over screen appears.
		Do("touch TutComplete", "run 3", "touch Obstacle", "touch Obstacle", "hit Obstacle", "run 8");
		Assert.True(Active("Anchor/Game_Over_HUD"));
	}

	/// <summary>Another player's best score, as his game posted it.</summary>
	static void Submit(ScoreServer scores, string id, string name, int score) =>
		new HttpClient().PostAsync("http://127.0.0.1:" + scores.Port + "/submit", new FormUrlEncodedContent(new Dictionary<string, string>
			{ ["googleId"] = id, ["googleName"] = name, ["score"] = score.ToString() })).Wait();

	/// <summary>Each row under a grid as "rank name score".</summary>
	static string[] Rows(string grid)
	{
		// Rows are read in the grid's child order, which the tests treat as the ranking order.
		Transform t = Find(grid).transform;
		// Each row's first three children are expected to be labels for rank, name and score. A
		// row with fewer children, or a non-label among the first three, throws here.
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i))
			.Select(r => string.Join(" ", Enumerable.Range(0, 3).Select(c => r.GetChild(c).GetComponent<UILabel>().text))).ToArray();
	}

	/// <summary>
	/// A screen counts as shown only when Find returns it. Tests use false to mean the screen was
	/// closed or never opened.
	/// </summary>
	static bool Active(string path) => Find(path) != null;

	[Fact]
	public void UpgradesBoughtWithCoinsRaiseLevelPriceAndSliderUpToFive()
	{
		// 31000 coins covers every magnet level (20500 in total) plus one level each of the other
		// three upgrades (2750).
		OpenShop(31000);
		const string panel = Shop + "/Power_Up_Panel/";
		// 500 is the price of magnet level 1. Each entry in prices is the label after buying that
		// level.
		Assert.Equal("500", Text(panel + "MagnetPrice"));
		// The last entry repeats 10000 because the label keeps showing the final price once the
		// magnet is maxed.
		string[] prices = { "1000", "3000", "6000", "10000", "10000" };
		for (int level = 1; level <= 5; level++)
		{
			Do("send " + Shop + " DeductCoinsForMagnet");
			Assert.Equal(level, PlayerPrefs.GetInt("MAGNET"));
			Assert.Equal(prices[level - 1], Text(panel + "MagnetPrice"));
			// The slider moves a fifth per level, so level 3 gives 0.6 and level 5 fills it at
			// 1.0. The last argument compares to three decimal places to absorb float rounding.
			Assert.Equal(level * 0.2f, Get<UISlider>(panel + "MagnetSlider").sliderValue, 3);
		}
		Assert.False(Get<UIButton>(panel + "MagnetBuy").isEnabled);
		Assert.True(Active(panel + "MagnetMaxed"));
		// Enough coins were available for all five buys, so the not-enough popup must not have
		// appeared along the way.
		Assert.False(Active("Anchor/Not_Enough_Coins_HUD"));
		Do("send " + Shop + " DeductCoinsForPogoStick", "send " + Shop + " DeductCoinsForCopterWings", "send " + Shop + " DeductCoinsForCoin2X");
		// After one purchase each, the pogo stick shows its next price of 1500 and copter wings
		// 2000.
		Assert.Equal(("1500", "2000"), (Text(panel + "PogoStickPrice"), Text(panel + "CopterWingsPrice")));
		Assert.Equal(0.2f, Get<UISlider>(panel + "CopterWingsSlider").sliderValue, 3);
		// The preference keys differ from the button names ("Copter", "2X"); each must read 1
		// after one purchase.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "PogoStick", "Copter", "2X" }.Select(k => PlayerPrefs.GetInt(k)));
		// Traced: 31000 minus 20500 for the magnets (500+1000+3000+6000+10000), minus 750 pogo,
		// 1000 copter and 1000 coin doubler, leaves 7750.
		Assert.Equal(31000 - 20500 - 750 - 1000 - 1000, Score.GetCoins());
		Assert.Equal("7750", Text(panel + "Coins"));

		// A sixth magnet purchase must not raise the level past 5 or take coins. Instead the
		// not-enough-coins popup opens.
		Do("send " + Shop + " DeductCoinsForMagnet");
		Assert.Equal(5, PlayerPrefs.GetInt("MAGNET"));
		Assert.Equal(7750, Score.GetCoins());
		Assert.True(Active("Anchor/Not_Enough_Coins_HUD"));
	}

	[Fact]
	public void ShortOfCoinsAnUpgradeOpensThePopupWhoseGetHereLeadsToTheCoinShop()
	{
		// 749 coins is one short of the 750 the pogo stick costs at level 0.
		OpenShop(749);
		Do("send " + Shop + " DeductCoinsForPogoStick");
		Assert.Equal((0, 749), (PlayerPrefs.GetInt("PogoStick"), Score.GetCoins()));
		Assert.True(Active("Anchor/Not_Enough_Coins_HUD"));
		// Get Here closes the popup and leads to the coin shop rather than back to the upgrades.
		Do("send Anchor/Not_Enough_Coins_HUD Get_Here_Clicked");
		Assert.False(Active("Anchor/Not_Enough_Coins_HUD"));
		Assert.True(Active("Anchor/Coin_Shop_HUD"));
		Do("send " + Shop + " Home_Btn_Click");
		Assert.True(Active(Menu));
		Assert.False(Active(Shop));
	}

	[Fact]
	public void RevivePacksAddRevivesForCoins()
	{
		// 47000 is exactly the sum of the four pack prices (2000+7000+13000+25000), so buying each
		// once ends at 0 coins.
		OpenShop(47000);
		Do("send " + Shop + " Starters_Btn_Click");
		Assert.Equal(new[] { "2000", "7000", "13000", "25000" }, new[] { "Pack10", "Pack40", "Pack80", "Pack150" }.Select(p => Text(Shop + "/Starters_Panel/" + p)));
		Do("send " + Shop + " Buy25Revive", "send " + Shop + " Buy50Revive", "send " + Shop + " Buy75Revive", "send " + Shop + " Buy100Revive");
		// The count starts at 5 and grows by 10, 40, 80 and 150, one per pack, reaching 285.
		Assert.Equal(5 + 10 + 40 + 80 + 150, PlayerPrefs.GetInt("SaveMeCount"));
		Assert.Equal("0", Text(Shop + "/Starters_Panel/Coins"));
		Assert.False(Active("Anchor/Not_Enough_Coins_HUD"));
		// With 0 coins left, another 2000-coin pack must change nothing and open the popup
		// instead.
		Do("send " + Shop + " Buy25Revive");
		Assert.Equal(285, PlayerPrefs.GetInt("SaveMeCount"));
		Assert.True(Active("Anchor/Not_Enough_Coins_HUD"));
	}

	[Fact]
	public void FreeCoinButtonsCreditOnceAndUnlockAllReachesBillingWhichAnswersUnpaid()
	{
		OpenShop(0);
		// The Facebook like button credits 500 coins.
		Do("send " + Shop + " Coins_Btn_Click", "send " + Shop + " FacebookLike_BuyBtn_Click");
		Assert.Equal(500, Score.GetCoins());
		Assert.True(Active(Shop + "/Congrats_HUD/FacebookCoins"));
		// The congratulations panel hides itself after about two seconds. 2.1 seconds of play lets
		// it close.
		Do("run 2.1");
		Assert.False(Active(Shop + "/Congrats_HUD"));
		Do("send " + Shop + " OnWatchaVideo_BuyBtn_Click", "send " + Shop + " OnLASTKING_BuyBtn_Click");
		// The video and partner buttons together add 75, making 575. Each button is disabled once
		// it has paid out.
		Assert.Equal("575", Text(Shop + "/Get_Coins_Panel/Coins"));
		Assert.False(Get<UIButton>(Shop + "/Get_Coins_Panel/WatchVideo").isEnabled);
		Assert.False(Get<UIButton>(Shop + "/Get_Coins_Panel/PartnerSite").isEnabled);
		// Pressing all three buttons again must add nothing: each pays out only once.
		Do("send " + Shop + " FacebookLike_BuyBtn_Click", "send " + Shop + " OnWatchaVideo_BuyBtn_Click", "send " + Shop + " OnLASTKING_BuyBtn_Click");
		Assert.Equal(575, Score.GetCoins());

		// Both buttons go through billing. The log line shows it refused the payment, so no
		// upgrade or character may be granted.
		Do("send " + Shop + " OnUnlockAllButtonClicked", "send " + Shop + " PileofCoins_BuyBtn_Click");
		Assert.True(Logged("Purchase com.ralnovan.unlockupgrades_allavatars: unpaid"));
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { "MAGNET", "PogoStick", "Copter", "Wong", "Jane" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal(575, Score.GetCoins());
	}

	[Fact]
	public void TheShopShowsTheDailyButtonsByTheDayOfTheLastCreditAndNeedsTheNetwork()
	{
		// The video was last credited today and the partner site two days ago. Only the partner
		// button should be live today.
		PlayerPrefs.SetString("PreviousDateVideo", DateTime.Now.ToString());
		PlayerPrefs.SetString("PreviousDateLastking", DateTime.Now.AddDays(-2).ToString());
		OpenShop(0);
		Do("send " + Shop + " Coins_Btn_Click");
		Assert.False(Get<UIButton>(Shop + "/Get_Coins_Panel/WatchVideo").isEnabled);
		Assert.True(Get<UIButton>(Shop + "/Get_Coins_Panel/PartnerSite").isEnabled);
		Do("send " + Shop + " OnWatchaVideo_BuyBtn_Click", "send " + Shop + " OnLASTKING_BuyBtn_Click");
		// With the video disabled, only the partner click pays, ending at 50.
		Assert.Equal(50, Score.GetCoins());

		// Offline, both the Facebook like and the paid coin pack show the no-internet screen.
		// FaceBookClicked stays 0, so the like can still be claimed later.
		Do("net off", "send " + Shop + " FacebookLike_BuyBtn_Click", "send " + Shop + " SackofCoins_BuyBtn_Click");
		Assert.True(Active("Anchor/NoInternetHUD"));
		Assert.True(Logged("net not available"));
		Assert.Equal((50, 0), (Score.GetCoins(), PlayerPrefs.GetInt("FaceBookClicked")));
	}

	[Fact]
	public void TRawwUnlocksFor20000CoinsAndTheSelectionReachesTheMenuAndTheRunner()
	{
		Score.SetCoins(25000);
		// The select click carries the page path as its argument. For a locked character it opens
		// a confirm dialog instead of selecting.
		Do("send " + Menu + " Our_Gang_Clicked", "send " + Gang + " Wong_Select_Btn_Click " + TRaww);
		Assert.True(Active(Gang + "/ScrollView/TRawwPage/MidElement2/Confirm"));
		Do("send " + Gang + " FoSureTRAWWButtonClicked");
		// Confirming spends 20000 of the 25000, unlocks the character ("Wong" is 1) and selects it
		// as character 1.
		Assert.Equal((5000, 1, 1), (Score.GetCoins(), PlayerPrefs.GetInt("Wong"), PlayerPrefs.GetInt("SelCharacter")));
		Assert.Equal("SELECTED", Text(Gang + "/ScrollView/TRawwPage/SelectLabel"));
		Assert.False(Active(Gang + "/ScrollView/TRawwPage/PurchaseButton"));
		Assert.Equal("5000", Text(Gang + "/Coins"));

		// Choosing the default character sets SelCharacter back to 0 and moves the SELECTED label
		// to its page.
		Do("send " + Gang + " Billy_Select_Btn_Click TyagaPage");
		Assert.Equal(0, PlayerPrefs.GetInt("SelCharacter"));
		Assert.Equal(("SELECTED", "SELECT"), (Text(Gang + "/ScrollView/TyagaPage/SelectLabel"), Text(Gang + "/ScrollView/TRawwPage/SelectLabel")));
		// Reselecting an owned character costs nothing. Escape then returns to the menu, which
		// shows that choice.
		Do("send " + Gang + " Wong_Select_Btn_Click " + TRaww, "key Escape");
		Assert.Equal((5000, 1), (Score.GetCoins(), PlayerPrefs.GetInt("SelCharacter")));
		Assert.Equal("T-Rawn", Get<UISprite>(Menu + "/CharacterName").spriteName);
		Do("send " + Menu + " Play_Clicked");
		// Starting a run must put the selected character's material on the player mesh.
		Assert.Equal("T-Raww", Get<Renderer>("MainPlayer/Character/Mesh").material.name);
	}

	[Fact]
	public void CharacterPurchasesReachBillingWhichAnswersUnpaidAndShortCoinsUnlockNothing()
	{
		// 19999 coins is one short of the 20000 unlock price.
		Score.SetCoins(19999);
		Do("send " + Menu + " Our_Gang_Clicked", "send " + Gang + " Wong_Select_Btn_Click " + TRaww, "send " + Gang + " FoSureTRAWWButtonClicked");
		// Confirming without enough coins shows a warning in the dialog. It does not deduct or
		// unlock anything.
		Assert.True(Active(Gang + "/ScrollView/TRawwPage/MidElement2/NotEnoughCoins"));
		Do("send " + Gang + " NotEnoughCoins");
		Assert.True(Active("Anchor/Coin_Shop_HUD"));
		// Both real-money buttons go through billing, which refuses. Coins, unlock flags and the
		// selection must stay untouched.
		Do("send " + Gang + " OnTRAWWPurchaseButtonClicked PurchaseButton", "send " + Gang + " Jane_Select_Btn_Click");
		Assert.True(Logged("Purchase com.ralnovan.avatar2traw: unpaid"));
		Assert.True(Logged("Purchase com.ralnovan.avatar3kinggoldchain: unpaid"));
		Assert.Equal((19999, 0, 0, 0), (Score.GetCoins(), PlayerPrefs.GetInt("Wong"), PlayerPrefs.GetInt("Jane"), PlayerPrefs.GetInt("SelCharacter")));
		// A character that can be unlocked with coins keeps UNLOCK, while one that can only be
		// bought shows BUY.
		Assert.Equal(("UNLOCK", "BUY"), (Text(Gang + "/ScrollView/TRawwPage/SelectLabel"), Text(Gang + "/ScrollView/KingGoldchainsPage/SelectLabel")));
		Assert.Equal("1.99$", Text(Gang + "/ScrollView/TRawwPage/PurchaseButton/Currency"));
	}

	[Fact]
	public void FacebookLoginFillsThePlayersRowAndTheFriendsRowsByScore()
	{
		Graph();
		// Login reads the account file named by RUNNER_FB_GRAPH.
		Do("send " + Menu + " HighScore_Clicked", "send " + Board + " OnFBLoginClicked");
		Assert.Equal(1, PlayerPrefs.GetInt("IsFBLoggedIn"));
		Assert.False(Active(Board + "/Friends/FBLogin"));
		Assert.Equal("Ann", Text(Board + "/Friends/FriendsList/Me/Name"));
		// Friends are ranked by score from highest down. The friend without a score comes last
		// with 0.
		Assert.Equal(new[] { "1 Dana Ruiz 450", "2 Bob Stone 300", "3 Cy 0" }, Rows(Board + "/Friends/FriendsList/Grid"));

		// A player none of whose friends play has his own row alone.
		Assert.Equal(0, Host.Errors);
		// The same account with an empty friends list, read on the next login.
		File.WriteAllText(graph, "{\"me\":{\"id\":\"1\",\"name\":\"Ann Lee\",\"first_name\":\"Ann\"},\"friends\":[]}");
		Host.Reset();
		Commands.Start();
		Do("send " + Menu + " HighScore_Clicked", "send " + Board + " OnFBLoginClicked");
		Assert.Equal("Ann", Text(Board + "/Friends/FriendsList/Me/Name"));
		// An empty friend list must leave the grid without rows rather than fail.
		Assert.Empty(Rows(Board + "/Friends/FriendsList/Grid"));
	}

	[Fact]
	public void FacebookLoginFailsWithoutAnAccountOrOfflineAndASavedLoginSurvivesARestart()
	{
		// No account file is configured, so the login fails. The login panel stays shown and the
		// friends list hidden.
		Do("send " + Menu + " HighScore_Clicked", "send " + Board + " OnFBLoginClicked");
		Assert.Equal(0, PlayerPrefs.GetInt("IsFBLoggedIn"));
		Assert.True(Active(Board + "/Friends/FBLogin"));
		Assert.False(Active(Board + "/Friends/FriendsList"));
		Do("net off", "send " + Board + " OnFBLoginClicked");
		Assert.True(Active("Anchor/NoInternetHUD"));

		Graph();
		// Prefs are written to a file next to the account so that the saved login outlives the
		// restart below.
		Host.Settings["RUNNER_PREFS"] = graph + ".prefs";
		Do("net on", "send " + Board + " OnFBLoginClicked");
		Assert.Equal(0, Host.Errors);
		Host.Reset();
		Commands.Start();
		// After the restart, opening the board alone fills the rows, because IsFBLoggedIn was
		// saved as 1.
		Do("send " + Menu + " HighScore_Clicked");
		Assert.Equal("Ann", Text(Board + "/Friends/FriendsList/Me/Name"));
		Assert.Equal(3, Rows(Board + "/Friends/FriendsList/Grid").Length);

		// Started offline, Facebook is not set up: the board's request fails and the login panel comes back.
		Assert.Equal(0, Host.Errors);
		Host.Reset();
		Do("net off");
		Commands.Start();
		Do("net on", "send " + Menu + " HighScore_Clicked");
		Assert.True(Active(Board + "/Friends/FBLogin"));
		Do("send " + Board + " OnFBLoginClicked");
		// The login panel shown after the failed offline request still works once the network is
		// back, filling all three friend rows.
		Assert.Equal(3, Rows(Board + "/Friends/FriendsList/Grid").Length);
	}

	[Fact]
	public void PlayGamesSignInFillsTheGlobalRowsFromTheServerAndGameOverSubmitsTheScore()
	{
		ScoreServer scores = Server();
		// Another player's 5000 is already on the server, so the global list has a row before this
		// player has played.
		Submit(scores, "g7", "Zed Ranker", 5000);
		// Signs the player in as id g42, named Runner, on the next Play Games sign-in.
		Host.Settings["RUNNER_GPG_PLAYER"] = "g42:Runner";
		Do("send " + Menu + " HighScore_Clicked", "send " + Board + " GlobalScore_ButtonClicked");
		Assert.True(Active(Board + "/Global/GoogleLogin"));
		Do("send " + Board + " OnGooglePlayClicked");
		Answered();
		// The player has no score on the server yet, so his own row shows 0.
		Assert.Equal(("Runner", "0"), (Text(Board + "/Global/Me/Name"), Text(Board + "/Global/Me/Score")));
		Assert.Equal(new[] { "1 Zed Ranker 5000" }, Rows(Board + "/Global/GlobalList/Grid"));

		// The short run after leaving the board lets the menu come back before the run starts.
		Do("send " + Board + " OnBackButtonClicked", "run 0.1");
		StartRun();
		GameOver();
		Answered();
		// Game over posts the run's score under the player's id. The server's Scores map holds
		// name and score per id.
		Assert.Equal(("Runner", Score.GetScore()), scores.Scores["g42"]);
		Assert.True(Score.GetScore() > 0);
		Do("send Anchor/Game_Over_HUD HighScore_Clicked", "send " + Board + " GlobalScore_ButtonClicked");
		Answered();
		// The new ranking puts the 5000 first and the player second, as long as his run scored
		// less.
		Assert.Equal(new[] { "1 Zed Ranker 5000", "2 Runner " + Score.GetScore() }, Rows(Board + "/Global/GlobalList/Grid"));
	}

	[Fact]
	public void GlobalTabFillsNothingWithoutSignInOrOfflineAndAsksTheServerOnce()
	{
		Do("send " + Menu + " HighScore_Clicked", "send " + Board + " OnGooglePlayClicked");
		// With no RUNNER_GPG_PLAYER set, sign-in fails and the global list stays hidden.
		Assert.True(Logged("authenticationFailedEvent: no Play Games account"));
		Assert.False(Active(Board + "/Global/GlobalList"));
		Do("net off", "send " + Board + " OnGooglePlayClicked");
		Assert.True(Active("Anchor/NoInternetHUD"));

		Submit(Server(), "g7", "Zed Ranker", 5000);
		Host.Settings["RUNNER_GPG_PLAYER"] = "g42:Runner";
		Do("net on", "send " + Board + " OnGooglePlayClicked");
		Answered();
		// Switching to the friends tab and back must not ask the server again or add rows. The
		// list keeps exactly one row.
		Do("send " + Board + " FBScore_ButtonClicked", "send " + Board + " GlobalScore_ButtonClicked");
		Answered();
		Assert.Equal(new[] { "1 Zed Ranker 5000" }, Rows(Board + "/Global/GlobalList/Grid"));

		// Back before the ranking arrives: the answer reaches no screen, and the next visit asks again.
		Do("send " + Board + " OnBackButtonClicked", "run 0.1", "send " + Menu + " HighScore_Clicked", "send " + Board + " GlobalScore_ButtonClicked");
		Do("send " + Board + " OnBackButtonClicked", "run 0.1");
		// The late answer arrives while no board is shown and must not fill anything.
		Answered();
		// The next visit asks the server again and gets one row, not a stale or doubled list.
		Do("send " + Menu + " HighScore_Clicked", "send " + Board + " GlobalScore_ButtonClicked");
		Answered();
		Assert.Equal(new[] { "1 Zed Ranker 5000" }, Rows(Board + "/Global/GlobalList/Grid"));
	}

	[Fact]
	public void AchievementsUnlockOnlyForASignedInPlayerAndShowFromTheMenu()
	{
		Score.SetCoins(24000);
		// Unlocking the character while signed out must not log any achievement.
		Do("send " + Menu + " Our_Gang_Clicked", "send " + Gang + " Wong_Select_Btn_Click " + TRaww, "send " + Gang + " FoSureTRAWWButtonClicked", "key Escape");
		Assert.Equal(1, PlayerPrefs.GetInt("Wong"));
		Assert.False(Logged("Achievement unlocked"));
		Host.Settings["RUNNER_GPG_PLAYER"] = "g42:Runner";
		Do("send " + Menu + " OnGameCenterClicked");
		Assert.True(PlayGameServices.isSignedIn());
		OpenShop(4000);
		// 4000 coins buy two 2000-coin revive packs while signed in. The achievement must be
		// logged exactly once across both purchases.
		Do("send " + Shop + " Starters_Btn_Click", "send " + Shop + " Buy25Revive", "send " + Shop + " Buy25Revive", "send " + Shop + " Home_Btn_Click");
		Assert.Single(Host.Log, line => line == "Achievement unlocked: CgkI2cz7qLIJEAIQCQ");
		Do("send " + Menu + " OnGameCenterClicked");
		// The menu's Game Center button now lists the unlocked achievement.
		Assert.Equal("Achievements: CgkI2cz7qLIJEAIQCQ", Host.Log.Last(line => line.StartsWith("Achievements:")));
		Do("net off", "send " + Menu + " OnGameCenterClicked");
		// Offline, the same button shows the not-connected alert.
		Assert.True(Logged("Alert: Not Connected - Network not available!"));
	}

	[Fact]
	public void FeedbackPostsItsTextToTheServerAndReturnsToSettings()
	{
		ScoreServer feedback = Server();
		// The typed text is what the server must receive, unchanged.
		Do("send " + Menu + " Setting_Clicked", "send " + Settings + " Feedback_Clicked", "type " + Feedback + "/Input Love the bull chase",
			"send " + Feedback + " OnSubmitButtonClicked");
		Answered();
		Assert.Equal(new[] { "Love the bull chase" }, feedback.Feedback);
		// A successful send closes the feedback screen and returns to settings.
		Assert.True(Active(Settings));
		Assert.False(Active(Feedback));
	}

	[Fact]
	public void FeedbackRefusesEmptyOrUnchangedTextSaysNotConnectedOfflineAndLaterAndBackLeave()
	{
		ScoreServer feedback = Server();
		// Submits once with nothing typed, then again after typing an empty string. Each attempt
		// must raise the enter-your-feedback alert.
		Do("send " + Menu + " Setting_Clicked", "send " + Settings + " Feedback_Clicked", "send " + Feedback + " OnSubmitButtonClicked",
			"type " + Feedback + "/Input", "send " + Feedback + " OnSubmitButtonClicked");
		Assert.Equal(2, Host.Log.Count(line => line == "Alert: Enter your feedback [OK]"));
		Assert.True(Active(Feedback));
		// Offline, a real text is refused with the not-connected alert, and the screen falls back
		// to settings.
		Do("type " + Feedback + "/Input Hello", "net off", "send " + Feedback + " OnSubmitButtonClicked");
		Assert.True(Logged("Alert: Not Connected - Network not available! [OK]"));
		Assert.True(Active(Settings));
		Do("net on", "send " + Settings + " Feedback_Clicked", "send " + Feedback + " OnbackButtonClicked");
		Assert.True(Active(Settings));
		Do("send " + Settings + " Feedback_Clicked", "send " + Feedback + " OnLaterButtonClicked");
		// Later leaves both feedback and settings closed, unlike Back, which returns to settings.
		Assert.False(Active(Settings) || Active(Feedback));
		// Answered only makes sure nothing was in flight. Feedback must have stayed empty because
		// no attempt in this test reached the server.
		Answered();
		Assert.Empty(feedback.Feedback);
	}

	[Fact]
	public void SettingsOpenFromMenuPauseAndGameOverAndBackReturnsWhereTheyCameFrom()
	{
		Do("send " + Menu + " Setting_Clicked");
		Assert.Equal((true, false), (Active(Settings), Active(Menu)));
		Do("send " + Settings + " Back_Clicked");
		Assert.Equal((false, true), (Active(Settings), Active(Menu)));

		StartRun();
		// Escape while settings are open from pause must leave settings shown.
		Do("send Anchor Pause_Clicked", "send Anchor/Game_Pause_HUD Setting_Clicked", "key Escape");
		Assert.True(Active(Settings));
		Do("send " + Settings + " Back_Clicked");
		// Back from settings opened during pause returns to the pause screen, not the menu.
		Assert.Equal((false, true, false), (Active(Settings), Active("Anchor/Game_Pause_HUD"), Active(Menu)));
		Do("send Anchor/Game_Pause_HUD Resume_Clicked");

		GameOver();
		Do("send Anchor/Game_Over_HUD SettingClicked");
		Assert.True(Active(Settings));
		Do("send " + Settings + " Back_Clicked");
		// Back from settings opened at game over returns to the game-over screen. Neither the menu
		// nor the pause screen shows.
		Assert.Equal((false, true, false, false), (Active(Settings), Active("Anchor/Game_Over_HUD"), Active(Menu), Active("Anchor/Game_Pause_HUD")));
	}

	[Fact]
	public void TheSoundPreferenceMutesTheGameAndVibrateToggles()
	{
		// One click each turns sound off (SoundSetting 0) and vibration on (vibrate 1).
		Do("send " + Menu + " Setting_Clicked", "send " + Settings + " Sound_Clicked", "send " + Settings + " Vibrate_Clicked");
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("SoundSetting"), PlayerPrefs.GetInt("vibrate")));
		Assert.Equal(("GP_TGL_Unchecked", "GP_TGL_Checked"), (Get<UISprite>(Settings + "/Sound").spriteName, Get<UISprite>(Settings + "/Vibrate").spriteName));
		Assert.True(Get<AudioSource>("CameraGO/AudioManager/Environment").mute);
		Do("send " + Settings + " Back_Clicked", "send " + Menu + " Play_Clicked");
		// Sounds still go through PlayOneShot but are logged as muted while the setting is off.
		Assert.Matches("PlayOneShot Button. \\(muted\\)", Host.Log.Last(line => line.StartsWith("PlayOneShot")));
	}

	[Fact]
	public void TheCharactersPageArrowsMoveBetweenPagesAndTheDotsFollow()
	{
		// The three page dots are read by sprite name. The current page's dot shows Next_Dot.
		string[] Dots() => new[] { "Dot1", "Dot2", "Dot3" }.Select(d => Get<UISprite>(Gang + "/" + d).spriteName).ToArray();
		// The second of play lets the scroll to the next page finish before the dots and arrows
		// are checked.
		Do("send " + Menu + " Our_Gang_Clicked", "send " + Gang + " Right_Arrow_Click", "run 1");
		Assert.Equal(new[] { "Normal_Dot", "Next_Dot", "Normal_Dot" }, Dots());
		Assert.Equal((true, true), (Active(Gang + "/LeftArrow"), Active(Gang + "/RightArrow")));
		Do("send " + Gang + " Right_Arrow_Click", "run 1");
		Assert.Equal(new[] { "Normal_Dot", "Normal_Dot", "Next_Dot" }, Dots());
		// On the last page the right arrow hides. On the first page the left arrow hides.
		Assert.Equal((true, false), (Active(Gang + "/LeftArrow"), Active(Gang + "/RightArrow")));
		Do("send " + Gang + " Left_Arrow_Click", "run 1", "send " + Gang + " Left_Arrow_Click", "run 1");
		Assert.Equal(new[] { "Next_Dot", "Normal_Dot", "Normal_Dot" }, Dots());
		Assert.Equal((false, true), (Active(Gang + "/LeftArrow"), Active(Gang + "/RightArrow")));
		// Escape leaves the characters screen for the menu.
		Do("key Escape");
		Assert.Equal((false, true), (Active(Gang), Active(Menu)));
	}

	[Fact]
	public void UpgradeListItemClicksRecolourTheBarsAndSetLabelIconAndSlider()
	{
		const string list = Shop + "/Power_Up_Panel/UpgradeList/";
		OpenShop(0);
		// The list's path is the prefix without its trailing slash, since the message goes to the
		// list object itself.
		Do("send " + list.TrimEnd('/') + " Item_3_Clicked");
		Assert.Equal(("Jet Pack", "Fly High !", "Icon_Jet"), (Text(list + "RedLabel"), Text(list + "YellowLabel"), Get<UISprite>(list + "Icon").spriteName));
		// Item 3 sets the progress slider to 0.28, within three decimal places.
		Assert.Equal(0.28f, Get<UISlider>(list + "Progress").sliderValue, 3);
		Color green = new Color32(120, 216, 39, 255), red = new Color32(240, 62, 62, 255);
		// Only the clicked item's bar turns green. All the other bars stay red.
		Assert.Equal(new[] { red, red, green, red, red }, Enumerable.Range(1, 5).Select(i => Get<UISprite>(list + "Item" + i + "Bar").color));
		Do("send " + list.TrimEnd('/') + " Item_4_Clicked");
		Assert.Equal(("Get Them All !", "Icon_Magnet"), (Text(list + "YellowLabel"), Get<UISprite>(list + "Icon").spriteName));
		// Clicking item 4 moves the green bar there.
		Assert.Equal(green, Get<UISprite>(list + "Item4Bar").color);
	}

	[Fact]
	public void DeviceConfigurationFindsThePhoneScreenIsNoTablet()
	{
		// Starts from true so that the test proves IsTablet actually writes false and does not
		// just leave the default.
		DeviceConfiguration.isTablet = true;
		Do("send GameManager IsTablet");
		Assert.False(DeviceConfiguration.isTablet);
	}
}
