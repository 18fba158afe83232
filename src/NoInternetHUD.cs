/*
 * Hides its own GameObject when the OK button calls OkBtn.
 */
using UnityEngine;

public class NoInternetHUD : MonoBehaviour {

	public NoInternetHUD()
	{


	}

	public void OkBtn()
	{
		this.gameObject.SetActive(false);
	}
	
}
