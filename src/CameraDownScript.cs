/*
 * Lowers the player's camera point to local (0,1,0) while the player is inside this trigger, and
 * restores the position recorded at Start once the player leaves.
 */
using UnityEngine;

public class CameraDownScript : MonoBehaviour {
	
	GameObject _playerCamPoint;
	bool _enteredFlag;

    Vector3 pointPos;

    void Start () {
		_enteredFlag = false;
		_playerCamPoint = GameObject.Find("/MainPlayer/Point");
        pointPos = _playerCamPoint.transform.localPosition;
    }
	
	void Update () {
		if (_enteredFlag) {
			// Written every frame in both states, so any other change to the point's local
			// position is overwritten while this component runs.
			_playerCamPoint.transform.localPosition = new Vector3(0,1,0);
		} else {
			_playerCamPoint.transform.localPosition = pointPos;
		}
	}
	
	void OnTriggerEnter(Collider _collider){
		if(_collider.gameObject.name == "MainPlayer"){
			_enteredFlag = true;
		}
	}
	
	void OnTriggerExit(Collider _collider){
		if(_collider.gameObject.name == "MainPlayer"){
			_enteredFlag = false;
		}
	}
}
