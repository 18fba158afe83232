// Starts the game as the phone would, then reads typed commands from standard input (see Commands.Help).
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Console.WriteLine(Commands.Help);
		Commands.Start();
		Commands.Execute("show Anchor/Game_Menu_HUD");
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				if (!Commands.Execute(line)) break;
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}
}
