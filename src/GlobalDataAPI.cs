/*
 * Submits scores and fetches a leaderboard over HTTP, keeping one instance alive across scene
 * loads through a static field. A fetch stores the caller's callback, then a coroutine requests
 * the current leaders for the local player and passes the response text to the parser. The parser
 * rebuilds the users list and hands it to the callback once. Submission posts a form from a
 * coroutine and only logs the outcome.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

public class UserData
{
	public string rank;
	public string playerid;
	public string name;
	public string score;
}
	
public class GlobalDataAPI : MonoBehaviour
{
    public static GlobalDataAPI globalmanager;
	public List <UserData> GlobalScoreDataList ;
	private Action<List<UserData>> callback; 
	public List <UserData> users;
    /// <summary>
    /// The first instance to start becomes the shared one and survives scene changes; later
    /// instances leave the field unchanged.
    /// </summary>
    void Start()
    {
        if (globalmanager == null)
        {
            globalmanager = this;
            GameObject.DontDestroyOnLoad(gameObject);
        }
    }
    public void GlobalAPIParse(string jsonstring)
    {
		// A new list means each parse starts empty rather than appending to earlier results.
		users = new List<UserData>();
			
		JsonParse(jsonstring);
       
    }
	public void submitForLeaderboard(int SCORE_TO_BE_SUBMITTED)
	{
		// With neither carrier nor local network reachable, nothing is sent.
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) 
		{
			//publish leaderboard to cloud
			string url	="https://s02.scores.example/submit";
			
			WWWForm form = new WWWForm(); //here you create a new form connection
			
			form.AddField( "contestMode", "submit" );
			
			// Player id and name are added only when signed in.
			if (PlayGameServices.isSignedIn()){
				form.AddField("googleId",PlayGameServices.getLocalPlayerInfo().playerId.ToString()); //your parameter list
				form.AddField("googleName", PlayGameServices.getLocalPlayerInfo().name.ToString()); //your parameter list
				}
			
			form.AddField( "score", SCORE_TO_BE_SUBMITTED );
			form.AddField( "game_id", "sample_android" );
			form.AddField( "osv", "android" );
			form.AddField( "v", "1.0" );
			NGUIDebug.Log("test"+form + "google id" + PlayGameServices.getLocalPlayerInfo().playerId.ToString()+"googleName"+PlayGameServices.getLocalPlayerInfo().name.ToString());
			NGUIDebug.Log("data" + SCORE_TO_BE_SUBMITTED.ToString());
			WWW www = new WWW(url,form);
			StartCoroutine(WaitForRequest(www));
			
		}
	}
	private IEnumerator WaitForRequest(WWW www)
	{
	    yield return www;
	    
	    // check for errors
	    if (www.error == null)
	    {
	        NGUIDebug.Log("Form SENT!: " + www.data);
	    } else {
	        Debug.Log("Form NOT SENT: " + www.error);
	    }    
	}
	
	private void JsonParse(string json)
	{
		JSONObject j = new JSONObject (json);

		// Expects an array of arrays read by position: ["1","abc","Sam","500"] gives rank "1",
		// player id "abc", name "Sam", score "500".
		for(int i=0; i<j.Count; i++)
		{
			JSONObject d = j [i];
			UserData user =new UserData();
			
			// Every pass writes the same four values, and an empty entry leaves all fields null.
			for(int p=0; p<d.Count; p++)
			{
				user.rank=d[0].str;
				user.playerid=d[1].str;
				user.name=d[2].str;
				user.score=d[3].str;
			}
			
			users.Add(user);
			}
		
		// With no rows the callback stays stored for the next parse; otherwise it fires once and
		// is cleared.
		if(callback != null && users.Count > 0)
		{
			callback (users);
			callback = null;
		}
	}	
	
	IEnumerator retrieveAndDisplayLeaderboard()
	{
		NGUIDebug.Log("Getting Interstits"+PlayGameServices.getLocalPlayerInfo());
		WWW req = new WWW("http://s02.scores.example/contesting/current_leaders/sample_android/"+PlayGameServices.getLocalPlayerInfo().playerId.ToString());

		yield return req;
		Debug.Log("REQ ERROR"+req.error);
		// On a request error the parse is skipped and the callback is not called.
		if (req.error == null)
		{
			NGUIDebug.Log ("data:= "+req.text);
		

		 GlobalAPIParse(req.text);
		}

	}
	
	public void GetGlobalPlayersData(System.Action<List<UserData>> callback = null)
	{
		Debug.Log ("hello");
		// A second call before the response replaces the earlier callback.
		this.callback = callback;
		StartCoroutine("retrieveAndDisplayLeaderboard");
		
	}
}
