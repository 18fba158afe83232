/*
 * Spawns coins, power-ups and cars on a track platform the first time it becomes visible to a
 * camera. Each Waypoints entry is matched by its GameObject name to decide what CreateScript
 * places at its position. Player state, game type and platform count from MainScript gate some
 * placements. References are found by object name in Awake, so GameManager and MainPlayer must
 * exist before this platform wakes, and platformCount is fixed once in Start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WaypointsScript : MonoBehaviour 
{
	public Transform[] Waypoints;
	public int platformCount;
	
	/// <summary>
	/// Counts OnBecameVisible calls; placement runs only when it reaches 1, so spawning happens
	/// once even if the platform leaves view and returns.
	/// </summary>
	private int count;
	float[] _changePlayerPosX = new float[] {-5f, 0, 5f};
	List<int> _Rand = new List<int>();
	float DailyChallengeZPosition = 67.34f;
	
	System.Random _random;
	
	GameObject gameMngr;
	GameObject _Player;
	
	MainScript mainScript;
	CreateScript createScript;
	ObjectPoolingScript poolingScript;
	MovementScript MovementScriptRef;


    void Awake()
    {
        gameMngr = GameObject.Find("GameManager");
        _Player = GameObject.Find("MainPlayer");

        mainScript = gameMngr.GetComponent<MainScript>();
        createScript = gameMngr.GetComponent<CreateScript>();
        poolingScript = gameMngr.GetComponent<ObjectPoolingScript>();
        MovementScriptRef = _Player.GetComponent<MovementScript>();
    }
	void Start () 
	{
        platformCount = mainScript.AddPlatforms();
        // System.Random without a seed uses the clock, so platforms created within the same tick
        // can draw the same sequence.
        _random = new System.Random();
	}

    /// <summary>
    /// Returns 0 to Length-1 in random order by removing a random element from _Rand each step,
    /// e.g. Length 3 might give [2, 0, 1]; the loop always empties _Rand, so later calls start
    /// clean, and a Length of 0 or less gives an empty list.
    /// </summary>
    List<int> GetObjectPosition(int Length)
	{
		for(int i = 0 ; i < Length; i++)
		{
			_Rand.Add(i);
		}
		
		List<int> randomList = new List<int>(Length);
		while(_Rand.Count > 0)
		{
			int indexToPick = _random.Next(_Rand.Count);
			int valueAtIndex = _Rand[indexToPick];
			_Rand.RemoveAt(indexToPick);
			randomList.Add(valueAtIndex);
		}
		return randomList;
	}
	void OnBecameVisible()
	{
        count = count + 1;
        if (count == 1)
        {
            if (PlayerPrefs.GetInt("IndexVal") < PlayerPrefs.GetString("ChalangeString").Length && PlayerPrefs.GetInt("DailyChallangeCompletValue") == 0)
            {
                poolingScript.PlaceDailyChallenge(new Vector3(_changePlayerPosX[_random.Next(3)], transform.position.y, transform.position.z + DailyChallengeZPosition));
            }
            foreach (Transform child in Waypoints)
            {
                if (child.gameObject.name == "CoinJumpPat")
                {
                    // Jump and slide coin patterns are skipped while either player state is
                    // JetPack.
                    if (mainScript.playerState != PlayerState.JetPack && mainScript.playerStateTwo != PlayerState.JetPack)
                    {
                        if (MovementScriptRef.PlayerSpeed > 35f)
                        {
                            createScript.PlaceObjects(transform, child.position, "Jump", Quaternion.identity);
                        }
                        else
                        {
                            createScript.PlaceObjects(transform, child.position, "Jump", Quaternion.identity);
                        }
                    }
                }
                else if (child.gameObject.name == "CoinSlidePat")
                {
                    if (mainScript.playerState != PlayerState.JetPack && mainScript.playerStateTwo != PlayerState.JetPack)
                    {
                        createScript.PlaceObjects(transform, child.position, "Slide", Quaternion.identity);
                    }
                }
                else if (child.gameObject.name == "PowerUpPoint")
                {
                    // Power-ups appear only in Endless mode when allowed and platformCount is a
                    // positive multiple of PowerUpFreq; with PowerUpFreq 5, platforms 5, 10 and 15
                    // get one, and a PowerUpFreq of 0 throws DivideByZeroException.
                    if (mainScript.IsPowerUpAllow == true && mainScript.gameType == GameType.Endless && platformCount > 0 && platformCount % mainScript.PowerUpFreq == 0)
                    {
                        createScript.PlaceObjects(transform, child.position, "PowerUp", Quaternion.identity);
                    }
                }
                else if (child.gameObject.name == "CarPoint")
                {
                    // Cars are placed at every CarPoint whatever the player state, with no
                    // rotation.
                    createScript.PlaceCars(transform, child.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
                }
            }
        }
	}
}
