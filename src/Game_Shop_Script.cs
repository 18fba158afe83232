/*
 * Runs the shop screen, which has three panels: power-up upgrades, revive packs and coin offers.
 * Button handlers switch between them, read the coin balance from ScoreManager and route purchases
 * through PurchaseStoreScript, both cached from the GameManager object in Awake. Each time the
 * shop is enabled it returns to the upgrade panel and redraws the coin labels, upgrade sliders and
 * revive prices. It also re-checks the once-a-day reward buttons. Upgrade levels and one-time
 * event flags are kept in PlayerPrefs, and drawing a slider level also records that level's
 * first-time flag. The reward buttons compare a stored claim timestamp with the current time and
 * grant coins only after a full day has passed.
 */
using System;
using UnityEngine;
using Prime31;

public class Game_Shop_Script : MonoBehaviour {

	public GameObject Main_Menu_HUD;
	public GameObject Game_Over_HUD;

	public GameObject Power_Up_Panel;
	public GameObject Starters_Panel;
	public GameObject Get_Coins_Panel;
	public GameObject Our_Gang_HUD;
	public GameObject Not_Enough_Coins_HUD;
	public GameObject Facebook_BTN;
	public GameObject MagnetTaglineLabel1,PogoStickTaglineLabel1,CopterTaglineLabel1;
	public UISlider MagnetSlider, PogoStickSlider, CopterWingsSlider;
	public UILabel MagnetScoreLabel, PogoStickScoreLabel, CopterWingsScoreLabel;
	public UILabel PowerUpCoinLabel,CoinsLabel,StartersCoinLabel;
	public UILabel MagnetTaglineLabel, PogoStickTaglineLabel, CopterTaglineLabel, CoinTaglineLabel, FaceBookLabel;
	public UILabel dynamicReviveLabel1, dynamicReviveLabel2, dynamicReviveLabel3, dynamicReviveLabel4;  
	
	public UIButton MagnetDeductBtn, PogoStickDeductBtn, CopterDeductBtn, UnlockAllButton;
	
	public TweenScale powerupTween, offerTween, reviveTween;

	private UISprite FaceBookSprite;
	private GameObject GameManagerGO;
	private ScoreManager ScoreMangerRef;
	private PurchaseStoreScript PurchaseScriptRef;
	private MainScript MainScriptRef;
	
	// PowerUp PFX

	public GameObject PowerUpPFX;
	/// <summary>
	/// Level read back from PurchaseStoreScript after a successful upgrade; one less than it is the
	/// index passed to LevelPowerupPFX.
	/// </summary>
	private int TempPowerupCount;
	private float Temp_Powerup_PFX_Pos_X;
	
	//OurGangPanel and Offer panel
	public Transform[] Items;
		
//OfferButtons in offerPanel starts
	public GameObject Congrats_HUD;
	public GameObject PileofCoins;
	public GameObject Sackofcoins;
	public GameObject Bucketofcoins;
	public GameObject Handfulofcoins;
	public GameObject facebookcoins;
	
//VideoNYoutubeButtons starts

	DateTime CurrentDate;
	/// <summary>
	/// Last claim time parsed from PlayerPrefs, shared by the date check and both reward click
	/// handlers.
	/// </summary>
	DateTime PreviousDate;
	public GameObject NoInternetHUD;
	public GameObject BtnVideoWatch;
	public GameObject BtnLogOn;
//VideoNYoutubeButtons ends

	void Start()
	{
		
	}
	
	/// <summary>
	/// Every coin and upgrade call later goes through the three components cached here. If no
	/// object named GameManager exists, Find returns null and the first GetComponent call throws.
	/// </summary>
	void Awake () {
		// Seeded here so the reward handlers have a reference time even before
		// CheckVideoAndYTubeButton refreshes it.
		CurrentDate = DateTime.Now;
		FaceBookSprite = Facebook_BTN.GetComponent<UISprite>();
		NGUIDebug.Log ("check "+FaceBookSprite);
		GameManagerGO = GameObject.Find("GameManager");
		ScoreMangerRef = GameManagerGO.GetComponent<ScoreManager>();
		PurchaseScriptRef = GameManagerGO.GetComponent<PurchaseStoreScript>();
		MainScriptRef = GameManagerGO.GetComponent<MainScript>();
	}

	//check for video and log-on time limit
	public void CheckVideoAndYTubeButton()
	{
		// Enables or disables the two reward buttons from their stored claim times; OnEnable calls
		// it each time the shop opens.
		Debug.Log ("DisableButtons");
		// The reward click handlers compare against this value, not a fresh Now, so their one-day
		// window is measured from the last time this ran.
		CurrentDate = DateTime.Now;
		//Check for Youtube Video Button
		if (PlayerPrefs.GetString ("PreviousDateVideo") != string.Empty) {
			PreviousDate = DateTime.Parse (PlayerPrefs.GetString ("PreviousDateVideo"));
			// Days counts whole elapsed days. If the last claim was at 10:00 yesterday and it is
			// now 09:00, that is 23 hours, Days is 0 and the button is disabled; from 10:00 onward
			// Days is 1 and it is enabled.
			if (CurrentDate.Subtract (PreviousDate).Days >= 1) {
				BtnVideoWatch.GetComponent<UIButton>().isEnabled = true;

			} else {
				BtnVideoWatch.GetComponent<UIButton>().isEnabled = false;
			
			}
		}
		
		//Check for LogOn Button
		if (PlayerPrefs.GetString ("PreviousDateLastking") != string.Empty) {
			// Same one-day rule, applied to the log-on reward key.
			PreviousDate = DateTime.Parse (PlayerPrefs.GetString ("PreviousDateLastking"));
			if (CurrentDate.Subtract (PreviousDate).Days >= 1) {
				
				BtnLogOn.GetComponent<UIButton>().isEnabled = true;
			} else {
				
				BtnLogOn.GetComponent<UIButton>().isEnabled = false;
				
			}
		}
	}
	
	
	void Update () {
		// The back key closes the shop the same way Home_Btn_Click does: the main menu is reopened
		// only when the Game Over HUD is not showing.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!Game_Over_HUD.activeSelf) {
				Main_Menu_HUD.SetActive (true);
			}
			gameObject.SetActive (false);
		}
	}
	
	//update Coins From the Player Manager
	void UpdateCoins()
	{
		// Sets the same three labels as ShowTotalCoins, but without forwarding the refresh to the
		// Game Over HUD.
		StartersCoinLabel.text = ScoreMangerRef.GetCoins().ToString();
		PowerUpCoinLabel.text = ScoreMangerRef.GetCoins().ToString();
		
		CoinsLabel.text = ScoreMangerRef.GetCoins().ToString();
	}
	
	void OnEnable () {

		// Opening always resets to the upgrade panel with only its tween running, whichever panel
		// was open when the shop closed.
		powerupTween.Play(true);
		reviveTween.enabled = false;
		offerTween.enabled = false;
		Power_Up_Panel.SetActive (true);
		Get_Coins_Panel.SetActive (false);
		Starters_Panel.SetActive (false);
		// The banner is toggled only when the manager singleton exists, so the shop still opens
		// without it.
		if(AdandIAPManager.manager)
        {
            NGUIDebug.Log("OnEnable");
			AdandIAPManager.manager.ToggleBannerAd(true);
		}
        Our_Gang_HUD.SetActive (false);
	
		ShowTotalCoins ();
		// Slider levels come from the PurchaseStoreScript getters, while the purchase handlers
		// read the PlayerPrefs level keys directly.
		MagnetSliderUpdate (PurchaseScriptRef.GetMagnetTimeLevel ());
	
		CopterSliderUpdate (PurchaseScriptRef.GetCopterTimeLevel());

			PogoStickSliderUpdate (PurchaseScriptRef.GetPogoStickTimeLevel());

		UpdatereviveCoins ();
		CheckVideoAndYTubeButton ();

		 	// This runs after the normal slider draw, so a restored unlock-all state overrides it
		 	// with level 5 everywhere.
		 	if (PlayerPrefs.GetInt ("RestorePowerUP") == 1) {
			Debug.Log("kefjfejflkjew");
			UpdateAllUpGrades(5);
		} 
	}

	public void UpdatereviveCoins()
	{
		
		// A zero price from DynamicTextAPI means the fixed fallback is shown. The Buy*Revive
		// methods use the same fallbacks, so the label matches the amount charged; for example,
		// pof_10revives of 0 shows and charges 2000.
		Debug.Log ("pof_10revives" + DynamicTextAPI.tygagameplaypoints.pof_10revives);
		if (DynamicTextAPI.tygagameplaypoints.pof_10revives == 0)
			dynamicReviveLabel1.text = "2000";
		else
			dynamicReviveLabel1.text = DynamicTextAPI.tygagameplaypoints.pof_10revives.ToString ();

		if (DynamicTextAPI.tygagameplaypoints.pof_40revives == 0)
			dynamicReviveLabel2.text = "7000";
		else
			dynamicReviveLabel2.text = DynamicTextAPI.tygagameplaypoints.pof_40revives.ToString ();

		if (DynamicTextAPI.tygagameplaypoints.pof_80revives == 0)
			dynamicReviveLabel3.text = "13000";
		else
			dynamicReviveLabel3.text = DynamicTextAPI.tygagameplaypoints.pof_80revives.ToString ();

		if (DynamicTextAPI.tygagameplaypoints.pof_150revives == 0)
			dynamicReviveLabel4.text = "25000";
		else
			dynamicReviveLabel4.text = DynamicTextAPI.tygagameplaypoints.pof_150revives.ToString ();
	
		
	}
    void OnDisable()
    {
    }
	
	//PFX control for power up level
	private float LevelPowerupPFX(int a)
	{
		// Maps an upgrade level index to a fixed X value for the power-up effect: 0 gives -94 and
		// 3 gives 59. Any index outside 0 to 4, including -1, falls through to 0.
		switch(a)
		{
		case 0:
			return -94f;
		case 1:
			return -43f;
		case 2:
			return 7f;
		case 3:
			return 59f;
		case 4:
			return 113f;
		}
		return 0f;
	}
	
	private void ActivePFX(float Pos_x, float Pos_y)
	{
		// Keeps the effect's current Z and hides it after two seconds. A second call within that
		// time queues another Invoke, so the earlier one hides it sooner.
		PowerUpPFX.transform.localPosition = new Vector3 (Pos_x, Pos_y , PowerUpPFX.transform.localPosition.z);
		PowerUpPFX.SetActive (true);
		Invoke ("DeactivePFX", 2f);
	}
	
	private void DeactivePFX()
	{
		PowerUpPFX.SetActive (false);
	}
	
	// HomeButton Starts
	void Home_Btn_Click()
	{
		// The main menu is restored only when the shop was not opened over the Game Over HUD,
		// which then stays visible.
		if (!Game_Over_HUD.activeSelf)
		{
			Main_Menu_HUD.SetActive(true);
		}
		gameObject.SetActive(false);
	}
	//End
		
	//PowerUps_Btn Starts
	void PowerUps_Btn_Click()
	{
		// Switches panels only and leaves the tweens as they are, unlike PowerUpPanelClicked.
		Power_Up_Panel.SetActive(true);
		Starters_Panel.SetActive(false);
        Get_Coins_Panel.SetActive(false);
    }
	//End
	
	//Coins_BTN Starts
	void Coins_Btn_Click()
	{
		// Exactly one of the three panel tweens is enabled at a time, matching the panel being
		// shown.
		powerupTween.enabled = false;
		reviveTween.enabled = false;
		offerTween.enabled = true;
        offerTween.Play(true);
        Power_Up_Panel.SetActive(false);
		Starters_Panel.SetActive(false);
		Get_Coins_Panel.SetActive(true);
	}
	
	//updating coins in Shop 
	public void ShowTotalCoins()
	{
			// SendMessage with DontRequireReceiver means no error is raised if the found object
			// has no UpdateCoins method; the lookup goes by the object name Game_Over_HUD.
			if (Game_Over_HUD.activeSelf) {
				GameObject.Find ("Game_Over_HUD").SendMessage ("UpdateCoins", SendMessageOptions.DontRequireReceiver);
			}

			Debug.Log("PowerUpCoinLabel"+ScoreMangerRef.GetCoins().ToString());
			PowerUpCoinLabel.text = ScoreMangerRef.GetCoins().ToString();
			
			CoinsLabel.text = ScoreMangerRef.GetCoins().ToString();	
			
			StartersCoinLabel.text = ScoreMangerRef.GetCoins().ToString();
	}
	//End
	
	private void AddFlurryLog(string log){
		// Every event string logged in this class passes through here to the manager singleton.
		AdandIAPManager.manager.AddFlurryLog (log);
	}
	
	//Starters_Btn Starts
	public void Starters_Btn_Click()
	{
		// Same one-tween-per-panel pattern, here for the revive panel.
		AddFlurryLog ("ER - Open Revives");
		powerupTween.enabled = false;
		reviveTween.enabled = true;
		reviveTween.Play (true);
		offerTween.enabled = false;
		

		Power_Up_Panel.SetActive (false);
		Starters_Panel.SetActive (true);
		Get_Coins_Panel.SetActive (false);
	}
    //End
	
	public void PowerUpPanelClicked()
	{
		powerupTween.enabled = true;
		reviveTween.enabled = false;
		powerupTween.Play(true);
		offerTween.enabled = false;
		AddFlurryLog ("ER - Open Upgrade");
		Power_Up_Panel.SetActive (true);
		Starters_Panel.SetActive(false);
		Get_Coins_Panel.SetActive(false);
	}
	
	private void MagnetSliderUpdate(int barLevel)
	{
		// Level 0 to 5 sets the price label and moves the slider in steps of 0.2, so level 3 shows
		// 6000 at 0.6. Any other value leaves the slider and label untouched.
		switch(barLevel)
		{
		case 0:
			MagnetScoreLabel.text = "500";
			MagnetSlider.sliderValue = 0f;
			break;
		case 1:
			MagnetScoreLabel.text = "1000";
			// The PlayerPrefs flag makes each level's event log once across sessions, even though
			// this method runs on every enable.
			if(PlayerPrefs.GetInt("chain1")==0)
			{
				AddFlurryLog ("Upgrade 1 - Chain");
				PlayerPrefs.SetInt("chain1",1);
			}
			MagnetSlider.sliderValue = 0.2f;
			break;
		case 2:
			MagnetScoreLabel.text = "3000";
			if(PlayerPrefs.GetInt("chain2")==0)
			{
				AddFlurryLog ("Upgrade 2 - Chain");
				PlayerPrefs.SetInt("chain2",1);
			}
			MagnetSlider.sliderValue = 0.4f;
			break;
		case 3:
			MagnetScoreLabel.text = "6000";
			if(PlayerPrefs.GetInt("chain3")==0)
			{
				AddFlurryLog ("Upgrade 3 - Chain");
				PlayerPrefs.SetInt("chain3",1);
			}
			MagnetSlider.sliderValue = 0.6f;
			break;
		case 4:
			MagnetScoreLabel.text = "10000";
			if(PlayerPrefs.GetInt("chain4")==0)
			{
				AddFlurryLog ("Upgrade 4 - Chain");
				PlayerPrefs.SetInt("chain4",1);
			}
			MagnetSlider.sliderValue = 0.8f;
			break;
		// At the top level, the purchase button is disabled, the maxed tagline is shown and the
		// MagnetUpgrades flag is stored. Level 5 checks its own flag key rather than a numbered
		// one.
		case 5:
			MagnetScoreLabel.text = "10000";
			if(PlayerPrefs.GetInt("chain")==0)
			{
				AddFlurryLog ("Upgrade 5 - Chain");
				PlayerPrefs.SetInt("chain",1);
			}
			MagnetSlider.sliderValue = 1f;
			MagnetTaglineLabel.gameObject.SetActive(true);
			MagnetTaglineLabel1.SetActive(false);
			Debug.Log("MagnetDeductBtn"+MagnetDeductBtn.isEnabled);
			MagnetDeductBtn.isEnabled = false;
			PlayerPrefs.SetInt("MagnetUpgrades",1);
			Debug.Log("reached maximum magnet"+barLevel);
			break;
		}
	}
	
	private void CopterSliderUpdate(int barLevel)
	{
		// Same level-to-slider pattern as MagnetSliderUpdate, with jacket flags and its own
		// prices; level 5 locks the button and stores CopterUpgrade.
		switch(barLevel)
		{
		case 0:
			CopterWingsScoreLabel.text = "1000";
			CopterWingsSlider.sliderValue  = 0f;
			break;
		case 1:
			CopterWingsScoreLabel.text = "2000";
			if(PlayerPrefs.GetInt("jacket1")==0)
			{
				AddFlurryLog ("Upgrade 1 - Jacket");
				PlayerPrefs.SetInt("jacket1",1);
			}
			CopterWingsSlider.sliderValue = 0.2f;
			break;
		case 2:
			CopterWingsScoreLabel.text = "4500";
			if(PlayerPrefs.GetInt("jacket2")==0)
			{
				AddFlurryLog ("Upgrade 2 - Jacket");
				PlayerPrefs.SetInt("jacket2",1);
			}
			CopterWingsSlider.sliderValue = 0.4f;
			break;
		case 3:
			CopterWingsScoreLabel.text = "7000";
			if(PlayerPrefs.GetInt("jacket3")==0)
			{
				AddFlurryLog ("Upgrade 3 - Jacket");
				PlayerPrefs.SetInt("jacket3",1);
			}
			CopterWingsSlider.sliderValue = 0.6f;
			break;
		case 4:
			CopterWingsScoreLabel.text = "12000";
			if(PlayerPrefs.GetInt("jacket4")==0)
			{
				AddFlurryLog ("Upgrade 4 - Jacket");
				PlayerPrefs.SetInt("jacket4",1);
			}
			CopterWingsSlider.sliderValue = 0.8f;
			break;
		case 5:
			CopterWingsScoreLabel.text = "12000";
			if(PlayerPrefs.GetInt("jacket")==0)
			{
				AddFlurryLog ("Upgrade 5 - Jacket");
				PlayerPrefs.SetInt("jacket",1);
			}
			CopterWingsSlider.sliderValue = 1f;
			CopterTaglineLabel.gameObject.SetActive(true);
			CopterTaglineLabel1.SetActive(false);
			CopterDeductBtn.isEnabled = false;
			PlayerPrefs.SetInt("CopterUpgrade",1);
			Debug.Log("reached maximum "+barLevel);
			break;
		}
	}
	
	private void PogoStickSliderUpdate(int barLevel)
	{
		Debug.Log("barlevel "+barLevel);
		// Same pattern for the third upgrade, with shoe flags; level 5 locks the button and stores
		// PogostickUpgrade.
		switch(barLevel)
		{
		case 0:
			PogoStickScoreLabel.text = "750";
			PogoStickSlider.sliderValue  = 0f;
			break;
		case 1:
			PogoStickScoreLabel.text = "1500";
			if(PlayerPrefs.GetInt("shoe1")==0)
			{
				AddFlurryLog ("Upgrade 1 - Shoe");
				PlayerPrefs.SetInt("shoe1",1);
			}
			PogoStickSlider.sliderValue = 0.2f;
			break;
		case 2:
			PogoStickScoreLabel.text = "3750";
			if(PlayerPrefs.GetInt("shoe2")==0)
			{
				AddFlurryLog ("Upgrade 2 - Shoe");
				PlayerPrefs.SetInt("shoe2",1);
			}
			PogoStickSlider.sliderValue = 0.4f;
			break;
		case 3:
			PogoStickScoreLabel.text = "6750";
			if(PlayerPrefs.GetInt("shoe3")==0)
			{
				AddFlurryLog ("Upgrade 3 - Shoe");
				PlayerPrefs.SetInt("shoe3",1);
			}
			PogoStickSlider.sliderValue = 0.6f;
			break;
		case 4:
			PogoStickScoreLabel.text = "11000";
			if(PlayerPrefs.GetInt("shoe4")==0)
			{
				AddFlurryLog ("Upgrade 4 - Shoe");
				PlayerPrefs.SetInt("shoe4",1);
			}
			PogoStickSlider.sliderValue = 0.8f;
			break;
		case 5:
			PogoStickScoreLabel.text = "11000";
			if(PlayerPrefs.GetInt("shoe")==0)
			{
				AddFlurryLog ("Upgrade 5 - Shoe");
				PlayerPrefs.SetInt("shoe",1);
			}
			PogoStickSlider.sliderValue = 1f;
			PogoStickTaglineLabel.gameObject.SetActive(true);
			PogoStickTaglineLabel1.SetActive(false);
			PogoStickDeductBtn.isEnabled = false;
			PlayerPrefs.SetInt("PogostickUpgrade",1);
			Debug.Log("reached maximum "+barLevel);
			break;
		}
	}
	
	// DeductingCoins form Slider starts
	public void DeductCoinsForMagnet()
	{
		// The price is looked up for the current level stored under MAGNET, and a return of 1
		// means the coins were taken. For example, from level 2 a successful purchase redraws the
		// slider at level 3.
		int succeed = 0;
		int magnetlevel = PlayerPrefs.GetInt("MAGNET");	
		succeed = PurchaseScriptRef.DeductCoinsMagnet(PurchaseScriptRef.GetRequiredCoins_Chain(magnetlevel));	
		if(succeed == 1)
		{
			TempPowerupCount = PurchaseScriptRef.GetMagnetTimeLevel();
			// With the new level at 3, the index is 2 and the value is 7; the value is only stored
			// here.
			Temp_Powerup_PFX_Pos_X = LevelPowerupPFX(TempPowerupCount-1);
			MagnetSliderUpdate (magnetlevel+1);
		}
		else
		{
			// Any return other than 1 is treated as not enough coins.
			Not_Enough_Coins_HUD.SetActive (true);
		}
		// Runs on success and failure alike, so the labels always show the balance after the
		// attempt.
		ShowTotalCoins();
	}
	
	public void DeductCoinsForPogoStick()
	{
		int succeed = 0;
		// Level key PogoStick is the same one UpdateAllUpGrades writes.
		int pogostick = PlayerPrefs.GetInt("PogoStick");	
		succeed = PurchaseScriptRef.DeductPogoStick(PurchaseScriptRef.GetRequiredCoins_Shoe(pogostick));
		if(succeed == 1)
		{
			TempPowerupCount = PurchaseScriptRef.GetPogoStickTimeLevel();
			Temp_Powerup_PFX_Pos_X = LevelPowerupPFX(TempPowerupCount-1);
			PogoStickSliderUpdate(pogostick+1);
		}
		else
		{
			Not_Enough_Coins_HUD.SetActive (true);
		}
		ShowTotalCoins();
	}
	
	public void DeductCoinsForCopterWings()
	{
		int succeed = 0;
		// Level key Copter is the same one UpdateAllUpGrades writes.
		int Copter = PlayerPrefs.GetInt("Copter");	
		succeed = PurchaseScriptRef.DeductCoinsCopter(PurchaseScriptRef.GetRequiredCoins_Hoodie(Copter));
		if(succeed == 1)
		{
			TempPowerupCount = PurchaseScriptRef.GetCopterTimeLevel();
			Temp_Powerup_PFX_Pos_X = LevelPowerupPFX(TempPowerupCount-1);
			CopterSliderUpdate(Copter+1);
		}
		else
		{
			Not_Enough_Coins_HUD.SetActive (true);
		}
		ShowTotalCoins();
	}
	public void DeductCoinsForCoin2X()
	{
		int succeed = 0;
		// Reads the level and stores the effect position, but no slider is redrawn for this
		// upgrade.
		int Coin2X = PlayerPrefs.GetInt("2X");	
		succeed = PurchaseScriptRef.DeductCoins2X(PurchaseScriptRef.GetRequiredCoins_Hoodie(Coin2X));
		if(succeed == 1)
		{
			TempPowerupCount = PurchaseScriptRef.Get2XLevel();
			Temp_Powerup_PFX_Pos_X = LevelPowerupPFX(TempPowerupCount-1);
			
			
		}
		else
		{
			Not_Enough_Coins_HUD.SetActive (true);
		}
		ShowTotalCoins();
	}
	// End
	
		
	//Starters Panel
	public void Buy25Revive()
	{
		
		// With the fallback price of 2000 and a balance of 2500, the pack adds 10 to TotalSaveMe,
		// deducts 2000 and leaves 500; with 1500 coins, the not-enough-coins popup opens instead.
		AddFlurryLog ("Get Pack of 10 Revives");
		int ReviveValue;
		if (DynamicTextAPI.tygagameplaypoints.pof_10revives == 0)
			ReviveValue = 2000;
		else
			ReviveValue = DynamicTextAPI.tygagameplaypoints.pof_10revives;
		int Coins = ScoreMangerRef.GetCoins ();

		if (Coins >= ReviveValue) {
			PurchaseScriptRef.TotalSaveMe += 10;
			PurchaseScriptRef.DeductCoins (ReviveValue);
			Debug.Log (PurchaseScriptRef.TotalSaveMe);

			// The achievement unlock is guarded by a PlayerPrefs flag, so it fires only on the
			// first pack bought.
			if (PlayerPrefs.GetInt ("purchasepackofrings") == 0) {
				PlayGameServices.unlockAchievement(AchievementKey.CgkI2cz7qLIJEAIQCQ.ToString(), true);
				PlayerPrefs.SetInt("purchasepackofrings",1);
			}
			
			AddFlurryLog ("Buy Pack of 10 Revives");
			ShowTotalCoins ();
		} else {
			AddFlurryLog ("ER - Popup Buy Revive -  Out of Coins");
			Not_Enough_Coins_HUD.SetActive (true);
		}

	}
	
	public void Buy50Revive()
	{		
		// Same flow for the 40-revive pack, with a fallback price of 7000.
		AddFlurryLog ("Get Pack of 40 Revives");
		int ReviveValue;
		if (DynamicTextAPI.tygagameplaypoints.pof_40revives == 0)
			ReviveValue = 7000;
		else
			ReviveValue = DynamicTextAPI.tygagameplaypoints.pof_40revives;
		int Coins = ScoreMangerRef.GetCoins ();
		if (Coins >= ReviveValue) {
			PurchaseScriptRef.TotalSaveMe += 40;
			PurchaseScriptRef.DeductCoins (ReviveValue);
			if (PlayerPrefs.GetInt ("purchasepackofrings") == 0)
				PlayGameServices.unlockAchievement(AchievementKey.CgkI2cz7qLIJEAIQCQ.ToString(), true);
			PlayerPrefs.SetInt("purchasepackofrings",1);
			Debug.Log (PurchaseScriptRef.TotalSaveMe);
			AddFlurryLog ("Buy Pack of 40 Revives");
			ShowTotalCoins ();
		} else {
			AddFlurryLog ("ER - Popup Buy Revive -  Out of Coins");
			Not_Enough_Coins_HUD.SetActive (true);
		}
	}
	
	public void Buy75Revive()
	{
		
		// Same flow for the 80-revive pack, with a fallback price of 13000; this pack does not
		// touch the achievement flag.
		AddFlurryLog ("Get Pack of 80 Revives");
		int ReviveValue;
		if (DynamicTextAPI.tygagameplaypoints.pof_80revives == 0)
			ReviveValue = 13000;
		else 
			ReviveValue = DynamicTextAPI.tygagameplaypoints.pof_80revives;
		int Coins = ScoreMangerRef.GetCoins ();

		if (Coins >= ReviveValue) {
			PurchaseScriptRef.TotalSaveMe += 80;
			PurchaseScriptRef.DeductCoins (ReviveValue);
			Debug.Log (PurchaseScriptRef.TotalSaveMe);

			AddFlurryLog ("Buy Pack of 80 Revives");
			ShowTotalCoins ();
		} else {
			AddFlurryLog ("ER - Popup Buy Revive -  Out of Coins");
			Not_Enough_Coins_HUD.SetActive (true);
		}
	}
	
	public void Buy100Revive()
	{
		// Same flow for the 150-revive pack, with a fallback price of 25000.
		AddFlurryLog ("Get Pack of 150 Revives");
		int ReviveValue;
		if (DynamicTextAPI.tygagameplaypoints.pof_150revives == 0)
			ReviveValue = 25000;
		else
			ReviveValue = DynamicTextAPI.tygagameplaypoints.pof_150revives;
		int Coins = ScoreMangerRef.GetCoins ();
		if (Coins >= ReviveValue) {
			PurchaseScriptRef.TotalSaveMe += 150;
			PurchaseScriptRef.DeductCoins (ReviveValue);
			Debug.Log (PurchaseScriptRef.TotalSaveMe);

			AddFlurryLog ("Buy Pack of 150 Revives");
			ShowTotalCoins ();
		} else {
			AddFlurryLog ("ER - Popup Buy Revive -  Out of Coins");
			Not_Enough_Coins_HUD.SetActive (true);
		}
	}

	void OnUnlockAllButtonClicked()
	{
		AddFlurryLog ("Unlock all avatars and power ups");
		// With no manager nothing happens. With RestorePowerUP at 0 a store purchase starts; once
		// it is 1, the button is only disabled.
		if(AdandIAPManager.manager)
		{
			if(PlayerPrefs.GetInt ("RestorePowerUP")==0)
			{
				AdandIAPManager.manager.PurchaseItem ("com.ralnovan.unlockupgrades_allavatars");
			}
			else
			{
				UnlockAllButton.isEnabled = false;
			}
		}
	}
	
	public void DeactivateUnlockallButton()
	{
		UnlockAllButton.isEnabled = false;
	}
	
	public void UpdateAllUpGrades(int val)
	{
		// Draws all three sliders at the given level, then writes the same level to each
		// PlayerPrefs level key. With 5, every slider is full, every purchase button is locked and
		// every level key reads 5.
		Debug.Log ("UpdateAllUpgrades");
		PogoStickSliderUpdate (val);
		MagnetSliderUpdate (val);
		CopterSliderUpdate (val);
		
		PlayerPrefs.SetInt("PogoStick",val);
		PlayerPrefs.SetInt("Copter",val);
		PlayerPrefs.SetInt("MAGNET",val);
	}
	
	
	private void UnlockTRAWWCharacter()
	{
		PlayerPrefs.SetInt("Wong",1);
	}
	private void UnlockGOLDCHAINCharacter()
	{
		PlayerPrefs.SetInt("Jane",1);
	}
	
	// In App Purchase
	
	void PileofCoins_BuyBtn_Click()
    {
        if (CheckInternet())
        {
        }
        else
        {
            Debug.Log("net not available");
        }        
    }

	void BucketofCoins_BuyBtn_Click()
    {
        if (CheckInternet())
        {
        }
        else
        {
            Debug.Log("net not available");
        }        
    }

	void SackofCoins_BuyBtn_Click()
    {
        if (CheckInternet())
        {
        }
        else
        {
            Debug.Log("net not available");
        }
        
    }


	void HandfulofCoins_BuyBtn_Click()
    {
       NGUIDebug.Log("purchase button clicked");
        if (CheckInternet())
        {
        }
        else
        {
            Debug.Log("net not available");
        }        

    }
	
	void DeactivateCongrtsScreen4()
	{
		// Scheduled by the Facebook handler two seconds after the congratulations popup opens.
		Congrats_HUD.SetActive(false);
		facebookcoins.SetActive(false);
	}
	
	// End
	

	//------------- Ad Buttons Starts-----------------------------------------------
	void FacebookLike_BuyBtn_Click()
	{
		// The FaceBookClicked flag limits this reward to one claim ever; later taps do nothing.
		if(PlayerPrefs.GetInt("FaceBookClicked")==0)
		{
			if(CheckInternet())
			{
				Application.OpenURL("https://www.facebook.com/");
				// Adds 500 coins directly through ScoreManager; the shop labels are not redrawn in
				// this handler.
				ScoreMangerRef.SetCoins(ScoreMangerRef.GetCoins()+500);
				
				if (FaceBookSprite != null)
					FaceBookSprite.spriteName = "PressedButton"; 
				PlayerPrefs.SetInt ("FaceBookClicked", 1);
				
				Congrats_HUD.SetActive(true);
				facebookcoins.SetActive(true);
				Invoke("DeactivateCongrtsScreen4",2f);

			}
			else    
			{
				NoInternetHUD.SetActive(true);
				Debug.Log("Internet not available");
			} 
		}
	}
	
	void TweeterLike_BuyBtn_Click()
	{
		NGUIDebug.Log("TwitterLike");
		
	}
	
	void OnWatchaVideo_BuyBtn_Click()
	{
		// Only reachable networks proceed; otherwise the no-internet popup opens.
		if (CheckInternet()) {
			if (PlayerPrefs.GetString ("PreviousDateVideo") != string.Empty) {
				PreviousDate = DateTime.Parse (PlayerPrefs.GetString ("PreviousDateVideo"));
				// Less than one whole day since the last claim does nothing.
				// CheckVideoAndYTubeButton has normally already disabled the button in that case.
				if (CurrentDate.Subtract (PreviousDate).Days >= 1) {
					BtnVideoWatch.GetComponent<UIButton>().isEnabled = false;
					Application.OpenURL ("https://www.youtube.com/ExampleChannelTV");
				
					AddFlurryLog ("Get 25 coins - Watch Video");
					ScoreMangerRef.SetCoins (ScoreMangerRef.GetCoins () + 25);

					ShowTotalCoins ();
					// The stored string is what CheckVideoAndYTubeButton later turns back into a
					// date with DateTime.Parse.
					PlayerPrefs.SetString ("PreviousDateVideo", CurrentDate.ToString());
				}
			} else {
					// With no claim stored, this is the first claim, so the reward is granted
					// without a date check.
					BtnVideoWatch.GetComponent<UIButton>().isEnabled = false;
					Application.OpenURL ("https://www.youtube.com/ExampleChannelTV");
				
					AddFlurryLog ("Get 25 coins - Watch Video");
					ScoreMangerRef.SetCoins (ScoreMangerRef.GetCoins () + 25);

					ShowTotalCoins ();
					PlayerPrefs.SetString ("PreviousDateVideo", CurrentDate.ToString());
			}
		} else {
			NoInternetHUD.SetActive (true);
		}
	}
	
	void OnLASTKING_BuyBtn_Click()
	{
		// Same once-a-day flow as the video reward, but it grants 50 coins and uses its own date
		// key.
		if (CheckInternet()) {
			if (PlayerPrefs.GetString ("PreviousDateLastking") != string.Empty) {
				PreviousDate = DateTime.Parse (PlayerPrefs.GetString ("PreviousDateLastking"));
				if (CurrentDate.Subtract (PreviousDate).Days >= 1) {
					BtnLogOn.GetComponent<UIButton>().isEnabled = false;
					Application.OpenURL ("https://www.partner.example");
				
					AddFlurryLog ("Get 50 coins - Partner Site");
					ScoreMangerRef.SetCoins (ScoreMangerRef.GetCoins () + 50);

					ShowTotalCoins ();
					PlayerPrefs.SetString ("PreviousDateLastking", CurrentDate.ToString());
				}
			} else {
					BtnLogOn.GetComponent<UIButton>().isEnabled = false;
					Application.OpenURL ("https://www.partner.example");
				
					AddFlurryLog ("Get 50 coins - Partner Site");
					ScoreMangerRef.SetCoins (ScoreMangerRef.GetCoins () + 50);

					ShowTotalCoins ();
					PlayerPrefs.SetString ("PreviousDateLastking", CurrentDate.ToString());
			}
		} else {
			NoInternetHUD.SetActive (true);
		}

	}
	//------------- Ad Buttons Ends-----------------------------------------------
	#region============================ Internet Checker =================================
	
	bool CheckInternet()
	{
		// Returns true for carrier data or local network reachability and false for NotReachable.
		// Unity reports only the available network path, not a confirmed connection.
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
		|| Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	#endregion
}
