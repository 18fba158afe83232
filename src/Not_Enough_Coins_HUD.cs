/*
 * Out-of-coins popup. Get here logs an analytics event, activates the Coins object and hides the
 * popup. Cancel logs a different event and only hides the popup.
 */
using UnityEngine;

public class Not_Enough_Coins_HUD : MonoBehaviour {

	public GameObject Shop_HUD, Not_EnoughCoins_HUD,Our_Gang_HUD, PowerUP,Coins;
		void Start () {
	
		}

		void Update () {
	
		}

		void OnEnable () {
		}

		void Get_Here_Clicked () {
			// Both handlers call AdandIAPManager.manager directly, so a manager instance must
			// exist.
			AdandIAPManager.manager.AddFlurryLog("ER - Popup Buy Revive -  Out of Coins - Buy Now");
		    Coins.SetActive(true);
		    Not_EnoughCoins_HUD.SetActive(false);
		}
	
		void Cancel_Clicked () {
			AdandIAPManager.manager.AddFlurryLog("ER - Popup Buy Revive -  Out of Coins - Buy Later");
			Not_EnoughCoins_HUD.SetActive(false);	
		}
}
