/*
 * Holds four checkpoint objects on a hill. PlaceObstaclesAndEnemies asks the GameManager's
 * ObjectPoolingScript to put obstacles at each checkpoint's position and rotation, in the order 4,
 * 2, 1, 3.
 */
using UnityEngine;

public class HillPointsScripts : MonoBehaviour
{
    public GameObject _checkPoint1;

    public GameObject _checkPoint2;

    public GameObject _checkPoint3;

    public GameObject _checkPoint4;

    private int count;

    private ObjectPoolingScript poolingScript;

    private void Start()
    {
        // An object named GameManager carrying ObjectPoolingScript must exist when this Start
        // runs.
        poolingScript = GameObject.Find("GameManager").GetComponent<ObjectPoolingScript>();
    }

    private void OnBecameVisible()
    {
        // count records how many times the hill has become visible to a camera.
        count++;
        if (count == 1)
        {
            PlaceObstaclesAndEnemies();
        }
    }

    private void PlaceObstaclesAndEnemies()
    {
        poolingScript.PutObstaclesOnHill(_checkPoint4.transform.position, _checkPoint4.transform.rotation);
        poolingScript.PutObstaclesOnHill(_checkPoint2.transform.position, _checkPoint2.transform.rotation);
        poolingScript.PutObstaclesOnHill(_checkPoint1.transform.position, _checkPoint1.transform.rotation);
        poolingScript.PutObstaclesOnHill(_checkPoint3.transform.position, _checkPoint3.transform.rotation);
    }
}
