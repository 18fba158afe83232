/*
 * Plays the default clip of this object's Animation component.
 */
using UnityEngine;

public class PlayBtn_Script : MonoBehaviour {

    void PlayAnimation()
    {

        this.gameObject.GetComponent<Animation>().Play();
    }
}
