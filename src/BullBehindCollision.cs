/*
 * Empty component with no behaviour; attached, it only tags its object by type.
 */
using UnityEngine;

public class BullBehindCollision : MonoBehaviour {
	
}
