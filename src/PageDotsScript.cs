/*
 * Shows and hides the character screen (Our_Gang_HUD) from the main or game-over menus and logs
 * which screen opened it. Each time it opens or closes, it springs the scroll view back to x = 0
 * and sets all page dots to "Normal_Dot".
 */
using UnityEngine;
using System.Collections.Generic;

	public class PageDotsScript : MonoBehaviour
	{
		public UISprite[] OnSpritePage;
		public bool IsHelpOpened;
		public GameObject characterAnim;
		/// <summary>
		/// Points to the most recent instance to run Awake.
		/// </summary>
		public static PageDotsScript inst;
		public GameObject ScrollViewObject;
		public GameObject Our_Gang_HUD;
		public GameObject MainMenuHUD;
		public GameObject game_Over_HUd;
		private SpringPanel SpringObject;
		void Awake()
		{
			inst=this;
			IsHelpOpened = false;
			SpringObject = ScrollViewObject.GetComponent<SpringPanel>();
		}
		void Start ()
		{
			ResetPage ();
		}
		private void ResetPage ()
		{
			for (int i = 0; i < OnSpritePage.Length; i++) {
				OnSpritePage [i].spriteName = "Normal_Dot";
			}
		}
		void Our_Gang_Clicked ()
		{
			if(AdandIAPManager.manager)
			{
				Dictionary<string,string>parameters=new Dictionary<string, string>();
				// The log source depends on whether the main menu is visible when the click
				// arrives.
				if(MainMenuHUD.activeSelf)
				{
					parameters.Add("Source","Level Start Screen");
					AddFlurryLog("ER - MyGarrero",parameters);
				}
				else
				{
					parameters.Add("Source","Level End Screen");
					AddFlurryLog("ER - MyGarrero",parameters);
				
				}

			}
			IsHelpOpened = true;
						Our_Gang_HUD.SetActive (true);
						MainMenuHUD.SetActive (false);
			            // Looked up again on each click. Turning the spring on with target.x = 0
			            // pulls the scroll view back to its first page.
			            SpringObject = ScrollViewObject.GetComponent<SpringPanel>();
						if (SpringObject != null)
						{
							SpringObject.enabled = true;
							SpringObject.target.x = 0;
						}
						ResetPage ();
		}
		public void AddFlurryLog (string log,Dictionary<string, string>parameters)
		{
			if (AdandIAPManager.manager) {
				AdandIAPManager.manager.AddFlurryLogWithParameters (log,parameters);
			}
		}
		public void OnBackButtonClicked ()
		{
						SpringObject = ScrollViewObject.GetComponent<SpringPanel>();
						if (SpringObject != null)
						{
							SpringObject.enabled = true;
							SpringObject.target.x = 0;
						}
			IsHelpOpened = false;

						Our_Gang_HUD.SetActive (false);
						// The main menu returns only when the game-over screen is not showing, so
						// closing from game over leaves the player there.
						if (!game_Over_HUd.activeSelf) {
								MainMenuHUD.SetActive (true);
						}
		}
		void Update ()
		{
			

		}
	}
