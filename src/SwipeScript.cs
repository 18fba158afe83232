/*
 * Reads a finger drag through Input on GameManager: the press position is kept, and on release the
 * longer axis of the drag, if it is at least minSwipeDistance pixels, sets swipeDirection (screen y
 * up is UP). MovementScript reads it and sets NO_SWIPE after use.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour
{
	public SwipeDirection swipeDirection = SwipeDirection.NO_SWIPE;

	float minSwipeDistance = 50f;
	Vector3 startPosition;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
			startPosition = Input.mousePosition;
		if (Input.GetMouseButtonUp(0))
		{
			Vector3 delta = Input.mousePosition - startPosition;
			if (Mathf.Abs(delta.x) >= Mathf.Abs(delta.y))
			{
				if (Mathf.Abs(delta.x) >= minSwipeDistance)
					swipeDirection = delta.x > 0 ? SwipeDirection.RIGHT : SwipeDirection.LEFT;
			}
			else if (Mathf.Abs(delta.y) >= minSwipeDistance)
				swipeDirection = delta.y > 0 ? SwipeDirection.UP : SwipeDirection.DOWN;
		}
	}
}
