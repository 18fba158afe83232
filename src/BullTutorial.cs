/*
 * Runs a tutorial chaser's opening: a coroutine waits for MainScript to report BullIncoming, then
 * after 1.75 s plays the camera pan, has CreateScript build platforms, switches the game to
 * GameRunning and starts moving. Update moves it only once startBull3 is set, at 40 units per
 * second, raised to 90 after two seconds; five seconds later the object deactivates itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BullTutorial : MonoBehaviour {


	bool check;
	bool startBull1;
	bool startBull2;
	bool startBull3;
	public float time;
	public float speed;
	private MainScript mainScript;
	private CreateScript createScript;
	private SmoothFollow2CS smoothFollow2CS;
	private GameObject cameraGo;
	private GameObject GameManager;
	private GameObject[] TutorialBulls;
	private MovementScript player;
	
	void Start () {
		TutorialBulls = GameObject.FindGameObjectsWithTag ("TutBull");
		GameManager = GameObject.Find("GameManager");
		mainScript = (MainScript)GameManager.GetComponent("MainScript");
		createScript = (CreateScript)GameManager.GetComponent("CreateScript");
		cameraGo = GameObject.Find("CameraGO");
		smoothFollow2CS = cameraGo.GetComponent<SmoothFollow2CS>();
		StartCoroutine(StartRun());
	}
	
	void Update () {
		// Translate scales by deltaTime, so speed is in units per second; 90 units/s at 60 fps
		// moves 1.5 units a frame along local forward.
		if(startBull3)
			transform.Translate (Vector3.forward * speed * Time.deltaTime);
		}
	
	IEnumerator StartRun()
	{
		// Yielding WaitForSeconds(0) resumes on a later frame, so gameState is polled about once
		// per frame.
		while (mainScript.gameState != GameState.BullIncoming) {
			yield return new WaitForSeconds(0);
		}
		yield return new WaitForSeconds(1.75f);
		cameraGo.GetComponent<Animation>().Play("CamPaning");
		createScript.MakePlatforms();
        mainScript.gameState = GameState.GameRunning;
		startBull3 = true;
		speed = 40;
		yield return new WaitForSeconds(2f);
		speed = speed + 50;
		yield return new WaitForSeconds(5f);
		// Deactivating the object stops its Update, so it no longer moves.
		gameObject.SetActive(false);
	}
}
