// Each test starts the game as a new install would: no PlayerPrefs, no settings, the scene loaded
// to its main menu. Tests play it through the example's typed commands; a script exception fails it.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Reset();
		Host.Settings.Clear();
		LeaderBoard_Script.isGlobalDataRecieved = false;
		Game_Pause_Click_Manager.isClickedfromMainMenu = Game_Pause_Click_Manager.isResumeClicked = false;
		Commands.Start();
	}

	public virtual void Dispose()
	{
		Assert.Equal(0, Host.Errors);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Commands.Execute(command);
	}

	/// <summary>Play, the bull's intro, and the run under way.</summary>
	protected static void StartRun()
	{
		Do("send Anchor/Game_Menu_HUD Play_Clicked", "run 2");
		Assert.Equal(GameState.GameRunning, MainScript.Instance.gameState);
	}

	protected static GameObject Find(string path) => GameObject.Find(path);

	protected static T Get<T>(string path) where T : Component => GameObject.Find(path).GetComponent<T>();

	protected static string Text(string path) => Get<UILabel>(path).text;

	protected static bool Logged(string text) => Host.Log.Any(line => line.Contains(text));

	protected static ScoreManager Score => GameObject.Find("GameManager").GetComponent<ScoreManager>();
}
