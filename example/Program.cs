/*
 * Parses the arguments into a program name and an optional level, registers that program's scenes
 * on a 960x640 screen, loads scene 0 and runs one frame so the first Show reflects it. Then it
 * echoes and runs each non-blank input line through Host until input ends or the engine's quit
 * flag is set.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays Unity's part: builds the scenes, loads the first, then runs one command per input line.
/// </summary>
public static class Program {

	public static int Main(string[] args) {
		string program = null;
		int level = 0;
		for (int i = 0; i < args.Length; i++) {
			// An unknown argument, a second program name, or --level without a number clears
			// program and stops parsing, so the usage line is printed.
			if (args[i] == "--level" && i + 1 < args.Length && int.TryParse(args[i + 1], out level)) {
				i++;
			} else if (program == null && (args[i] == "game" || args[i] == "cutscenes")) {
				program = args[i];
			} else {
				program = null;
				break;
			}
		}
		if (program == null) {
			Console.Error.WriteLine("usage: Example game|cutscenes [--level N]");
			return 1;
		}

		Screen.width = 960;
		Screen.height = 640;
		if (program == "game")
			GameScenes.Register(level);
		else
			CutsceneScenes.Register();
		SceneManager.LoadScene(0);
		EngineLoop.Frame(1 / 30f);
		Console.WriteLine(Host.Show());

		string line;
		while (!EngineLoop.quit && (line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0)
				continue;
			Console.WriteLine("> " + line);
			string output = Host.Execute(line);
			if (output.Length > 0)
				Console.WriteLine(output);
		}
		if (EngineLoop.quit)
			Console.WriteLine("quit");
		return 0;
	}
}
