/*
 * Popup offering the shop. Get here logs a store-open event with its source, opens the shop and
 * hides the popup. Cancel only hides it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Not_Enough_Revive_HUD : MonoBehaviour {

	public GameObject GameShop_HUD,Upgradepanel,RevivePanel;
	public GameObject Not_EnoughCoins_HUD;
	public Game_Shop_Script gameshopScript;

	void Get_Here_Clicked () {

		Dictionary<string, string> logParam = new Dictionary<string, string> ();				    
		logParam.Add ("Source", "Free Revive Screen");
		AdandIAPManager.manager.AddFlurryLogWithParameters("ER - Open Store", logParam);
		// The shop is activated before Starters_Btn_Click is called, so that tab is selected on an
		// already active shop.
		GameShop_HUD.SetActive(true);
		gameshopScript.Starters_Btn_Click();
		Not_EnoughCoins_HUD.SetActive(false);

	}

	void Cancel_Clicked () {	
		Not_EnoughCoins_HUD.SetActive(false);	
	}
}
