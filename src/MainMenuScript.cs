using System;
using System.Collections;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// Main menu: loads presets and lists the current settings in its preset text.
/// </summary>
public class MainMenuScript : MonoBehaviour
{
    public TextMeshProUGUI presetText;

    public void loadPreset(string name)
    {
        SettingsScript.Instance.loadPresetName(name);
    }

    /// <summary>
    /// Shows every setting as "name value", one a line, sorted by name.
    /// </summary>
    public void updatePresetText()
    {
        presetText.text = string.Join("\n", SettingsScript.Instance.Vars.Cast<DictionaryEntry>()
            .OrderBy(v => (string)v.Key, StringComparer.Ordinal)
            .Select(v => v.Key + " " + v.Value));
    }
}
