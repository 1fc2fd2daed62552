using System;
using System.Collections.Generic;

/// <summary>
/// The level map: its name and its items, linked by their paths.
/// </summary>
[Serializable]
public class WorldClass
{
    public string worldName;
    public List<LevelClass> items;
}
