/*
 * Runs when the gameplay HUD is shown. Unless the HUD is coming back from save-me or a resume,
 * OnEnable counts and logs a new play in the GamePlay pref. It also hides the banner ad, hides the
 * level object during cash play and shows the pause button after 2 s. When the Headstart pref is
 * 0, it looks up the main script and player and schedules the head-start calls. Update keeps the
 * banner hidden and turns Escape into a pause. AirDrop, Invincible and GhostBull each spend one
 * stocked item to set the head start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Game_Play_Click_Manager : MonoBehaviour {

    MainScript MainScriptRef;
    MovementScript MovementScriptRef;
    public GameObject Game_Pause_HUD;
    public Common_Script CommonScriptRef;
    public GameObject pauseButton, levelGO;
    public Audiomanager audiomanagerref;
    public GameObject flickerGO;
    public MissionManager missionRef;
    public Game_Pause_Click_Manager game_pause_ref;

    void Start()
    {
    }

    void OnEnable()
    {
        flickerGO.SetActive(false);
        Dictionary<string, string> logParam = new Dictionary<string, string>();
		if(!MainScript.Instance.IsSaveMe && !Game_Pause_Click_Manager.isResumeClicked)
		{
        // For example, a stored count of 4 becomes 5 and is logged with Count "5".
        int cnt = PlayerPrefs.GetInt("GamePlay");
		cnt = cnt + 1;	
			 PlayerPrefs.SetInt("GamePlay", cnt);        
			if(AdandIAPManager.manager)
			{
				logParam.Add("Count", cnt.ToString());        
				AdandIAPManager.manager.AddFlurryLogWithParameters("GamePlay", logParam);
			}
		}
        NGUIDebug.Log("audiomanagerref "+audiomanagerref.audioSourceEnvironment.mute);
        if (Menu_Click_Manager.isCashPlayStarted)
        {
            audiomanagerref.audioSourceEnvironment.mute = false;
            AddFlurryLog("PWC - Start Screen");
        }
		if(!MainScript.Instance.IsSaveMe && !Game_Pause_Click_Manager.isResumeClicked)
		{
       		// The level is logged one-based, so CurrentLevelNumber 0 is logged as "ER - Level
       		// Start1".
       		AddFlurryLog("ER - Level Start" + (missionRef.CurrentLevelNumber + 1).ToString());
     	}
		if(AdandIAPManager.manager)
		{
			AdandIAPManager.manager.ToggleBannerAd(false);
		}
		
        if (Menu_Click_Manager.isCashPlayStarted)
        {
            levelGO.SetActive(false);
        }
        else
        {
            levelGO.SetActive(true);
        }
        StartCoroutine("EnablePauseButton");
        // Retry on the pause and end screens resets Headstart to 0; setting it to 1 here stops
        // later showings, such as after a resume, from repeating this block until the next retry.
        if (PlayerPrefs.GetInt("Headstart") == 0)
        {
            PlayerPrefs.SetInt("Headstart", 1);
            // MainScriptRef is assigned only in this branch, and Update and the head-start
            // handlers depend on it.
            MainScriptRef = GameObject.Find("GameManager").GetComponent<MainScript>();
            MovementScriptRef = GameObject.Find("MainPlayer").GetComponent<MovementScript>();
            if (MainScriptRef.AirDropCount > 0 || MainScriptRef.InvinciblityCount > 0 || MainScriptRef.GhostBullCount > 0)
            {
                Invoke("HeadStartItemUp", 3f);
                Invoke("HeadStartItemDown", 6f);
            }
        }        
    }

    IEnumerator EnablePauseButton()
    {
        yield return new WaitForSeconds(2f);
        // The pause button appears only after a 2 s delay and never during cash play.
        if(Menu_Click_Manager.isCashPlayStarted)
			{
				pauseButton.SetActive(false);
			}
		else
			{
				pauseButton.SetActive(true);
			}
    }
    void Update()
    {
		if(AdandIAPManager.manager)
			AdandIAPManager.manager.ToggleBannerAd(false);
        // Escape pauses only outside cash play and only when the pause HUD isn't already open.
        if (Input.GetKeyDown(KeyCode.Escape) && !Menu_Click_Manager.isCashPlayStarted && !Game_Pause_HUD.activeSelf)
        {
            Debug.Log("Gameresumed");
            MainScriptRef.gameState = GameState.GamePaused;
            CommonScriptRef.Pause_Clicked();
        }        
    }    

    void AirDrop()
    {
        // Each head-start handler checks its count first, so with 0 items the click changes
        // nothing; otherwise it sets the head-start type and uses up one item.
        if (MainScriptRef.AirDropCount > 0)
        {
            MainScriptRef._HeadStart = HeadStart.Airdrop;
            MainScriptRef.AirDropCount = MainScriptRef.AirDropCount - 1;
        }
    }
    void AddFlurryLog(string log)
    {
		if(AdandIAPManager.manager)
		{
        	AdandIAPManager.manager.AddFlurryLog(log);
		}
    }
    void AddFlurryLog(string log, Dictionary<string, string> logparameters)
    {
		if(AdandIAPManager.manager)
		{
	        AdandIAPManager.manager.AddFlurryLogWithParameters(log, logparameters);
		}    
    }

    void Invincible()
    {
        if (MainScriptRef.InvinciblityCount > 0)
        {
            MainScriptRef._HeadStart = HeadStart.Invincible;
            MainScriptRef.InvinciblityCount = MainScriptRef.InvinciblityCount - 1;
        }
    }

    void GhostBull()
    {
        if (MainScriptRef.GhostBullCount > 0)
        {
            MainScriptRef._HeadStart = HeadStart.GhostBull;
            MainScriptRef.GhostBullCount = MainScriptRef.GhostBullCount - 1;
        }
    }
    void HeadStartItemUp()
    {
    }
    void HeadStartItemDown()
    {
    }
}
