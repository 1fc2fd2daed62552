using UnityEngine;

/// <summary>
/// Panel that follows the camera on the level map, 55 units ahead at the player's height.
/// </summary>
public class levelSelectInfoScreen : MonoBehaviour
{
    public GameObject pivot;
    public dataManager dataManager;
    public float targetDist;
    public GameObject playerObj;
    // Start is called before the first frame update
    void Start()
    {
        targetDist = 60;
    }

    public void UpdatePos()
    {
        // Eases 20% of the gap per 60 fps frame; targetDist is not used here.
        transform.position += (Camera.main.transform.position + Camera.main.transform.forward * 55 - transform.position) * 0.2f * Time.deltaTime * 60;
        transform.position = new Vector3(transform.position.x, playerObj.transform.position.y, transform.position.z);
    }


    // Update is called once per frame
    void Update()
    {
        Vector3 rotation = transform.eulerAngles;
        // Euler angles wrap at 360, so the easing takes the shorter way round.
        rotation.y += Mathf.DeltaAngle(rotation.y, Camera.main.transform.eulerAngles.y) * 0.2f * Time.deltaTime * 60;
        rotation.z += Mathf.DeltaAngle(rotation.z, Camera.main.transform.eulerAngles.z) * 0.2f * Time.deltaTime * 60;
        transform.eulerAngles = rotation;
        UpdatePos();

    }
}
