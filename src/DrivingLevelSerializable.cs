using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DrivingLevelSerializable
{
    public string drivingLevelName;
    public int drivingLevelId;
    public List<Exit> exitList = new List<Exit>();
    
    /// <summary>
    /// Returns the first exit with this name, or null.
    /// </summary>
    public Exit FindExitByName(string name)
    {
        // Loops through 'exitList' to find a certain Exit by name
        foreach(Exit exit in exitList)
        {
            if (exit.exitName == name)
                return exit;
        }

        // If not found
        return null;
    }

    [System.Serializable]
    public class Exit
    {
        public string exitName;
        /// <summary>
        /// True means the exit is shown as blocked when its level next starts.
        /// </summary>
        public bool crashedBefore;
    }
}
