/*
 * Keeps the camera trailing the player on z by moving it toward the player's z plus offset, with
 * its own x and y unchanged. While the game runs it moves at up to 20 units per second; after game
 * over it aims 5 units further back at up to 5 units per second.
 */
using UnityEngine; 

public class SmoothFollow2CS : MonoBehaviour
{
    public float distance, damping, rotationDamping;
    private GameObject _player;
    private MainScript mainScript;

    MovementScript movementScript;
    private Vector3 newPosition;
    public bool startCameraFollow;
    public Vector3 offset;

    void Start()
    {
        mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();

        _player = GameObject.FindWithTag("Player");
        movementScript = _player.GetComponent<MovementScript>();
        // offset is built from distance once here, so later changes to distance have no effect;
        // with distance 10 the camera aims 10 units behind the player.
        offset = new Vector3(0, 0, -distance);
    }

    void Update()
    {
        if (mainScript.game_over)
        {
            newPosition = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, transform.position.y, _player.transform.position.z - 5) + offset, Time.deltaTime * 5);
            transform.position = newPosition;
        }
        else
        {
            newPosition = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, transform.position.y, _player.transform.position.z) + offset, Time.deltaTime * 20);
            transform.position = newPosition;
        }
     
    }

    void ChangePlayerSpeed()
    {
        movementScript.speed = 20;
    }

}
