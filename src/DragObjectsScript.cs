/*
 * Drives a three-page horizontal pager. Start springs the panel to x=0. Each frame, Update reads
 * the panel's local x to light the matching page dot, show or hide the arrow buttons and close the
 * popups of the two off-screen pages. The arrow handlers read the panel's clip range x and set a
 * new spring target of 0, -850 or -1700, and Update then tracks the panel as it animates. Escape
 * is passed to the page-dot script's back handler.
 */
using UnityEngine;
using Facebook;

public class DragObjectsScript : MonoBehaviour 
{
	public UIPanel gamepanel;
	SpringPanel SpPanel;
	public UISprite page1;
	public UISprite page2;
	public UISprite page3;
	public GameObject rightArrowBtn;
	public GameObject LeftArrowBtn;
	public PageDotsScript page_dot_ref;
	
	
	public GameObject MidElement1;
	public GameObject MidElement2;
	public GameObject MidElement3;
	
	
	void Start()
	{
		// Caches the SpringPanel; Update reads its transform every frame, so this must run before
		// the first Update.
		SpPanel=gamepanel.GetComponent<SpringPanel>();
		gamepanel.GetComponent<SpringPanel>().target.x=0;
		SpPanel.enabled=true;
		LeftArrowBtn.SetActive(false);
	}
	void Update()
	{
		// Positions are bands, not exact values, because the spring only settles near its target;
		// between bands (for example x=-400) no branch runs and the previous dot and arrow state
		// stays.
		if(SpPanel.transform.localPosition.x >=-10 && SpPanel.transform.localPosition.x <=10)
		{				
			page1.spriteName="Next_Dot";
			page2.spriteName="Normal_Dot";
			page3.spriteName="Normal_Dot";
			LeftArrowBtn.SetActive(false);
			rightArrowBtn.SetActive(true);
			
			CancelPopUps(MidElement3, MidElement2);
			Debug.Log("testtest");
		}
		if(SpPanel.transform.localPosition.x >=-900 && SpPanel.transform.localPosition.x <=-800)
		{
			page1.spriteName="Normal_Dot";
			page2.spriteName="Next_Dot";
			page3.spriteName="Normal_Dot";
			LeftArrowBtn.SetActive(true);
			rightArrowBtn.SetActive(true);
			Debug.Log("test"+SpPanel.transform.localPosition.x);
			CancelPopUps(MidElement3, MidElement1);
		}
		// The last page has only an upper limit, so any x at or beyond -1650 counts as page three.
		if(SpPanel.transform.localPosition.x <=-1650)
		{
			page1.spriteName="Normal_Dot";
			page2.spriteName="Normal_Dot";
			page3.spriteName="Next_Dot";
			LeftArrowBtn.SetActive(true);
			rightArrowBtn.SetActive(false);
			CancelPopUps(MidElement2, MidElement1);
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			page_dot_ref.OnBackButtonClicked();
		}
	}
	
	void Right_Arrow_Click()
	{
		// Clip range x grows as the panel moves left. A value of 10 or less means page one and
		// targets -850; 600 to 899 means page two and targets -1700. Values from 11 to 599, or 900
		// and up, ignore the click.
		if(gamepanel.GetComponent<UIPanel>().clipRange.x <=10)
		{
			gamepanel.GetComponent<SpringPanel>().target.x =-850;
			SpPanel.enabled=true;
			LeftArrowBtn.SetActive(true);
			
			CancelPopUps(MidElement3, MidElement1);
		}
		else if(gamepanel.GetComponent<UIPanel>().clipRange.x >=600)
		{
			if(gamepanel.GetComponent<UIPanel>().clipRange.x <900)
			{
				
				gamepanel.GetComponent<SpringPanel>().target.x =-1700;
				SpPanel.enabled=true;
				rightArrowBtn.SetActive(false);
				CancelPopUps(MidElement2, MidElement1);
			}	
		}
	}
	
	void Left_Arrow_Click()
	{
		// A value of 1500 or more means page three and goes back to -850; 500 to 999 goes back to
		// page one at 0; any other value ignores the click.
		if(gamepanel.GetComponent<UIPanel>().clipRange.x >=1500)
		{
			gamepanel.GetComponent<SpringPanel>().target.x =-850;
			rightArrowBtn.SetActive(true);
			SpPanel.enabled=true;
			CancelPopUps(MidElement3, MidElement1);
		}
		else if(gamepanel.GetComponent<UIPanel>().clipRange.x >=500)
		{
			if(gamepanel.GetComponent<UIPanel>().clipRange.x <1000)
			{
				gamepanel.GetComponent<SpringPanel>().target.x =0;
				SpPanel.enabled=true;
				LeftArrowBtn.SetActive(false);
				CancelPopUps(MidElement3, MidElement2);
			}	
		}
	}
	
	/// <summary>
	/// Hides the first three children of both objects; each object needs at least three children or
	/// GetChild throws.
	/// </summary>
	void CancelPopUps(GameObject go_1, GameObject go_2)
	{
		go_1.transform.GetChild(0).gameObject.SetActive(false);
		go_1.transform.GetChild(1).gameObject.SetActive(false);
		go_1.transform.GetChild(2).gameObject.SetActive(false);
		
		go_2.transform.GetChild(0).gameObject.SetActive(false);
		go_2.transform.GetChild(1).gameObject.SetActive(false);
		go_2.transform.GetChild(2).gameObject.SetActive(false);
	}
}
