/*
 * Drives the in-game HUD. On wake it stores today's date, finds the menu, play and wheel child
 * panels, shows the menu unless a cash-play session is running, and requests a banner ad once per
 * stored flag. Retry reloads scene 1 with a Retry flag that Start consumes to skip the menu and go
 * straight to play. Pause, app suspension and the sound setting change the game state and the mute
 * flags on the audio manager. Coroutines slide one shared banner down and back to announce
 * daily-challenge progress and mission or challenge completion, and analytics events are passed to
 * AdandIAPManager when that manager exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Common_Script : MonoBehaviour
{
	public MainScript MainScriptRef;
	GameObject Game_Menu_HUD;
	GameObject Game_Play_HUD;
	public GameObject Game_Pause_HUD;
	GameObject Wheel_Of_Fortune;
	public GameObject WinningHUD;
	public GameObject Tween_Token;
	public GameObject Tween_PowerUps;
	string TimeLeft;
	TimeSpan ChallengeTime;
	public GameObject DailyMissionTokenHUD;
	public UILabel DailyTokenLabel;
	public GameObject MissionComplete;
	public GameObject ChallengeComplete;
	public GameObject DailyText;
	public UILabel MissionCompleteLabel;
	public UILabel DailyTextLabel;
	public UILabel ChallengeCompleteLabel;
	public UISprite MissionRewardSprite;
	public UISprite ChallengeRewardSprite;
	public UISprite PowerUpImage;
	public UISlider slider;
	public GameObject PowerUp;
	public GameObject Coin_Shop_HUD;
	public GameObject Shop_HUD;
	public GameObject characterAnim;
	public MovementScript MovementScriptRef;
	public Audiomanager AudioManagerRef;
	public PurchaseStoreScript purchaseScriptRef;


	void Awake ()
	{

				// This is written on every Awake, so the stored date is the date of the latest
				// scene load.
				PlayerPrefs.SetString ("DailyDate", System.DateTime.Now.Date.ToShortDateString ());
		// FindChild returns null for a missing child, and reading .gameObject from null then
		// throws, so all three children must exist under this object.
		Game_Menu_HUD = transform.FindChild ("Game_Menu_HUD").gameObject;
				Game_Play_HUD = transform.FindChild ("Game_Play_HUD").gameObject;
				Wheel_Of_Fortune = transform.FindChild ("Wheel_Of_Fortune").gameObject;

		if (!Menu_Click_Manager.isCashPlayStarted) {
			Game_Menu_HUD.SetActive (true);
		}
		// DisplayAds stays 0 until it is set here, so the banner is requested once and later loads
		// skip it. If the manager is absent, the flag stays 0 and the request is tried again on
		// the next Awake.
		if (PlayerPrefs.GetInt ("DisplayAds") == 0 && AdandIAPManager.manager) {
			AdandIAPManager.manager.CreateBannerAd ();
			PlayerPrefs.SetInt ("DisplayAds", 1);
		}




	}

	void Play_Directly ()
	{

		// The Retry flag is kept in PlayerPrefs so that it survives the scene reload, and Start in
		// the new scene reads it.
		MovementScriptRef.SelectedCharacter (MainScriptRef.GetSelectedCharacter);
		PlayerPrefs.SetInt ("Retry", 1);
		Application.LoadLevel (1);
		Debug.Log ("RETRY");

		purchaseScriptRef.TotalSaveMeUsed = 0;
	}
	void Start ()
	{
		// This consumes the flag set by Play_Directly and resets it to 0, so a later normal load
		// shows the menu. The state is set to GameRunning and then straight away to BullIncoming,
		// so only BullIncoming remains.
		if (PlayerPrefs.GetInt ("Retry") == 1) {
			PlayerPrefs.SetInt ("Retry", 0);
			Game_Menu_HUD.SetActive (false);
			MainScriptRef.gameState = GameState.GameRunning;
			Game_Play_HUD.SetActive (true);
			MainScriptRef.gameState = GameState.BullIncoming;
		}
	}

	public void Pause_Clicked ()
	{
		AddFlurryLog ("ER -  Pause Button");
		// Both audio sources are unmuted here whatever SoundSetting holds; OnApplicationPause
		// applies that setting again later.
		MainScriptRef.gameState = GameState.GamePaused;
		AudioManagerRef.audioSourceInGame.mute = false;
		AudioManagerRef.audioSourceEnvironment.mute = false;
		Game_Pause_HUD.SetActive (true);
		Game_Play_HUD.SetActive (false);
	}

	void OnApplicationPause (bool pause)
	{


		// This acts only when the app is suspended during play. In cash play the pause HUD is not
		// shown; instead CashPlay=1 is stored and the state is set to paused.
		if (Game_Play_HUD.activeSelf && pause) {
						if (Menu_Click_Manager.isCashPlayStarted) {
				NGUIDebug.Log ("cashplay paused");
								PlayerPrefs.SetInt ("CashPlay", 1);
								MainScriptRef.gameState = GameState.GamePaused;

		} else {
NGUIDebug.Log ("game paused");
								Game_Pause_HUD.SetActive (true);
								MainScriptRef.gameState = GameState.GamePaused;
								Game_Play_HUD.SetActive (false);
							AudioManagerRef.audioSourceInGame.mute = false;
				AudioManagerRef.audioSourceEnvironment.mute = false;
					
		}	

				}

		// This runs on both suspend and resume. SoundSetting 0 mutes both sources and any other
		// value unmutes them, which overrides the unmute done above.
		if (PlayerPrefs.GetInt ("SoundSetting") == 0) {
			AudioManagerRef.audioSourceInGame.mute = true;
			AudioManagerRef.audioSourceEnvironment.mute = true;
		} else {
			AudioManagerRef.audioSourceInGame.mute = false;
			AudioManagerRef.audioSourceEnvironment.mute = false;
		}

		
		

	}

	public string DateTime ()
	{

		// This is the time until the next local midnight, formatted without zero padding. At
		// 22:55:30 the difference is 1h 4m 30s, returned as "1:4:30".
		ChallengeTime = System.DateTime.Today.AddDays (1).Subtract (System.DateTime.Now);
		TimeLeft = ChallengeTime.Hours + ":" + ChallengeTime.Minutes + ":" + ChallengeTime.Seconds;
		return TimeLeft;
	}
	IEnumerator TweenDailyChallengeToken ()
	{
		DailyText.SetActive (true);

		// IndexVal counts how many leading characters of ChalangeString are done, and that prefix
		// is wrapped in the white colour tag. With "ABCDE" and IndexVal 2 the label gets
		// "[ffffff]AB[-]CDE". When IndexVal equals the length, the whole string is white. An
		// IndexVal beyond the length makes Remove throw.
		if (PlayerPrefs.GetInt ("IndexVal") != PlayerPrefs.GetString ("ChalangeString").Length) {
			string FinalString = 
				"[ffffff]" + PlayerPrefs.GetString ("ChalangeString").Remove (PlayerPrefs.GetInt ("IndexVal")) + "[-]" + 
									PlayerPrefs.GetString ("ChalangeString").Substring (PlayerPrefs.GetInt ("IndexVal"));
					
						DailyTokenLabel.text = FinalString;
				} else if (PlayerPrefs.GetInt ("IndexVal") == PlayerPrefs.GetString ("ChalangeString").Length) {
			DailyTokenLabel.text = "[ffffff]" + PlayerPrefs.GetString ("ChalangeString") + "[-]";
				}
		// The shared banner slides to y -305.6 over 0.5s, holds for 2s, slides back to the origin,
		// and is hidden 1s later. All three token coroutines move this same object.
		TweenPosition.Begin (DailyMissionTokenHUD.gameObject, 0.5f, new Vector3 (0, -305.6f, 0));
		yield return new WaitForSeconds (2.0f);
		TweenPosition.Begin (DailyMissionTokenHUD.gameObject, 0.5f, new Vector3 (0, 0, 0));
		yield return new WaitForSeconds (1.0f);
		DailyText.SetActive (false);
		// This chains the completion banner after the progress banner has finished, so the two
		// never show at once from this path.
		if (PlayerPrefs.GetInt ("DailyChallangeCompletValue") == 1) {
				ChallengeCompleteToken ();
		}
	}
	public void DailyChallengeToken ()
	{
		// The coroutine runs on this MonoBehaviour and stops if this GameObject is deactivated.
		StartCoroutine ("TweenDailyChallengeToken");
	}
	IEnumerator TweenMissionCompleteToken ()
	{
		// This waits 1s before the banner appears, so a full run takes about 4.5s.
		yield return new WaitForSeconds (1.0f);

		MissionComplete.SetActive (true);
		GetSpriteAccordingToReward ();
		TweenPosition.Begin (DailyMissionTokenHUD.gameObject, 0.5f, new Vector3 (0, -305.6f, 0));
		yield return new WaitForSeconds (2.0f);
		TweenPosition.Begin (DailyMissionTokenHUD.gameObject, 0.5f, new Vector3 (0, 0, 0));
		yield return new WaitForSeconds (1.0f);
		MissionComplete.SetActive (false);
	}
	public void MissionCompleteToken ()
	{
		StartCoroutine ("TweenMissionCompleteToken");
	}
	IEnumerator TweenChallengeToken ()
	{
		yield return new WaitForSeconds (1.0f);
		ChallengeComplete.SetActive (true);
		GetSpriteAccordingToReward ();
		TweenPosition.Begin (DailyMissionTokenHUD.gameObject, 0.5f, new Vector3 (0, -305.6f, 0));
		yield return new WaitForSeconds (2.0f);
		TweenPosition.Begin (DailyMissionTokenHUD.gameObject, 0.5f, new Vector3 (0, 0, 0));
		yield return new WaitForSeconds (1.0f);
		ChallengeComplete.SetActive (false);
	}
	public void ChallengeCompleteToken ()
	{
		
		StartCoroutine ("TweenChallengeToken");
	}
	public void GetSpriteAccordingToReward ()
	{
		// Only ChallengeRewardSprite is changed, even when this is called from the mission
		// coroutine. "Coins" and any unlisted reward leave the previous sprite name in place.
		switch (MovementScript.RewardItem) {
				
						case "AirDrop":
								ChallengeRewardSprite.spriteName = "Icon_Magnet";
								break;
						case "GhostBull":
								ChallengeRewardSprite.spriteName = "Icon_Timer";
								break;
						case "Invincibility":
								ChallengeRewardSprite.spriteName = "Icon_Boost";
								break;
						case "Coins":
								break;
				
		}
	}
	void Continue ()
	{
				Wheel_Of_Fortune.SetActive (false);
				WinningHUD.SetActive (false);
				// The menu is turned on 0.01s later through Invoke rather than in this call, so it
				// appears just after the wheel and the winning HUD are turned off.
				Invoke ("MainMenuActive", 0.01f);
		}
	void MainMenuActive ()
	{
				Game_Menu_HUD.SetActive (true);
		}
	void CoinShopClicked (GameObject goname)
	{
		// goname is the panel that sent the click, and its name chooses the analytics Source in
		// SendFlurryEvents.
		Debug.Log ("goname" + goname.name);
		SendFlurryEvents (goname.name);
		
		Coin_Shop_HUD.SetActive (true);
		
	}

	void SendFlurryEvents (string name)
	{
		Dictionary<string, string> flurryParams = new Dictionary<string, string>();
			
		// Unlisted names log nothing. Every listed case logs the same event and differs only in
		// its Source value.
		switch (name) {
			case "Game_shop_HUD":
			flurryParams.Add("Source","Shop  Screen");
				AddFlurryLog ("ER - Open Coins",flurryParams);
				break;
			case "Game_Menu_HUD":
			flurryParams.Add("Source","Level Start  Screen");
				AddFlurryLog ("ER - Open Coins",flurryParams);
				break;
			case "Game_Over_HUD":
			flurryParams.Add("Source","Level End  Screen");
				AddFlurryLog ("ER - Open Coins",flurryParams);
				break;
			case "OurGangHUD":
			flurryParams.Add("Source","My Garrero Screen");
				AddFlurryLog ("ER - Open Coins",flurryParams);
				break;
				
		}
	}
	void Shop_Clicked ()
	{
		Dictionary<string, string> flurryParams = new Dictionary<string, string>();

		flurryParams.Add("Source","Level Start Screen");
		AddFlurryLog ("ER - Open Store",flurryParams);
		Shop_HUD.gameObject.SetActive (true);

		Game_Menu_HUD.SetActive (false);
	}

	public void progressSliderUpdate (float x)
	{
		// x is the slider fraction from 0 to 1. Below 0.01 the power-up icon is hidden, so the bar
		// counts as empty.
		slider.sliderValue = x;
		if (x < 0.01f) {
			invisibleProgressPowerImage ();
		}
	}

	public void showProgressPowerImage (string power)
	{
		// The three listed icons get fixed pixel scales. Any other name keeps the scale left by
		// the previous icon.
		switch (power) {
				
				
		case "Store Upgrade_IMG_king's Bling":
			PowerUpImage.transform.localScale = new Vector3 (84, 97, 1);
			break;
		case "Store Upgrade_IMG_Jacket":	
			PowerUpImage.transform.localScale = new Vector3 (67, 104, 1);
			break;
		case "Store Upgrade_IMG_Shoe":
			PowerUpImage.transform.localScale = new Vector3 (95, 80, 1);
			break;
		
			

		}
		
		PowerUpImage.spriteName = power;
		PowerUp.SetActive (true);
	}

	public void AddFlurryLog (string log,Dictionary<string,string> parameters){
		// Both overloads do nothing when the manager singleton is absent, so callers need no null
		// check.
		if (AdandIAPManager.manager) {		
			AdandIAPManager.manager.AddFlurryLogWithParameters(log,parameters);
		}
	}

	public void AddFlurryLog(string log){
		if (AdandIAPManager.manager) {		
			AdandIAPManager.manager.AddFlurryLog(log);
		}
	}



	public void invisibleProgressPowerImage ()
	{
		PowerUp.SetActive (false);
	}
}
