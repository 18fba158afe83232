/*
 * When enabled, plays its Animation if it has one, then switches itself off one second later so a
 * pooled effect can replay.
 */
using UnityEngine;

public class DeactiveObject : MonoBehaviour
{
    private void OnEnable()
    {
        if (GetComponent<Animation>() != null)
        {
            GetComponent<Animation>().Play();
        }
        Invoke("DeactiveMe", 1f);
    }

    private void DeactiveMe()
    {
        gameObject.SetActive(false);
    }
}
