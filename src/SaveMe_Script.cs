/*
 * Runs the revive prompt shown after a loss. A three-second countdown drains timerSprite, and when
 * it runs out or the background is tapped, the game moves to game over. Spend_Coins either spends
 * saved revives to resume play or, if there are too few, shows the not-enough-revives popup and
 * game over. OnEnable resets the countdown and labels each time the prompt appears, and it relies
 * on the GameManager components cached in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

	public class SaveMe_Script : MonoBehaviour
	{

		GameObject GameManagerGO;
		public UISprite timerSprite;
		public UILabel RequiredSaveMeCoins;
		public UILabel TotalRevives;
		bool startTimer;
		public GameObject Game_Over_HUD;
		
		public GameObject SaveMe_HUD;
		public GameObject Not_Enough_Revive_HUD;
		
		ScoreManager ScoreMangerRef;
		PurchaseStoreScript PurchaseStoreScriptRef;
		MainScript MainScriptRef;
		/// <summary>
		/// Seconds left on the countdown, restarted at 3 on every showing.
		/// </summary>
		float tempTime = 3;
		
		public MissionManager missionRef;
		/// <summary>
		/// Keeps the expiry from firing more than once per showing.
		/// </summary>
		bool setOnce;
		
		void Awake ()
		{
			GameManagerGO = GameObject.Find ("GameManager");
			ScoreMangerRef = GameManagerGO.GetComponent<ScoreManager> ();
			PurchaseStoreScriptRef = GameManagerGO.GetComponent<PurchaseStoreScript> ();
			MainScriptRef = GameManagerGO.GetComponent<MainScript> ();
		}
		void OnEnable ()
		{
			setOnce = false;
			startTimer = true;
			tempTime = 3;
			timerSprite.fillAmount = 3;
			RequiredSaveMeCoins.text = MainScriptRef.requiredSaveMe.ToString ();
			TotalRevives.text = PurchaseStoreScriptRef.TotalSaveMe.ToString();
		}
		/// <summary>
		/// Game over waits 0.2 s, so a Spend_Coins call in that gap can still cancel it.
		/// </summary>
		public void DeactiveObject ()
		{
			Invoke ("AfterSomeTime", 0.2f);
		}

		public void AfterSomeTime ()
		{
			// Ends the run and saves the distance. The game-over screen is swapped in only when
			// cash play has not started.
			MainScriptRef.gameState = GameState.GameOver;
			ScoreMangerRef.SaveScores (ScoreMangerRef.distance);
			if (PlayerPrefs.GetInt ("IsLoggedIn") == 1) {
			}
			NGUIDebug.Log ("AfterSomeTime");
			MainScriptRef.game_over = false;
			if(!Menu_Click_Manager.isCashPlayStarted)
			{
				Game_Over_HUD.SetActive (true);
				SaveMe_HUD.SetActive (false);
			}
		}
		void AddFlurryLog (string log)
		{
			if (AdandIAPManager.manager) {
				AdandIAPManager.manager.AddFlurryLog (log);
			}
		}
		void AddFlurryLog (string log,Dictionary<string, string>logparameters)
		{
			if (AdandIAPManager.manager) {
				AdandIAPManager.manager.AddFlurryLogWithParameters (log,logparameters);
			}
		}
		void OnBackGroundTouch ()
		{
			AfterSomeTime ();
		}

		/// <summary>
		/// Stops the countdown and any pending AfterSomeTime. Example: with TotalSaveMe 3 and
		/// requiredSaveMe 1, three is at least one, so 2 revives remain, TotalSaveMeUsed rises by 1
		/// and the next revive costs 2.
		/// </summary>
		void Spend_Coins ()
		{
			startTimer = false;
			tempTime = 3;
			CancelInvoke ("AfterSomeTime");
			Debug.Log (PurchaseStoreScriptRef.TotalSaveMeUsed + "total saveme");
			Dictionary<string,string>logparameters=new Dictionary<string, string> ();
			// Logged before the check, so the count assumes this revive goes through.
			logparameters.Add("ReviveCount",(PurchaseStoreScriptRef.TotalSaveMeUsed+1).ToString());
			logparameters.Add("Currentlevel",(missionRef.CurrentLevelNumber+1).ToString());
			AddFlurryLog("ER - Revive",logparameters);
			if (PurchaseStoreScriptRef.TotalSaveMe >= MainScriptRef.requiredSaveMe) {
				PurchaseStoreScriptRef.TotalSaveMe = PurchaseStoreScriptRef.TotalSaveMe - MainScriptRef.requiredSaveMe;
				PurchaseStoreScriptRef.TotalSaveMeUsed += MainScriptRef.requiredSaveMe;
				// The exhaust event fires when TotalSaveMeUsed exactly equals def_revives. If
				// def_revives is 0, it uses 5 instead.
				if(DynamicTextAPI.tygagameplaypoints.def_revives!=0)
				{
					if(PurchaseStoreScriptRef.TotalSaveMeUsed==DynamicTextAPI.tygagameplaypoints.def_revives)
					{
					AddFlurryLog("ER - Free Revive Exhaust");
					}
					
				}
				else
				
				{
					if(PurchaseStoreScriptRef.TotalSaveMeUsed==5)
					{
					AddFlurryLog("ER - Free Revive Exhaust");
					}
				}
				
				MainScriptRef.requiredSaveMe++;
				MainScriptRef.SaveMe ();	
				SaveMe_HUD.SetActive (false);
				// Puts the time scale back to normal as play resumes.
				Time.timeScale = 1;
			} else {
				AddFlurryLog("ER - Popup Buy Revive -  Out of Coins");
				this.Not_Enough_Revive_HUD.SetActive (true);
				MainScriptRef.gameState = GameState.GameOver;
				ScoreMangerRef.SaveScores (ScoreMangerRef.distance);
				MainScriptRef.game_over = false;
				NGUIDebug.Log ("Game Over from save me called");
				Game_Over_HUD.SetActive (true);
				SaveMe_HUD.SetActive (false);
			}
		}
		void Update ()
		{
			// The fill is the share of time left. For example, 1.5 s after showing it reads 1.5 /
			// 3 = 0.5.
			if (startTimer) {
				tempTime -= Time.deltaTime;
				timerSprite.fillAmount = tempTime / 3;
			}
			if (timerSprite.fillAmount == 0 && !setOnce) {
				startTimer = false;
				setOnce = true;
				DeactiveObject ();
			}
		}
		
		/// <summary>
		/// Stops the countdown so that it does not keep running while the prompt is hidden.
		/// </summary>
		void OnDisable ()
		{
			timerSprite.fillAmount = 3;
			startTimer = false;
		}
	}
