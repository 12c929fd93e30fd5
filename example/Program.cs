// The start: builds the game scene, then reads the player's commands from standard input.
using System;
using UnityEngine;

static class Program {
	static void Main () {
		Host.build = Scenes.Build;
		Host.Load("game");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0) continue;
			Console.WriteLine(Scenes.Run(line) ? Scenes.Status() : "unknown or malformed command: " + line);
		}
	}
}
