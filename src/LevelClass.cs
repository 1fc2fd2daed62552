using System;
using UnityEngine;

/// <summary>
/// One item of the level map: a level to start or a point to pass through.
/// </summary>
[Serializable]
public class LevelClass
{
    public string displayName;
    public string description;
    // "level" or "point"
    public string type;
    public Vector3 location;
    // the items reached with W, A, S and D; -1 where there is no path
    public int[] paths;
    public string presetFile;
}
