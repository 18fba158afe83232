/*
 * Sets up a persistent object that holds ten-slot arrays of friend data and a per-device UUID kept
 * in PlayerPrefs. Start clears the logged-in flag, keeps the object alive across scene loads and
 * checks network reachability. UserData groups one friend's id, name, score, picture and bulls
 * count.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;

public class FBDataInitializeScript : MonoBehaviour {
	
	private const string CreateUserUrl = "http://203.0.113.10/api/v1/scores.json";

	public bool isFBDataCollected;
	public string fids;
	private string UUID;
	public List<UserData> userDataList;
	public Texture2D[] friendsImage;
	public string[] userFids;
	public string[] names;
	public string[] images_url;
	public int[] scores;
	public int[] noBulls;
	public Texture2D defaultImage;
	private int indexbull;
	public GameObject friendImage;
	public List<string> friendsIdList=new List<string>();

	private XmlDocument doc=new XmlDocument();

	void Start(){
			// Cleared on every launch; FaceBookAPI sets it back to 1 only after a profile download
			// while Facebook reports a login.
			PlayerPrefs.SetInt("IsLoggedIn", 0);
			DontDestroyOnLoad (gameObject);
			userDataList = new List<UserData>();
			// Each per-friend array gets ten slots, so only indexes 0 to 9 are usable.
			userFids = new string[10];
			names = new string[10];
			scores = new int[10];
			noBulls = new int[10];
			images_url = new string[10];
			friendsImage = new Texture2D[10];
			CheckFBLoggedIn ();
			// A stored UUID is reused so the device id stays the same across launches; a new GUID
			// is generated and saved only when none is stored.
			if (PlayerPrefs.GetString("UUID").Equals(string.Empty)) {
				UUID = Guid.NewGuid ().ToString ();
				PlayerPrefs.SetString("UUID",UUID);
			} else {					
				UUID = PlayerPrefs.GetString("UUID");
			}
			// A flag already at 1 is left unchanged.
			if (PlayerPrefs.GetInt ("Xml") == 0) {
				PlayerPrefs.SetInt("Xml",1);
			}
	}	

	public void GetUserFBData(){
	}

	/// <summary>
	/// The constructor copies each argument into the field of the same name.
	/// </summary>
	public class UserData{
		public string fid;		
		public string name;
		public int score;
		public Texture2D image;
		public string url;
		public int bulls;
		public UserData(string _fid, string _name, int _score, Texture2D _image, string _url,int _bulls){
			this.fid = _fid;
			this.name = _name;
			this.score = _score;
			this.image = _image;
			this.url = _url;
			this.bulls=_bulls;
		}

	}
	public void CheckFBLoggedIn(){
		// Only carrier data or LAN reachability counts as online; any other state takes the else
		// branch.
		if(Application.internetReachability==NetworkReachability.ReachableViaCarrierDataNetwork || 
					Application.internetReachability==NetworkReachability.ReachableViaLocalAreaNetwork)
		{
				if(PlayerPrefs.GetInt("IsLoggedIn") == 1)
				{
						
				}
		}
		else
		{
			
		}
	}
}
