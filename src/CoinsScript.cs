/*
 * Spins the coin every frame and, after it touches a PowerRange trigger, lerps it toward a point
 * above and ahead of the player while either player state is Magnetron. It disables itself when
 * the camera passes it, when the Player touches it, or at GameOver. OnEnable and OnDisable reset
 * the flags, and OnDisable returns CoinPat coins to the local position saved in Start.
 */
using UnityEngine;

public class CoinsScript : MonoBehaviour
{
    /// <summary>
    /// Set by a PowerRange trigger and cleared on disable; gates the pull toward the player.
    /// </summary>
    private bool _coinMoves;
    private float YPos;

    private GameObject player;
    private GameObject FakePlayer;
    private GameObject gameMmgr;
    private Vector3 _coinInitPos;
    private CreateScript CreateScriptRef;
    /// <summary>
    /// Makes the camera-passed check deactivate only once per activation; OnEnable sets it back to
    /// true.
    /// </summary>
    private bool isActivated;

    private MainScript mainScript;

    private MovementScript MovementScriptRef;

    // Use this for initialization
    private void Start()
    {
        FakePlayer = GameObject.FindWithTag("FakePlayer");
        player = GameObject.FindWithTag("Player");
        gameMmgr = GameObject.Find("GameManager");
        mainScript = gameMmgr.GetComponent<MainScript>();

        CreateScriptRef = gameMmgr.GetComponent<CreateScript>();
        _coinMoves = false;

        MovementScriptRef = player.GetComponent<MovementScript>();

        if (gameObject.tag == "CoinPat")
        {
            _coinInitPos = gameObject.transform.localPosition;
        }

        isActivated = true;
    }

    private void Update()
    {
        // A camera z greater than the coin's means the camera has moved past it.
        if (Camera.main.transform.position.z > gameObject.transform.position.z)
        {
            if (isActivated)
            {
                DeactivateObject();
                isActivated = false;
            }
        }

        if (_coinMoves)
        {
            if ((mainScript.playerState == PlayerState.Magnetron) ||
                (mainScript.playerStateTwo == PlayerState.Magnetron))
            {
                if (MovementScriptRef.IsPlayerRidingBull)
                {
                    YPos = 7f;
                }
                else
                {
                    YPos = 3.5f;
                }
                // The lerp factor is deltaTime × speed × 0.2; speed 20 at 0.02 s gives 0.08, so
                // the coin closes 8% of the remaining gap each frame.
                transform.position = Vector3.Lerp(transform.position,player.transform.position + new Vector3(0,YPos,6.0f), 
                                    Time.deltaTime * MovementScriptRef.speed * .2f);
            }
            

        }

        // The integer Range picks 250 to 299 degrees per second, redrawn every frame.
        transform.Rotate(Vector3.up * Time.deltaTime *
                              Random.Range(250, 300));

        if (mainScript.gameState == GameState.GameOver)
        {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider _collider)
    {
        if (_collider.gameObject.tag == "PowerRange")
        {
            _coinMoves = true;

        }

        if (_collider.gameObject.tag == "Player")
        {
            DeactivateObject();

        }


    }

    public void ActivateObject(Vector3 _coinPos, Quaternion _rotation)
    {
        // Only coins tagged Coins are moved here, so CoinPat coins keep their pattern position.
        if (gameObject.tag == "Coins")
        {
            gameObject.transform.position = _coinPos;
        }

    }

    private void DeactivateObject()
    {
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        _coinMoves = false;

        if (gameObject.tag == "CoinPat")
        {
            gameObject.transform.localPosition = _coinInitPos;
        }
    }
    void OnEnable()
    {
        isActivated = true;
    }





}
