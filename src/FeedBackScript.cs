/*
 * Runs the feedback panel. OnEnable puts a prompt into the label. Submit checks the connection and
 * the text, then posts the text as a form in a coroutine that only logs the reply, and returns to
 * Game_Setting_HUD. Escape and Back also return to settings; Later only hides the panel.
 */
using System.Collections;
using UnityEngine;

public class FeedBackScript : MonoBehaviour
{
    public UILabel feedbackText;

    public GameObject Game_Setting_HUD;

    private string uploadurl = "http://feedback.example/feedback/submit?runner_android";

    private void OnEnable()
    {
        // The prompt doubles as the placeholder, and submit compares against this exact string, so
        // both copies must change together.
        feedbackText.text = "Please do give us your feedback to help make our game better. ";
        feedbackText.color = new Color32(218, 218, 218, byte.MaxValue);
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            gameObject.SetActive(false);
            Game_Setting_HUD.SetActive(true);
        }
    }

    private void OnSubmitButtonClicked()
    {
        NGUIDebug.Log("feedback" + feedbackText);
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            NGUIDebug.Log("feedback" + feedbackText.text);
            // Rejects text that is empty or is still the unchanged prompt.
            if (feedbackText.text.Length > 0 && feedbackText.text.ToString() != "Please do give us your feedback to help make our game better. ")
            {
                // The request runs in the background, and the success message appears at once
                // without waiting for the server's reply.
                sendfeedback(feedbackText.text.ToString(), "runner_android");
                AddFlurryLog("Feedback - Submit");
                AdandIAPManager.manager.ShowEtceteraMessage("Submitted Succesfully", string.Empty, "OK");
                Game_Setting_HUD.SetActive(true);
                gameObject.SetActive(false);
            }
            else
            {
                AdandIAPManager.manager.ShowEtceteraMessage("Enter your feedback", string.Empty, "OK");
            }
        }
        else
        {
            Game_Setting_HUD.SetActive(true);
            gameObject.SetActive(false);
            AdandIAPManager.manager.ShowEtceteraMessage("Not Connected", "Network not available!", "OK");
        }
    }

    /// <summary>
    /// Unlike Back and Escape, Later does not reopen the settings screen.
    /// </summary>
    private void OnLaterButtonClicked()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Passing a WWWForm to WWW sends a POST with the game_id and feedback fields.
    /// </summary>
    public void sendfeedback(string feedback, string gameid)
    {
        WWWForm form = new WWWForm();
        form.AddField("game_id", gameid);
        form.AddField("feedback", feedback);
        WWW www = new WWW(uploadurl, form);
        StartCoroutine(startupdating(www));
    }

    private void AddFlurryLog(string log)
    {
        // The bool conversion of a Unity object is false when the manager is missing or destroyed,
        // so logging is skipped.
        if (AdandIAPManager.manager)
        {
            AdandIAPManager.manager.AddFlurryLog(log);
        }
    }

    private IEnumerator startupdating(WWW www)
    {
        // Waits until the request finishes; a null error means it succeeded.
        yield return www;
        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.data);
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
    }

    private void OnbackButtonClicked()
    {
        AddFlurryLog("Feedback - Later");
        gameObject.SetActive(false);
        Game_Setting_HUD.SetActive(true);
    }
}
