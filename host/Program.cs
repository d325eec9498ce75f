// The start: does the engine's part and no more. It registers the scenes, loads MainMenu, then reads
// one command a line from standard input, runs frames and prints what a player would see or hear.
using System;
using System.Globalization;
using UnityEngine;

UnityPlayer.usePrefsFile("playerprefs.txt");
Scenes.register();
UnityPlayer.loadScene("MainMenu");
string line;
while (!UnityPlayer.quitRequested && (line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	try {
		float x = words.Length > 1 && words[0] != "key" ? float.Parse(words[1], CultureInfo.InvariantCulture) : 0;
		float y = words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 0;
		switch (words[0]) {
			case "wait": UnityPlayer.runSeconds(x); break;
			case "tap": UnityPlayer.tap(x, y); UnityPlayer.runFrame(); break;
			case "down": UnityPlayer.touchBegin(x, y); UnityPlayer.runFrame(); break;
			case "drag": UnityPlayer.touchMove(x, y); UnityPlayer.runFrame(); break;
			case "up": UnityPlayer.touchEnd(x, y); UnityPlayer.runFrame(); break;
			case "key" when words.Length > 1 && words[1] == "escape": UnityPlayer.key(KeyCode.Escape); UnityPlayer.runFrame(); break;
			case "shake": UnityPlayer.shake(); UnityPlayer.runFrame(); break;
			case "look": Console.Write(Look.describe()); break;
			case "prefs":
				foreach (var pref in UnityPlayer.prefs) Console.WriteLine(pref.Key + " = " + pref.Value);
				break;
			case "quit": UnityPlayer.quitRequested = true; break;
			default: throw new FormatException();
		}
	} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
		Console.WriteLine("commands: wait S | tap X Y | down X Y | drag X Y | up X Y | key escape | shake | look | prefs | quit");
	}
}
PlayerPrefs.Save();
