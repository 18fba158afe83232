/*
 * Runs a twenty-level mission ladder for the normal game mode. The level index saved in
 * PlayerPrefs selects one to three targets, which are shown on NGUI labels, and totals read from
 * ScoreManagerRef decide whether each target has been met. ManageMission loads the targets and
 * then calls CheckMission. CheckMission writes either the amount left or a Done marker, records
 * each newly met mission once, and updates the slider. When the stored count of met missions
 * equals the level's mission count, the flags are cleared, coins are paid and LevleComplete saves
 * the next level and calls ManageMission again. All progress lives in PlayerPrefs, so it survives
 * restarts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every public UI reference, ScoreManagerRef and mainScript is used directly by the methods below,
/// so each must be assigned in the Inspector before the object is enabled.
/// </summary>
public class MissionManager : MonoBehaviour
{
	/// <summary>
	/// Mission rows are edited in place. CheckMission keeps each label's text up to its first
	/// period and appends a coloured status. So every mission sentence written by ManageMission
	/// must end its task with a period and contain no earlier one.
	/// </summary>
	public UILabel FirstMissionLabel;

	public UILabel SecondMissionLabel;

	public UILabel ThirdMissionLabel;

	public UILabel RewardCoinsLabel;

	/// <summary>
	/// Supplies every total compared against a target: GetCoins, TotalJumpOvers, TotalRollDowns,
	/// TotalLetterCount, TotalMagnetCount, TotalShoeCount, TotalTshirtCount and TotalDodgeCount. It
	/// also receives the reward coins through CoinsCollected.
	/// </summary>
	public ScoreManager ScoreManagerRef;

	/// <summary>
	/// These are the tick sprites beside the three mission rows. Their sprite name switches between
	/// GP_TGL_Checked and GP_TGL_Unchecked. Check2 and Check3 are deactivated on levels with fewer
	/// missions.
	/// </summary>
	public UISprite Check1;

	public UISprite Check2;

	public UISprite Check3;

	public bool IsDailyChallengeComplete;

	public UILabel MissionCount;

	public UILabel MissionPercentage;

	/// <summary>
	/// Its step count and value are set from SubmissionCount and the stored SubMissionCount at the
	/// end of each CheckMission that passes its guard.
	/// </summary>
	public UISlider MissionProgress;

	/// <summary>
	/// Shows the level index plus one, for example x1 on level 0, and is held at x20 once every
	/// level is done. On each level-up its parent object is activated and its Animation is played.
	/// </summary>
	public UILabel InGameMissionCounter;

	/// <summary>
	/// Activated only when the saved level index is 20 or more, either from Start or from
	/// LevleComplete.
	/// </summary>
	public GameObject AllMissionDoneScreen;

	/// <summary>
	/// Written only by the CurrentLevelNumber getter. Every read of the level in this class goes
	/// through the getter, and so through PlayerPrefs.
	/// </summary>
	private int _CurrentLevelNumber;

	private int RollsLeft;

	/// <summary>
	/// Coin target, set by ManageMission on levels 0, 5, 10, 14, 18 and 19. CheckMission compares
	/// GetCoins() with it to decide whether the coin mission is done.
	/// </summary>
	private int CoinCount;

	private int powerCollectCount;

	/// <summary>
	/// Remaining coins shown on the label. ManageMission resets it to the target and CheckMission
	/// reduces it by GetCoins(). Each Count/Left pair below works the same way for its own item.
	/// </summary>
	private int coinLeft;

	private int powerCollectLeft;

	private int RollCount;

	private int JumpLeft;

	private int JumpCount;

	private int BullCount;

	private int BullLeft;

	private int MagnetCount;

	private int MagnetLeft;

	private int CopterCount;

	private int CopterLeft;

	private int PogostickCount;

	private int PogostickLeft;

	private int RareBullCount;

	private int RareBullLeft;

	private int LetterCount;

	private int LetterLeft;

	private int ShoeCount;

	private int ShoeLeft;

	private int TshirtCount;

	private int TshirtLeft;

	/// <summary>
	/// The dodge pair (DodgeLeft with DodgeCount) is set only on levels 14 and 16. Both are
	/// measured against TotalDodgeCount.
	/// </summary>
	private int DodgeLeft;

	private int DistanceCount;

	private int DistanceLeft;

	/// <summary>
	/// The jump-over pair is used on levels 0, 3, 11 and 17 and is measured against TotalJumpOvers.
	/// </summary>
	private int JumpOverLeft;

	private int JumpOverCount;

	/// <summary>
	/// The slide pair is used on levels 1 and 9. The "Slide Below" missions are measured with
	/// TotalRollDowns.
	/// </summary>
	private int SlideDownLeft;

	private int SlideDownCount;

	private int DodgeCount;

	/// <summary>
	/// Number of missions on the current level: 1, 2 or 3. It is the divisor for the progress
	/// slider and the value the stored SubMissionCount must reach before the level can finish. It
	/// stays 0 until ManageMission matches a level.
	/// </summary>
	private int SubmissionCount;

	/// <summary>
	/// Supplies gameType (missions are tracked only in the normal game), the tutorial flag,
	/// LevelProgressionByMission and CommonScriptRef.
	/// </summary>
	public MainScript mainScript;

	/// <summary>
	/// Reads the level index from PlayerPrefs on every access and returns 0 when the key is
	/// missing. Nothing caches the value, so code running after the SetInt in LevleComplete sees
	/// the new level at once. Indexes 0 to 19 have missions; 20 or more means all levels are done.
	/// </summary>
	public int CurrentLevelNumber
	{
		get
		{
			_CurrentLevelNumber = PlayerPrefs.GetInt("CurrentLevel");
			return _CurrentLevelNumber;
		}
	}

	/// <summary>
	/// Does nothing outside the normal game. Unity calls OnEnable before Start, so ManageMission
	/// has already run once by the time this method runs. The call here reapplies the targets and
	/// labels and checks progress again.
	/// </summary>
	private void Start()
	{
		if (mainScript.gameType == GameType.NormalGame)
		{
			// With the tutorial flag at 1, the counter is set before the mission check; for
			// example, level 3 shows x4. LevleComplete may overwrite it if the check finishes the
			// level.
			if (mainScript.EnableTutoruial == 1)
			{
				InGameMissionCounter.text = "x" + (CurrentLevelNumber + 1);
			}
			// Loading and checking come before the level-20 test below, so a level that completes
			// during this call can move the saved level to 20 before the test reads it.
			ManageMission();
			// ManageMission's switch has no case for level 20 or above. This branch therefore
			// draws the last level's three missions as done, marks all three flags Completed and
			// shows the all-done screen.
			if (CurrentLevelNumber >= 20)
			{
				InGameMissionCounter.text = "x20";
				Check1.spriteName = "GP_TGL_Checked";
				Check2.spriteName = "GP_TGL_Checked";
				Check3.spriteName = "GP_TGL_Checked";
				PlayerPrefs.SetString("FirstSubmission", "Completed");
				PlayerPrefs.SetString("SecondSubmission", "Completed");
				PlayerPrefs.SetString("ThirdSubmission", "Completed");
				FirstMissionLabel.text = "Collect 100000 Coins.   [b1d968] Done[-]";
				SecondMissionLabel.text = "Collect 15 Gold Letters.   [b1d968] Done[-]";
				ThirdMissionLabel.text = "Collect 15 King's Blings.   [b1d968] Done[-]";
				MissionProgress.sliderValue = 1f;
				// The mission count reads x21 here, one past the counter's x20.
				MissionCount.text = " x21";
				MissionPercentage.text = 100 + "% Done";
				AllMissionDoneScreen.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Loads the current level's targets into the Count and Left fields, writes the mission
	/// sentences, hides unused rows, sets SubmissionCount and then checks progress. Rows hidden
	/// here are shown again only in LevleComplete. A three-mission level therefore depends on that
	/// re-activation, or on the scene's initial state, for rows two and three to be visible.
	/// </summary>
	public void ManageMission()
	{
		// An index outside 0 to 19 matches no case, so the fields, labels and SubmissionCount keep
		// their previous values. This is how the finished texts set by Start or LevleComplete
		// survive a call at level 20.
		switch (CurrentLevelNumber)
		{
		// Level 0 has two missions: 100 coins and 20 jump-overs. Row three and its tick are
		// hidden.
		case 0:
			// The chained assignment gives target and remaining the same value. This discards any
			// earlier subtraction from coinLeft, so CheckMission starts counting down from the
			// full target.
			CoinCount = (coinLeft = 100);
			JumpOverCount = (JumpOverLeft = 20);
			FirstMissionLabel.text = "Collect 100 Coins.";
			SecondMissionLabel.text = "Jump Over 20 Obstacles.";
			// Deactivating the GameObjects behind the label and the tick hides the whole row until
			// LevleComplete re-activates it.
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			// Must equal the number of missions whose flags CheckMission can set on this level.
			// Otherwise the stored count never matches it in AllSubmissionComplete and the level
			// never ends.
			SubmissionCount = 2;
			break;
		// Level 1 asks for 2 gold letters and 10 slides.
		case 1:
			LetterCount = (LetterLeft = 2);
			SlideDownCount = (SlideDownLeft = 10);
			FirstMissionLabel.text = "Collect 2 Gold Letters.";
			SecondMissionLabel.text = "Slide Below 10 Obstacles.";
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			SubmissionCount = 2;
			break;
		// Level 2 has a single mission, so rows two and three and both of their ticks are hidden
		// and SubmissionCount is 1. The slider then has two steps, empty and full.
		case 2:
			MagnetCount = (MagnetLeft = 2);
			FirstMissionLabel.text = "Collect 2 King's Blings.";
			SecondMissionLabel.gameObject.SetActive(false);
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			Check2.gameObject.SetActive(false);
			SubmissionCount = 1;
			break;
		// Level 3 asks for 3 shoes (Super Kicks) and 50 jump-overs.
		case 3:
			ShoeCount = (ShoeLeft = 3);
			JumpOverCount = (JumpOverLeft = 50);
			FirstMissionLabel.text = "Collect 3 Super Kicks.";
			SecondMissionLabel.text = "Jump Over 50 Obstacle.";
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			SubmissionCount = 2;
			break;
		// Level 4 is another one-mission level: 3 hoodies, counted by TotalTshirtCount.
		case 4:
			TshirtCount = (TshirtLeft = 3);
			FirstMissionLabel.text = "Collect 3 RADD Hoodies.";
			SecondMissionLabel.gameObject.SetActive(false);
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			Check2.gameObject.SetActive(false);
			SubmissionCount = 1;
			break;
		// Level 5 asks for 5000 coins and 4 letters.
		case 5:
			CoinCount = (coinLeft = 5000);
			LetterCount = (LetterLeft = 4);
			FirstMissionLabel.text = "Collect 5000 Coins.";
			SecondMissionLabel.text = "Collect 4 Gold Letters.";
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			SubmissionCount = 2;
			break;
		// Level 6 asks for 5 letters and 5 blings, counted by TotalMagnetCount.
		case 6:
			LetterCount = (LetterLeft = 5);
			MagnetCount = (MagnetLeft = 5);
			FirstMissionLabel.text = "Collect 5 Gold Letters.";
			SecondMissionLabel.text = "Collect 5 King's Blings.";
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			SubmissionCount = 2;
			break;
		// Level 7 asks for 5 blings and 5 shoes.
		case 7:
			MagnetCount = (MagnetLeft = 5);
			ShoeCount = (ShoeLeft = 5);
			FirstMissionLabel.text = "Collect 5 King's Blings.";
			SecondMissionLabel.text = "Collect 5 Super Kicks.";
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			SubmissionCount = 2;
			break;
		// Level 8 asks for 6 shoes and 6 hoodies.
		case 8:
			ShoeCount = (ShoeLeft = 6);
			TshirtCount = (TshirtLeft = 6);
			FirstMissionLabel.text = "Collect 6 Super Kicks.";
			SecondMissionLabel.text = "Collect 6 RADD Hoodies.";
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			SubmissionCount = 2;
			break;
		// Level 9 puts slides in row one and hoodies in row two.
		case 9:
			SlideDownCount = (SlideDownLeft = 100);
			TshirtCount = (TshirtLeft = 6);
			FirstMissionLabel.text = "Slide below 100 Obstacle.";
			SecondMissionLabel.text = "Collect 6 RADD Hoodies.";
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			SubmissionCount = 2;
			break;
		// Level 10 asks for 15000 coins and 7 letters.
		case 10:
			CoinCount = (coinLeft = 15000);
			LetterCount = (LetterLeft = 7);
			FirstMissionLabel.text = "Collect 15000 Coins.";
			SecondMissionLabel.text = "Collect 7 Gold Letters.";
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			SubmissionCount = 2;
			break;
		// Level 11 asks for 150 jump-overs and 8 letters.
		case 11:
			JumpOverCount = (JumpOverLeft = 150);
			LetterCount = (LetterLeft = 8);
			FirstMissionLabel.text = "Jump Over 150 Obstacle.";
			SecondMissionLabel.text = "Collect 8 Gold Letters.";
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			SubmissionCount = 2;
			break;
		// Level 12 asks for 8 blings and 8 shoes; the hide calls come in the opposite order, which
		// has the same effect.
		case 12:
			MagnetCount = (MagnetLeft = 8);
			ShoeCount = (ShoeLeft = 8);
			FirstMissionLabel.text = "Collect 8 King's Blings.";
			SecondMissionLabel.text = "Collect 8 Super Kicks.";
			Check3.gameObject.SetActive(false);
			ThirdMissionLabel.gameObject.SetActive(false);
			SubmissionCount = 2;
			break;
		// Level 13 asks for 10 shoes and 10 hoodies.
		case 13:
			ShoeCount = (ShoeLeft = 10);
			TshirtCount = (TshirtLeft = 10);
			FirstMissionLabel.text = "Collect 10 Super Kicks.";
			SecondMissionLabel.text = "Collect 10 RADD Hoodies.";
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			SubmissionCount = 2;
			break;
		// Level 14 is the first level with three missions: 30000 coins, 10 blings and 500 dodges.
		// Nothing is hidden here. Rows two and three are visible only because LevleComplete
		// re-activated them after level 13.
		case 14:
			CoinCount = (coinLeft = 30000);
			DodgeCount = (DodgeLeft = 500);
			MagnetCount = (MagnetLeft = 10);
			FirstMissionLabel.text = "Collect 30000 Coins.";
			SecondMissionLabel.text = "Collect 10 King's Blings.";
			ThirdMissionLabel.text = "Dodge 500 Obstacles.";
			SubmissionCount = 3;
			break;
		// Level 15 asks for ten each of blings, letters and shoes.
		case 15:
			MagnetCount = (MagnetLeft = 10);
			LetterCount = (LetterLeft = 10);
			ShoeCount = (ShoeLeft = 10);
			FirstMissionLabel.text = "Collect 10 King's Blings.";
			SecondMissionLabel.text = "Collect 10 Gold Letters.";
			ThirdMissionLabel.text = "Collect 10 Super Kicks.";
			SubmissionCount = 3;
			break;
		// Level 16 returns to two missions, 700 dodges and 12 hoodies, so row three is hidden
		// again.
		case 16:
			DodgeCount = (DodgeLeft = 700);
			TshirtCount = (TshirtLeft = 12);
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			FirstMissionLabel.text = "Dodge 700 Obstacle.";
			SecondMissionLabel.text = "Collect 12 RADD Hoodies.";
			SubmissionCount = 2;
			break;
		// Level 17 asks for 12 shoes and 800 jump-overs.
		case 17:
			ShoeCount = (ShoeLeft = 12);
			JumpOverCount = (JumpOverLeft = 800);
			ThirdMissionLabel.gameObject.SetActive(false);
			Check3.gameObject.SetActive(false);
			FirstMissionLabel.text = "Collect 12 Super Kicks.";
			SecondMissionLabel.text = "Jump Over 800 Obstacles.";
			SubmissionCount = 2;
			break;
		// Level 18 asks for 80000 coins, 12 letters and 12 hoodies.
		case 18:
			CoinCount = (coinLeft = 80000);
			LetterCount = (LetterLeft = 12);
			TshirtCount = (TshirtLeft = 12);
			FirstMissionLabel.text = "Collect 80000 Coins.";
			SecondMissionLabel.text = "Collect 12 Gold Letters.";
			ThirdMissionLabel.text = "Collect 12 RADD Hoodies.";
			SubmissionCount = 3;
			break;
		// This is the last level. Its sentences end with a space after the period, and
		// CheckMission's cut at the first period drops that space.
		case 19:
			CoinCount = (coinLeft = 100000);
			LetterCount = (LetterLeft = 15);
			MagnetCount = (MagnetLeft = 15);
			FirstMissionLabel.text = "Collect 100000 Coins. ";
			SecondMissionLabel.text = "Collect 15 Gold Letters. ";
			ThirdMissionLabel.text = "Collect 15 King's Blings. ";
			SubmissionCount = 3;
			break;
		}
		// Checks progress at once, so a level whose targets are already met by the current totals
		// completes during this call.
		CheckMission();
	}

	/// <summary>
	/// Handles each mission of the current level in the same two steps. First, while the mission's
	/// PlayerPrefs flag is still empty, it writes the amount left. Then, if the ScoreManagerRef
	/// total has reached the target, it ticks the row, writes Done and records the completion once.
	/// After the switch it refreshes the counters and slider and asks AllSubmissionComplete whether
	/// the level is finished.
	/// </summary>
	public void CheckMission()
	{
		// Outside the normal game, or at level 20 and above, nothing is tracked and the labels and
		// slider stay as they are.
		if (mainScript.gameType == GameType.NormalGame && CurrentLevelNumber < 20)
		{
			// Rows are tied to Check1 to Check3 and to the First, Second and Third flags by
			// position, not by item. The same item can therefore use a different flag on a
			// different level.
			switch (CurrentLevelNumber)
			{
			// Level 0: coins in row one and jump-overs in row two.
			case 0:
				// PlayerPrefs.GetString returns an empty string for a missing key, so a mission
				// that was never finished shows its remaining amount. Once the flag reads
				// Completed, this block is skipped and the Done text is no longer overwritten.
				if (coinLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					// Subtracts from the field's current value, so the figure equals target minus
					// total only when ManageMission has just reset coinLeft. For example, a target
					// of 100 with GetCoins() at 30 gives 70, shown as "70 Left".
					coinLeft -= ScoreManagerRef.GetCoins();
					string labelText = FirstMissionLabel.text;
					// Finds the period that ends the mission sentence. With no period, IndexOf
					// would return -1, Substring(0, 0) would be empty and only the status would
					// remain.
					int dotIndex = labelText.IndexOf(".");
					// Keeps the sentence up to and including its period and drops any status added
					// by an earlier call. This works because the appended status never contains a
					// period, even when the number is negative.
					string missionText = labelText.Substring(0, dotIndex + 1);
					// [b1d968] and [-] are NGUI colour tags: the status is drawn in that colour
					// and the tag after it closes the colour.
					FirstMissionLabel.text = missionText + "  [b1d968]" + coinLeft + " Left[-]";
				}
				if (JumpOverLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					// With a target of 20 and 8 jump-overs, the second row shows "12 Left".
					JumpOverLeft -= ScoreManagerRef.TotalJumpOvers;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + JumpOverLeft + " Left[-]";
				}
				// Completion is judged from the total itself, not from coinLeft, so the result
				// does not depend on how many times the remaining figure was reduced. Because this
				// block runs after the remaining-amount block, Done replaces the "Left" text
				// within the same call.
				if (ScoreManagerRef.GetCoins() >= CoinCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					// Counts the mission only on its first completion. The flag is written just
					// below, so later calls reach this test with "Completed" and skip both the
					// increment and the analytics event.
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						// SubMissionCount is the persisted number of missions met on the current
						// level. AllSubmissionComplete compares it with SubmissionCount and resets
						// it to 0 on level-up.
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						// Every mission event carries GameConstants.Gamecount as its single
						// "Property" value.
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 1 - Mission 1 - Achieved", properties);
					}
					// Written every time the target is met. Writing it again once set changes
					// nothing, and it is what makes the test above pass only once.
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				// Row two is judged by TotalJumpOvers against JumpOverCount and drives Check2 and
				// the SecondSubmission flag.
				if (ScoreManagerRef.TotalJumpOvers >= JumpOverCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 1 - Mission 2 - Achieved", properties);
						// Reports this mission's achievement only on first completion. The other
						// levels that report achievements are 2, 4, 9, 14 and 18.
						ReportAchievement(AchievementKey.CgkI2cz7qLIJEAIQAQ.ToString(), 100f);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				break;
			// Level 1: letters are read from TotalLetterCount and the slide mission from
			// TotalRollDowns.
			case 1:
				if (LetterLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					LetterLeft -= ScoreManagerRef.TotalLetterCount;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + LetterLeft + " Left[-]";
				}
				if (SlideDownLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					SlideDownLeft -= ScoreManagerRef.TotalRollDowns;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + SlideDownLeft + " Left[-]";
				}
				if (ScoreManagerRef.TotalLetterCount >= LetterCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 2 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalRollDowns >= SlideDownCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 2 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				break;
			case 2:
				// This test uses >= 0 where most levels use > 0, so the label is rewritten even
				// when MagnetLeft is already zero.
				if (MagnetLeft >= 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					MagnetLeft -= ScoreManagerRef.TotalMagnetCount;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + MagnetLeft + " Left[-]";
				}
				// Meeting the single mission of level 2 finishes the level, because
				// SubmissionCount is 1.
				if (ScoreManagerRef.TotalMagnetCount >= MagnetCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						ReportAchievement(AchievementKey.CgkI2cz7qLIJEAIQAg.ToString(), 100f);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 3 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				break;
			case 3:
				// The shoe counter here also uses >= 0. The jump-over row below uses > 0.
				if (ShoeLeft >= 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					ShoeLeft -= ScoreManagerRef.TotalShoeCount;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + ShoeLeft + " Left[-]";
				}
				if (JumpOverLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					JumpOverLeft -= ScoreManagerRef.TotalJumpOvers;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + JumpOverLeft + " Left[-]";
				}
				// The shoe row drives Check1 and FirstSubmission; the jump-over row that follows
				// drives the second row.
				if (ScoreManagerRef.TotalShoeCount >= ShoeCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						Dictionary<string, string> properties = new Dictionary<string, string>();
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 4 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalJumpOvers >= JumpOverCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 4 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				break;
			case 4:
				// Level 4: a single hoodie mission against TotalTshirtCount.
				if (TshirtLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					TshirtLeft -= ScoreManagerRef.TotalTshirtCount;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + TshirtLeft + " Left[-]";
				}
				if (ScoreManagerRef.TotalTshirtCount >= TshirtCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 5 - Mission 1 - Achieved", properties);
						// The achievement is reported only on the first completion, after the
						// event is logged.
						ReportAchievement(AchievementKey.CgkI2cz7qLIJEAIQAw.ToString(), 100f);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				break;
			// Level 5: coins and letters. For example, with GetCoins() at 1200 the first row shows
			// "3800 Left".
			case 5:
				if (coinLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					coinLeft -= ScoreManagerRef.GetCoins();
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + coinLeft + " Left[-]";
				}
				if (LetterLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					LetterLeft -= ScoreManagerRef.TotalLetterCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + LetterLeft + " Left[-]";
				}
				// The coin row is done once GetCoins() reaches 5000.
				if (ScoreManagerRef.GetCoins() >= CoinCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 6 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalLetterCount >= LetterCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 6 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				break;
			// Level 6: letters in row one and blings in row two.
			case 6:
				if (LetterLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					LetterLeft -= ScoreManagerRef.TotalLetterCount;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + LetterLeft + " Left[-]";
				}
				if (MagnetLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					MagnetLeft -= ScoreManagerRef.TotalMagnetCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + MagnetLeft + " Left[-]";
				}
				if (ScoreManagerRef.TotalLetterCount >= LetterCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 7 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalMagnetCount >= MagnetCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 7 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				break;
			// Level 7: blings in row one and shoes in row two.
			case 7:
				if (MagnetLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					MagnetLeft -= ScoreManagerRef.TotalMagnetCount;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + MagnetLeft + " Left[-]";
				}
				if (ShoeLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					ShoeLeft -= ScoreManagerRef.TotalShoeCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + ShoeLeft + " Left[-]";
				}
				if (ScoreManagerRef.TotalMagnetCount >= MagnetCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 8 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalShoeCount >= ShoeCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 8 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				break;
			// Level 8: shoes and hoodies, six of each.
			case 8:
				if (ShoeLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					ShoeLeft -= ScoreManagerRef.TotalShoeCount;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + ShoeLeft + " Left[-]";
				}
				if (TshirtLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					TshirtLeft -= ScoreManagerRef.TotalTshirtCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + TshirtLeft + " Left[-]";
				}
				if (ScoreManagerRef.TotalShoeCount >= ShoeCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 9 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalTshirtCount >= TshirtCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 9 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				break;
			// Level 9: slides from TotalRollDowns in row one and hoodies in row two. The hoodie
			// row also reports an achievement.
			case 9:
				if (SlideDownLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					SlideDownLeft -= ScoreManagerRef.TotalRollDowns;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + SlideDownLeft + " Left[-]";
				}
				if (TshirtLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					TshirtLeft -= ScoreManagerRef.TotalTshirtCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + TshirtLeft + " Left[-]";
				}
				if (ScoreManagerRef.TotalRollDowns >= SlideDownCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 10 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalTshirtCount >= TshirtCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						ReportAchievement(AchievementKey.CgkI2cz7qLIJEAIQBA.ToString(), 100f);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 10 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				break;
			// Level 10: 15000 coins and 7 letters.
			case 10:
				if (coinLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					coinLeft -= ScoreManagerRef.GetCoins();
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + coinLeft + " Left[-]";
				}
				if (LetterLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					LetterLeft -= ScoreManagerRef.TotalLetterCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + LetterLeft + " Left[-]";
				}
				if (ScoreManagerRef.GetCoins() >= CoinCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 11 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalLetterCount >= LetterCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 11 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				break;
			case 11:
			{
				// Writes the remaining jump-over counter and the run's jump-over total to the
				// Unity console on every check of this level.
				Debug.Log((object)("JumpOverLeft" + JumpOverLeft + string.Empty + ScoreManagerRef.TotalJumpOvers));
				// Level 11: jump-overs are in row one here, unlike levels 0, 3 and 17, which put
				// them in row two.
				if (JumpOverLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					JumpOverLeft -= ScoreManagerRef.TotalJumpOvers;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + JumpOverLeft + " Left[-]";
				}
				if (LetterLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					LetterLeft -= ScoreManagerRef.TotalLetterCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + LetterLeft + " Left[-]";
				}
				if (ScoreManagerRef.TotalJumpOvers >= JumpOverCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 12 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalLetterCount >= LetterCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 12 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				break;
			}
			// Level 12: blings in row one and shoes in row two.
			case 12:
				if (MagnetLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					MagnetLeft -= ScoreManagerRef.TotalMagnetCount;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + MagnetLeft + " Left[-]";
				}
				if (ShoeLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					ShoeLeft -= ScoreManagerRef.TotalShoeCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + ShoeLeft + " Left[-]";
				}
				if (ScoreManagerRef.TotalMagnetCount >= MagnetCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 13 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalShoeCount >= ShoeCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						// The flag is written inside the first-completion branch instead of after
						// it. The branch is skipped only when the flag already reads Completed, so
						// the stored result is the same as on other levels.
						PlayerPrefs.SetString("SecondSubmission", "Completed");
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 13 - Mission 2 - Achieved", properties);
					}
				}
				break;
			// Level 13: shoes and hoodies, ten of each. Both flags are written inside their
			// first-completion branches.
			case 13:
				if (ShoeLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					ShoeLeft -= ScoreManagerRef.TotalShoeCount;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + ShoeLeft + " Left[-]";
				}
				if (TshirtLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					TshirtLeft -= ScoreManagerRef.TotalTshirtCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + TshirtLeft + " Left[-]";
				}
				if (ScoreManagerRef.TotalShoeCount >= ShoeCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						PlayerPrefs.SetString("FirstSubmission", "Completed");
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 14 - Mission 1 - Achieved", properties);
					}
				}
				if (ScoreManagerRef.TotalTshirtCount >= TshirtCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						PlayerPrefs.SetString("SecondSubmission", "Completed");
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 14 - Mission 2 - Achieved", properties);
					}
				}
				break;
			// Level 14 checks all three rows, so all three flags, ticks and labels are involved.
			case 14:
				if (coinLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					coinLeft -= ScoreManagerRef.GetCoins();
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + coinLeft + " Left[-]";
				}
				if (MagnetLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					MagnetLeft -= ScoreManagerRef.TotalMagnetCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + MagnetLeft + " Left[-]";
				}
				// Row three counts down dodges from TotalDodgeCount against 500. Its status has no
				// space after the period.
				if (DodgeLeft > 0 && PlayerPrefs.GetString("ThirdSubmission") == string.Empty)
				{
					DodgeLeft -= ScoreManagerRef.TotalDodgeCount;
					string labelText = ThirdMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					ThirdMissionLabel.text = missionText + "[b1d968]" + DodgeLeft + " Left[-]";
				}
				// For example, GetCoins() at 12000 leaves "18000 Left" above; reaching 30000
				// replaces it with Done.
				if (ScoreManagerRef.GetCoins() >= CoinCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 15 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalMagnetCount >= MagnetCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 15 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				// Meeting the dodge target also reports this level's achievement on first
				// completion.
				if (ScoreManagerRef.TotalDodgeCount >= DodgeCount)
				{
					Check3.spriteName = "GP_TGL_Checked";
					string labelText = ThirdMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					ThirdMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("ThirdSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						ReportAchievement(AchievementKey.CgkI2cz7qLIJEAIQBQ.ToString(), 100f);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 15 - Mission 3 - Achieved", properties);
					}
					PlayerPrefs.SetString("ThirdSubmission", "Completed");
				}
				break;
			// Level 15: blings, letters and shoes in rows one to three.
			case 15:
				if (MagnetLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					MagnetLeft -= ScoreManagerRef.TotalMagnetCount;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + MagnetLeft + " Left[-]";
				}
				if (LetterLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					LetterLeft -= ScoreManagerRef.TotalLetterCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + LetterLeft + " Left[-]";
				}
				// The third row uses the ThirdSubmission flag and the shoe total.
				if (ShoeLeft > 0 && PlayerPrefs.GetString("ThirdSubmission") == string.Empty)
				{
					ShoeLeft -= ScoreManagerRef.TotalShoeCount;
					string labelText = ThirdMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					ThirdMissionLabel.text = missionText + " [b1d968]" + ShoeLeft + " Left[-]";
				}
				if (ScoreManagerRef.TotalMagnetCount >= MagnetCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 16 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalLetterCount >= LetterCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 16 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalShoeCount >= ShoeCount)
				{
					Check3.spriteName = "GP_TGL_Checked";
					string labelText = ThirdMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					ThirdMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("ThirdSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 16 - Mission 3 - Achieved", properties);
					}
					PlayerPrefs.SetString("ThirdSubmission", "Completed");
				}
				break;
			// Level 16: dodges in row one and hoodies in row two.
			case 16:
				if (DodgeLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					DodgeLeft -= ScoreManagerRef.TotalDodgeCount;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + DodgeLeft + " Left[-]";
				}
				if (TshirtLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					TshirtLeft -= ScoreManagerRef.TotalTshirtCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + TshirtLeft + " Left[-]";
				}
				if (ScoreManagerRef.TotalDodgeCount >= DodgeCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 17 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalTshirtCount >= TshirtCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 17 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				break;
			// Level 17: shoes in row one and jump-overs in row two.
			case 17:
				if (ShoeLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					ShoeLeft -= ScoreManagerRef.TotalShoeCount;
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + ShoeLeft + " Left[-]";
				}
				if (JumpOverLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					JumpOverLeft -= ScoreManagerRef.TotalJumpOvers;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + JumpOverLeft + " Left[-]";
				}
				if (ScoreManagerRef.TotalShoeCount >= ShoeCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 18 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalJumpOvers >= JumpOverCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 18 - Mission 3 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				break;
			// Level 18: coins, letters and hoodies. The hoodie row also reports an achievement.
			case 18:
				if (coinLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					coinLeft -= ScoreManagerRef.GetCoins();
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + coinLeft + " Left[-]";
				}
				if (LetterLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					LetterLeft -= ScoreManagerRef.TotalLetterCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + LetterLeft + " Left[-]";
				}
				if (TshirtLeft > 0 && PlayerPrefs.GetString("ThirdSubmission") == string.Empty)
				{
					TshirtLeft -= ScoreManagerRef.TotalTshirtCount;
					string labelText = ThirdMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					ThirdMissionLabel.text = missionText + " [b1d968]" + TshirtLeft + " Left[-]";
				}
				if (ScoreManagerRef.GetCoins() >= CoinCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 19 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalLetterCount >= LetterCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 19 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalTshirtCount >= TshirtCount)
				{
					Check3.spriteName = "GP_TGL_Checked";
					string labelText = ThirdMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					ThirdMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("ThirdSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						ReportAchievement(AchievementKey.CgkI2cz7qLIJEAIQBg.ToString(), 100f);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 19 - Mission 3 - Achieved", properties);
					}
					PlayerPrefs.SetString("ThirdSubmission", "Completed");
				}
				break;
			// Level 19 is the last: 100000 coins, 15 letters and 15 blings. Finishing it moves the
			// saved level to 20, which LevleComplete turns into the all-done state.
			case 19:
				if (coinLeft > 0 && PlayerPrefs.GetString("FirstSubmission") == string.Empty)
				{
					coinLeft -= ScoreManagerRef.GetCoins();
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + " [b1d968]" + coinLeft + " Left[-]";
				}
				if (LetterLeft > 0 && PlayerPrefs.GetString("SecondSubmission") == string.Empty)
				{
					LetterLeft -= ScoreManagerRef.TotalLetterCount;
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + " [b1d968]" + LetterLeft + " Left[-]";
				}
				if (MagnetLeft > 0 && PlayerPrefs.GetString("ThirdSubmission") == string.Empty)
				{
					MagnetLeft -= ScoreManagerRef.TotalMagnetCount;
					string labelText = ThirdMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					ThirdMissionLabel.text = missionText + " [b1d968]" + MagnetLeft + " Left[-]";
				}
				if (ScoreManagerRef.GetCoins() >= CoinCount)
				{
					Check1.spriteName = "GP_TGL_Checked";
					string labelText = FirstMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					FirstMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("FirstSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 20 - Mission 1 - Achieved", properties);
					}
					PlayerPrefs.SetString("FirstSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalLetterCount >= LetterCount)
				{
					Check2.spriteName = "GP_TGL_Checked";
					string labelText = SecondMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					SecondMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("SecondSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 20 - Mission 2 - Achieved", properties);
					}
					PlayerPrefs.SetString("SecondSubmission", "Completed");
				}
				if (ScoreManagerRef.TotalMagnetCount >= MagnetCount)
				{
					Check3.spriteName = "GP_TGL_Checked";
					string labelText = ThirdMissionLabel.text;
					int dotIndex = labelText.IndexOf(".");
					string missionText = labelText.Substring(0, dotIndex + 1);
					ThirdMissionLabel.text = missionText + "  [b1d968] Done[-]";
					if (!PlayerPrefs.GetString("ThirdSubmission").Equals("Completed"))
					{
						int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
						PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
						Dictionary<string, string> properties = new Dictionary<string, string>();
						properties.Add("Property", GameConstants.Gamecount.ToString());
						AddFlurryLog("ER - Level 20 - Mission 3 - Achieved", properties);
					}
					PlayerPrefs.SetString("ThirdSubmission", "Completed");
				}
				break;
			}
			// Shows the level index plus two, for example x2 on level 0.
			MissionCount.text = "x" + (CurrentLevelNumber + 2);
			// One more step than there are missions, so the slider snaps to 0, 1/n, and so on up
			// to 1. With two missions the steps are 0, 0.5 and 1.
			MissionProgress.numberOfSteps = SubmissionCount + 1;
			// The float cast avoids integer division. For example, 1 of 3 missions met gives about
			// 0.333.
			MissionProgress.sliderValue = (float)PlayerPrefs.GetInt("SubMissionCount") / SubmissionCount;
			// Rounds to two decimals before scaling, so 1 of 3 shows about 33 percent and 1 of 2
			// shows 50 percent.
			MissionPercentage.text = Math.Round(MissionProgress.sliderValue, 2) * 100.0 + "% Done";
			// Runs last, so the slider already reflects the final count when the level is about to
			// advance.
			AllSubmissionComplete();
		}
	}

	/// <summary>
	/// Finishes the level when the stored count of met missions equals SubmissionCount. The outer
	/// test also requires at least one flag to read Completed, so a leftover count with no flag set
	/// does not trigger it.
	/// </summary>
	private void AllSubmissionComplete()
	{
		if (PlayerPrefs.GetString("FirstSubmission").Equals("Completed") || PlayerPrefs.GetString("SecondSubmission").Equals("Completed") || PlayerPrefs.GetString("ThirdSubmission").Equals("Completed"))
		{
			// SubmissionCount > 0 keeps this off before ManageMission has matched a level. The
			// test is for equality, so a stored count above SubmissionCount does not finish the
			// level either.
			if (SubmissionCount > 0 && PlayerPrefs.GetInt("SubMissionCount") == SubmissionCount)
			{
				// Ticks are cleared here because ManageMission never resets sprite names itself.
				Check1.spriteName = "GP_TGL_Unchecked";
				Check2.spriteName = "GP_TGL_Unchecked";
				Check3.spriteName = "GP_TGL_Unchecked";
				// Flags and the count must be cleared before LevleComplete, because LevleComplete
				// runs ManageMission and CheckMission for the next level. If the old flags still
				// read Completed, that level's missions would skip counting and the stored count
				// could never reach SubmissionCount.
				PlayerPrefs.SetString("FirstSubmission", string.Empty);
				PlayerPrefs.SetString("SecondSubmission", string.Empty);
				PlayerPrefs.SetString("ThirdSubmission", string.Empty);
				// Restarts the count at 0, so the next level's slider starts empty and its own
				// completions are counted from zero.
				PlayerPrefs.SetInt("SubMissionCount", 0);
				// Called before LevleComplete raises the saved level, so the reward is chosen by
				// the level just finished.
				GiveMissionReward();
				LevleComplete();
			}
		}
	}

	/// <summary>
	/// Advances to the next level: reports the finished index, stores index plus one, updates the
	/// counter and reloads missions. CurrentLevelNumber rereads PlayerPrefs, so every use after the
	/// SetInt refers to the new level. For example, finishing level 4 calls
	/// LevelProgressionByMission(4), stores 5, shows x6, logs "ER - LevelUp 6" and loads level 5's
	/// missions.
	/// </summary>
	private void LevleComplete()
	{
		// Activates the counter's parent so the counter and its animation are visible for the
		// level-up.
		InGameMissionCounter.transform.parent.gameObject.SetActive(true);
		// Receives the finished index, because the pref has not been raised yet.
		mainScript.LevelProgressionByMission(CurrentLevelNumber);
		// From this line on, CurrentLevelNumber returns the new index.
		PlayerPrefs.SetInt("CurrentLevel", CurrentLevelNumber + 1);
		// Uses the same formula as Start's tutorial text, applied to the new level.
		InGameMissionCounter.text = "x" + (CurrentLevelNumber + 1);
		// Notifies CommonScriptRef through MissionCompleteToken after the new level is stored.
		mainScript.CommonScriptRef.MissionCompleteToken();
		// True only after finishing level 19. The final state mirrors the one Start builds.
		// ManageMission then finds no case for level 20 and CheckMission stops at its level guard,
		// so these Done texts remain.
		if (CurrentLevelNumber >= 20)
		{
			InGameMissionCounter.text = "x20";
			Check1.spriteName = "GP_TGL_Checked";
			Check2.spriteName = "GP_TGL_Checked";
			Check3.spriteName = "GP_TGL_Checked";
			PlayerPrefs.SetString("FirstSubmission", "Completed");
			PlayerPrefs.SetString("SecondSubmission", "Completed");
			PlayerPrefs.SetString("ThirdSubmission", "Completed");
			FirstMissionLabel.text = "Collect 100000 Coins.   [b1d968] Done[-]";
			SecondMissionLabel.text = "Collect 15 Gold Letters.   [b1d968] Done[-]";
			ThirdMissionLabel.text = "Collect 15 King's Blings.   [b1d968] Done[-]";
			MissionProgress.sliderValue = 1f;
			MissionCount.text = " x21";
			AllMissionDoneScreen.SetActive(true);
			MissionPercentage.text = "100% Done";
		}
		// Names the new index plus one, matching the counter.
		AdandIAPManager.manager.AddFlurryLog("ER - LevelUp " + (CurrentLevelNumber + 1));
		// Plays the Animation component on the counter object, which must carry one.
		InGameMissionCounter.GetComponent<Animation>().Play();
		// Re-activates rows two and three and their ticks that earlier one- or two-mission levels
		// hid. ManageMission below hides them again if the new level needs fewer rows. Without
		// this, a three-mission level after level 13 would keep row three hidden.
		SecondMissionLabel.gameObject.SetActive(true);
		ThirdMissionLabel.gameObject.SetActive(true);
		Check2.gameObject.SetActive(true);
		Check3.gameObject.SetActive(true);
		// Loads and checks the next level at once. If that level's targets are already met by the
		// current totals, the chain AllSubmissionComplete, LevleComplete, ManageMission repeats
		// within this call.
		ManageMission();
	}

	/// <summary>
	/// Forwards a mission event with its parameters to AdandIAPManager.manager, and drops the event
	/// when that manager is absent.
	/// </summary>
	private void AddFlurryLog(string log, Dictionary<string, string> parameters)
	{
		if (AdandIAPManager.manager)
		{
			AdandIAPManager.manager.AddFlurryLogWithParameters(log, parameters);
		}
	}

	/// <summary>
	/// Unlocks a Play Games achievement through PlayGameServices, but only when a network is
	/// reachable and Menu_Click_Manager.isCashPlayStarted is false. Each caller sits inside a
	/// first-completion branch that runs only once, so a skipped report is not attempted again by
	/// this class.
	/// </summary>
	private void ReportAchievement(string ahievementId, float percent)
	{
		if (Application.internetReachability != NetworkReachability.NotReachable && !Menu_Click_Manager.isCashPlayStarted)
		{
			PlayGameServices.unlockAchievement(ahievementId, true);
		}
	}

	/// <summary>
	/// Pays the coin reward for the level just finished and sets stored totals to 0. These include
	/// every non-coin counter that the next level's missions read. For example, after level 0 it
	/// clears TotalLetterCount and TotalRollDowns, which level 1 checks. No coin total is cleared
	/// here.
	/// </summary>
	private void GiveMissionReward()
	{
		// Reads the level before LevleComplete raises it. Rewards grow from 50 coins after level 0
		// to 700 after levels 18 and 19.
		switch (CurrentLevelNumber)
		{
		case 0:
			// Level 0 pays 50 coins through ScoreManagerRef.CoinsCollected.
			ScoreManagerRef.CoinsCollected(50);
			PlayerPrefs.SetInt("TotalLetterCount", 0);
			PlayerPrefs.SetInt("TotalRollDowns", 0);
			break;
		case 1:
			ScoreManagerRef.CoinsCollected(100);
			PlayerPrefs.SetInt("TotalMagnetCount", 0);
			break;
		case 2:
			// Clears shoes and jump-overs, the two counters level 3 checks.
			ScoreManagerRef.CoinsCollected(100);
			PlayerPrefs.SetInt("TotalShoeCount", 0);
			PlayerPrefs.SetInt("TotalJumpOvers", 0);
			break;
		case 3:
			ScoreManagerRef.CoinsCollected(100);
			PlayerPrefs.SetInt("TotalTshirtCount", 0);
			break;
		case 4:
			// Level 4 pays 200 coins and clears letters, which level 5 checks alongside coins.
			ScoreManagerRef.CoinsCollected(200);
			PlayerPrefs.SetInt("TotalLetterCount", 0);
			break;
		case 5:
			ScoreManagerRef.CoinsCollected(200);
			PlayerPrefs.SetInt("TotalLetterCount", 0);
			PlayerPrefs.SetInt("TotalMagnetCount", 0);
			break;
		case 6:
			ScoreManagerRef.CoinsCollected(200);
			PlayerPrefs.SetInt("TotalMagnetCount", 0);
			PlayerPrefs.SetInt("TotalShoeCount", 0);
			break;
		case 7:
			ScoreManagerRef.CoinsCollected(300);
			PlayerPrefs.SetInt("TotalShoeCount", 0);
			PlayerPrefs.SetInt("TotalTshirtCount", 0);
			break;
		case 8:
			ScoreManagerRef.CoinsCollected(300);
			PlayerPrefs.SetInt("TotalRollDowns", 0);
			PlayerPrefs.SetInt("TotalTshirtCount", 0);
			break;
		case 9:
			ScoreManagerRef.CoinsCollected(300);
			PlayerPrefs.SetInt("TotalLetterCount", 0);
			break;
		case 10:
			ScoreManagerRef.CoinsCollected(400);
			PlayerPrefs.SetInt("TotalLetterCount", 0);
			PlayerPrefs.SetInt("TotalJumpOvers", 0);
			break;
		case 11:
			ScoreManagerRef.CoinsCollected(400);
			PlayerPrefs.SetInt("TotalMagnetCount", 0);
			PlayerPrefs.SetInt("TotalShoeCount", 0);
			break;
		case 12:
			ScoreManagerRef.CoinsCollected(400);
			PlayerPrefs.SetInt("TotalShoeCount", 0);
			PlayerPrefs.SetInt("TotalTshirtCount", 0);
			break;
		case 13:
			ScoreManagerRef.CoinsCollected(400);
			PlayerPrefs.SetInt("TotalDodgeCount", 0);
			PlayerPrefs.SetInt("TotalMagnetCount", 0);
			break;
		// Level 14 ends with three counters cleared: letters, shoes and blings, the ones level 15
		// checks.
		case 14:
			ScoreManagerRef.CoinsCollected(500);
			PlayerPrefs.SetInt("TotalLetterCount", 0);
			PlayerPrefs.SetInt("TotalShoeCount", 0);
			PlayerPrefs.SetInt("TotalMagnetCount", 0);
			break;
		case 15:
			// Also clears shoes, which level 16 does not check, along with the dodge and hoodie
			// counters it does.
			ScoreManagerRef.CoinsCollected(500);
			PlayerPrefs.SetInt("TotalDodgeCount", 0);
			PlayerPrefs.SetInt("TotalTshirtCount", 0);
			PlayerPrefs.SetInt("TotalShoeCount", 0);
			break;
		case 16:
			ScoreManagerRef.CoinsCollected(500);
			PlayerPrefs.SetInt("TotalJumpOvers", 0);
			PlayerPrefs.SetInt("TotalShoeCount", 0);
			PlayerPrefs.SetInt("TotalTshirtCount", 0);
			break;
		case 17:
			ScoreManagerRef.CoinsCollected(500);
			PlayerPrefs.SetInt("TotalLetterCount", 0);
			PlayerPrefs.SetInt("TotalTshirtCount", 0);
			break;
		case 18:
			ScoreManagerRef.CoinsCollected(700);
			PlayerPrefs.SetInt("TotalMagnetCount", 0);
			PlayerPrefs.SetInt("TotalLetterCount", 0);
			break;
		// The last level only pays 700 coins. Level 20 has no missions to prepare.
		case 19:
			ScoreManagerRef.CoinsCollected(700);
			break;
		}
	}

	/// <summary>
	/// Runs on every activation, and before Start on the first one. Re-enabling the object
	/// therefore reloads the current level's targets and recomputes the remaining figures from the
	/// current totals. It does not test gameType itself; CheckMission does.
	/// </summary>
	private void OnEnable()
	{
		ManageMission();
	}
}
