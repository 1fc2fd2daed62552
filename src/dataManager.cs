using System.IO;
using UnityEngine;

/// <summary>
/// Loads the level map from the assigned JSON asset into worldObject.
/// </summary>
public class dataManager : MonoBehaviour
{
    public LevelClass levelObject;
    public WorldClass worldObject;

    // this gets set to the JSON file
    public TextAsset levelsJSON;

    // this gets set to the folder full of presets
    public TextAsset presetsJSON;

    private string file = "player.txt";

    public void Save()
    {
        string json = JsonUtility.ToJson(worldObject);
        WriteToFile(levelsJSON, json);
    }

    public void Load()
    {
        worldObject = new WorldClass();

        // Reads from the TextAsset, not from persistentDataPath. Logs the first two items' names.
        JsonUtility.FromJsonOverwrite(ReadFromFile(levelsJSON), worldObject);
        Debug.Log(worldObject.worldName);
        if (worldObject.items.Count > 0) Debug.Log(worldObject.items[0].displayName);
        if (worldObject.items.Count > 1) Debug.Log(worldObject.items[1].displayName);
    }

    private void WriteToFile(TextAsset textAssetFile, string json)
    {
        File.WriteAllText(GetFilePath(file), json);
    }

    private string ReadFromFile(TextAsset textAssetFile)
    {
        return textAssetFile.text;
    }

    private string GetFilePath(string fileName)
    {
        return Application.persistentDataPath + "/" + fileName;
    }
}
