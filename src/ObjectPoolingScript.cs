/*
 * Reuses pre-placed scene objects instead of creating new ones. Obstacles are taken from an array,
 * then moved, rotated and activated. Power-ups are picked at random, and the daily-challenge
 * object is placed only while it is hidden.
 */
using UnityEngine;

public class ObjectPoolingScript : MonoBehaviour
{
	public int _numIdx;
	public GameObject[] _obstaclePoolArr;
	public GameObject[] _powerUpsPoolArr;
	public GameObject _DailyChallengeText;


	public void PutObstaclesOnHill(Vector3 _obsPos, Quaternion _rotation)
	{
		PlaceRotatedObjectAtPoint (SelectHillObstacles (), _obsPos, _rotation);
	}

	GameObject SelectHillObstacles()
	{
		int i;
		for (i = 0; i< _obstaclePoolArr.Length; i++) 
		{
			if (!_obstaclePoolArr[i].activeSelf)  
			{
				if (_obstaclePoolArr[i].name == "WideSmallBarrigade") // Currently disabled BarrigadeObject
					continue;
				break;
			}
		}
		// i reaches Length when no inactive, allowed obstacle exists; the null result makes
		// PlaceRotatedObjectAtPoint return without placing anything.
		return i < _obstaclePoolArr.Length ? _obstaclePoolArr [i] : null;
	}



	void PlaceRotatedObjectAtPoint(GameObject _gObj, Vector3 _pos, Quaternion _rotation)
	{
		if (_gObj == null) // no free obstacle in the pool
			return;
		_gObj.transform.position = _pos;
		_gObj.transform.rotation = _rotation;
		_gObj.SetActive (true);
	}



	public void PlaceDailyChallenge(Vector3 pos)
	{
		if(!_DailyChallengeText.activeSelf)
		{
			_DailyChallengeText.transform.position = pos;
			_DailyChallengeText.SetActive(true);
		}
	}

	public GameObject GetPowerUp()
	{
		// Random.Range with int bounds excludes the maximum, so any index can be chosen, whether
		// that power-up is active or not.
		return _powerUpsPoolArr[Random.Range (0, _powerUpsPoolArr.Length)];
	}
}
