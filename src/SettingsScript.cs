using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Every game setting by name, kept across scene loads; presets in Resources/presets set them.
/// </summary>
public class SettingsScript : MonoBehaviour
{
    public static SettingsScript Instance;

    // all floats but enableCrusher; the console parses a new value as the type held here
    public Hashtable Vars = new Hashtable
    {
        { "crusherDelay1", 2f },
        { "crusherDelay2", 1f },
        { "crusherDelay3", 1f },
        { "crusherWidth", 2f },
        { "crusherSpeedScale", 0.1f },
        { "crusherTimer", 5f },
        { "enableCrusher", true },
        { "growBombDelay1", 1f },
        { "growBombDelay2", 5f },
        { "growBombDelay3", 3f },
        { "growBombMaxSize", 6f },
        { "growBombGrowScale", 1f },
        { "basicWallsHoleSize", 3f },
        { "basicWallsWidth", 1f },
        { "basicWallsHeight", 2f },
        { "basicWallsMoveSpeed", 4f },
        { "basicWallsRiseSpeed", 0f },
        { "scoreMode", 0f },
        { "worldSize", 20f },
    };

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Sizes derived from the settings.
    /// </summary>
    public float GetCalculation(string name)
    {
        float worldSize = (float)Vars["worldSize"];
        switch (name)
        {
            case "worldSize":
                return worldSize;
            case "basicWallsArea":
                // the walls sweep the whole arena
                return worldSize;
            case "scoreAreaSize":
                return worldSize / 2;
            default:
                throw new ArgumentException("no calculation named " + name);
        }
    }

    /// <summary>
    /// Sets each setting that the preset names, one "setting value" a line, as that setting's type.
    /// </summary>
    public void loadPresetName(string name)
    {
        TextAsset preset = Resources.Load<TextAsset>("presets/" + name);
        if (preset == null)
        {
            Debug.LogFormat("no preset named `{0}`", name);
            return;
        }
        foreach (string line in preset.text.Split('\n'))
        {
            string[] parts = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 2 && Vars.Contains(parts[0]))
                Vars[parts[0]] = Convert.ChangeType(parts[1], Vars[parts[0]].GetType(), CultureInfo.InvariantCulture);
        }
    }
}
