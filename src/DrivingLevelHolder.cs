using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// A ScriptableObject asset, so changes to crashedBefore made while playing stay in memory across
/// scene loads.
/// </summary>
public class DrivingLevelHolder : ScriptableObject
{
    public List<DrivingLevelSerializable> levelList = new List<DrivingLevelSerializable>();

    /// <summary>
    /// Returns the first match, or null when nothing matches, so callers who dereference the result
    /// straight away throw on an unknown name.
    /// </summary>
    public DrivingLevelSerializable FindLevelByName(string name)
    {
        // Loops through 'levelList' to find a certain level by name
        for(int i = 0; i < this.levelList.Count; i++)
        {
            // If found
            if (this.levelList[i].drivingLevelName == name) 
                return this.levelList[i];
        }

        // If not found
        Debug.Log("Level not found");
        return null;
    }

    public DrivingLevelSerializable FindLevelById(int id)
    {
        // Loops through 'levelList' to find a certain level by id
        for (int i = 0; i < this.levelList.Count; i++)
        {
            // If found
            if (this.levelList[i].drivingLevelId == id)
                return this.levelList[i];
        }

        // If not found
        Debug.Log("Level not found");
        return null;
    }

    /// <summary>
    /// Throws if either the level or the exit name is not found, since both lookups can return
    /// null.
    /// </summary>
    public void SetExitCrashedBool(string levelName, string exitName, bool crashedBefore)
    {
        FindLevelByName(levelName).FindExitByName(exitName).crashedBefore = crashedBefore;
    }
}
