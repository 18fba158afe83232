/*
 * Spins the object about its local Z axis at 50 degrees per second.
 */
using UnityEngine;

public class _PowerupAnim : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (Vector3.forward * Time.deltaTime*50);
	}
}
