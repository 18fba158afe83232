/*
 * Chooses one challenge text for each calendar day, saves it in PlayerPrefs and resets that day's
 * progress values. It then loads the saved text into checkArray.
 */
using UnityEngine;
using System;

public class ManageDailyMissions : MonoBehaviour {

	public string[] dailyChalangeText;

	public char[] checkArray;

	public string DailyStrObtain;

    string PrevText;

	void Awake() {

		string strDate = System.DateTime.Now.Date.ToString ();

		// The date string is built with the current culture's format, and any change to it starts
		// a new day's challenge.
		if (PlayerPrefs.GetString ("date") != strDate)
		{	
			DailyStrObtain = GetRandomDailyText ();
			PlayerPrefs.SetString("ChalangeString",DailyStrObtain);

			PlayerPrefs.SetInt ("IndexVal", 0);
			PlayerPrefs.SetString("date",strDate);	

			PlayerPrefs.SetInt ("DailyChallangeCompletValue", 0);
		}

		DailyChalangeCharArray (PlayerPrefs.GetString ("ChalangeString"));
	}
	

		
	public void DailyChalangeCharArray(String str) {
		
		
		checkArray = str.ToCharArray ();
	}

	string GetRandomDailyText() {

		string newText = dailyChalangeText [UnityEngine.Random.Range (0, dailyChalangeText.Length)];

		PrevText = PlayerPrefs.GetString("ChalangeString");

			// When more than one text exists, it draws again until the result differs from the one
			// saved the day before.
			while (PrevText == newText && dailyChalangeText.Length > 1) {

				newText = dailyChalangeText [UnityEngine.Random.Range (0, dailyChalangeText.Length)];
			}
			
			PrevText = newText;
			return newText;

	}

}
