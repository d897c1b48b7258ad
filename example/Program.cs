// Unity's part for a console: reads a player's commands, one a line, from standard input.
//   wait SECONDS | click NAME | tap | look | quit
// With the argument parts it shows the reusable parts instead (Parts.cs).
using System;
using System.Globalization;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "parts")
		{
			Parts.Run();
			return;
		}
		Player.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
			switch (words[0])
			{
				case "wait":
					Player.Wait(float.Parse(argument, CultureInfo.InvariantCulture));
					break;
				case "click":
					Console.WriteLine(Player.Click(argument) ?? "clicked " + argument);
					break;
				case "tap":
					Player.Tap();
					break;
				case "look":
					Console.Write(Player.Look());
					break;
				case "quit":
					return;
				default:
					Console.WriteLine("unknown command: " + words[0] + " (wait SECONDS, click NAME, tap, look, quit)");
					break;
			}
		}
	}
}
