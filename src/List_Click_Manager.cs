/*
 * Highlights one of five item bars and fills a shared detail panel with that item's texts, icon
 * sprite and progress value. Each ItemN_Clicked handler paints its own bar green and the other
 * four red, then calls Change_Rest_Accordingly with that item's values. All nine inspector
 * references must be assigned, since every handler writes to them.
 */
using UnityEngine;

public class List_Click_Manager : MonoBehaviour {


	public UISprite Item_1_bar,Item_2_bar,Item_3_bar,Item_4_bar,Item_5_bar,Icon;
	public UILabel Red_Lbl,Yellow_Lbl;
	public UISlider Progress_bar;
	
	/// <summary>
	/// Selected bar gets Color32(120,216,39,255) and the others Color32(240,62,62,255), so exactly
	/// one bar is green after any click.
	/// </summary>
	void Item_1_Clicked () {
		Item_1_bar.color =  new Color32(120,216,39,255);
		Item_2_bar.color =  new Color32(240,62,62,255);
		Item_3_bar.color =  new Color32(240,62,62,255);
		Item_4_bar.color =  new Color32(240,62,62,255);
		Item_5_bar.color =  new Color32(240,62,62,255);
		Change_Rest_Accordingly ("Boost Up", "Light Speed !", "Icon_Boost", 0.14f);
	}

	void Item_2_Clicked () {
		Item_2_bar.color =  new Color32(120,216,39,255);
		Item_1_bar.color =  new Color32(240,62,62,255);
		Item_3_bar.color =  new Color32(240,62,62,255);
		Item_4_bar.color =  new Color32(240,62,62,255);
		Item_5_bar.color =  new Color32(240,62,62,255);
		Change_Rest_Accordingly ("Time Freeze", "Freeze All !", "Icon_Timer", 0.28f);
	}

	void Item_3_Clicked () {
		Item_3_bar.color =  new Color32(120,216,39,255);
		Item_1_bar.color =  new Color32(240,62,62,255);
		Item_2_bar.color =  new Color32(240,62,62,255);
		Item_4_bar.color =  new Color32(240,62,62,255);
		Item_5_bar.color =  new Color32(240,62,62,255);
		Change_Rest_Accordingly ("Jet Pack", "Fly High !", "Icon_Jet", 0.28f);
	}

	void Item_4_Clicked () {
		Item_4_bar.color =  new Color32(120,216,39,255);
		Item_1_bar.color =  new Color32(240,62,62,255);
		Item_2_bar.color =  new Color32(240,62,62,255);
		Item_3_bar.color =  new Color32(240,62,62,255);
		Item_5_bar.color =  new Color32(240,62,62,255);
		Change_Rest_Accordingly ("Magnet ", "Get Them All !", "Icon_Magnet", 0.14f);
	}

	void Item_5_Clicked () {
		Item_5_bar.color =  new Color32(120,216,39,255);
		Item_1_bar.color =  new Color32(240,62,62,255);
		Item_2_bar.color =  new Color32(240,62,62,255);
		Item_3_bar.color =  new Color32(240,62,62,255);
		Item_4_bar.color =  new Color32(240,62,62,255);
		Change_Rest_Accordingly ("Boost Up", "Light Speed !", "Icon_Boost", 0.14f);
	}

	/// <summary>
	/// Writes all four panel values in one place. slider_value is passed straight to the slider,
	/// where 0.14 and 0.28 fill it to about one seventh and two sevenths.
	/// </summary>
	void Change_Rest_Accordingly (string red_text, string yellow_text, string icon_name, float slider_value) {
		Red_Lbl.text = red_text;
		Yellow_Lbl.text = yellow_text;
		Icon.spriteName = icon_name;
		Progress_bar.sliderValue = slider_value;
	}

	void Upgrade_Btn_Clicked () {
	}

}
