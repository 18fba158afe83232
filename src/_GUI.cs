/*
 * Drives the head-start picker and the revive flow over the game's HUD objects. Three seconds
 * after MainScript first reports GameRunning, a two-second window opens in which OnGUI draws five
 * head-start buttons, and one click stores the choice on MainScript and closes the picker.
 * PlayGame and SaveMe swap HUD panels and set MainScript and ScoreManager state to start or resume
 * a run.
 */
using UnityEngine;
using System.Collections;

public class _GUI : MonoBehaviour {
	Transform player;
	public GameObject MainMenuHUD;
	public GameObject GamePlayHUD;
	public GameObject GameOverHUD;
    public GameObject[] TutorialBull;

	MainScript MainScriptRef;
	MovementScript MovementScriptRef;
	ScoreManager ScoreManagerRef;

    /// <summary>
    /// Static and rewritten with Time.time on every OnGUI pass while the picker shows, so it ends
    /// as the time of the last pass before a click or the window closing.
    /// </summary>
    public static float _StartTime;
    bool ShowHeadStart;
    bool Show;

    /// <summary>
    /// Set true by any button and never cleared in this class, so the picker accepts at most one
    /// choice.
    /// </summary>
    bool Clicked;
	void Start () {
		// Overwrites whatever the Inspector assigned with all objects tagged TutBull found at
		// startup.
		TutorialBull = GameObject.FindGameObjectsWithTag("TutBull");
		
		MainScriptRef = GameObject.Find("GameManager").GetComponent<MainScript>();

        player = GameObject.Find("MainPlayer").transform;
        MovementScriptRef = player.GetComponent<MovementScript>();
        ScoreManagerRef = GameObject.Find("GameManager").GetComponent<ScoreManager>();
	}
	
    IEnumerator Print(float wait)
    {
        yield return new WaitForSeconds(wait);
        StartCoroutine(Print(1f));
    }

    void Update()
    {
        // Show keeps this from scheduling Timer again on later frames, even if the state leaves
        // GameRunning and comes back.
        if(MainScriptRef.gameState == GameState.GameRunning && !Show)
        {
            Invoke("Timer", 3f);
            Show = true;
        }
    }

    void Timer()
    {
        ShowHeadStart = true;
        // Timer1 closes the window two seconds later, so the buttons show from 3 to 5 seconds
        // after GameRunning is first seen.
        Invoke("Timer1", 2f);
    }
    void Timer1()
    {
        ShowHeadStart = false;
    }
    void OnGUI()
    {
        // OnGUI can run several times per frame; buttons are drawn only inside the window and
        // before any choice.
        if (ShowHeadStart && !Clicked)
        {

            _StartTime = Time.time;
            if (GUI.Button(new Rect(10, 50, 100, 25), "GhostBull"))
            {
                MainScriptRef._HeadStart = HeadStart.GhostBull;
                Clicked = true;
            }
            if (GUI.Button(new Rect(10, 80, 100, 25), "AirDrop"))
            {
                MainScriptRef._HeadStart = HeadStart.Airdrop;
                Invoke("XYZ",1f);
                Clicked = true;
            }
            if (GUI.Button(new Rect(10, 110, 100, 25), "Goblin"))
            {
                MainScriptRef._HeadStart = HeadStart.GoblinBullCompanion;
                Clicked = true;
            }
            if (GUI.Button(new Rect(10, 140, 100, 25), "MissionSkip"))
            {
                MainScriptRef._HeadStart = HeadStart.MissionSkip;
                Clicked = true;
            }
            if (GUI.Button(new Rect(10, 170, 100, 25), "Invincible"))
            {
                MainScriptRef._HeadStart = HeadStart.Invincible;
                Clicked = true;
            }
            
            
        }

    }

    void PlayGame()
    {
		// The state changes only from WelcomeScreen, but the HUD swap below runs whatever the
		// starting state was.
		if (MainScriptRef.gameState == GameState.WelcomeScreen){
        MainScriptRef.gameState = GameState.GameRunning;
        MainScriptRef.gameState = GameState.BullIncoming;

		}
        MainMenuHUD.SetActive(false);
        GamePlayHUD.SetActive(true);
        
    }
	void XYZ(){
		
	}

    void SaveMe()
    {
        
        MainScriptRef.IsSaveMe = true;
        MainScriptRef.game_over = false;
        MovementScriptRef.playerAnimation = PlayerAnimation.None;
        // Health is refilled to 75 and all three health bars are shown again before play resumes.
        ScoreManagerRef.playerHealth = 75;
        ScoreManagerRef.HealthBar1.SetActive(true);
        ScoreManagerRef.HealthBar2.SetActive(true);
        ScoreManagerRef.HealthBar3.SetActive(true);
		GamePlayHUD.SetActive(true);
		GameOverHUD.SetActive(false);
		
		// Show is already true by now, so returning to GameRunning does not reopen the head-start
		// picker.
		MainScriptRef.gameState = GameState.GameRunning;
    }
}
