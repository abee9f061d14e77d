/*
 * Save data: a save name and the current scene name, written to JSON by SaveLoad.
 */
using UnityEngine;

[System.Serializable()]
public class Game {
	public string savegameName;
	public string currScene;	
}
