using UnityEngine;


/// <summary>
/// Has no members and nothing uses it.
/// </summary>
public class DrivingLevelAsset 
{
}
