/*
 * Every 0.1 s, checks whether the MainPlayer object is more than 20 units past this object in z.
 * When it is, the whole root hierarchy is destroyed, which also ends the loop.
 */
using System.Collections;
using UnityEngine;

public class EnvironmentDestroyIntro : MonoBehaviour
{
    private GameObject player;

    private CreateScript createScript;

    private IEnumerator Start()
    {
        player = GameObject.Find("MainPlayer");
        while (true)
        {
            if (player.transform.position.z - transform.position.z > 20f)
            {
                Object.Destroy(transform.root.gameObject);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
