/*
 * Keeps the score of a run on GameManager: distance, the run's coins, health in three bars of 25,
 * and the per-run counters. The wallet, the best score and the Total* mission counters live in
 * PlayerPrefs; assigning n to a Total* counter adds n to it (the callers write "= 1" to count one).
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	public int distance;
	public int Coins;
	public int playerHealth = 75;
	public GameObject HealthBar1;
	public GameObject HealthBar2;
	public GameObject HealthBar3;

	public int RollsInSingleRun;
	public int JumpsInSingleRun;
	public int CoinsWithoutJump;
	public int CoinsCollectedInSingleRun;
	public int chainInSingleRun;
	public int shoeInSingleRun;
	public int letterInSingleRun;
	public int JacketInSingleRun;

	public void CalculateDistance(float z)
	{
		distance = (int)z;
	}

	public int GetCoins()
	{
		return PlayerPrefs.GetInt("Coins");
	}

	public void SetCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins", coins);
	}

	public void CoinsCollected(int coins)
	{
		Coins += coins;
		SetCoins(GetCoins() + coins);
	}

	public int GetScore()
	{
		return PlayerPrefs.GetInt("HighScore");
	}

	public void SaveScores(int score)
	{
		if (score > GetScore())
			PlayerPrefs.SetInt("HighScore", score);
	}

	// Each hit hides a bar: three bars of 25 show the 75 health.
	public void DecreaseHealth(int damage)
	{
		playerHealth -= damage;
		HealthBar3.SetActive(playerHealth > 50);
		HealthBar2.SetActive(playerHealth > 25);
		HealthBar1.SetActive(playerHealth > 0);
	}

	int AddTo(string key, int n)
	{
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + n);
		return n;
	}

	public int TotalLetterCount
	{
		get { return PlayerPrefs.GetInt("TotalLetterCount"); }
		set { letterInSingleRun += AddTo("TotalLetterCount", value); }
	}

	public int TotalShoeCount
	{
		get { return PlayerPrefs.GetInt("TotalShoeCount"); }
		set { shoeInSingleRun += AddTo("TotalShoeCount", value); }
	}

	public int TotalMagnetCount
	{
		get { return PlayerPrefs.GetInt("TotalMagnetCount"); }
		set { chainInSingleRun += AddTo("TotalMagnetCount", value); }
	}

	public int TotalTshirtCount
	{
		get { return PlayerPrefs.GetInt("TotalTshirtCount"); }
		set { JacketInSingleRun += AddTo("TotalTshirtCount", value); }
	}

	public int TotalJumpOvers
	{
		get { return PlayerPrefs.GetInt("TotalJumpOvers"); }
		set { AddTo("TotalJumpOvers", value); }
	}

	public int TotalDodgeCount
	{
		get { return PlayerPrefs.GetInt("TotalDodgeCount"); }
		set { AddTo("TotalDodgeCount", value); }
	}

	public int TotalRollDowns
	{
		get { return PlayerPrefs.GetInt("TotalRollDowns"); }
		set { AddTo("TotalRollDowns", value); }
	}

	public int TotalPlayerRolls
	{
		get { return PlayerPrefs.GetInt("TotalPlayerRolls"); }
		set { AddTo("TotalPlayerRolls", value); }
	}

	public int TotalPlayerJumps
	{
		get { return PlayerPrefs.GetInt("TotalPlayerJumps"); }
		set { AddTo("TotalPlayerJumps", value); }
	}

	// Counted with "++" by its caller, so it is stored as given.
	public int TotalPowerCollected
	{
		get { return PlayerPrefs.GetInt("TotalPowerCollected"); }
		set { PlayerPrefs.SetInt("TotalPowerCollected", value); }
	}
}
