/*
 * Holds a speed value set in the Inspector and has no behaviour.
 */
using UnityEngine;

public class _waterFall : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {

	}

}
