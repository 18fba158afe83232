/*
 * Runs the Facebook login and data chain and hands the friends' score list to one pending
 * callback. A request starts from OnFBLogin, or from Start when a login is remembered. It then
 * goes InitializeFB, FB.Init, OnInitComplete, then either FB.Login or WaitAndCall. From there it
 * goes DownloadUserFBData, GetUserFBDataCallBack and finally GetFbFriendsCallBack. The profile
 * step stores name, id, email and picture URL in GameConstants before the friends step reads the
 * id. The callback field is shared state across these steps.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;
using Elroren;


public class FaceBookAPI : MonoBehaviour
{	
	/// <summary>
	/// Every started instance adds SetUserView here, before the singleton check.
	/// </summary>
	public static FacebookMyData OnDataRecieved;
	public static FaceBookAPI fbmanager;
	public static bool IsFbInitDone;
	public static bool confirm;
	public static bool isFBDataCollected;
	public static string[] fids;

	public static List<UserProperty> UserList = null;

	public bool checkdata;
	/// <summary>
	/// Each branch that invokes this resets it to null, so a request's callback fires at most once.
	/// </summary>
	private Action<List<UserProperty>>callback;

	public static fbjson _js;
	public List<UserProperty> FriendScoreDataList;
									
	void Start ()
	{	
		OnDataRecieved += SetUserView;
		
			// The first instance becomes fbmanager and survives scene loads; later instances skip
			// the login setup.
			if (fbmanager == null) 
			{
					fbmanager=this;
					DontDestroyOnLoad (gameObject);
					

			// A remembered login starts initialization automatically, but only when some network
			// is reachable.
			if (PlayerPrefs.GetInt ("IsFBLoggedIn") == 1) 
			{
				NGUIDebug.Log ("data initialized");
			if (Application.internetReachability != NetworkReachability.NotReachable) {
				InitializeFB ();					
			}					
				}						
			 }
		else
			{
			}
	}

	/// <summary>
	/// With check true, the profile and friends are downloaded before the callback runs; with
	/// false, the callback gets the current FriendScoreDataList right after login.
	/// </summary>
	public void OnFBLogin(Action<List<UserProperty>>callback,bool check)
	{
		checkdata=check;
		this.callback= callback;
		InitializeFB();
	}
	public void InitializeFB ()
	{	
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			FB.Init (OnInitComplete, OnHideUnity);
		}
		else
		{
			// Offline, a message is shown if the manager exists, and the stored callback is left
			// uninvoked.
			if (AdandIAPManager.manager) 
			{
				AdandIAPManager.manager.ShowEtceteraMessage("Not Connected", "Network not available!", "OK");
			}
		}
	}
	private void OnInitComplete ()
	{
		NGUIDebug.Log ("OnInitCompleteinside" + PlayerPrefs.GetInt ("IsFBLoggedIn"));
		IsFbInitDone = true;
		// A stored 0 asks the user to log in with these permissions; any other value goes straight
		// to the data download.
		if (PlayerPrefs.GetInt ("IsFBLoggedIn") == 0) {
			const string	perms = "email,public_profile,user_friends,publish_actions";
			FB.Login (perms, LoginCallBack);
				} else {
			StartCoroutine (WaitAndCall ());
				} 
		NGUIDebug.Log ("OnInitCompleteOutside");
			}
	private void OnHideUnity (bool isGameShown)
	{

			Debug.Log ("OnHideUnity");

			// Game time stops while Facebook UI hides the game and resumes at normal speed when it
			// is shown again.
			if (!isGameShown) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
		}

	private void LoginCallBack (FBResult result)
	{				
			Debug.Log ("result" + result.Text);
			NGUIDebug.Log ("LoginCallBack" + FB.IsLoggedIn);
			NGUIDebug.Log ("checkdata" + checkdata);
			if (FB.IsLoggedIn) {
			PlayerPrefs.SetInt ("IsFBLoggedIn", 1);
			if (checkdata) {
			GetAlldata (callback);
			} else {
			if(callback!=null){
			callback(FriendScoreDataList);
			callback=null;
			}
			}
				} else {
				if(callback!=null){
				callback(null);
				callback=null;
				}
				}	
			}
	public void GetAlldata(Action<List<UserProperty>>callback=null)
	{
		// Replaces any pending callback; the default null runs the download without notifying
		// anyone.
		this.callback = callback;
				StartCoroutine (WaitAndCall ());
	}

	 IEnumerator WaitAndCall ()
	{
		// StartCoroutine runs this body up to the yield immediately, so the request is sent in the
		// same frame.
		PlayerPrefs.SetString("PlayerFBId",FB.UserId);	
		Debug.Log ("WaitAndCall");
		DownloadUserFBData ();
		yield return null;

	}
	
	public void DownloadUserFBData ()
	{
		Debug.Log ("DownloadUserFBData");
		FB.API ("me?fields=id,first_name,picture.width(500).height(500),email", HttpMethod.GET, GetUserFBDataCallBack);
	}

	private void GetUserFBDataCallBack (FBResult result)
	{
		// On error the callback gets null and the friends request is never made.
		if (result.Error != null) {
			if(callback!=null){
			callback(null);
			callback=null;
			}
			return;
		}
		var profile = Json.Deserialize (result.Text) as Dictionary<string, object>;
		Debug.Log ("DownloadUserFBData" + result.Text);
			// Only matching keys are copied; a missing key leaves the earlier GameConstants value
			// in place. The picture URL is nested under picture, then data, then url.
			foreach (string _key in profile.Keys) 
			{
					if (_key.Equals ("first_name")) 
					{
						GameConstants.Name = (string)profile [_key];
				}
					if(_key.Equals("id"))
					{
					 GameConstants.Fb_id = (string)profile [_key];
					}
					if(_key.Equals("email"))
					{
						GameConstants.Email = (string)profile [_key];
					}
					if (_key.Equals ("picture")) 
					{
					var	picture =  profile [_key] as Dictionary<string,object>;

					var pictureData = picture ["data"] as Dictionary<string, object>;
					
					foreach (string _keyChild in pictureData.Keys)
					{
						if (_keyChild.Equals ("url")) 
						{
							GameConstants.Picture = pictureData [_keyChild].ToString ();
							Debug.Log("url "+pictureData [_keyChild].ToString ());
						}
					}

				}

		}
	    OnDataRecieved ();
		if (FB.IsLoggedIn) {
			PlayerPrefs.SetInt ("IsLoggedIn", 1);
		}
		// Chained after the profile step so GameConstants.Fb_id is set before the friends parse
		// uses it.
		GetUserFriendsFBData ();
		
	}
	public void UserLogout()
	{
		FB.Logout ();
	}


	private static void SetUserView ()
	{
		if (GameObject.Find ("LeaderBoard_Hud") != null) {
			// DontRequireReceiver avoids an error when the HUD has no SetUserData method.
			GameObject.Find ("LeaderBoard_Hud").SendMessage ("SetUserData", SendMessageOptions.DontRequireReceiver);
		}
	}


	public void GetUserFriendsFBData()
	{

		
		FB.API ("me/friends?fields=scores", HttpMethod.GET, GetFbFriendsCallBack);

	}
	
	void GetFbFriendsCallBack(FBResult result)
	{
		Debug.Log ("" + result.Text);
		_js = new fbjson(result.Text, () =>
		                 {
			
				         });
		 // Picks the entries for the id stored by the profile step.
		 FriendScoreDataList = _js.getUserPropertyListById (GameConstants.Fb_id);
			if(callback!=null)
			{
				callback(FriendScoreDataList);
				callback = null;
			}
	}
	// Update is called once per frame
	void Update ()
	{
				
	}
	
}
