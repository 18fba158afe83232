/*
 * Runs the end-of-run screen. Each time the screen is shown, OnEnable logs analytics, sets the
 * high-score badge, posts the best score to the games leaderboard and to Facebook when signed in,
 * fills the labels and schedules two delayed calls. After 0.3 s, startUpdate sets IsVisible, which
 * Update uses once to start count-up coroutines for distance and coins; DeactiveGamePlayHUD hides
 * the gameplay HUD. The other handlers open HUDs, reload scene 1 or reset prefs before a retry.
 * Logging goes through wrappers that skip the call when no ad/IAP manager exists.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using System;
using System.Collections.Generic;

public class Game_Over_Click_Manager : MonoBehaviour
{
	public GameObject[] Characters;
	
	public GameObject Game_Shop_HUD, Setting_HUD, Menu_HUD, Our_Gang_HUD, GamePauseHUD, GamePlay_HUD, LeaderBoard_HUD;
	public Our_Gang_Script Our_Gang_ScriptRef;
	public ScoreManager ScoreManagerRef;
	public PurchaseStoreScript purchaseRef;
	public UILabel Score_Lbl_Over;
	public UILabel Coins_Lbl_Over;
	private float duration = 0.02f;
	
	private float counterScore;
	private float counterCoin;
	
	float scoreval;
	float coinsval;
	float counter1;
	
	// added for ios high score label change
	public GameObject loginHUD, leaderBoard_ScoreHUD, loadingSprite, loginBtn, RetryBtn;
	HighScoreDataScript highScoreDataRef;
	/// <summary>
	/// Set by startUpdate and cleared by Update after use and by OnDisable, so the count-up starts
	/// once per showing and not at all if the screen closes within 0.3 s.
	/// </summary>
	bool IsVisible;
	public GameObject flickerGO;
	
	
	void Start()
	{
		if(AdandIAPManager.manager)
		{
			AdandIAPManager.manager.AddFlurryLog("ER - End Screen");
		}
		// Start runs only once, so the best-score label is filled only on the first showing;
		// OnEnable refreshes the other two labels every time.
		bestScoreLabel.text = ScoreManagerRef.GetScore().ToString();
	}
	
	void Update()
	{
		if(IsVisible)
		{
			IsVisible = false;
			if(scoreval <= ScoreManagerRef.distance)
			{
				// Animates the label up from 0 to this run's distance; coins get the same
				// treatment below.
				StartCoroutine(CountTo(ScoreManagerRef.distance, Score_Lbl_Over));
			}
			if(coinsval <= ScoreManagerRef.Coins)
			{
				StartCoroutine(CountTo(ScoreManagerRef.Coins, Coins_Lbl_Over));
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevelAsync(1);
		}
	}
	
	/// <summary>
	/// Counts up by one per step and writes each value, then writes the target once more; with a
	/// target of 0 the loop is skipped and the label shows 0. Each wait is the frame time divided
	/// by the target, so larger targets take shorter steps, but every WaitForSeconds still lasts at
	/// least one frame.
	/// </summary>
	IEnumerator CountTo (int targetScore, UILabel targetLabel)
	{
		int tempScore = 0;
		while (tempScore < targetScore) {
			tempScore++;
			targetLabel.text = tempScore+"";
			yield return new WaitForSeconds (Time.deltaTime / targetScore);
		}
		targetLabel.text = targetScore.ToString ();
	}
	
	void OnDisable()
	{
		IsVisible = false;
	}
	
	void Home_Clicked()
	{
		Application.LoadLevelAsync(1);
	}
	
	void UpdateCoins()
	{
		Debug.Log("coins updated");
		CoinLabel.text = ScoreManagerRef.GetCoins().ToString();
	}
	
	void Mission_Clicked()
	{
		Dictionary<string, string> logParam = new Dictionary<string, string>();
		logParam.Add("Source", "Level End Screen");
		AddFlurryLog("Open Mission", logParam);
		// Static flag read by the pause screen's OnEnable, which shows its alternate bottom bar
		// and then clears the flag.
		Game_Pause_Click_Manager.isClickedfromMainMenu = true;
		GamePauseHUD.SetActive(true);
	}
	
	void RateUsClicked()
	{
	}
	
	void SettingClicked()
	{
		Dictionary<string, string> logParam = new Dictionary<string, string>();
		logParam.Add("Source", "Level End Screen");
		AddFlurryLog("ER - Setting", logParam);
		Setting_HUD.SetActive(true);
	}
	
	void Our_Gang_Clicked()
	{
		PageDotsScript.inst.IsHelpOpened = true;
		Our_Gang_HUD.gameObject.SetActive(true);
		this.gameObject.SetActive(false);
	}
	
	public UILabel CoinLabel, ScoreLabel, bestScoreLabel;
	public GameObject newHighScoreGO;
	
	void Retry_Clicked()
	{
		AddFlurryLog("ER - Replay");
		AddFlurryLog("ER - Start Screen");
		AddFlurryLog("Start screen");
		// Headstart 0 makes the gameplay screen's OnEnable check head-start items again on the
		// next run; the save-me count is reset before scene 1 reloads.
		PlayerPrefs.SetInt("Headstart", 0);
		PlayerPrefs.SetInt("Retry", 1);
		purchaseRef.TotalSaveMeUsed = 0;
		Application.LoadLevel(1);
	}
	
	void Store_Clicked()
	{
		Dictionary<string, string> logParam = new Dictionary<string, string>();
		logParam.Add("Source", "Level End Screen");
		AddFlurryLog("ER - Open Store", logParam);
		Game_Shop_HUD.SetActive(true);
		this.gameObject.SetActive(false);
	}
	void HighScore_Clicked()
	{
		Dictionary<string, string> logParam = new Dictionary<string, string>();
		logParam.Add("Source", "Level End Screen");
		AddFlurryLog("ER - Leaderboard", logParam);
		LeaderBoard_HUD.SetActive(true);
	}
	
	void Shop_Clicked()
	{
		Dictionary<string, string> logParam = new Dictionary<string, string>();
		logParam.Add("Source", "Level End Screen");
		AddFlurryLog("ER - Open Store", logParam);
		Game_Shop_HUD.SetActive(true);
	}
	
	void OnEnable()
	{
		Game_Pause_Click_Manager.isResumeClicked = false;
		Debug.Log("OnEnaBLEGAMEOVER");
		Audiomanager.Instance.Sounds = Audiomanager.BgSound.MenuSound;
		Audiomanager.Instance.PlayCaughtSound();
		AddFlurryLog("End screen");
		SendFlurryData();
		// A tie with the stored best score also shows the new-high-score badge.
		if(ScoreManagerRef.distance >= ScoreManagerRef.GetScore())
		{
			newHighScoreGO.SetActive(true);
		}
		else
		{
			newHighScoreGO.SetActive(false);
		}
		
		Debug.Log("FB.IsLoggedIn"+FB.IsLoggedIn);
		if(PlayGameServices.isSignedIn())
		{
			// Submits the stored best score (GetScore), not this run's distance.
			GlobalDataAPI.globalmanager.submitForLeaderboard(ScoreManagerRef.GetScore());
		}
		
		if(FB.IsLoggedIn)
		{
			var query = new Dictionary<string,string>();
			query["score"] = ScoreManagerRef.GetScore().ToString();
			// Posts the best score to /me/scores through the Graph API; the callback only logs the
			// response text.
			FB.API("/me/scores",HttpMethod.POST,delegate (FBResult r) {
				Debug.Log("Result: " + r.Text);
			}, query);
		}
		CoinLabel.text = ScoreManagerRef.GetCoins().ToString();
		ScoreLabel.text = ScoreManagerRef.GetScore().ToString();
		// Found by name on every showing; if no active object named fbHighScoreGO exists, Find
		// returns null and this line throws.
		highScoreDataRef = GameObject.Find("fbHighScoreGO").GetComponent<HighScoreDataScript>();
		Invoke("startUpdate", 0.3f);
		Invoke("DeactiveGamePlayHUD", 0.01f);
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			AdandIAPManager.manager.ShowInterstitialAd();
		}
		if(AdandIAPManager.manager && !Menu_Click_Manager.isCashPlayStarted)
		{
			AdandIAPManager.manager.ToggleBannerAd(true);

		}
	}
	void SendFlurryData()
	{
		int startVal = 0, lastVal = 0;
		// Buckets the coin count into a range for analytics. For 1234 coins: 4 digits minus 2
		// gives 2, the interval is 10*100=1000, and 1234/1000=1, giving "1000-2000". For 57 coins
		// the digit count 0 is raised to 1, the interval is 100 and the range is "0-100".
		int digitCount = ScoreManagerRef.Coins.ToString().Length - 2;
		if(digitCount <= 0)
			digitCount = 1;
		int interval = 10;
		interval = interval * (int)Mathf.Pow(10f, digitCount);
		startVal = ScoreManagerRef.Coins/interval;
		lastVal = (startVal + 1)*interval;
		startVal = startVal * interval;
		Dictionary<string, string> logParam = new Dictionary<string, string>();
		logParam.Add("Range of Coins Collected: ", startVal.ToString() + "-" + lastVal.ToString());
		logParam.Add("Chains: ", ScoreManagerRef.chainInSingleRun.ToString());
		logParam.Add("Jacket: ", ScoreManagerRef.JacketInSingleRun.ToString());
		logParam.Add("Shoes: ", ScoreManagerRef.shoeInSingleRun.ToString());
		logParam.Add("Envelop: ", ScoreManagerRef.letterInSingleRun.ToString());
		AddFlurryLog("ER - Finish Play", logParam);
	}
	void startUpdate()
	{
		IsVisible = true;
	}
	void SelectCharacter()
	{
		// Character will not change here
	}
	void DeactiveGamePlayHUD()
	{
		GamePlay_HUD.SetActive(false);
	}
	
	/// <summary>
	/// Online with the IsLoggedIn pref at 1, it shows the score panel and spinner and fetches
	/// scores after 4 s; online with 0, it shows login. Offline with 1, it shows the login panel
	/// with Retry instead of the login button. Offline and logged out, nothing happens.
	/// </summary>
	void ManageLeaderBoard()
	{
		if(CheckInternet())
		{
			NGUIDebug.Log("get data"+PlayerPrefs.GetInt("IsLoggedIn"));
			if(PlayerPrefs.GetInt("IsLoggedIn") == 1)
			{
				loginHUD.SetActive(false);
				leaderBoard_ScoreHUD.SetActive(true);
				loadingSprite.SetActive(true);
				Invoke("GetHighScore", 4f);
			}
			else if(PlayerPrefs.GetInt("IsLoggedIn") == 0)
			{
				loginHUD.SetActive(true);
			}
		}
		else
		{
			if(PlayerPrefs.GetInt("IsLoggedIn") == 1)
			{
				loginHUD.SetActive(true);
				loginBtn.SetActive(false);
				RetryBtn.SetActive(true);
			}
		}
	}
	void AddFlurryLog(string log)
	{
		if(AdandIAPManager.manager)
		{
			AdandIAPManager.manager.AddFlurryLog(log);
		}
	}
	void AddFlurryLog(string log, Dictionary<string,string> logparameters)
	{
		if(AdandIAPManager.manager)
		{
			AdandIAPManager.manager.AddFlurryLogWithParameters(log, logparameters);
		}
	}
	
	void GetHighScore()
	{
		highScoreDataRef.GetBullsResultGameOver();
	}
	
	bool CheckInternet()
	{
		// Only carrier data or a local network count as online; NotReachable returns false.
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
		   Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			return true;
		}
		return false;
	}
}
