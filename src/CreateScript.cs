/*
 * Builds the road ahead of the player. Each call to createPlatForm instantiates a track piece at
 * currentPosition, moves currentPosition 135 units forward in z, and then parents a level layout
 * prefab onto the new piece. In endless games both the piece and the layout are picked at random,
 * and layouts come from the tutorial, easy, medium or hard arrays according to MainScript's
 * difficulty. In other game types every piece is the same prefab, and layouts follow the
 * CashPlayLevels list in order. PlaceObjects and PlaceCars take a parent transform and fill a
 * piece with coin patterns, pooled power-ups and cars.
 */
using System;
using UnityEngine;

public class CreateScript : MonoBehaviour
{
    /// <summary>
    /// Index of the last environment piece built in endless mode. When it is 0 the next piece can
    /// only be 0 or 1; any other value allows 0 to 4.
    /// </summary>
    public int LastPlatformID = 1;

    public GameObject[] CoinPatterns;

    public GameObject[] TutorialEnvironment;

    public GameObject[] _Jungle;

    public GameObject[] _Village;

    public GameObject[] _CostalArea;

    public GameObject coinPrefab;

    public GameObject coinAnim;

    public GameObject coinPos;

    public GameObject treeBreakAnimGO;

    public GameObject[] EasyLevel;

    public GameObject[] HardLevel;

    public GameObject[] MediumLevel;

    public GameObject[] carPool;

    public GameObject juboCoinParticleEffect;

    public bool StartTut;

    /// <summary>
    /// Previous result of GetPlatformIdx, kept so the next pick can differ from it.
    /// </summary>
    private int _numIdx;

    private GameObject[] _environment;

    /// <summary>
    /// Next tutorial layout to place; the tutorial uses indices 0 to 3 and ends when this reaches
    /// 4.
    /// </summary>
    private int TutIdx;

    private string platformName;

    private GameObject _player;

    private bool IsWorldStart;

    private MainScript mainScript;

    private int platformId;

    private Vector3 currentPosition;

    private int CashPlayPlatformId;

    public MovementScript MovementScriptRef;

    public GameObject lastPlatform;

    public ObjectPoolingScript ObjectPool;

    private float[] carpos = new float[]
    {
        -5f,
        0f,
        5f
    };

    private CashPlayLevels CPLevels;

    private int cashPlayLevelId;

    /// <summary>
    /// Round-robin position in carPool, used only outside endless mode.
    /// </summary>
    private int carIdx;

    /// <summary>
    /// Once cashPlayLevelId passes this value (16), each further layout raises the player's speed.
    /// </summary>
    private int speedUpLevelIdx = 16;

    /// <summary>
    /// Must run before createPlatForm, which reads mainScript. CashPlayPlatformId is drawn once
    /// here, so every non-endless piece in a run uses the same prefab.
    /// </summary>
    private void Start()
    {
        _player = GameObject.FindWithTag("Player");
        currentPosition = _player.transform.position;
        mainScript = gameObject.GetComponent<MainScript>();
        NGUIDebug.Log("gameState" + mainScript.gameState);
        _environment = _Village;
        CashPlayPlatformId = UnityEngine.Random.Range(0, _environment.Length);
        CPLevels = new CashPlayLevels();
    }

    /// <summary>
    /// Restarts the chain 135 units past lastPlatform so the new pieces join it. For example,
    /// lastPlatform at z=270 gives pieces at 405, 540 and 675, and leaves currentPosition at 810.
    /// </summary>
    public void MakePlatforms()
    {
        currentPosition = lastPlatform.transform.position + new Vector3(0f, 0f, 135f);
        for (int i = 0; i < 3; i++)
        {
            createPlatForm();
        }
    }

    /// <summary>
    /// The Type string is compared case-sensitively. Jump, Slide and HighCoin instantiate
    /// CoinPatterns[0], [1] and [2] under GO so they stay with the piece. PowerUp takes an object
    /// from the pool, moves it to Pos without parenting it and ignores _Rotaion. Any other string
    /// places nothing.
    /// </summary>
    public void PlaceObjects(Transform GO, Vector3 Pos, string Type, Quaternion _Rotaion)
    {
        if (Type.Equals("Jump"))
        {
            GameObject coinPattern = (GameObject)UnityEngine.Object.Instantiate(CoinPatterns[0], Pos, _Rotaion);
            coinPattern.transform.parent = GO;
        }
        else if (Type.Equals("Slide"))
        {
            GameObject coinPattern = (GameObject)UnityEngine.Object.Instantiate(CoinPatterns[1], Pos, _Rotaion);
            coinPattern.transform.parent = GO;
        }
        else if (Type.Equals("PowerUp"))
        {
            GameObject powerUp = ObjectPool.GetPowerUp();
            powerUp.SetActive(true);
            powerUp.transform.position = Pos;
        }
        else if (Type.Equals("HighCoin"))
        {
            GameObject coinPattern = (GameObject)UnityEngine.Object.Instantiate(CoinPatterns[2], Pos, _Rotaion);
            coinPattern.transform.parent = GO;
        }
    }

    /// <summary>
    /// The wrap check runs before indexing, so carIdx never passes the end of carPool. Outside
    /// endless mode cars come in fixed array order: with three cars the order is 0,1,2,0,1,…
    /// </summary>
    public void PlaceCars(Transform GO, Vector3 Pos, Quaternion _Rotaion)
    {
        if (carIdx == carPool.Length)
        {
            carIdx = 0;
        }
        GameObject car;
        if (mainScript.gameType == GameType.ENDLESS)
        {
            // Endless mode picks a uniformly random car and leaves carIdx untouched.
            car = (GameObject)UnityEngine.Object.Instantiate(carPool[UnityEngine.Random.Range(0, carPool.Length)], Pos, _Rotaion);
        }
        else
        {
            car = (GameObject)UnityEngine.Object.Instantiate(carPool[carIdx], Pos, _Rotaion);
            carIdx++;
        }
        car.transform.parent = GO;
    }

    public void CreateDrum(Vector3 drumPos)
    {
    }

    public void CreateLargeBarrigade(Vector3 position)
    {
    }

    public void CreateSmallBarrigade(Vector3 position)
    {
    }

    public void CreateBrokkenTree(Vector3 position)
    {
    }

    public void CreateCartBreak(Vector3 position)
    {
    }

    public void createPlatForm()
    {
        GameObject platform = null;
        if (mainScript._World == World.Village || mainScript._World == World.CostalArea || mainScript._World == World.Jungle)
        {
            if (mainScript.gameType == GameType.ENDLESS)
            {
                // After piece 0 only piece 0 or piece 1 may follow, each with a 50% chance, so
                // _environment needs at least five entries for the other branch.
                if (LastPlatformID == 0)
                {
                    if (UnityEngine.Random.value < 0.5f)
                    {
                        platform = (GameObject)UnityEngine.Object.Instantiate(_environment[0], currentPosition, Quaternion.identity);
                        LastPlatformID = 0;
                    }
                    else
                    {
                        platform = (GameObject)UnityEngine.Object.Instantiate(_environment[1], currentPosition, Quaternion.identity);
                        LastPlatformID = 1;
                    }
                }
                else
                {
                    // Any of pieces 0 to 4 may follow any piece other than 0.
                    platformId = RandomPlatform(new int[]
                    {
                        0,
                        1,
                        2,
                        3,
                        4
                    });
                    platform = (GameObject)UnityEngine.Object.Instantiate(_environment[platformId], currentPosition, Quaternion.identity);
                    LastPlatformID = platformId;
                }
            }
            else
            {
                // Non-endless games reuse the piece chosen in Start.
                platform = (GameObject)UnityEngine.Object.Instantiate(_environment[CashPlayPlatformId], currentPosition, Quaternion.identity);
            }
        }
        // The step equals the 135-unit spacing MakePlatforms uses, so pieces stay flush end to
        // end.
        currentPosition += new Vector3(0f, 0f, 135f);
        if (mainScript.gameType == GameType.ENDLESS)
        {
            LevelProgression(platform);
        }
        else
        {
            LevelProgression_cashPlay(platform);
        }
    }

    /// <summary>
    /// Picks one layout prefab and attaches it to TargetTrack. The tutorial takes priority, and
    /// after it the pick depends on MainScript's difficulty.
    /// </summary>
    private void LevelProgression(GameObject TargetTrack)
    {
        GameObject layout;
        if (mainScript.EnableTutoruial == 0 && TutIdx != 4)
        {
            // TutIdx++ returns the old value before increasing it, so tutorial layouts 0 to 3 are
            // placed in order on consecutive pieces.
            layout = (GameObject)UnityEngine.Object.Instantiate(TutorialEnvironment[TutIdx++], new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
        }
        else if (mainScript.difficultyLevel == DifficultyLevel.EASY)
        {
            layout = (GameObject)UnityEngine.Object.Instantiate(EasyLevel[UnityEngine.Random.Range(0, EasyLevel.Length)], new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
        }
        else if (mainScript.difficultyLevel == DifficultyLevel.MEDIUM)
        {
            layout = (GameObject)UnityEngine.Object.Instantiate(MediumLevel[UnityEngine.Random.Range(0, MediumLevel.Length)], new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
        }
        else if (mainScript.difficultyLevel == DifficultyLevel.HARD)
        {
            layout = (GameObject)UnityEngine.Object.Instantiate(HardLevel[UnityEngine.Random.Range(0, HardLevel.Length)], new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
        }
        else if (mainScript.difficultyLevel == DifficultyLevel.EASY_MEDIUM)
        {
            // EASY_MEDIUM gives an easy layout 40% of the time and a medium one otherwise.
            if (UnityEngine.Random.value < 0.4f)
            {
                layout = (GameObject)UnityEngine.Object.Instantiate(EasyLevel[UnityEngine.Random.Range(0, EasyLevel.Length)], new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
            }
            else
            {
                layout = (GameObject)UnityEngine.Object.Instantiate(MediumLevel[UnityEngine.Random.Range(0, MediumLevel.Length)], new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
            }
        }
        else if (UnityEngine.Random.value < 0.4f)
        {
            layout = (GameObject)UnityEngine.Object.Instantiate(MediumLevel[UnityEngine.Random.Range(0, MediumLevel.Length)], new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
        }
        else
        {
            layout = (GameObject)UnityEngine.Object.Instantiate(HardLevel[UnityEngine.Random.Range(0, HardLevel.Length)], new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
        }
        // Parent first, then set localPosition, so the offset (-0.6, 0, -45) is measured from the
        // piece rather than from the world.
        layout.transform.parent = TargetTrack.transform;
        layout.transform.localPosition = new Vector3(-0.6f, 0f, -45f);
    }

    /// <summary>
    /// Each arrLevel entry must read "&lt;Difficulty&gt; &lt;digit&gt;…". The word before the first
    /// space chooses the array, and the one character after it is a 1-based index. For example,
    /// "Medium 3" instantiates MediumLevel[2]. Because only one digit is read, entries can address
    /// indices 1 to 9 only.
    /// </summary>
    private void LevelProgression_cashPlay(GameObject TargetTrack)
    {
        GameObject layout = null;
        Debug.Log(CPLevels.arrLevel.Length);
        string level = CPLevels.arrLevel[cashPlayLevelId];
        string difficulty = level.Substring(0, level.IndexOf(" "));
        string layoutNumber = level.Substring(level.IndexOf(" ") + 1, 1);
        Debug.Log(difficulty + "  " + layoutNumber);
        switch (difficulty)
        {
            case "Easy":
            // SuperEasy entries draw from the same EasyLevel array as Easy.
            case "SuperEasy":
                layout = (GameObject)UnityEngine.Object.Instantiate(EasyLevel[int.Parse(layoutNumber) - 1], new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
                break;
            case "Medium":
                layout = (GameObject)UnityEngine.Object.Instantiate(MediumLevel[int.Parse(layoutNumber) - 1], new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
                break;
            case "Hard":
                layout = (GameObject)UnityEngine.Object.Instantiate(HardLevel[int.Parse(layoutNumber) - 1], new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
                break;
        }
        cashPlayLevelId++;
        layout.transform.parent = TargetTrack.transform;
        // Cash-play layouts sit at z offset 0 on the piece, while endless layouts sit at -45.
        layout.transform.localPosition = new Vector3(-0.6f, 0f, 0f);
        // Speed ramps from the 17th layout onward, 1 unit per layout, and stops once it reaches
        // 32. For example, 30 becomes 31 and then 32, and stays there.
        if (cashPlayLevelId > speedUpLevelIdx && MovementScriptRef.speed < 32f)
        {
            layoutNumber += 16;
            MovementScriptRef.speed += 1f;
        }
        if (CPLevels.arrLevel.Length == cashPlayLevelId)
        {
            cashPlayLevelId = 489;
        }
    }

    /// <summary>
    /// Draws 0 to 2 again until the result differs from the last one. For example, after 1 it
    /// returns 0 or 2.
    /// </summary>
    private int GetPlatformIdx()
    {
        int numIdx;
        do
        {
            numIdx = _numIdx;
            _numIdx = UnityEngine.Random.Range(0, 3);
        }
        while (_numIdx == numIdx);
        return _numIdx;
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so every element of arr is equally
    /// likely.
    /// </summary>
    private int RandomPlatform(int[] arr)
    {
        return arr[UnityEngine.Random.Range(0, arr.Length)];
    }
}
