/*
 * Level controller whose GameObject name selects this level's entry in the level holder. On start
 * it blocks every exit marked crashedBefore. Using an exit, whether by loading the next scene or
 * by crashing there, marks that exit so it is blocked the next time this level starts.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour
{
	[SerializeField] private DrivingLevelHolder levelHolder;

	// Use this for initialization
	void Start () 
	{
        foreach(DrivingLevelSerializable.Exit exit in levelHolder.FindLevelByName(gameObject.name).exitList)
        {
            if (exit.crashedBefore)
                transform.Find(exit.exitName).GetComponent<ExitObjectScript>().MakeNotPassable();
        }
	}

    public void ResetExits()
    {
        foreach (DrivingLevelSerializable.Exit exit in levelHolder.FindLevelByName(gameObject.name).exitList)
        {
            exit.crashedBefore = false;
        }
    }

	public void LoadNextScene(string NextSceneName, string exitName) 
	{
        // The exit is marked even when the car leaves normally, so each exit works once until
        // ResetExits clears the flags.
        levelHolder.SetExitCrashedBool(gameObject.name, exitName, true);
        Application.LoadLevel (NextSceneName);
	}

    public void CrashAtExit(string exitName)
    {
        levelHolder.SetExitCrashedBool(gameObject.name, exitName, true);
        Application.LoadLevel (Application.loadedLevel);
    }
}
