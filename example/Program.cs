// Starts the game as the phone would, then reads typed commands from standard input (see Commands.Help).
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Console.WriteLine(Commands.Help);
		Commands.Start();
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
