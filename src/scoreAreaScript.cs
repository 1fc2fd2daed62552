using UnityEngine;

/// <summary>
/// Score zone used only in score mode 3; tracks whether the player is inside.
/// </summary>
public class scoreAreaScript : MonoBehaviour
{
    public bool active;
    // Start is called before the first frame update
    void Start()
    {
        active = false;

        float areaSize = SettingsScript.Instance.GetCalculation("scoreAreaSize");

        // if scoremode is standard, destroy
        if ((int)(float)SettingsScript.Instance.Vars["scoreMode"] != 3)
        {
            // Destroy takes effect at the end of the frame, so the scaling below still runs.
            Destroy(gameObject);
        }

        // Divided by 10, matching the 10-unit size of Unity's default plane.
        transform.localScale = new Vector3(areaSize / 10, transform.localScale.y, areaSize / 10);
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(active);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.name == "Player")
        {
            active = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == "Player")
        {
            active = false;
        }
    }
}
