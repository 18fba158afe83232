/*
 * Cleans up objects the player has passed: when a collider leaves this trigger, power-ups are
 * reset and hidden, tree parents and the daily-challenge object are deactivated, and an
 * "EnvironmentDestroy" exit makes the CreateScript on "GameManager" build a platform.
 */
using UnityEngine;

public class PowerRangeScript : MonoBehaviour 
{

	GameObject TempCollider;
	Transform _Transform;
	CreateScript createScript;

	void Start () 
	{
		_Transform = transform;
		createScript = GameObject.Find ("GameManager").GetComponent<CreateScript> ();
	}
	
	void OnTriggerExit(Collider col)
	{
		if (_Transform.parent.name == "MainPlayer")
		{
			if( col.tag == "Jetpack" || col.tag == "Jumbo"  || col.tag == "Magnet" ||  col.tag == "Multiplier" || col.tag == "PogoStick" || col.tag == "Sprinter" )
			{
				col.transform.rotation = Quaternion.identity;
				col.gameObject.SetActive(false);
			}
			if( col.tag == "DailyChallenge")
			{
				TempCollider = col.transform.gameObject;
				// TempCollider keeps the object for the deferred DeactiveDailyText call, which
				// hides it 0.01 seconds later.
				Invoke("DeactiveDailyText", 0.01f);
			}
			if( col.tag == "EnvironmentDestroy")
			{
				createScript.createPlatForm();
				if(PlayerPrefs.GetInt("EnableTutorial") == 1)
				{
					Destroy(col.transform.parent.gameObject);
				}
			}
			if(col.tag =="Tree")
			{
				col.transform.parent.gameObject.SetActive(false);
			}
			if(col.gameObject.layer == 13)
			{
				Destroy (col.gameObject);
			}

		}
	}

	void DeactiveDailyText()
	{
		TempCollider.SetActive (false);
	}

}
