/*
 * Controls the pause screen. OnEnable shows the banner ad unless a cash play is running, applies
 * the SoundSetting pref to both audio sources, hides Home during cash play and picks one of two
 * bottom bars from the static isClickedfromMainMenu flag. Update maps Escape to resume when paused
 * with settings closed, otherwise to home when the alternate bar is showing. Resume sets the game
 * state back to running and raises isResumeClicked, so the gameplay screen skips its
 * start-of-level counting. Home and Retry reload scene 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class Game_Pause_Click_Manager : MonoBehaviour 
{

	public UILabel PauseHUDDailyChallangeLabel;
	public UILabel NextChallengeTimeLabel;

	public MainScript MainScriptRef;
	public ScoreManager ScoreManagerRef;
	Common_Script Common_ScriptRef;
	public GameObject Setting_HUD , Home_button , Mission_button , Game_Menu_HUD , Game_Over_HUD , Game_Play_HUD;
	public GameObject bottomObj1, bottomObj2;
	string TimeLeft;
	/// <summary>
	/// Static so other screens can use them without a reference: the end screen sets
	/// isClickedfromMainMenu and clears isResumeClicked, and the gameplay screen reads
	/// isResumeClicked.
	/// </summary>
	public static bool isClickedfromMainMenu, isResumeClicked;
	public Audiomanager AudioManagerRef;
	public AudioSource[] audioSources;
	public GameObject flickerGO;
	public GameObject Game_setting_HUD;

	void Start () 
	{
		// Requires the parent object to carry Common_Script; Update calls into it every frame.
		Common_ScriptRef = transform.parent.GetComponent<Common_Script>();
	}
	
	void OnEnable()
	{
		if(AdandIAPManager.manager && !Menu_Click_Manager.isCashPlayStarted)
		{
			AdandIAPManager.manager.ToggleBannerAd(true);
		}

		// Only 0 mutes. PlayerPrefs.GetInt returns 0 for a missing key, so sound starts muted
		// until the setting is saved.
		if(PlayerPrefs.GetInt("SoundSetting") == 0)
		{
			AudioManagerRef.audioSourceEnvironment.mute = true;
			AudioManagerRef.audioSourceInGame.mute = true;
		}
		else
		{
			AudioManagerRef.audioSourceInGame.mute = false;
			AudioManagerRef.audioSourceEnvironment.mute = false;
		}
		
		if(Menu_Click_Manager.isCashPlayStarted)
		{
			Home_button.SetActive(false);
		}
		else
		{
			Home_button.SetActive(true);
		}
		if(PlayerPrefs.GetInt("IndexVal")!=PlayerPrefs.GetString("ChalangeString").Length)
		{
			string stringData = "[ffffff]"+PlayerPrefs.GetString("ChalangeString").Remove(PlayerPrefs.GetInt("IndexVal")) + "[-]"+PlayerPrefs.GetString("ChalangeString").Substring(PlayerPrefs.GetInt("IndexVal"));
		}
		else if(PlayerPrefs.GetInt("IndexVal")==PlayerPrefs.GetString("ChalangeString").Length)
		{
		}
		// The flag is cleared after use, so the next ordinary pause shows bottomObj1 again.
		if(isClickedfromMainMenu)
		{
			bottomObj2.SetActive(true);
			bottomObj1.SetActive(false);
			isClickedfromMainMenu = false;
		}
		else
		{
			bottomObj2.SetActive(false);
			bottomObj1.SetActive(true);
		}
	}
	void Update()
	{
		TimeLeft = Common_ScriptRef.DateTime();
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape is ignored while the settings HUD is open over the pause screen; if the game
			// isn't paused and the alternate bar is hidden, it does nothing.
			if(MainScriptRef.gameState == GameState.GamePaused && !Game_setting_HUD.activeSelf)
			{
				Resume_Clicked();
			}
			else if(bottomObj2.activeSelf)
			{
				Home_Clicked();
			}
		}
	}
	
	void HomeMisssion_Clicked()
	{
		this.gameObject.SetActive(false);
		// Opens the menu HUD only when the end screen isn't showing; otherwise only this screen
		// closes.
		if(!Game_Over_HUD.activeSelf)
		{
			Game_Menu_HUD.SetActive(true);
		}
		
	}
	
	void Home_Clicked()
	{
		if(PlayerPrefs.GetInt("SoundSetting") == 0)
		{
			AudioManagerRef.audioSourceEnvironment.mute = true;
			AudioManagerRef.audioSourceInGame.mute = true;
		}
		else
		{
			AudioManagerRef.audioSourceInGame.mute = false;
			AudioManagerRef.audioSourceEnvironment.mute = false;
		}
		// LoadLevel finishes at the end of the frame, so the log below still runs.
		Application.LoadLevel(1);
		
		Dictionary<string, string> logParam = new Dictionary<string, string>();
		logParam.Add("Source", "Pause");
		AddFlurryLog("ER - Home", logParam);
	}
	
	public void Resume_Clicked()
	{
		Dictionary<string, string> logParam = new Dictionary<string, string>();
		isResumeClicked = true;
		logParam.Add("Source", "Pause");
		AddFlurryLog("ER - Resume", logParam);
		if(PlayerPrefs.GetInt("SoundSetting") == 0)
		{
			AudioManagerRef.audioSourceEnvironment.mute = true;
			AudioManagerRef.audioSourceInGame.mute = true;
		}
		else
		{
			AudioManagerRef.audioSourceInGame.mute = false;
			AudioManagerRef.audioSourceEnvironment.mute = false;
		}
		
		// The gameplay HUD is enabled after the flag is set, so its OnEnable sees isResumeClicked
		// and skips counting a new play.
		MainScriptRef.gameState= GameState.GameRunning;
		this.gameObject.SetActive(false);
		Game_Play_HUD.SetActive(true);
		
	}
	
	void Retry_Clicked()
	{
		Dictionary<string, string> logParam = new Dictionary<string, string>();
		logParam.Add("Source", "Pause");
		AddFlurryLog("ER - Retry", logParam);
		
		if(PlayerPrefs.GetInt("SoundSetting") == 0)
		{
			AudioManagerRef.audioSourceEnvironment.mute = true;
			AudioManagerRef.audioSourceInGame.mute = true;
		}
		else
		{
			AudioManagerRef.audioSourceInGame.mute = false;
			AudioManagerRef.audioSourceEnvironment.mute = false;
		}
		
		PlayerPrefs.SetInt("Headstart", 0);
		PlayerPrefs.SetInt("Retry", 1);
		Application.LoadLevel(1);
	}
	
	void OnDisable()
	{
	}
	
	
	void Setting_Clicked()
	{
		Dictionary<string, string> logParam = new Dictionary<string, string>();
		logParam.Add("Source", "Pause");
		AddFlurryLog("ER - Setting", logParam);
		Setting_HUD.SetActive(true);
		// Tells the settings screen it was opened from pause; SetActive above has already run that
		// screen's OnEnable.
		Setting_HUD.transform.GetComponent<Setting_Click_Manager>().from_pause_HUD = true;
	}
	
	void AddFlurryLog(string log, Dictionary<string,string> logparameters)
	{
		if(AdandIAPManager.manager)
		{
			AdandIAPManager.manager.AddFlurryLogWithParameters(log, logparameters);
		}
	}
	void AddFlurryLog(string log)
	{
		if(AdandIAPManager.manager)
		{
			AdandIAPManager.manager.AddFlurryLog(log);
		}
	}
}
