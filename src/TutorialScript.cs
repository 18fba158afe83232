/*
 * Hides the four tutorial arrows on request and plays the completion label's tween backwards one
 * second after ReverseText is called.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {
	public GameObject TopArrow;
	public GameObject LeftArrow;
	public GameObject BottomArrow;
	public GameObject RightArrow;

    UITweener[] TopArrowTweener;
    UITweener[] BottomArrowTweener;
    UITweener[] LeftArrowTweener;
    UITweener[] RightArrowTweener;
    public UITweener CompleteLabelTween;

	// Use this for initialization
	void Start () {
        // Each array holds the UITweener components on its arrow; the Deactive methods read indices
        // 0 and 1 and need at least two.
        TopArrowTweener = TopArrow.GetComponents<UITweener>();

        BottomArrowTweener = BottomArrow.GetComponents<UITweener>();

        LeftArrowTweener = LeftArrow.GetComponents<UITweener>();

        RightArrowTweener = RightArrow.GetComponents<UITweener>();
	}
	
    public void DeactiveTopArrow(){
        // Both tweens are reset before the arrow is switched off, so its animation starts from the
        // beginning when it is next enabled.
        TopArrowTweener[0].Reset();
        TopArrowTweener[1].Reset();
        TopArrow.gameObject.SetActive(false);
	}

	public void DeactiveBottomArrow(){
        BottomArrowTweener[0].Reset();
        BottomArrowTweener[1].Reset();
        BottomArrow.gameObject.SetActive(false);
	}
	
	public void DeactiveLeftArrow(){
        LeftArrowTweener[0].Reset();
        LeftArrowTweener[1].Reset();
        LeftArrow.gameObject.SetActive(false);
	}
	
	public void DeactiveRightArrow(){
        RightArrowTweener[0].Reset();
        RightArrowTweener[1].Reset();
        RightArrow.gameObject.SetActive(false);
	}

	public void ReverseText(){

		// Invoke finds StartBack by name after one second, so renaming StartBack stops this call
		// without a compile error.
		Invoke("StartBack",1f);
		
	}
	void StartBack(){
        // Play(false) runs the label tween in reverse, back toward its start values.
        CompleteLabelTween.Play(false);
	}

}
