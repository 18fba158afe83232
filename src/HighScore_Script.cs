using UnityEngine;

public class HighScore_Script : MonoBehaviour {

	public GameObject Main_Menu_HUD;
	public GameObject LeaderBoard;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void Close_Clicked()
	{
		Main_Menu_HUD.SetActive (true);
		gameObject.SetActive (false);
	}
	void GetCoins()
	{
		LeaderBoard.SetActive (true);
		gameObject.SetActive (false);
	}
}
