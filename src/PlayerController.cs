using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player in the arena; losing ends the round and goes back to the menu.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public void playerLost()
    {
        Debug.Log("player lost");
        SceneManager.LoadScene("menu");
    }
}
