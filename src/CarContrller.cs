/*
 * Moves this object backward along its own forward axis while the player is within 140 units and
 * the game is not over, and halts it when the player enters its trigger.
 */
using UnityEngine;

public class CarContrller : MonoBehaviour {

	public float speed;
	Transform player;
	MainScript mainScript;

	// Use this for initialization
	void Start () {
		mainScript = GameObject.Find ("GameManager").GetComponent<MainScript>();
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance (transform.position, player.position) < 140 && !mainScript.game_over) {
			// The step is not scaled by deltaTime, so speed is in units per frame and the travel
			// rate follows the frame rate.
			transform.Translate (Vector3.forward  *  speed * -1f);
		}
	}

	void OnTriggerEnter (Collider _col) {                        //触发碰撞时调用。
		if (_col.tag == "Player") {
			speed = 0;
		}
	}
}
