using UnityEngine;


/// <summary>
/// Has no members and is not used by anything shown.
/// </summary>
public class DrivingLevelAsset 
{
}
