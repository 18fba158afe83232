/*
 * On fbHighScoreGO. GetBullsResultGameOver asks FaceBookAPI for the friends' scores (the player's
 * data first, then "me/friends?fields=scores") and keeps the list it answers, highest score first;
 * a failed request (null) keeps the list it had.
 */
using UnityEngine;
using System.Collections.Generic;

public class HighScoreDataScript : MonoBehaviour
{
	public List<UserProperty> FriendsScoreList = new List<UserProperty>();

	public void GetBullsResultGameOver()
	{
		if (FaceBookAPI.fbmanager != null && Application.internetReachability != NetworkReachability.NotReachable)
			FaceBookAPI.fbmanager.GetAlldata(SetFriendsScores);
	}

	void SetFriendsScores(List<UserProperty> friends)
	{
		if (friends == null) return; // a failed login or request keeps the list it had
		FriendsScoreList = friends;
		NGUIDebug.Log("Friends' scores: " + friends.Count);
	}
}
