/*
 * The settings screen. The menu hides itself when it opens settings; pause sets from_pause_HUD and
 * game over stays open under it, so Back returns to the pause screen, or to game over, or to the
 * menu. Sound and vibrate toggle the "SoundSetting" and "vibrate" preferences (1 on, 0 off) that
 * the other scripts read; Feedback opens the feedback form, which comes back here.
 */
using UnityEngine;

public class Setting_Click_Manager : MonoBehaviour
{
	public bool from_pause_HUD;
	public GameObject Game_Menu_HUD;
	public GameObject Game_Pause_HUD;
	public GameObject Game_Over_HUD;
	public GameObject FeedBack_HUD;
	public UISprite SoundCheck;
	public UISprite VibrateCheck;

	void OnEnable()
	{
		ShowToggles();
	}

	void Back_Clicked()
	{
		gameObject.SetActive(false);
		if (from_pause_HUD)
		{
			from_pause_HUD = false;
			Game_Pause_HUD.SetActive(true);
		}
		else if (!Game_Over_HUD.activeSelf)
		{
			Game_Menu_HUD.SetActive(true);
		}
	}

	void Sound_Clicked()
	{
		PlayerPrefs.SetInt("SoundSetting", PlayerPrefs.GetInt("SoundSetting") == 1 ? 0 : 1);
		bool mute = PlayerPrefs.GetInt("SoundSetting") == 0;
		Audiomanager.Instance.audioSourceEnvironment.mute = mute;
		Audiomanager.Instance.audioSourceInGame.mute = mute;
		ShowToggles();
	}

	void Vibrate_Clicked()
	{
		PlayerPrefs.SetInt("vibrate", PlayerPrefs.GetInt("vibrate") == 1 ? 0 : 1);
		ShowToggles();
	}

	void Feedback_Clicked()
	{
		FeedBack_HUD.SetActive(true);
		gameObject.SetActive(false);
	}

	void ShowToggles()
	{
		SoundCheck.spriteName = PlayerPrefs.GetInt("SoundSetting") == 1 ? "GP_TGL_Checked" : "GP_TGL_Unchecked";
		VibrateCheck.spriteName = PlayerPrefs.GetInt("vibrate") == 1 ? "GP_TGL_Checked" : "GP_TGL_Unchecked";
	}
}
