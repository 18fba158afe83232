/*
 * Hides this object's parent once the object falls behind the main camera in z, only once per
 * activation. OnEnable re-arms the check so pooled patterns can be reused, and OnDisable resets
 * the rotation.
 */
using UnityEngine;

public class DeactivatePattern : MonoBehaviour
{
    private bool isActivated;

    private void Start()
    {
        isActivated = true;
    }

    private void Update()
    {
        if (gameObject.transform.position.z < Camera.main.transform.position.z && isActivated)
        {
            DeactivateParent();
            isActivated = false;
        }
    }

    private void OnBecameInvisible()
    {
    }

    private void DeactivateParent()
    {
        transform.parent.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        transform.rotation = Quaternion.identity;
    }

    private void OnEnable()
    {
        isActivated = true;
    }
}
