using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene by name for the level map.
/// </summary>
public class LevelLoader : MonoBehaviour
{
    public void LoadLevel(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
