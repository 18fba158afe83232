/*
 * Switches the game-over leaderboard panels between login, loading and retry states. The pressed
 * button's GameObject name chooses the set: FBLoginBtn drives logInHUD, loadingGO and its buttons,
 * while fbLogINButton drives the login_main and loading_Score objects. Any other name changes
 * nothing. Awake fetches the initializer and high-score components from scene objects found by
 * name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Elroren;
public class GameOverFBDataScript : MonoBehaviour {
	
	private GameObject _HUDButtonParam;
	private FBDataInitializeScript fbintiialzescript;
	public List<string > friendsIdListNew=new List<string>();

	public GameObject logInHUD;
	public GameObject leaderboard_bull_HUD;
	public GameObject login_main_HUD;
	public GameObject leaderboard__main_bull_HUD;
	public GameObject leaderboard__main_score_HUD;
	public GameObject leaderboard_Mid_HUD;
	public GameObject loadingGO;
	public GameObject loading_ScoreGO;
	public GameObject loading_BullGO;
	public GameObject login_Btn;
	public GameObject retry_Btn;
	public GameObject login_main_Btn;
	public GameObject retry_mainBtn;
	private HighScoreDataScript highScoreDataRef;
	public ScoreManager ScoreMangerRef;
	
	void Awake(){		
		// Both named objects must exist when Awake runs; a missing one makes GetComponent throw
		// here.
		fbintiialzescript=GameObject.Find("fbInitializeGO").GetComponent<FBDataInitializeScript>();
		highScoreDataRef=GameObject.Find("fbHighScoreGO").GetComponent<HighScoreDataScript>();
		if(fbintiialzescript.friendsIdList!=null)
		{
			// Holds a reference to the initializer's list, so later changes to that list show here
			// too.
			friendsIdListNew=fbintiialzescript.friendsIdList;
		}
	}


	/// <summary>
	/// After a failed login, hides the loading indicator and swaps the login button for a retry
	/// button.
	/// </summary>
	void FBNotLoggedIN(GameObject buttonParam)
	{
		_HUDButtonParam=buttonParam;
		if(_HUDButtonParam.name=="FBLoginBtn")
		{
			logInHUD.SetActive(true);
			loadingGO.SetActive(false);
			login_Btn.SetActive(false);
			retry_Btn.SetActive(true);
		}
		else if(_HUDButtonParam.name=="fbLogINButton")
		{
			loading_ScoreGO.SetActive(false);
			login_main_HUD.SetActive(true);
			login_main_Btn.SetActive(false);
			retry_mainBtn.SetActive(true);
		}
	}
	
	/// <summary>
	/// Hides the login panel and shows the loading indicator for whichever panel the button belongs
	/// to.
	/// </summary>
	void FBLogInMethod(GameObject buttonParam)
	
		{	
			_HUDButtonParam=buttonParam;
			if(_HUDButtonParam.name=="FBLoginBtn")
			{
				loadingGO.SetActive(true);
				logInHUD.SetActive(false);
				NGUIDebug.Log("loadingGO"+loadingGO.activeSelf);
			}
			else if(_HUDButtonParam.name=="fbLogINButton")
			{  NGUIDebug.Log("fbLogINButton");
				login_main_HUD.SetActive(false);
				loading_ScoreGO.SetActive(true);
				NGUIDebug.Log("loadingGO"+loading_ScoreGO.activeSelf);
			}
			
			
		}
	void FBTryToReConnect(GameObject buttonParam)
	{
	}
	
	
	/// <summary>
	/// Shows the loading state for the pressed button's panel, then calls GetAllData whatever the
	/// button name.
	/// </summary>
	public void BringDataAgain(GameObject buttonParam){
		_HUDButtonParam=buttonParam;
		if(_HUDButtonParam.name=="FBLoginBtn")
		{
			logInHUD.SetActive(false);
			loadingGO.SetActive(true);
		}
		
		else if(_HUDButtonParam.name=="fbLogINButton")

		{   
			login_main_HUD.SetActive(false);
			loading_ScoreGO.SetActive(true);
		}
		
		GetAllData();
		
		
	}


	public void GetAllData(){




	}
			


	private IEnumerator fbLogInStart()
	{
		yield return null;
	}
}
