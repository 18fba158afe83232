/*
 * Holds references to every HUD screen and publishes itself through the static HUD_Instance in
 * Start, so other scripts can reach the screens without searching. HUD_Instance stays null until
 * that Start runs.
 */
using UnityEngine;

public class HUD_Script : MonoBehaviour
{
    public GameObject Game_Play_Hud;

    public GameObject Main_Menu_Hud;

    public GameObject Game_Over_Hud;

    public GameObject Game_Pause_Hud;

    public GameObject Game_shop_Hud;

    public GameObject Game_Setting_Hud;

    public GameObject HighScore_Hud;

    public GameObject SaveMe_Hud;

    public GameObject Wheel_of_Fortune;

    public GameObject Game_Daily_Hud;

    public GameObject Game_Rateit_Hud;

    public GameObject Leaderboard_Hud;

    public static HUD_Script HUD_Instance;

    private void Start()
    {
        HUD_Instance = this;
    }
}
