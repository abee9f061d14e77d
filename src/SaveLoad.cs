/*
 * Writes a Game as JSON to a .sav file named after its savegameName in a fixed folder, and reads
 * such a file back into loadedGame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public static class SaveLoad {
	public static Game loadedGame = new Game();
	public static List<Game> savedGames = new List<Game> ();

	public static void Save(Game saveGame) {
		FileStream file = File.Create("C:/Savegames/" + saveGame.savegameName + ".sav");
		StreamWriter writer = new StreamWriter(file);
		writer.Write(JsonUtility.ToJson(saveGame));
		writer.Close();
		Debug.Log ("Saved Game: " + saveGame.savegameName);
	}

	public static void Load(string gameToLoad) {
		// A missing file is skipped silently, leaving loadedGame unchanged.
		if (File.Exists ("C:/Savegames/" + gameToLoad + ".sav")) {
			// Since File.Exists was just checked, OpenOrCreate here opens the existing file.
			FileStream file = File.Open ("C:/Savegames/" + gameToLoad + ".sav", FileMode.OpenOrCreate);
			StreamReader reader = new StreamReader(file);
			loadedGame = JsonUtility.FromJson<Game> (reader.ReadToEnd ());
			reader.Close ();
			Debug.Log ("Loaded Game: " + loadedGame.savegameName);
		}
	}
}
