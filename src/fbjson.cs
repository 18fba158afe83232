/*
 * The friends' scores of the Facebook graph's "me/friends?fields=scores" answer:
 * {"data":[{"id":..,"name":..,"scores":{"data":[{"score":..}]}}, ...]}. A friend without a score
 * has score 0. UserProperty is outside the namespace because LeaderBoard_Script names it without
 * "using Elroren".
 */
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;

public delegate void FacebookMyData();

public class UserProperty
{
	public string userid;
	public string name;
	public int score;
}

#pragma warning disable CS8981 // fbjson: the lower-case name the callers use
namespace Elroren
{
	public class fbjson
	{
		List<UserProperty> users = new List<UserProperty>();

		public fbjson(string text, Action onParsed)
		{
			Dictionary<string, object> root = Json.Deserialize(text) as Dictionary<string, object>;
			if (root != null && root.ContainsKey("data"))
			{
				foreach (object entry in (List<object>)root["data"])
				{
					Dictionary<string, object> friend = (Dictionary<string, object>)entry;
					UserProperty user = new UserProperty();
					user.userid = Convert.ToString(friend["id"]);
					user.name = friend.ContainsKey("name") ? Convert.ToString(friend["name"]) : string.Empty;
					Dictionary<string, object> scores = friend.ContainsKey("scores") ? friend["scores"] as Dictionary<string, object> : null;
					List<object> scoreData = scores != null && scores.ContainsKey("data") ? scores["data"] as List<object> : null;
					if (scoreData != null && scoreData.Count > 0)
						user.score = Convert.ToInt32(((Dictionary<string, object>)scoreData[0])["score"]);
					users.Add(user);
				}
			}
			if (onParsed != null)
				onParsed();
		}

		// The friends other than the player with that id, highest score first.
		public List<UserProperty> getUserPropertyListById(string id)
		{
			List<UserProperty> list = users.FindAll(u => u.userid != id);
			list.Sort((a, b) => b.score.CompareTo(a.score));
			return list;
		}
	}
}
