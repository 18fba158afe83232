/*
 * Cycles a sprite renderer through six frames at 0.1-second intervals, restarting the same
 * coroutine to loop, and halts the cycle once the renderer is no longer seen by any camera.
 */
using UnityEngine;
using System.Collections;

public class ArrowScript : MonoBehaviour {
	Transform Player;
	bool ShowArrow;
	public Sprite[] _Sprites;
	public SpriteRenderer _SpriteRenderer;

	void Start () {
		_SpriteRenderer.enabled=false;
		Player = GameObject.Find("MainPlayer").transform;
		_SpriteRenderer.enabled=true;
		StartCoroutine("Animate");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Each pass shows _Sprites[0] to [5] for 0.1 s apiece, so _Sprites needs at least six entries;
	/// one cycle lasts 0.6 s before the restart begins the next.
	/// </summary>
	IEnumerator Animate(){
		_SpriteRenderer.sprite=_Sprites[0];
		yield return new WaitForSeconds (0.1f);
		_SpriteRenderer.sprite=_Sprites[1];
		yield return new WaitForSeconds (0.1f);
		_SpriteRenderer.sprite=_Sprites[2];
		yield return new WaitForSeconds (0.1f);
		_SpriteRenderer.sprite=_Sprites[3];
		yield return new WaitForSeconds (0.1f);
		_SpriteRenderer.sprite=_Sprites[4];
		yield return new WaitForSeconds (0.1f);
		_SpriteRenderer.sprite=_Sprites[5];
		yield return new WaitForSeconds (0.1f);
		StartCoroutine("Animate");
	}	
	
	void OnBecameInvisible(){
		// Stopping by name reaches this coroutine because it is always started with its string
		// name.
		StopCoroutine("Animate");
		ShowArrow = false;
	}
}
