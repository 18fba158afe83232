/*
 * Runs the per-frame logic of a play session. Start fills in references and starting settings.
 * Each frame, Update sets the time scale, adds up running time, plays a sound every 500 distance
 * units and raises difficulty and power-up frequency as distance and mission level grow. Power-ups
 * use two slots, playerState and playerStateTwo: SetPlayerState fills or refreshes a slot,
 * ChangeStateOne and ChangeStateTwo schedule its end with Invoke, and DecreaseValueOne and
 * DecreaseValueTwo count a 180-point bar down once per second. Durations come from purchase levels
 * in PurchaseStoreScript, and reward counts are kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using System;
using System.Collections.Generic;

public class MainScript : MonoBehaviour {

	public GameType gameType;

	public bool IsSaved;


	public World _World;

	public int TempDist;
	public int TempDistanceOnFoot;

	public GameState gameState;

	public int Coin_In_Bunch;

	public PlayerState playerState;
	public PlayerState playerStateTwo;

	public MovementScript MovementScriptRef;
	/// <summary>
	/// Countdown bar for the first power-up slot. It is set to 180 when the power-up starts and
	/// lowered each second, so powerValue/180 is the fraction of time left.
	/// </summary>
	private float powerValue;
	/// <summary>
	/// Same countdown for the second slot, which only the Magnetron case ever fills.
	/// </summary>
	private float powerValueTwo;
	public int obstacleFreq;

	public int PowerUpFreq;

	public float timeCounter;

	public CashPlayLevel cashPlayLevel;

	private CreateScript createScript;
	public int noOfPlatformsCreated;
	private ScoreManager scoreManager;

	public HeadStart _HeadStart;

	public bool IsLevelEasy;
	public bool IsPowerUpAllow;

	private float _EndTime;

	/// <summary>
	/// Set in Awake, so it points to the most recently awakened MainScript.
	/// </summary>
	public static MainScript Instance;

	
	public bool game_over;

	public bool IsSaveMe;
	
	/// <summary>
	/// NonSerialized, so no Inspector value is kept and every new instance starts at 1.
	/// </summary>
	[System.NonSerialized]
	public int requiredSaveMe = 1;
	
	
	public GameObject GamePlayHUD;
	public GameObject  GameOverHUD;

	
	PurchaseStoreScript PurchaseScriptRef;
	
    public Common_Script CommonScriptRef;


	public DifficultyLevel difficultyLevel;

	private MissionManager missionManagerRef;

	/// <summary>
	/// Distance at which the last milestone sound played. Update waits for exactly 500 more than
	/// this.
	/// </summary>
	int tempDistance;
	/// <summary>
	/// Highest distance stage already applied, from 0 to 3. LevelProgressionByDistance uses it so
	/// each stage's settings apply at most once.
	/// </summary>
	int distanceStage;

	void Awake ()
	{
		// Assigned in Awake rather than Start, so other scripts can use Instance in their own
		// Start.
		Instance = this;

	}

	void Start () {

		_World = World.CostalArea;


		difficultyLevel = DifficultyLevel.EASY;


		Application.targetFrameRate = 60;

		IsLevelEasy = true;

		// Turns off physics contacts between layers 8 and 9 for the whole scene, not just this
		// object.
		Physics.IgnoreLayerCollision(8,9,true);
	
		gameState =  GameState.GameReady;
	
		playerState = PlayerState.Ordinary;

		playerStateTwo = PlayerState.Ordinary;
	
		_HeadStart = HeadStart.None;
	
		// CreateScript, ScoreManager, PurchaseStoreScript and MissionManager must sit on this same
		// GameObject. Otherwise these fields stay null, and later uses such as
		// scoreManager.distance in Update throw.
		createScript = gameObject.GetComponent<CreateScript>();
	
		scoreManager = gameObject.GetComponent<ScoreManager>();

		PurchaseScriptRef = gameObject.GetComponent<PurchaseStoreScript>();
	

		missionManagerRef = gameObject.GetComponent<MissionManager>();

		noOfPlatformsCreated = 0;
		


	// Needs an active object named "MainPlayer" that has a MovementScript. Without it,
	// GameObject.Find returns null and this line throws.
	MovementScriptRef =	GameObject.Find("MainPlayer").GetComponent<MovementScript>();


		// The static flag is read only here, so changing it after Start does not change gameType.
		if (Menu_Click_Manager.isCashPlayStarted) {
			gameType = GameType.CashPlay;
		} else {
			gameType = GameType.NormalPlay;
		}
	}




	IEnumerator ActivateRareBull(float wait)
	{
		// The integer overload of Random.Range excludes its upper bound, so this waits 20 to 24
		// whole seconds and then ends.
		yield return new WaitForSeconds(UnityEngine.Random.Range(20,25));
	}
	
	/// <summary>
	/// Brings the player back after a game over: it clears the game-over flags, starts the blink,
	/// sets jumpHeight to 33, sets playerHealth to 0 and swaps the game-over HUD for the gameplay
	/// HUD. It does not change gameState.
	/// </summary>
	public void  SaveMe()
	{
		IsSaveMe = true;

		IsSaved = false;

		game_over = false;
	
		MovementScriptRef.StartBlink();
		
		MovementScriptRef.jumpHeight = 33f;

		MovementScriptRef.playerAnimation = PlayerAnimation.Run;
	
		scoreManager.playerHealth = 0;


		GamePlayHUD.SetActive(true);
		
		GameOverHUD.SetActive(false);
	}
	
	
	// Update is called once per frame
	

	void Update () {
	

		// The test is exact equality, so the sound plays only on a frame where distance is exactly
		// 500 more than the last mark. With tempDistance at 0, it plays at 500, moves the mark to
		// 500 and next plays at 1000.
		if(scoreManager.distance == 500+tempDistance)
		{
			tempDistance = scoreManager.distance;

			Audiomanager.Instance.MilesCompletedSound();
		}

		LevelProgressionByDistance(scoreManager.distance);

		// These checks run in order, so when gameState is GamePaused the scale of 0 set here wins
		// over the 1 set just above.
		if(playerState == PlayerState.Ordinary)
		{
			Time.timeScale = 1;
		}
		if(gameState == GameState.GamePaused)
		{
			Time.timeScale = 0;
		}
		if(gameState == GameState.GameRunning)
		{
			Time.timeScale = 1;

			timeCounter +=   1.0f *Time.deltaTime;
		}
		if(gameState == GameState.GameOver)
		{
			timeCounter = 0;
		}
	}



	public string DailyChallengeReward(){
		
		// Integer Range(0, 3) gives 0, 1 or 2. Each value adds one to a reward count kept in
		// PlayerPrefs and returns that reward's name.
		int randomRange = UnityEngine.Random.Range (0, 3);

		if (randomRange == 0) {
			AirDropCount += 1;
			return "AirDrop";
		} else if (randomRange == 1) {
			InvinciblityCount += 1;
			return "Invincibility";
		} else if (randomRange == 2) {
			GhostBullCount += 1;
			return "GhostBull";
		}else {
			return null;
		}


	}



	/// <summary>
	/// The five time properties convert a purchased upgrade level into a duration in seconds, using
	/// PurchaseStoreScript.GetPowerUpTime. Invoke uses these durations as delays, and the
	/// countdowns divide 180 by them.
	/// </summary>
	public int MagnetTime{
		get{
			return PurchaseScriptRef.GetPowerUpTime (PurchaseScriptRef.GetMagnetTimeLevel ());
		}
	}

	public int PogostickTime{
		get{
			return PurchaseScriptRef.GetPowerUpTime (PurchaseScriptRef.GetPogoStickTimeLevel ());
		}
	}

	public int CopterTime{
		get{
			return PurchaseScriptRef.GetPowerUpTime (PurchaseScriptRef.GetCopterTimeLevel());
		}
	}

	public int ScoreMultiplierTime{
		get{
			return PurchaseScriptRef.GetPowerUpTime (PurchaseScriptRef.Get2XLevel());
		}
	}

	public int InvincibleTime{
		get{
			return PurchaseScriptRef.GetPowerUpTime (PurchaseScriptRef.GetInvincibleLevel ());
		}
	}

	/// <summary>
	/// Stored in PlayerPrefs under the key exactly as written. Changing the key string would make
	/// saved counts read back as 0, the GetInt default.
	/// </summary>
	public int InvinciblityCount{
		get{
			return PlayerPrefs.GetInt ("Invinciblity");
		}
		set{
			PlayerPrefs.SetInt ("Invinciblity" ,value);
		}
	}

	public int AirDropCount{
		get{
			return PlayerPrefs.GetInt ("AirDrop");
		}
		set{
			PlayerPrefs.SetInt ("AirDrop" ,value);
		}
	}

	public int GhostBullCount{
		get{
			return PlayerPrefs.GetInt ("GhostBull");
		}
		set{
			PlayerPrefs.SetInt ("GhostBull" ,value);
		}
	}

	public int EnableTutoruial{
		get{
			return PlayerPrefs.GetInt ("EnableTutorial");
		}
		set{
			PlayerPrefs.SetInt ("EnableTutorial" ,value);
		}
	}

	public CharactersName GetSelectedCharacter
	{
		get
		{
			// Stored values 0, 1 and 2 map to the three characters. Any other value, including the
			// 0 returned for a missing key, gives TYAGA.
			if (PlayerPrefs.GetInt("SelCharacter") == 0)
			return CharactersName.TYAGA;
			else if (PlayerPrefs.GetInt("SelCharacter") == 1)
			return CharactersName.T_RAWW;
			else if (PlayerPrefs.GetInt("SelCharacter") == 2)
			return CharactersName.LK_JR;
			else return CharactersName.TYAGA;
		}
	}

	/// <summary>
	/// Called every frame. distanceStage makes each stage run once: stage 1 at once (distance below
	/// 1000), stage 2 from 1000 to 7000 and stage 3 above 7000. Levels 1 and 2 keep their settings
	/// in stage 1. At level 5: stage 1 gives frequency 7 and EASY_MEDIUM, at 701 it becomes 10, at
	/// 1000 it is 6 and MEDIUM, and past 7000 it is 10 and MEDIUM_HARD.
	/// </summary>
	void LevelProgressionByDistance(int distance){
		

		// Exact match, so this applies again on every frame where distance is 701, after stage 1
		// has already run.
		if (distance == 701) {
			IsPowerUpAllow = true;
			PowerUpFreq = 10;

		}
		if (distance < 1000 && distanceStage < 1) {
			distanceStage = 1;
			if (missionManagerRef.CurrentLevelNumber > 2 && missionManagerRef.CurrentLevelNumber <= 10) {

				PowerUpFreq = 7;
				difficultyLevel = DifficultyLevel.EASY_MEDIUM;
			}
			else if (missionManagerRef.CurrentLevelNumber > 10) {
				PowerUpFreq = 6;
				difficultyLevel = DifficultyLevel.MEDIUM;
			}
		}
		if (distance >= 1000 && distance <= 7000 && distanceStage < 2) {
			distanceStage = 2;
			if (missionManagerRef.CurrentLevelNumber <= 2) {
				PowerUpFreq = 10;
				difficultyLevel = DifficultyLevel.EASY_MEDIUM;
			} else if (missionManagerRef.CurrentLevelNumber > 2 && missionManagerRef.CurrentLevelNumber <= 10) {
				PowerUpFreq = 6;
				difficultyLevel = DifficultyLevel.MEDIUM;
			} else if (missionManagerRef.CurrentLevelNumber > 10) {
				PowerUpFreq = 10;
				difficultyLevel = DifficultyLevel.MEDIUM_HARD;
			}
		}
		if (distance > 7000 && distanceStage < 3) {
			distanceStage = 3;
			if (missionManagerRef.CurrentLevelNumber < 4) {
				PowerUpFreq = 6;
				difficultyLevel = DifficultyLevel.MEDIUM;
			} else if (missionManagerRef.CurrentLevelNumber > 3 && missionManagerRef.CurrentLevelNumber <= 10) {
				PowerUpFreq = 10;
				difficultyLevel = DifficultyLevel.MEDIUM_HARD;
			} else if (missionManagerRef.CurrentLevelNumber > 10) {
				PowerUpFreq = 14;
				difficultyLevel = DifficultyLevel.HARD;
				IsLevelEasy = false;
			}
		}
	}

	/// <summary>
	/// When a power-up or head start is active, the new speed goes into TempSpeed instead of speed.
	/// Speed starts at 22 for missions 1 and 2, rises by 1 every two missions to 30 at missions 17
	/// and 18, then stays at 32 from mission 19 on. Missions 1 to 3 leave PowerUpFreq unchanged.
	/// </summary>
	public void LevelProgressionByMission(int missionID){
		switch (missionID) {
		case 1:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 22;
			}
			else {
				MovementScriptRef.speed = 22;
			}
			break;
		case 2: 
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 22;
			}
			else {
				MovementScriptRef.speed = 22;
			}
			break;
		case 3:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 23;
			}
			else {
				MovementScriptRef.speed = 23;
			}
			break;
		case 4:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 23;
			}
			else {
				MovementScriptRef.speed = 23;
			}
			PowerUpFreq = 4;
			break;
		case 5: 
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 24;
			}
			else {
				MovementScriptRef.speed = 24;
			}
			PowerUpFreq = 6;
			break;
		case 6:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 24;
			}
			else {
				MovementScriptRef.speed = 24;
			}
			PowerUpFreq = 8;
			break;
		case 7:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 25;
			}
			else {
				MovementScriptRef.speed = 25;
			}
			PowerUpFreq = 13;
			break;
		case 8:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 25;
			}
			else {
				MovementScriptRef.speed = 25;
			}
			PowerUpFreq = 17;
			break;
		case 9:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 26;
			}
			else {
				MovementScriptRef.speed = 26;
			}
			PowerUpFreq = 26;
			break;
		case 10:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 26;
			}
			else {
				MovementScriptRef.speed = 26;
			}
			// Integer Range(15, 30) gives a value from 15 to 29, drawn again on each call.
			PowerUpFreq = UnityEngine.Random.Range (15, 30);
			break;
		case 11:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 27;
			}
			else {
				MovementScriptRef.speed = 27;
			}
			PowerUpFreq = UnityEngine.Random.Range (15, 30);
			break;
		case 12:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 27;
			}
			else {
				MovementScriptRef.speed = 27;
			}
			PowerUpFreq = UnityEngine.Random.Range (15, 30);
			break;
		case 13:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 28;
			}
			else {
				MovementScriptRef.speed = 28;
			}
			PowerUpFreq = UnityEngine.Random.Range (15, 30);
			break;
		case 14:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 28;
			}
			else {
				MovementScriptRef.speed = 28;
			}
			PowerUpFreq = UnityEngine.Random.Range (15, 30);
			break;
		case 15:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 29;
			}
			else {
				MovementScriptRef.speed = 29;
			}
			PowerUpFreq = UnityEngine.Random.Range (15, 30);
			break;
		case 16:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 29;
			}
			else {
				MovementScriptRef.speed = 29;
			}
			PowerUpFreq = UnityEngine.Random.Range (15, 30);
			break;
		case 17:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 30;
			}
			else {
				MovementScriptRef.speed = 30;
			}
			PowerUpFreq = UnityEngine.Random.Range (15, 30);
			break;
		case 18:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 30;
			}
			else {
				MovementScriptRef.speed = 30;
			}
			PowerUpFreq = UnityEngine.Random.Range (15, 30);
			break;
		case 19:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 32;
			}
			else {
				MovementScriptRef.speed = 32;
			}
			PowerUpFreq = UnityEngine.Random.Range (15, 30);
			break;
		case 20:
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 32;
			}
			else {
				MovementScriptRef.speed = 32;
			}
			PowerUpFreq = UnityEngine.Random.Range (15, 30);
			break;
		}
		// Mission IDs above 20 match no case in the switch and get the settings of mission 20
		// here.
		if (missionID > 20) {
			if (playerState != PlayerState.Ordinary || playerStateTwo != PlayerState.Ordinary || _HeadStart != HeadStart.None) {
				MovementScriptRef.TempSpeed = 32;
			}
			else {
				MovementScriptRef.speed = 32;
			}
			PowerUpFreq = UnityEngine.Random.Range (15, 30);
		}
	}




	/// <summary>
	/// Schedules the first slot's reset after PowerUpTime seconds, only while a power-up is active
	/// in that slot.
	/// </summary>
	public void ChangeState(int PowerUpTime){
		if (playerState != PlayerState.Ordinary)
			Invoke ("ResetToOriginal",PowerUpTime);
	}


	void ResetToOriginal()
		{
			// While a head start is running, the slot is not cleared, and nothing here schedules
			// another try.
			if(_HeadStart == HeadStart.None)
			{

			 playerState = PlayerState.Ordinary;
			 powerValue = 0;
			// Both distance markers take the current distance at the moment the power-up ends.
			TempDist = scoreManager.distance;
			TempDistanceOnFoot = scoreManager.distance;
			 CommonScriptRef.invisibleProgressPowerImage();

			}
		
		}

	void ResetToOriginalSecond()
	{
		playerStateTwo = PlayerState.Ordinary;


		powerValueTwo = 0;
	}
	
	/// <summary>
	/// If the power-up is already in a slot, the first block cancels that slot's pending reset and
	/// countdown and starts them again from 180. The second block then skips it, because neither
	/// slot is Ordinary while also not matching. A new power-up takes slot one if it is free, or
	/// else slot two. If both slots hold other power-ups, the request is ignored.
	/// </summary>
	public void SetPlayerState(PlayerState powerUpState){
		if (playerState == powerUpState) {
			
			powerValue = 180;
			CancelInvoke ("ResetToOriginal");
			CancelInvoke ("DecreaseValueOne");
			ChangeStateOne();
			
		} else if(playerStateTwo == powerUpState){
			
			powerValueTwo = 180;
			CancelInvoke ("ResetToOriginalSecond");
			CancelInvoke ("DecreaseValueTwo");
			ChangeStateTwo();
			
		}
		
		if (playerState == PlayerState.Ordinary && playerStateTwo != powerUpState) {
			
			playerState = powerUpState;
			
			ChangeStateOne();
			
		} else if(playerStateTwo == PlayerState.Ordinary && playerState != powerUpState) {
			
			playerStateTwo = powerUpState;
			
			ChangeStateTwo();
			
		}
	}


	/// <summary>
	/// Each power-up type schedules its own reset after its purchased time, fills the bar to 180
	/// and starts the one-second countdown. Every type except DoubleScorer also shows a HUD icon.
	/// </summary>
	public void ChangeStateOne(){
		if (playerState != PlayerState.Ordinary){
			if(playerState == PlayerState.Magnetron ) {
				Invoke ("ResetToOriginal",MagnetTime);
				powerValue = 180;
				Invoke ("DecreaseValueOne",1.0f);
				CommonScriptRef.showProgressPowerImage("Store Upgrade_IMG_king's Bling");
			}
			if(playerState == PlayerState.Invincible){
				Invoke ("ResetToOriginal",InvincibleTime);
				
				powerValue =  180;
				
				Invoke ("DecreaseValueOne",1.0f);
				
				CommonScriptRef.showProgressPowerImage("Store Upgrade_IMG_Jacket");
			}
			if (playerState == PlayerState.PogoStick) {
				Invoke ("ResetToOriginal",PogostickTime);
				powerValue = 180;
			Invoke ("DecreaseValueOne",1.0f);
				CommonScriptRef.showProgressPowerImage("Store Upgrade_IMG_Shoe");
			}
			if(playerState == PlayerState.DoubleScorer){
				Invoke ("ResetToOriginal",ScoreMultiplierTime);
				powerValue =  180;
				Invoke ("DecreaseValueOne",1.0f);
			}
		}
	}

	/// <summary>
	/// Lowers the bar each second by 180 divided by the duration, using integer division. With
	/// MagnetTime at 10 it drops by 18 per tick, so the slider goes 1.0, 0.9 and so on down to 0
	/// after 10 ticks. With 7 it drops by 25. A duration of 0 would throw DivideByZeroException.
	/// </summary>
	void DecreaseValueOne(){
		if (powerValue > 0 && gameState == GameState.GameRunning) {
				if(playerState == PlayerState.Magnetron) {
				powerValue = powerValue - (180 / MagnetTime );
				 CommonScriptRef.progressSliderUpdate(powerValue/180f);
			}
			if(playerState == PlayerState.Invincible) {
				powerValue = powerValue - (180/InvincibleTime);
				 CommonScriptRef.progressSliderUpdate(powerValue/180f);
			}
			if(playerState == PlayerState.DoubleScorer) {
				powerValue = powerValue - (180/ScoreMultiplierTime);
			}
			if(playerState == PlayerState.PogoStick) {
				powerValue =  powerValue - (180/PogostickTime);
				 CommonScriptRef.progressSliderUpdate(powerValue/180f);
			}
			// The countdown keeps calling itself only while the bar is above 0 and the game is
			// running. When the game leaves GameRunning the chain stops, and this method does not
			// start it again.
			Invoke ("DecreaseValueOne",1.0f);
		}
	}
	
	public void ChangeStateTwo(){
		
		if (playerStateTwo != PlayerState.Ordinary){
			if(playerStateTwo == PlayerState.Magnetron ) {
				// Slot two's magnet time is worked out here as 3 + level × 3 seconds, not from
				// MagnetTime. At level 2 that is 9 seconds, and DecreaseValueTwo removes 180/9 =
				// 20 per second.
				Invoke ("ResetToOriginalSecond",3 + (PurchaseScriptRef.GetMagnetTimeLevel() *3));

				powerValueTwo =  180;
				Invoke ("DecreaseValueTwo",1.0f);
			}
			
		}
		
	}
	
	void DecreaseValueTwo(){
		
		// Like DecreaseValueOne but with no slider update, and only Magnetron lowers the bar.
		if (powerValueTwo > 0 && gameState == GameState.GameRunning) {
			
			if(playerStateTwo == PlayerState.Magnetron) {
				powerValueTwo =  powerValueTwo - (180/ (3 + (PurchaseScriptRef.GetMagnetTimeLevel()*3)));
			}
			Invoke ("DecreaseValueTwo",1.0f);
		}
	}



	public int AddPlatforms ()
	{
				// Pre-increment, so the first call returns 1 and the returned value is the new
				// total.
				return ++noOfPlatformsCreated;
		}




}
