/*
 * Runs the character screen, where the player picks, unlocks or buys one of three characters. The
 * selection is saved as index 0, 1 or 2 under the "SelCharacter" PlayerPrefs key, and ownership is
 * saved as the flags "Wong" (index 1) and "Jane" (index 2). Awake reads the saved index and caches
 * the GameManager components before OnEnable uses them to fill in prices, the coin count and the
 * SELECT/SELECTED labels. Each click handler rewrites all three labels and sprites so that only
 * one reads SELECTED. It also toggles children 0, 1 and 2 of the matching MidElement panel.
 */
using UnityEngine;

public class Our_Gang_Script : MonoBehaviour
{
		public GameObject Game_Menu_HUD;
		public GameObject Coin_Shop_HUD;
		public GameObject characAnim;
		/// <summary>
		/// Kept in step with "SelCharacter" by SetChar and by every select, unlock and purchase
		/// path below.
		/// </summary>
		public CharactersName _CharacterName;
		public GameObject Not_EnoughCoins_HUD;
		public GameObject Our_Gang_HUD;
		public GameObject Game_Over_HUD;
		public GameObject Shop_HUD;
		public GameObject Character;
		/// <summary>
		/// Found by name in Awake, so a scene object named "GameManager" must exist before this
		/// component wakes.
		/// </summary>
		GameObject GameManagerGO;
		/// <summary>
		/// Button object handed to Wong_Select_Btn_Click or OnTRAWWPurchaseButtonClicked;
		/// FoSureTRAWWButtonClicked reads its name later, so one of those must run first.
		/// </summary>
		GameObject go;
		/// <summary>
		/// Indexed directly by the saved character index, so it needs at least three entries.
		/// </summary>
		public Material[] playerMat;
		public GameObject Main_Menu_HUD;
		ScoreManager ScoreMangerRef;
		PurchaseStoreScript PurchaseScriptRef;
		public GameObject purchaseButton;
		public UILabel billyLabel;
		public UILabel JaneLabel;
		public UILabel WongLabel;
		public UISprite billyColor;
		public UISprite JaneColor;
		public UISprite WongColor;
		public UISprite coinSprite;
		public UILabel CoinLabel;
		public UILabel selectLabel;
		public UILabel t_raww_currencyLabel;
		public UILabel key_goldchain_currencyLabel;

		/// <summary>
		/// Each panel has at least three children. Child 0 shows for a failed coin purchase, child
		/// 1 for a not-yet-owned character, and child 2 after a selection or unlock; Cancel_Clicked
		/// hides all of them.
		/// </summary>
		public GameObject MidElement1;
		public GameObject MidElement2;
		public GameObject MidElement3;

		public GameObject flickerGO;

		/// <summary>
		/// Swaps the game menu for the coin shop.
		/// </summary>
		void CoinShopClicked ()
		{
				Game_Menu_HUD.SetActive (false);
				Coin_Shop_HUD.SetActive (true);
		}
		/// <summary>
		/// A missing key reads as 0, so a first run gets TYAGA. Any value outside 0 to 2 leaves
		/// both the enum and the material unchanged. The material goes on the second child of
		/// Character.
		/// </summary>
		void SetChar ()
		{
				switch (PlayerPrefs.GetInt ("SelCharacter")) {
				case 0:
						_CharacterName = CharactersName.TYAGA;
						Character.transform.GetChild (1).GetComponent<Renderer> ().material = playerMat [0];

						break;
				case 1:
						_CharacterName = CharactersName.T_RAWW;
						Character.transform.GetChild (1).GetComponent<Renderer> ().material = playerMat [1];
						break;
				case 2:
						_CharacterName = CharactersName.LK_JR;
						Character.transform.GetChild (1).GetComponent<Renderer> ().material = playerMat [2];
						break;

				default:
						break;
				}
		}

		/// <summary>
		/// SetChar runs before the GameManager lookups because it touches only Character and
		/// playerMat.
		/// </summary>
		void Awake ()
		{
				SetChar ();
				GameManagerGO = GameObject.Find ("GameManager");
				ScoreMangerRef = GameManagerGO.GetComponent<ScoreManager> ();
				PurchaseScriptRef = GameManagerGO.GetComponent<PurchaseStoreScript> ();
		}
		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Escape)) {
				}
		}

		/// <summary>
		/// Runs on every showing. GetSelectedText marks the saved character first, and the later
		/// blocks reset only owned characters that are not selected.
		/// </summary>
		void OnEnable ()
		{

				GetSelectedText (PlayerPrefs.GetInt ("SelCharacter"));
				// Prices are shown only for characters not yet owned. A stored SKU price string
				// wins, and the literal is used when none has been stored.
				if (PlayerPrefs.GetInt("Wong") == 0) {
					if (PlayerPrefs.GetString ("SKU_com.ralnovan.avatar2traw",string.Empty) == string.Empty) {
						t_raww_currencyLabel.text="1.99$";
					}
					else
					{
						t_raww_currencyLabel.text=PlayerPrefs.GetString ("SKU_com.ralnovan.avatar2traw");
					}
				}
				if (PlayerPrefs.GetInt ("Jane") == 0) {
					if (PlayerPrefs.GetString ("SKU_com.ralnovan.avatar3kinggoldchain",string.Empty) == string.Empty) {
					key_goldchain_currencyLabel.text="3.99$";
					}
					else
					{
						key_goldchain_currencyLabel.text=PlayerPrefs.GetString ("SKU_com.ralnovan.avatar3kinggoldchain");
					}
				}
				CoinLabel.text = ScoreMangerRef.GetCoins ().ToString ();
				// Hidden while this screen is up and restored in OnDisable.
				characAnim.SetActive (false);
				// Once T-Raww is owned, the coin price, select label and purchase button stay
				// hidden.
				if (PlayerPrefs.GetInt ("Wong") == 1) {
						coinSprite.gameObject.SetActive (false);
						selectLabel.gameObject.SetActive (false);
						purchaseButton.SetActive (false);
						if (PlayerPrefs.GetInt ("SelCharacter") != 1) {
								// Every path that changes T-Raww's label puts it back at this same
								// offset.
								WongLabel.transform.localPosition = new Vector3 (6.2f, 23.4f, 0f);
								WongColor.spriteName = "Chracter_BTN_Yellow";
								WongLabel.text = "SELECT";
						}
				}
				if (PlayerPrefs.GetInt ("Jane") == 1) {
						if (PlayerPrefs.GetInt ("SelCharacter") != 2) {
								JaneColor.spriteName = "Chracter_BTN_Yellow";
								JaneLabel.text = "SELECT";
						}
				}
		}

		void OnDisable ()
		{
				characAnim.SetActive (true);
		}
		void Home_Btn_Click ()
		{
				// Deactivating triggers OnDisable, which brings the character animation back.
				this.gameObject.SetActive (false);
		}
		void Billy_Select_Btn_Click (GameObject name)
		{
				AdandIAPManager.manager.AddFlurryLog("ER - Select Garrero");
				NGUIDebug.Log("billyLabel" + billyLabel.text);
				// Trace: when the label reads SELECT, FoSureButtonClicked selects index 0 with no
				// voice-over. When it already reads SELECTED, the else branch re-applies index 0
				// and plays the voice-over.
				if (billyLabel.text != "SELECTED") {
						if(!MidElement1.activeSelf)
								{
										MidElement1.SetActive(true);
								}
						FoSureButtonClicked ();

						MidElement1.transform.GetChild(2).gameObject.SetActive(true);
				} else {
						PlayerPrefs.SetInt ("SelCharacter", 0);
						if (PlayerPrefs.GetInt ("Jane") == 1) {
								JaneLabel.text = "SELECT";
								JaneColor.spriteName = "Chracter_BTN_Yellow";
						}
						Audiomanager.Instance.PlayTyagaVoiceOver();
						billyLabel.text = "SELECTED";
						billyColor.spriteName = "feedback_BTN_Submit-Normal";
						if (PlayerPrefs.GetInt ("Wong") == 1) {
								WongLabel.text = "SELECT";
								WongLabel.transform.localPosition = new Vector3 (6.2f, 23.4f, 0f);
								WongColor.spriteName = "Chracter_BTN_Yellow";
						}
				}
				Debug.Log (PlayerPrefs.GetInt ("SelCharacter"));
		}

		/// <summary>
		/// Sets the "Billy" flag and index 0, then resets the other owned labels. It shows child 2
		/// and hides child 1 of MidElement1.
		/// </summary>
		void FoSureButtonClicked ()
		{
				PlayerPrefs.SetInt ("Billy", 1);
				PlayerPrefs.SetInt ("SelCharacter", 0);
				if (PlayerPrefs.GetInt ("Jane") == 1) {
						JaneLabel.text = "SELECT";
						JaneColor.spriteName = "Chracter_BTN_Yellow";
				}
				billyLabel.text = "SELECTED";
				billyColor.spriteName = "feedback_BTN_Submit-Normal";
				if (PlayerPrefs.GetInt ("Wong") == 1) {
						WongLabel.text = "SELECT";
						WongLabel.transform.localPosition = new Vector3 (6.2f, 23.4f, 0f);
				}
				WongColor.spriteName = "Chracter_BTN_Yellow";
				_CharacterName = CharactersName.TYAGA;
					if(!MidElement1.activeSelf)
								{
										MidElement1.SetActive(true);
								}
				MidElement1.transform.GetChild(2).gameObject.SetActive(true);
				MidElement1.transform.GetChild(1).gameObject.SetActive(false);
		}
		void FoSureTRAWWButtonClicked ()
		{
				AdandIAPManager.manager.AddFlurryLog("ER - Unlock T-Raww");
				NGUIDebug.Log("gameobj" + go.name);
				// The name decides the payment route. "TRAWW" pays with coins, and any other name
				// goes to the in-app grant.
				if (go.name == "TRAWW") {
					NGUIDebug.Log("PurchaseTRAWWwithInapp");
						PurchaseTRAWWwithCoins ();
				} else {
					NGUIDebug.Log("PurchaseTRAWWwithInapp");
						PurchaseTRAWWwithInapp ();
				}
		}

		/// <summary>
		/// Grants T-Raww with no charge of its own and selects it (index 1). It is reached from
		/// OnTRAWWPurchaseSuccessful and from FoSureTRAWWButtonClicked.
		/// </summary>
		void PurchaseTRAWWwithInapp ()
		{
							if(!MidElement2.activeSelf)
								{
										MidElement2.SetActive(true);
								}
				AdandIAPManager.manager.AddFlurryLog("ER - Unlocked T-Raww");
				PlayerPrefs.SetInt ("Wong", 1);
				PlayerPrefs.SetInt ("SelCharacter", 1);
				CoinLabel.text = ScoreMangerRef.GetCoins ().ToString ();
				if (PlayerPrefs.GetInt ("Jane") == 1) {
						JaneLabel.text = "SELECT";
						JaneColor.spriteName = "Chracter_BTN_Yellow";
				}
				billyLabel.text = "SELECT";
				billyColor.spriteName = "Chracter_BTN_Yellow";
				WongLabel.text = "SELECTED";
				WongLabel.transform.localPosition = new Vector3 (6.2f, 23.4f, 0f);
				WongColor.spriteName = "feedback_BTN_Submit-Normal";
				coinSprite.gameObject.SetActive (false);
				selectLabel.gameObject.SetActive (false);
				purchaseButton.SetActive (false);
				_CharacterName = CharactersName.T_RAWW;
				MidElement2.transform.GetChild(2).gameObject.SetActive(true);
				MidElement2.transform.GetChild(1).gameObject.SetActive(false);
		}

		/// <summary>
		/// DeductCoins(20000) is treated as successful only when it returns 1. Any other value goes
		/// to the else branch.
		/// </summary>
		void PurchaseTRAWWwithCoins ()
		{
				int isPurchased = 0;
				isPurchased = PurchaseScriptRef.DeductCoins (20000);
				if (isPurchased == 1) {
					

						if(!MidElement2.activeSelf)
								{
										MidElement2.SetActive(true);
								}
						// Pushes the new coin total to the game-over screen when that screen is
						// open.
						ShowTotalCoins ();
					this.ReportAchievement ("ACHIEVEMENT_ID_TRAWW", 100);
					AdandIAPManager.manager.AddFlurryLog("ER - Unlocked T-Raww");
						PlayerPrefs.SetInt ("Wong", 1);
						PlayerPrefs.SetInt ("SelCharacter", 1);
						CoinLabel.text = ScoreMangerRef.GetCoins ().ToString ();
						if (PlayerPrefs.GetInt ("Jane") == 1) {
						print(_CharacterName);
								JaneLabel.text = "SELECT";
								JaneColor.spriteName = "Chracter_BTN_Yellow";
						}
						billyLabel.text = "SELECT";
						billyColor.spriteName = "Chracter_BTN_Yellow";
						WongLabel.text = "SELECTED";
						WongLabel.transform.localPosition = new Vector3 (6.2f, 23.4f, 0f);
						WongColor.spriteName = "feedback_BTN_Submit-Normal";
						coinSprite.gameObject.SetActive (false);
						selectLabel.gameObject.SetActive (false);
						purchaseButton.SetActive (false);
						_CharacterName = CharactersName.T_RAWW;
						MidElement2.transform.GetChild(2).gameObject.SetActive(true);
						MidElement2.transform.GetChild(1).gameObject.SetActive(false);
				} else {
					AdandIAPManager.manager.AddFlurryLog("ER - T-Raww - Not Enough Coins");
						MidElement2.transform.GetChild(2).gameObject.SetActive(false);
						MidElement2.transform.GetChild(1).gameObject.SetActive(false);
						MidElement2.transform.GetChild(0).gameObject.SetActive(true);
				}

		}

		/// <summary>
		/// Grants King Goldchains and selects it (index 2). Unlike Billy and T-Raww, the Jane
		/// button has no ownership check here.
		/// </summary>
		void FoSureLKJRButtonClicked ()
		{

				if(!MidElement3.activeSelf)
								{
										MidElement3.SetActive(true);
								}
			PlayerPrefs.SetInt ("Jane", 1);
						PlayerPrefs.SetInt ("SelCharacter", 2);
						CoinLabel.text = ScoreMangerRef.GetCoins ().ToString ();
						JaneLabel.text = "SELECTED";
						JaneColor.spriteName = "feedback_BTN_Submit-Normal";
						billyLabel.text = "SELECT";
						billyColor.spriteName = "Chracter_BTN_Yellow";
						if (PlayerPrefs.GetInt ("Wong") == 1) {
								WongLabel.text = "SELECT";
								WongLabel.transform.localPosition = new Vector3 (6.2f, 23.4f, 0f);
								WongColor.spriteName = "Chracter_BTN_Yellow";
						}
						_CharacterName = CharactersName.LK_JR;
						MidElement3.transform.GetChild(2).gameObject.SetActive(true);
						MidElement3.transform.GetChild(1).gameObject.SetActive(false);
		}

		public void ShowTotalCoins ()
		{
				// The message goes out only while Game_Over_HUD is active. DontRequireReceiver
				// keeps it from logging an error when nothing handles "UpdateCoins".
				if (Game_Over_HUD.activeSelf) {
						GameObject.Find ("Game_Over_HUD").SendMessage ("UpdateCoins", SendMessageOptions.DontRequireReceiver);
				}
		}
		/// <summary>
		/// Hides MidElement2's child 0 and opens the coin shop on top, leaving this screen active.
		/// </summary>
		void NotEnoughCoins ()
		{

				AdandIAPManager.manager.AddFlurryLog("ER - T-Raww - Not Enough Coins - Go to Store");
				if (MidElement2.activeSelf) {
					MidElement2.transform.GetChild(0).gameObject.SetActive(false);
				}
		Coin_Shop_HUD.SetActive(true);
		}
		void Wong_Select_Btn_Click (GameObject name)
		{
				// Stored so that a later FoSureTRAWWButtonClicked can pick the payment route from
				// the button's name.
				go = name;
				AdandIAPManager.manager.AddFlurryLog("ER - Select T-Raww");
				// A T-Raww that is not owned only gets its child 1 shown. An owned one is selected
				// at once with a voice-over.
				if (PlayerPrefs.GetInt ("Wong") == 0) {
					
				if(!MidElement2.activeSelf)
								{
										MidElement2.SetActive(true);
								}
				
									MidElement2.transform.GetChild(1).gameObject.SetActive(true);

				} else {
						NGUIDebug.Log("WongLabel" + WongLabel.text);
						if (WongLabel.text != "SELECTED") {
								if(!MidElement2.activeSelf)
								{
										MidElement2.SetActive(true);
								}
				
									MidElement2.transform.GetChild(2).gameObject.SetActive(true);
						}
						PlayerPrefs.SetInt ("SelCharacter", 1);
						if (PlayerPrefs.GetInt ("Jane") == 1) {
								JaneLabel.text = "SELECT";
								JaneColor.spriteName = "Chracter_BTN_Yellow";
						}
						Audiomanager.Instance.PlayTrawwVoiceOver();
						billyLabel.text = "SELECT";
						billyColor.spriteName = "Chracter_BTN_Yellow";
						WongLabel.text = "SELECTED";
						WongLabel.transform.localPosition = new Vector3 (6.2f, 23.4f, 0f);
						WongColor.spriteName = "feedback_BTN_Submit-Normal";
				}
				Debug.Log (PlayerPrefs.GetInt ("SelCharacter"));
		}
		/// <summary>
		/// Marks only the character whose index matches. Other labels keep whatever they showed
		/// before, so callers reset those separately.
		/// </summary>
		void GetSelectedText (int CharIdx)
		{
				if (CharIdx == 0) {
						billyLabel.text = "SELECTED";
						billyColor.spriteName = "feedback_BTN_Submit-Normal";
				}
				if (CharIdx == 2) {
						JaneLabel.text = "SELECTED";
						JaneColor.spriteName = "feedback_BTN_Submit-Normal";

				}
				if (CharIdx == 1) {
						WongLabel.text = "SELECTED";
						WongLabel.transform.localPosition = new Vector3 (6.2f, 23.4f, 0f);
						WongColor.spriteName = "feedback_BTN_Submit-Normal";	
				}
				
		}

		/// <summary>
		/// Re-reads the coin balance from ScoreManager.
		/// </summary>
		void UpdateCoins ()
		{
				CoinLabel.text = ScoreMangerRef.GetCoins ().ToString ();
		}
		/// <summary>
		/// Checks that the manager exists before forwarding; OnTRAWWPurchaseButtonClicked logs
		/// through this.
		/// </summary>
		void AddFlurryLog (string log)
		{
				if (AdandIAPManager.manager) {
						AdandIAPManager.manager.AddFlurryLog (log);
				}
		}
		void Jane_Select_Btn_Click ()
		{
				AdandIAPManager.manager.AddFlurryLog("ER - Select King Goldchains");
				// When the character is not owned, the click starts the in-app purchase, and the
				// grant comes later through KeyGoldChainPurchased. When it is owned, the click
				// selects index 2.
				if (PlayerPrefs.GetInt ("Jane") == 0) {
						if (AdandIAPManager.manager) {
							AdandIAPManager.manager.AddFlurryLog("ER - Get King Goldchains");
								AdandIAPManager.manager.PurchaseItem ("com.ralnovan.avatar3kinggoldchain");
						}
								
				} else {
						if (JaneLabel.text != "SELECTED") {
								if(!MidElement3.activeSelf)
								{
										MidElement3.SetActive(true);
								}
				
									MidElement3.transform.GetChild(2).gameObject.SetActive(true);
						}
						PlayerPrefs.SetInt ("SelCharacter", 2);
						Audiomanager.Instance.PlayKGCVoiceOver();
						JaneLabel.text = "SELECTED";
						JaneColor.spriteName = "feedback_BTN_Submit-Normal";
						billyLabel.text = "SELECT";
						billyColor.spriteName = "Chracter_BTN_Yellow";
						if (PlayerPrefs.GetInt ("Wong") == 1) {
								WongLabel.text = "SELECT";
								WongLabel.transform.localPosition = new Vector3 (6.2f, 23.4f, 0f);
								WongColor.spriteName = "Chracter_BTN_Yellow";
						}
				}
				Debug.Log (PlayerPrefs.GetInt ("SelCharacter"));
		}
		void OnTRAWWPurchaseButtonClicked (GameObject name)
		{
				NGUIDebug.Log("OnTRAWWPurchaseButtonClicked");
				this.AddFlurryLog ("ER - Get T-Raww");
				// Saving the clicked object here sets the route FoSureTRAWWButtonClicked will
				// take.
				go = name;
				if (AdandIAPManager.manager) {
						NGUIDebug.Log("OnTRAWWPurchaseButtonClicked");
						AdandIAPManager.manager.PurchaseItem ("com.ralnovan.avatar2traw");
				}
		}

		void ReportAchievement (string ahievementId, float  percent)
		{
				// Achievements are unlocked only while a network is reachable and cash play has
				// not started.
				if (Application.internetReachability != NetworkReachability.NotReachable && !Menu_Click_Manager.isCashPlayStarted)
				{

						PlayGameServices.unlockAchievement (ahievementId, true);
				}
		}

		/// <summary>
		/// Reports the achievement first, then grants and selects through PurchaseTRAWWwithInapp.
		/// </summary>
		void OnTRAWWPurchaseSuccessful ()
		{
			AdandIAPManager.manager.AddFlurryLog("ER - Buy T-Raww");
				ReportAchievement ("ACHIEVEMENT_ID_TRAWW", 100);
							if(!MidElement2.activeSelf)
								{
										MidElement2.SetActive(true);
								}
				
				PurchaseTRAWWwithInapp ();
		}
		/// <summary>
		/// Hides every child popup of all three panels while leaving the panels themselves active.
		/// </summary>
		public void Cancel_Clicked ()
		{
				MidElement3.transform.GetChild(0).gameObject.SetActive(false);
						MidElement3.transform.GetChild(1).gameObject.SetActive(false);
						MidElement3.transform.GetChild(2).gameObject.SetActive(false);
				MidElement2.transform.GetChild(0).gameObject.SetActive(false);
						MidElement2.transform.GetChild(1).gameObject.SetActive(false);
						MidElement2.transform.GetChild(2).gameObject.SetActive(false);
				MidElement1.transform.GetChild(0).gameObject.SetActive(false);
						MidElement1.transform.GetChild(1).gameObject.SetActive(false);
						MidElement1.transform.GetChild(2).gameObject.SetActive(false);
	
		}
		/// <summary>
		/// After the log and achievement, FoSureLKJRButtonClicked saves ownership and shows child 2
		/// in every case.
		/// </summary>
		void KeyGoldChainPurchased ()
		{
				AdandIAPManager.manager.AddFlurryLog("ER - Buy King Goldchains");
				ReportAchievement ("ACHIEVEMENT_ID_KING_GOLDCHAINS", 100);
							if(!MidElement3.activeSelf)
								{
										MidElement3.SetActive(true);
						MidElement3.transform.GetChild(2).gameObject.SetActive(true);
								}
				
				FoSureLKJRButtonClicked ();
		}
}
