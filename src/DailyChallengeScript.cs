/*
 * Runs the daily-challenge screen. While it is enabled it refreshes a countdown to local midnight
 * every second, marks the label for today's weekday, and shows challenge progress from PlayerPrefs
 * with the completed prefix coloured white. Escape, the home button and the close button each hide
 * this panel and turn the main menu back on. Two tab handlers switch between the daily and
 * missions panels and swap their button sprites.
 */
using UnityEngine;
using System;

public class DailyChallengeScript : MonoBehaviour
{
		public UILabel DailyChallengeMissionLabel;
		public UILabel DailyCoinLabel;
		public UILabel NextChallengeTimeLabel;
		public UISprite MondayDailyMission;
		public UISprite TuesdayDailyMission;
		public UISprite WednesdayDailyMission;
		public UISprite ThursdayDailyMission;
		public UISprite FridayDailyMission;
		public UISprite SaturdayDailyMission;
		public UISprite SundayDailyMission;
		public UILabel MondayLabel;
		public UILabel TuesdayLabel;
		public UILabel WednesdayLabel;
		public UILabel ThursdayLabel;
		public UILabel FridayLabel;
		public UILabel SaturdayLabel;
		public UILabel SundayLabel;
		string TimeLeft;
		TimeSpan ChallengeTime;

		public GameObject MainMenu;
		public GameObject Daily_Panel;
		public GameObject Missions_Panel;
		public UISprite Daily_Sprite;
		public UISprite Missions_Sprite;
		void Start ()
		{
				if (PlayerPrefs.GetInt ("AdRemoved") == 0) {
				}
		}

		void Update ()
		{
				// In Unity the Android back button reports as escape, so back closes this screen
				// too.
				if (Input.GetKeyDown ("escape")) {
						gameObject.SetActive (false);
						MainMenu.SetActive (true);
				}
		}

		void DateTime ()
		{

				// This is the same midnight countdown as Common_Script.DateTime, but it is written
				// into the label inside a yellow colour tag.
				ChallengeTime = System.DateTime.Today.AddDays (1).Subtract (System.DateTime.Now);
				TimeLeft = ChallengeTime.Hours + ":" + ChallengeTime.Minutes + ":" + ChallengeTime.Seconds;

				NextChallengeTimeLabel.text = "Next Challenge \nin [ffcc00]" + TimeLeft + "[-]";
		}

		void OnEnable ()
		{
				// It runs at once and then every 1s. OnDisable cancels it, so each enable starts a
				// single repeater.
				InvokeRepeating ("DateTime", 0, 1);
				SetToday ();
				CheckDailyMission ();
				ChangeCoinValueBasedOnDays ();
		// The progress is coloured as in Common_Script's banner: the first IndexVal characters are
		// wrapped in the white tag, and an IndexVal past the length makes Remove throw.
		if (PlayerPrefs.GetInt ("IndexVal") != PlayerPrefs.GetString ("ChalangeString").Length) {
			string FinalString = "[ffffff]" + PlayerPrefs.GetString ("ChalangeString").Remove (PlayerPrefs.GetInt ("IndexVal")) + 
					"[-]" + PlayerPrefs.GetString ("ChalangeString").Substring (PlayerPrefs.GetInt ("IndexVal"));
			DailyChallengeMissionLabel.text = FinalString;
				} else if (PlayerPrefs.GetInt ("IndexVal") == PlayerPrefs.GetString ("ChalangeString").Length) {
			DailyChallengeMissionLabel.text = "[ffffff]" + PlayerPrefs.GetString ("ChalangeString") + "[-]";
				}
		}
		void OnDisable ()
		{
				CancelInvoke ();
		}
		void HomeButtonClickOnDailyChallengeHUD ()
		{

				gameObject.SetActive (false);
				MainMenu.SetActive (true);
		}

		/// <summary>
		/// The two tab handlers mirror each other: one panel is made active with its button sprite
		/// Selected, and the other is hidden with its sprite Unselected.
		/// </summary>
		void Daily_Clicked ()
		{
				Missions_Panel.SetActive (false);
				Daily_Panel.SetActive (true);
				Daily_Sprite.spriteName = "MI_BTN_Selected";
				Missions_Sprite.spriteName = "MI_BTN_Unselected";
		}

		void Missions_Clicked ()
		{
				Missions_Panel.SetActive (true);
				Daily_Panel.SetActive (false);
				Missions_Sprite.spriteName = "MI_BTN_Selected";
				Daily_Sprite.spriteName = "MI_BTN_Unselected";
		}

		void Close_Clicked ()
		{
				MainMenu.SetActive (true);
				gameObject.SetActive (false);
		}
	

		void SetToday ()
		{
				// Only the label for the current weekday is written; the other labels keep
				// whatever text they already have.
				if (System.DateTime.Now.DayOfWeek == DayOfWeek.Monday) {
						
						MondayLabel.text = "Today";
				} else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Tuesday) {
						
						TuesdayLabel.text = "Today";
				} else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Wednesday) {
						
						WednesdayLabel.text = "Today";
				} else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Thursday) {
						
						ThursdayLabel.text = "Today";
				} else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Friday) {
						
						FridayLabel.text = "Today";
				} else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Saturday) {
						
						SaturdayLabel.text = "Today";
				} else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Sunday) {
						
						SundayLabel.text = "Today";
				}
					
		}
		void ChangeCoinValueBasedOnDays ()
		{ 
				
		}
		void CheckDailyMission ()
		{
		}
		
	
}
