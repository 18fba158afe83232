/*
 * Destroys any object on layer 17 that enters this trigger and spawns ObstaclePFX at its position.
 */
using UnityEngine;

public class TutorialObstacle : MonoBehaviour {
	public GameObject ObstaclePFX;
	void OnTriggerEnter (Collider _Collider) {
		if (_Collider.gameObject.layer == 17) {

			Destroy (_Collider.gameObject);
			Instantiate (ObstaclePFX, _Collider.transform.position, Quaternion.identity);
		}
	}
}
