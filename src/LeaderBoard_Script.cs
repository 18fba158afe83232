/*
 * Drives the leaderboard screen. On enable, if the saved social-login flag is set and the device
 * is online, it fills the player's own row and asks the social manager for friends' scores. Those
 * scores come back through SetFriendsData and become grid rows whose pictures load in coroutines.
 * The friends and global tabs hide each other's panels and swap button styles. The global tab
 * signs in to Play Game Services first if needed; GetGlobalData then fills the player's global row
 * and requests the ranking once, guarded by the static isGlobalDataRecieved flag. Back and Escape
 * both clear that flag and load scene 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LeaderBoard_Script : MonoBehaviour {

	public GameObject Main_Menu_HUD;
	public UISprite HighScore;
	public UISprite BullStats;
	public UISprite Weekly;
	public UISprite Daily;
	public HighScoreDataScript highScoreDataRef;
	public GameObject loginHUD;
	public GameObject leaderBoard_ScoreHUD;
	public GameObject leaderBoard_MidHUD;
	public GameObject loginBtn;
	public GameObject RetryBtn;
	public GameObject loadingSprite;
	bool pass;
	bool isNetAvailable;
	FBDataInitializeScript fbintiialzescript;


	public GameObject UserObj;
	public GameObject loginObj;
	public GameObject leaderboardObj;
	public GameObject globalleaderboardObj;
	public ScoreManager scoremanagerRef;
	public GameObject prefab;
	public GameObject RootGrid;

	public GameObject globalPrefab;
	public GameObject GlobalRootGrid;

	public GameObject charcAnim;

	public GameObject loadingGO;

	public UIButton fbFriendsButton;
	public UIButton globalfriendsButton;
	public GameObject NOINTERNETHUD;
	public GameObject fbloginHUD;
	public GameObject globalLoginHUD;

	/// <summary>
	/// Static, so it outlives the scene reload; SetGlobalPlayerdata sets it once rows are built,
	/// and it stops GetGlobalData from requesting and appending the global list again until back
	/// navigation clears it.
	/// </summary>
	public static bool isGlobalDataRecieved;

	// Use this for initialization
	void Start () {

		if(PlayGameServices.isSignedIn()){

		}
	}

	/// <summary>
	/// Runs every time the screen becomes active. PlayerPrefs.GetInt returns 0 for a missing key,
	/// so without a saved login nothing is loaded and the panels stay as set in the scene.
	/// </summary>
	void OnEnable()
	{
		charcAnim.SetActive(false);
		NGUIDebug.Log("IsLoggedIn"+PlayerPrefs.GetInt("IsFBLoggedIn"));
		if(PlayerPrefs.GetInt("IsFBLoggedIn") == 1){
			if((Application.internetReachability)!= NetworkReachability.NotReachable)
			{
				SetUserData();
				FaceBookAPI.fbmanager.GetAlldata(SetFriendsData);
			}
			else
			{
				// Offline with a saved login: a native alert is shown and the login panel is
				// revealed instead of the lists.
				AdandIAPManager.manager.ShowEtceteraMessage("Not Connected","Network not available!","OK");
				loginObj.SetActive(true);
			}
		}

	}

	/// <summary>
	/// Fills the player's own row: child 1 holds the name, child 0 is blanked, child 2 holds the
	/// score and child 3 the picture, which loads asynchronously after the text is set.
	/// </summary>
	void SetUserData(){

		loginObj.SetActive(false);
		// Names longer than 12 characters are cut to 12 plus "..", so a 15-character name shows
		// its first 12 characters and two dots.
		if(GameConstants.Name.Length > 12){
			UserObj.transform.GetChild(1).GetComponent<UILabel>().text = GameConstants.Name.Substring(0,12)+"..";
		}else{
			UserObj.transform.GetChild(1).GetComponent<UILabel>().text = GameConstants.Name;
		}
		UserObj.transform.GetChild(0).GetComponent<UILabel>().text = " ";
		NGUIDebug.Log("GetScore"+scoremanagerRef.GetScore());
		NGUIDebug.Log("GetScore"+scoremanagerRef.distance.ToString());
		// Shows the larger of the stored score and the current distance: with GetScore 300 and
		// distance 450, 450 is shown; on a tie the distance is shown.
		if(scoremanagerRef.GetScore()<=scoremanagerRef.distance)
		{
			UserObj.transform.GetChild(2).GetComponent<UILabel>().text = scoremanagerRef.distance.ToString();
		}else{
			UserObj.transform.GetChild(2).GetComponent<UILabel>().text = scoremanagerRef.GetScore().ToString();
		}
		StartCoroutine("SetPicture");

	}
	
	/// <summary>
	/// Waits for the download of GameConstants.Picture, then wraps the texture in a new unlit
	/// transparent material and puts it on the row's UITexture at child 3.
	/// </summary>
	IEnumerator SetPicture(){
		
		WWW www = new WWW(GameConstants.Picture);
		
		yield return www;
		Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
		mat.mainTexture = www.texture;
		UserObj.transform.GetChild(3).GetComponent<UITexture>().material = mat;
	}

	/// <summary>
	/// If already signed in, loads global data at once. If online but not signed in, it drops what an
	/// earlier click still waiting subscribed and subscribes to both authentication results before
	/// calling authenticate, so neither result is missed or handled twice. If offline, it shows the
	/// no-internet panel.
	/// </summary>
	void OnGooglePlayClicked(){

		if(PlayGameServices.isSignedIn()){
			GetGlobalData();
		}
		else if((Application.internetReachability)!= NetworkReachability.NotReachable)
		{
			GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
			GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
			GPGManager.authenticationFailedEvent += authenticationFailedEvent;
			PlayGameServices.authenticate();
		}
		else
		{
			NOINTERNETHUD.SetActive(true);
		}
	}

	/// <summary>
	/// Both handlers are unsubscribed first, so the next click subscribes afresh.
	/// </summary>
	void authenticationSucceededEvent( string param )
	{
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		GetGlobalData();
		NGUIDebug.Log("authenticationSucceededEvent: " + param );
	}
	
	/// <summary>
	/// Only logs the error; the panels stay as they were, and the next click subscribes again.
	/// </summary>
	void authenticationFailedEvent( string error )
	{
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		NGUIDebug.Log("authenticationFailedEvent: "+ error);
	}
	/// <summary>
	/// Logs the sign-in event with its source. When the social manager exists and the device is
	/// online, it either starts a login that delivers friends to SetFriendsData or, if the flag
	/// says already logged in, reinitialises and refetches through RetryData.
	/// </summary>
	void OnFBLoginClicked(){
		NGUIDebug.Log("IsLoggedIn"+PlayerPrefs.GetInt("IsFBLoggedIn"));

		var logparameters = new Dictionary<string, string>{
			{"Source","LeaderBoard"}
		};
		AddFlurryLog("FB Sign-In", logparameters);
		if(FaceBookAPI.fbmanager)
		{
			if((Application.internetReachability)!= NetworkReachability.NotReachable)
			{
				if(PlayerPrefs.GetInt("IsFBLoggedIn") == 0){
					FaceBookAPI.fbmanager.OnFBLogin(SetFriendsData, true);
				}
				else{
					RetryData();
				}
			}
			else
			{
				NOINTERNETHUD.SetActive(true);
			}

		}

	}

	void OnBackButtonClicked(){
		isGlobalDataRecieved = false;
		Application.LoadLevel(1);
	}

	/// <summary>
	/// Leaving reloads the scene: a sign-in or ranking still on its way must not reach this screen.
	/// </summary>
	void OnDestroy(){
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		if(GlobalDataAPI.globalmanager){
			GlobalDataAPI.globalmanager.StopCoroutine("retrieveAndDisplayLeaderboard");
		}
	}

	/// <summary>
	/// On Android, Escape is the device back key; it is handled the same way as the on-screen back
	/// button.
	/// </summary>
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			isGlobalDataRecieved = false;
			Application.LoadLevel(1); 
		}
	}
	void RetryData()
	{
		FaceBookAPI.fbmanager.InitializeFB();
		FaceBookAPI.fbmanager.GetAlldata(SetFriendsData);
	}
	/// <summary>
	/// Callback from the social manager. Each entry becomes a row under RootGrid: child 0 is the
	/// rank counting from 1, child 1 the name, child 2 the score and child 3 the picture. A failed
	/// login or request answers null, which brings the login panel back instead.
	/// </summary>
	void SetFriendsData(List<UserProperty> friendsdata){

		if(friendsdata == null){
			loginObj.SetActive(true);
			return;
		}
		leaderboardObj.SetActive(true);

		if(friendsdata.Count > 0){
			NGUIDebug.Log("Count"+friendsdata[0].name+string.Empty+friendsdata[0].score);
		}
		GameObject listItem = null;
		for(int i=0;i< FaceBookAPI.fbmanager.FriendScoreDataList.Count;i++){
			listItem = NGUITools.AddChild(RootGrid,prefab);
			listItem.name = i.ToString();
			// Repositioning after each AddChild keeps the grid laid out as rows are appended.
			RootGrid.GetComponent<UIGrid>().Reposition();
			UILabel rank = listItem.transform.GetChild(0).GetComponent<UILabel>();
			rank.text = (i+1).ToString();
			UILabel name = listItem.transform.GetChild(1).GetComponent<UILabel>();
			NGUIDebug.Log(friendsdata[i].name.Substring(0,System.Math.Min(2,friendsdata[i].name.Length)));
			// Here names of 12 or more characters get cut, so a name of exactly 12 characters also
			// gains "..", whereas SetUserData cuts only names over 12.
			if(friendsdata[i].name.Length >= 12){
				name.text = friendsdata[i].name.Substring(0,12)+"..";
			}
			else
			{
				name.text = friendsdata[i].name;
			}
			NGUIDebug.Log("Count"+name.text.Length);
			UILabel score = listItem.transform.GetChild(2).GetComponent<UILabel>();
			score.text = friendsdata[i].score.ToString();
			// Each row's picture downloads in its own coroutine, so pictures appear as downloads
			// finish, in any order.
			string PictureUrl = "https://graph.facebook.com/"+friendsdata[i].userid+"/picture";
			StartCoroutine(SetFriendsPicture(listItem,PictureUrl));
		}
	}

	/// <summary>
	/// Applies the same texture-to-material step as SetPicture, but to the given row.
	/// </summary>
	IEnumerator SetFriendsPicture(GameObject go,string picture)
	{
		
		WWW www = new WWW(picture);
		Debug.Log(www.progress+"  "+www.ToString());
		
		yield return www;

		Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
		mat.mainTexture = www.texture;
		go.transform.GetChild(3).GetComponent<UITexture>().material = mat;
	}
	/// <summary>
	/// Friends tab: hides the global panels, gives the friends button the pressed sprite and
	/// highlight colour, then picks what the social login panel shows from the saved flag and
	/// connectivity.
	/// </summary>
	void FBScore_ButtonClicked(){

		AddFlurryLog("ER - Leaderboard - Friends");

		globalLoginHUD.SetActive(false);
		globalleaderboardObj.SetActive(false);

		fbFriendsButton.transform.GetChild(0).GetComponent<UISprite>().spriteName = "Leaderboard_BTN_Friends Pressed";
		globalfriendsButton.transform.GetChild(0).GetComponent<UISprite>().spriteName = "Leaderboard_BTN_Friends Normal";

		fbFriendsButton.transform.GetChild(1).GetComponent<UILabel>().color = new Color32(42,179,188,255);
		globalfriendsButton.transform.GetChild(1).GetComponent<UILabel>().color = Color.white;

		Debug.Log("FBScore_ButtonClicked"+fbFriendsButton.transform.GetChild(0).GetComponent<UISprite>().spriteName);

		if(PlayerPrefs.GetInt("IsFBLoggedIn") == 1){
			if((Application.internetReachability)!= NetworkReachability.NotReachable)
			{
				fbloginHUD.SetActive(true);
				// Hides the panel's first child and shows its second, together with the friends
				// list built earlier.
				fbloginHUD.transform.GetChild(0).gameObject.SetActive(false);
				fbloginHUD.transform.GetChild(1).gameObject.SetActive(true);
				leaderboardObj.SetActive(true);
				
			}
			else
			{
				AdandIAPManager.manager.ShowEtceteraMessage("Not Connected","Network not available!","OK");
				fbloginHUD.SetActive(true);
			}
		}else{
			fbloginHUD.SetActive(true);
		}
	}
	/// <summary>
	/// Reads the local Play Game Services player, so a sign-in must come first. The global row
	/// shows the stored score only, not the larger of score and distance used in SetUserData. The
	/// ranking is requested only while the static flag is false.
	/// </summary>
	void GetGlobalData()
	{
		globalLoginHUD.SetActive(true);
		if((Application.internetReachability)!= NetworkReachability.NotReachable)
		{
			globalleaderboardObj.SetActive(true);
			globalLoginHUD.transform.GetChild(0).gameObject.SetActive(false);
			GameObject userobj = globalLoginHUD.transform.GetChild(1).gameObject;
			userobj.SetActive(true);
			userobj.transform.GetChild(0).GetComponent<UILabel>().text = string.Empty;
			if(PlayGameServices.getLocalPlayerInfo().name.Length >= 12){
				userobj.transform.GetChild(1).GetComponent<UILabel>().text = PlayGameServices.getLocalPlayerInfo().name.Substring(0,12)+"..";
			}else{
				userobj.transform.GetChild(1).GetComponent<UILabel>().text = PlayGameServices.getLocalPlayerInfo().name;
			}
			
			userobj.transform.GetChild(2).GetComponent<UILabel>().text = scoremanagerRef.GetScore().ToString();
			Debug.Log("isGlobalDataRecieved"+isGlobalDataRecieved);
			if(!isGlobalDataRecieved){
				GlobalDataAPI.globalmanager.GetGlobalPlayersData(SetGlobalPlayerdata);
			}
		}
		else
		{
			AdandIAPManager.manager.ShowEtceteraMessage("Not Connected","Network not available!","OK");
			globalLoginHUD.SetActive(true);
		}
	}

	/// <summary>
	/// Mirrors FBScore_ButtonClicked for the global tab; when not signed in, it shows the global
	/// login panel without the list.
	/// </summary>
	void GlobalScore_ButtonClicked(){
		AddFlurryLog("ER - Leaderboard - OverAll");
		Debug.Log("GlobalScore_ButtonClicked");

		globalfriendsButton.transform.GetChild(0).GetComponent<UISprite>().spriteName = "Leaderboard_BTN_Friends Pressed";
		globalfriendsButton.transform.GetChild(1).GetComponent<UILabel>().color = new Color32(42,179,188,255);

		fbFriendsButton.transform.GetChild(0).GetComponent<UISprite>().spriteName = "Leaderboard_BTN_Friends Normal";
		fbFriendsButton.transform.GetChild(1).GetComponent<UILabel>().color = Color.white;

		fbloginHUD.SetActive(false);
		leaderboardObj.SetActive(false);

		if(PlayGameServices.isSignedIn()){
			GetGlobalData();
		}
		else
		{
			globalleaderboardObj.SetActive(false);
			globalLoginHUD.SetActive(true);
		}
	}

	/// <summary>
	/// Builds global rows the same way SetFriendsData does, but without pictures, and sets the flag
	/// that blocks further requests.
	/// </summary>
	void SetGlobalPlayerdata(List<UserData>globaldata)
	{
		NGUIDebug.Log("data recieved"+globaldata[0].name);
		NGUIDebug.Log("Count"+globaldata[0].name+string.Empty+globaldata[0].score);
		GameObject listItem = null;
		for(int i=0;i< GlobalDataAPI.globalmanager.users.Count;i++){
			listItem = NGUITools.AddChild(GlobalRootGrid,globalPrefab);
			listItem.name = i.ToString();
			GlobalRootGrid.GetComponent<UIGrid>().Reposition();
			UILabel rank = listItem.transform.GetChild(0).GetComponent<UILabel>();
			rank.text = (i+1).ToString();
			UILabel name = listItem.transform.GetChild(1).GetComponent<UILabel>();
			if(globaldata[i].name.Length >= 12){
				name.text = globaldata[i].name.Substring(0,12)+"..";
			}else{
				name.text = globaldata[i].name;
			}
			UILabel score = listItem.transform.GetChild(2).GetComponent<UILabel>();
			score.text = globaldata[i].score.ToString();
			isGlobalDataRecieved = true;
		}
	}

	/// <summary>
	/// Both overloads skip logging when the manager instance is missing, so the screen still works
	/// without it.
	/// </summary>
	private void AddFlurryLog(string log)
	{
		if(AdandIAPManager.manager)
		{
			AdandIAPManager.manager.AddFlurryLog(log);
		}
	}

	private void AddFlurryLog(string log, Dictionary<string, string> logparameters)
	{
		if(AdandIAPManager.manager)
		{
			AdandIAPManager.manager.AddFlurryLogWithParameters(log, logparameters);
		}
	}

	/// <summary>
	/// Returns true for LAN/Wi-Fi or carrier data reachability.
	/// </summary>
	bool CheckInternet()
	{
		if(((Application.internetReachability) == NetworkReachability.ReachableViaLocalAreaNetwork) ||
				((Application.internetReachability) == NetworkReachability.ReachableViaCarrierDataNetwork))
		{
			isNetAvailable = true;
		}
		return isNetAvailable;
	}
}
