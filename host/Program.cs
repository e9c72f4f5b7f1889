// The start: it plays Unity's part for the game's scripts. It opens scene 0 and reads the player's
// actions from standard input, one a line, until the input ends or the game quits.
using System;
using System.IO;

public static class Program
{
	public static void Main()
	{
		Commands.Start();
		string line;
		while (!UnityEngine.Engine.HasQuit && (line = Console.In.ReadLine()) != null) Commands.Run(line);
	}
}
