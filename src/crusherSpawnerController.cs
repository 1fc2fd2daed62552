/*
 * Spawns the crusher prefab every spawnTime seconds while the enableCrusher setting, read once in
 * Start, is true.
 */
using UnityEngine;

public class crusherSpawnerController : MonoBehaviour
{

    public GameObject crusher;

    public float spawnTime;
    public float currentTime;
    public float worldSize;
    public bool enabled;
    // Start is called before the first frame update
    void Start()
    {
        // Grabbing values
        worldSize = SettingsScript.Instance.GetCalculation("worldSize");
        enabled = (bool)SettingsScript.Instance.Vars["enableCrusher"];
        spawnTime = (float)SettingsScript.Instance.Vars["crusherTimer"];
        currentTime = spawnTime;
    }

    // Update is called once per frame
    void Update()
    {
        currentTime -= Time.deltaTime;
        if (currentTime <= 0)
        {
            // The timer restarts at every expiry, even while spawning is off.
            currentTime = spawnTime;
            if (enabled)
            {
                float yC = worldSize / 2 * 0.8f;
                float yS = worldSize / 2 * -0.8f;
                float one = Random.Range(yS, yC);
                float two = Random.Range(yS, yC);

                // No position or rotation is passed, so the copy keeps the prefab's own transform.
                Instantiate(crusher);
            }
        }
    }
}
