/*
 * Persists store state in PlayerPrefs: the revive count, revives used and per-power-up upgrade
 * levels, with coins spent through a ScoreManager on the same GameObject. Each Deduct method
 * checks the balance and writes the reduced balance back; the upgrade variants also raise the
 * stored level by one. They return 1 on success and 0 otherwise. Lookup tables map a level to
 * power-up seconds and to coin prices.
 */
using UnityEngine;

public class PurchaseStoreScript : MonoBehaviour 
{

	private ScoreManager scoreManager;

	#region TotalSaveMeCoun

	void Awake()
	{
		// When EnableTutoruial is 0, each Awake overwrites the stored revive count with the
		// server's def_revives, or with 5 when that value is 0.
		if(MainScript.Instance.EnableTutoruial ==0)
		{
			// Server
			if (DynamicTextAPI.tygagameplaypoints.def_revives != 0) {
				TotalSaveMe = DynamicTextAPI.tygagameplaypoints.def_revives;
			} else {
				TotalSaveMe = 5;
			}
			PlayerPrefs.SetInt("SoundSetting", 1);
		}


	}

	void Start()
	{
		// scoreManager is only assigned here, so the Deduct methods need Start to have run first
		// or they dereference null.
		scoreManager = gameObject.GetComponent<ScoreManager>();
	}


	public int TotalSaveMe
	{
		get{
			// PlayerPrefs.GetInt returns 0 for a key that was never set, so counts and levels
			// start at 0.
			return PlayerPrefs.GetInt("SaveMeCount");
		}
		set{
			PlayerPrefs.SetInt ("SaveMeCount", value);
		}
	}

	public int TotalSaveMeUsed
	{
		get{
			return PlayerPrefs.GetInt("TotalSaveMeUsed");
		}
		set{
			PlayerPrefs.SetInt ("TotalSaveMeUsed", value);
		}
	}

	#endregion

	#region Magnet


	void SetMagnetTimeLevel(int level)
	{
		PlayerPrefs.SetInt ("MAGNET", level);
	}
	public int GetMagnetTimeLevel()
	{
		return PlayerPrefs.GetInt("MAGNET");
	}
	public void SaveMagnetLevel(int level)
	{
		// The cap is checked on the stored level before adding, so a call with level 1 at stored
		// level 4 stores 5, and later calls change nothing.
		if(level >=0 && GetMagnetTimeLevel() < 5)
		{
			level = level + GetMagnetTimeLevel ();
			SetMagnetTimeLevel (level);
		}
	}

	#endregion

	#region CopterTime

	void SetCopterTimeLevel(int level)
	{
		PlayerPrefs.SetInt ("Copter", level);
	}
	public int GetCopterTimeLevel()
	{
		return PlayerPrefs.GetInt ("Copter");
	
	}
	public void SaveCopterLevel(int level)
	{
		if (level >= 0 && GetCopterTimeLevel() < 5) 
		{
			level = level + GetCopterTimeLevel();
			SetCopterTimeLevel(level);
		}
	}

	#endregion

	#region DeductCoins



	public int DeductCoinsMagnet(int _coins)
	{
		// A balance of 2 or less refuses the purchase even when _coins is smaller; otherwise the
		// price must fit and the level must be below 5. Example: 1000 coins, price 500, level 2
		// leaves 500 coins, level 3, and returns 1.
		if(scoreManager.GetCoins () > 2)
		{
			if(scoreManager.GetCoins () >= _coins && GetMagnetTimeLevel() < 5)
			{
				_coins = scoreManager.GetCoins () - _coins;
				scoreManager.SetCoins (_coins);
				SaveMagnetLevel(1);
				return 1;
			}

			return 0;
		}
		return 0;
	}

	public int DeductCoins(int _coins)
	{
		// Unlike the upgrade purchases, this needs only enough coins for the price and changes no
		// level.
		if(scoreManager.GetCoins () >= _coins)
		{
			_coins = scoreManager.GetCoins () - _coins;
			scoreManager.SetCoins (_coins);

			return 1;
		}

		return 0;
	}

	public int DeductCoinsCopter(int _coins)
	{
		if(scoreManager.GetCoins () > 2)
		{
			if(scoreManager.GetCoins () >= _coins && GetCopterTimeLevel() < 5)
			{
				_coins = scoreManager.GetCoins () - _coins;
				scoreManager.SetCoins (_coins);
				SaveCopterLevel(1);
				return 1;
			}

			return 0;
		}
		return 0;
	}


	#endregion

	#region PogoStick


	void SetPogoStickTimeLevel(int level)
	{
		PlayerPrefs.SetInt ("PogoStick", level);
	}
	
	public int GetPogoStickTimeLevel()
	{
		return PlayerPrefs.GetInt("PogoStick");
	}
	
	public void SavePogoStickLevel(int level)
	{
		if(level >= 0 && GetPogoStickTimeLevel() < 5)
		{
			level = level + GetPogoStickTimeLevel ();
			SetPogoStickTimeLevel (level);
		}
	}

	public int DeductPogoStick(int _coins)
	{
		if(scoreManager.GetCoins () > 2)
		{
			if(scoreManager.GetCoins () >= _coins && GetPogoStickTimeLevel() < 5)
			{
				_coins = scoreManager.GetCoins () - _coins;
				scoreManager.SetCoins (_coins);
				SavePogoStickLevel(1);
				return 1;
			}
			return 0;
		}
		return 0;
	}

	#endregion


	#region 2X

	void Set2XLevel(int level)
	{
		PlayerPrefs.SetInt ("2X", level);
	}
	
	public int Get2XLevel()
	{
		return PlayerPrefs.GetInt("2X");
	}
	
	public void Save2XLevel(int level)
	{
		if(level >= 0 && Get2XLevel() < 5)
		{
			level = level + Get2XLevel ();
			Set2XLevel (level);
		}
	}

	#endregion



	#region Invincible



	void SetInvincibleLevel(int level)
	{
		PlayerPrefs.SetInt ("Copter", level);
	}
	public int GetInvincibleLevel()
	{
		return PlayerPrefs.GetInt("Copter");
		
	}
	
	public void SaveInvincibleLevel(int level)
	{
		if(level >= 0 && GetInvincibleLevel() < 5)
		{
			level = level + GetInvincibleLevel ();
			SetInvincibleLevel (level);
		}
	}


	#endregion

	#region DeductCoins



	public int DeductCoins2X(int _coins)
	{
		if(scoreManager.GetCoins () > 2)
		{
			if(scoreManager.GetCoins () >= _coins && Get2XLevel() < 5)
			{
				_coins = scoreManager.GetCoins () - _coins;
				scoreManager.SetCoins (_coins);
				Save2XLevel(1);
				return 1;
			}
			
			return 0;
		}
		return 0;
	}
	#endregion


	#region DynamicValues

	public int GetPowerUpTime(int level)
	{
		// Level 0 gives 5 seconds and each level adds 2, reaching 15 at level 5; any other value
		// gives 0.
		switch(level)
		{
		case 0: return 5;break;
		case 1: return 7;break;
		case 2: return 9;break;
		case 3: return 11;break;
		case 4: return 13;break;
		case 5: return 15;break;
		default:return 0;break;
		}
	}

	public int GetRequiredCoins_Chain(int level)
	{
		// Levels 0 through 4 map to prices; level 5 or any other value returns 0.
		switch(level)
		{
		case 0 : return 500;break;
		case 1 : return 1000;break;
		case 2 : return 3000;break;
		case 3 : return 6000;break;
		case 4 : return 10000;break;
		default: return 0; break;
		}
	}

	public int GetRequiredCoins_Shoe(int level)
	{
		switch(level)
		{
		case 0: return 750;break;
		case 1: return 1500;break;
		case 2: return 3750;break;
		case 3: return 6750;break;
		case 4: return 11000;break;
		default: return 0;break;
		}
	}

	public int GetRequiredCoins_Hoodie(int level)
	{
		switch(level)
		{
		case 0: return 1000;break;
		case 1: return 2000;break;
		case 2: return 4500;break;
		case 3: return 7000;break;
		case 4 : return 12000;break;
		default: return 0; break;
		}
	}


	#endregion





}
