/*
 * Destroys its own GameObject time seconds after Start runs.
 */
using UnityEngine;

public class _AnimatedObsBehaviour : MonoBehaviour {
	public float time;

	// Use this for initialization
	void Start () {
	     Invoke("DestroyObs",time);
	}

	void DestroyObs () {
		Destroy(gameObject);
	}
}
