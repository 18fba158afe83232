/*
 * Drives the main menu. On enable it applies the saved sound setting, refreshes the coin and score
 * labels, shows the banner ad and dresses the preview for the selected character. Its click
 * handlers switch between HUDs under one Anchor transform, log analytics events through
 * AdandIAPManager.manager, and start or restart play by writing PlayerPrefs keys and loading
 * scenes. HUD references are looked up by name in Awake, and several handlers fall back to Anchor
 * children by index when a cached reference is null, so the child order under Anchor matters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Menu_Click_Manager : MonoBehaviour {
	public GameObject Glasses;

	public Renderer CharacterRend;
	public Material[] AllMat;
	public Transform Anchor;
	
	public MainScript MainScriptRef;
	public MovementScript MovementScriptRef;
	
	public ScoreManager ScoreManagerRef;

	Transform Setting_HUD;
	Transform Shop_HUD;
	Transform HighScore_HUD;

	public Transform Menu_HUD;
	public Transform Game_Play_HUD;
	public Transform Game_pause_HUD;
	Transform Game_Daily_HUD;
	Transform Game_Over_HUD;

	public Transform Our_Gang_HUD;
	public string versionString;
	public string errorString;

	public UILabel CoinsLabel;
	public UILabel ScoreLabel;

	private bool playingTheGame;
	private int score = 0;

	public GameObject GamePauseHUD;

	public GameObject NoInternetHUD;

	public GameObject characAnim;

	/// <summary>
	/// Static, so these flags are shared by every instance and keep their values across scene
	/// loads.
	/// </summary>
	public static bool isCashPlayStarted = false;
	public static bool isCashPlayClicked = false;

	public UISprite characterName;

	public Audiomanager AudiomanagerRef;

	public GameObject flickerGO;

	public GameObject LeaderBoardHUD;
	public GameObject Coin_Shop_HUD;


	void Start(){
		characAnim.SetActive(true);
	}

	/// <summary>
	/// Restarts a cash-play round. It sets the game type, hides the pause and game-over HUDs,
	/// writes Headstart=0 and Retry=1, then loads scene index 1. The pause HUD is hidden only when
	/// it had to be fetched by index.
	/// </summary>
	void Retry_Clicked_CashPlay () {
		AddFlurryLog("PWC - Replay");
		NGUIDebug.Log("CashPlay-Retry"+PlayerPrefs.GetInt("CashPlay"));
		MainScriptRef.gameType = GameType.CashPlay;
		Anchor = GameObject.Find("Anchor").transform;
		NGUIDebug.Log("play again clicked started: ");
		// Fallback lookups by child index: 3 for the pause HUD and 10 for game-over.
		if (Game_pause_HUD == null) {
			Game_pause_HUD = Anchor.GetChild(3);
			Game_pause_HUD.gameObject.SetActive(false);
		}
		if (Game_Over_HUD == null) {
			Game_Over_HUD = Anchor.GetChild(10);
		}
		NGUIDebug.Log("Game_Over_HUD: "+Game_Over_HUD);
		if (Game_Over_HUD.gameObject.activeSelf) {
			Game_Over_HUD.gameObject.SetActive(false);
		}
		PlayerPrefs.SetInt("Headstart",0);
		PlayerPrefs.SetInt("Retry",1);
		Application.LoadLevel(1);
	}

	void OnEnable(){
		NGUIDebug.Log ("soundmainmenu" + PlayerPrefs.GetInt ("SoundSetting"));
		flickerGO.SetActive(true);
		// GetInt returns 0 for a missing key, so a fresh install with no SoundSetting starts
		// muted. Any other value, such as 1, unmutes both sources.
		if (PlayerPrefs.GetInt ("SoundSetting") == 0) {
			AudiomanagerRef.audioSourceEnvironment.mute = true ;
			AudiomanagerRef.audioSourceInGame.mute = true ;
		} else {
			AudiomanagerRef.audioSourceEnvironment.mute = false ;
			AudiomanagerRef.audioSourceInGame.mute = false;
		}

		characAnim.SetActive(true);
		CoinsLabel.text = ScoreManagerRef.GetCoins().ToString();
		ScoreLabel.text = ScoreManagerRef.GetScore().ToString();
		// The banner is skipped while a cash-play session is running, and also when no ad manager
		// exists.
		if(AdandIAPManager.manager && isCashPlayStarted == false)
		{
			AdandIAPManager.manager.ToggleBannerAd(true);
		}
		// Sets the name sprite, its scale and the body material. AllMat needs at least three
		// entries. A character outside these three cases leaves the previous look in place.
		switch(MainScriptRef.GetSelectedCharacter){

		case CharactersName.TYAGA:
			Glasses.SetActive(false);
			characterName.spriteName = "Tyge";
			characterName.transform.localScale = new Vector3 (147f, 82f, 0f);
			CharacterRend.material = AllMat[0];
			break;
			
		case CharactersName.LK_JR:
			Glasses.SetActive(true);
			characterName.spriteName = "King-goldchains";
			characterName.transform.localScale = new Vector3 (336f, 121f, 0f);
			CharacterRend.material = AllMat[1];
			break;
			
		case CharactersName.T_RAWW:
			Glasses.SetActive(true);
			characterName.spriteName = "T-Rawn";
			characterName.transform.localScale = new Vector3 (232f, 82f, 0f);
			CharacterRend.material = AllMat[2];
			break;
		}
	}


	/// <summary>
	/// Both overloads do nothing when no AdandIAPManager.manager instance exists, so logging never
	/// throws for a missing manager.
	/// </summary>
	void AddFlurryLog(string log){
		if(AdandIAPManager.manager)
		{
			AdandIAPManager.manager.AddFlurryLog(log);
		}
	}
	
	void AddFlurryLog(string log,Dictionary<string,string> logparameters){
		if(AdandIAPManager.manager)
		{
			AdandIAPManager.manager.AddFlurryLogWithParameters(log,logparameters);
		}
	}
	/// <summary>
	/// Offline shows a message box. Online opens achievements if signed in, otherwise starts
	/// sign-in.
	/// </summary>
	void OnGameCenterClicked () {
		if(Application.internetReachability == NetworkReachability.NotReachable) {
				AdandIAPManager.manager.ShowEtceteraMessage("Not Connected","Network not available!","OK");
			}
		else{

				NGUIDebug.Log("PlayGameServices.isSignedIn()"+PlayGameServices.isSignedIn());
				if (PlayGameServices.isSignedIn()) {
					AddFlurryLog("Achievements - Home Screen");
					PlayGameServices.showAchievements ();
				} else {
					AdandIAPManager.manager.AddFlurryLog("Google Sign-In  - Home Screen");
					PlayGameServices.authenticate ();
				}
		
			}
	}

	void OnDisable () {
		
	}

	/// <summary>
	/// Anchor must be assigned before Awake, because every lookup here goes through it. A name that
	/// is not found leaves its field null, and later handlers then use their index fallbacks.
	/// </summary>
	void Awake () {
		Setting_HUD = Anchor.FindChild("Game_Setting_HUD");
		HighScore_HUD = Anchor.FindChild("LeaderBoard_Hud");
		Shop_HUD = Anchor.FindChild("Game_shop_HUD");
		Menu_HUD = Anchor.FindChild("Game_Menu_HUD");
		Game_Play_HUD = Anchor.FindChild("Game_Play_HUD");
		Game_Daily_HUD = Anchor.FindChild("Game_Daily_HUD");
		Our_Gang_HUD = Anchor.FindChild("OurGangHUD");
		Game_Over_HUD = Anchor.FindChild("Game_Over_HUD");
	}


	/// <summary>
	/// Starts an endless run from the menu. It hides game-over and Our Gang HUDs, bumps the saved
	/// game count, passes the selected character to the player, moves the state to BullIncoming,
	/// switches music, then hides the menu and shows the gameplay HUD.
	/// </summary>
	void Play_Clicked () {
		Anchor = GameObject.Find("Anchor").transform;
		NGUIDebug.Log("play clicked started: ");
		if (Game_Over_HUD == null) {
			Game_Over_HUD = Anchor.GetChild(10);
		}
		NGUIDebug.Log("Game_Over_HUD: "+Game_Over_HUD);
		if (Game_Over_HUD.gameObject.activeSelf) {
			Game_Over_HUD.gameObject.SetActive(false);
		}
		NGUIDebug.Log("MovementScriptRef"+MovementScriptRef);
		if (MovementScriptRef == null) {
				// Needs an object tagged Player that carries a MovementScript.
				MovementScriptRef = GameObject.FindGameObjectWithTag("Player").GetComponent<MovementScript>();
		}
		NGUIDebug.Log("MovementScriptRef2"+MovementScriptRef);
		// GameConstants.Gamecount keeps the count before this game. For example, a stored 4 leaves
		// Gamecount at 4 and writes 5.
		GameConstants.Gamecount = PlayerPrefs.GetInt("GAMECOUNT");
		int gameCount = GameConstants.Gamecount + 1;
		PlayerPrefs.SetInt("GAMECOUNT",gameCount);
		MovementScriptRef.SelectedCharacter(MainScriptRef.GetSelectedCharacter);
		NGUIDebug.Log("MovementScriptRef");
		if (Our_Gang_HUD == null) {
			Our_Gang_HUD = Anchor.GetChild(12);
		}
		if (Our_Gang_HUD.gameObject.activeSelf) {
			Our_Gang_HUD.gameObject.SetActive(false);
		}
		PlayerPrefs.SetInt("Headstart",0);
		// The state only changes from Menu, so a click in any other state keeps its current state.
		if(MainScriptRef.gameState == GameState.Menu)
			MainScriptRef.gameState = GameState.BullIncoming;
		NGUIDebug.Log("MovementScriptRef");
		Audiomanager.Instance.PlayButtonSound();
		
		//play game play audio sounds
			Audiomanager.Instance.Sounds = Audiomanager.BgSound.GamePlaySound;

		if(!isCashPlayStarted)
		{
			AddFlurryLog("ER - Play");
		
			AddFlurryLog("Select - Endless Runner");
			AddFlurryLog("Start screen");
			AddFlurryLog("ER - Start Screen");
		}
		
		if (Menu_HUD == null) {
			Menu_HUD = Anchor.GetChild(9);
		}
		Menu_HUD.gameObject.SetActive(false);
		if (Game_Play_HUD == null) {
			Game_Play_HUD = Anchor.GetChild(2);
		}
		Game_Play_HUD.gameObject.SetActive(true);
		NGUIDebug.Log("End Play Clicked");
	}

	/// <summary>
	/// With a connection it only hides the menu. Without one it shows the no-internet popup and
	/// leaves the menu visible.
	/// </summary>
	void PlayCash_Clicked()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			AddFlurryLog("Select - Play With Cash");
			Menu_HUD.gameObject.SetActive(false);
		} else {
				NoInternetHUD.SetActive(true);
		}

		
	}

	IEnumerator DeactivateMenu (){
		yield return new WaitForSeconds(1f);
	}

	void UpdateCoins(){
		CoinsLabel.text = ScoreManagerRef.GetCoins().ToString();
	}


	/// <summary>
	/// HighScore_HUD is the child Awake found by the name LeaderBoard_Hud.
	/// </summary>
	void HighScore_Clicked () {
		Debug.Log("Highscore");
		Dictionary<string, string> logParam = new Dictionary<string, string> ();
		logParam.Add ("Source", "Level Start Screen");
		AddFlurryLog("ER - Leaderboard",logParam);
		HighScore_HUD.gameObject.SetActive(true);
	}

	void Update(){
		
		// Escape reloads scene 0 only when neither the leaderboard nor the coin shop is open.
		// While either is open the key does nothing here.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(LeaderBoardHUD.activeSelf){
			}else if(Coin_Shop_HUD.activeSelf)
			{
			}else
			{
				Application.LoadLevel(0);
			}
		}
	}

	/// <summary>
	/// Deactivating this object means the next activation runs OnEnable again, which refreshes
	/// labels and the character preview.
	/// </summary>
	void Setting_Clicked () {
		Dictionary<string, string> logParam = new Dictionary<string, string> ();
		logParam.Add ("Source", "Level Start Screen");
		AddFlurryLog("ER - Setting",logParam);
		Setting_HUD.gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
	void Mission_Clicked () {
		Dictionary<string, string> logParam = new Dictionary<string, string> ();
		logParam.Add ("Source", "Intro Screen");
		AddFlurryLog("Open Mission",logParam);

		// The static flag is set before GamePauseHUD is activated, so it already reads true when
		// that HUD's enable callbacks run.
		Game_Pause_Click_Manager.isClickedfromMainMenu = true;
		GamePauseHUD.SetActive (true);
		gameObject.SetActive(false);
	}

	void Missions_Clicked () {
		Game_Daily_HUD.gameObject.SetActive (true);
		gameObject.SetActive(false);
		
	}
}
