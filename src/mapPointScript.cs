using UnityEngine;

/// <summary>
/// Map marker; colours itself by the item type set by levelSelectScript after Instantiate and
/// before Start runs.
/// </summary>
public class mapPointScript : MonoBehaviour
{
    public int index;
    public LevelClass pointInfo;
    public Material levelMaterial;
    public Material pointMaterial;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(transform.parent);
        Debug.Log(pointInfo);
        // Types other than point or level keep the prefab's material.
        if (pointInfo.type == "point")
        {
            GetComponent<MeshRenderer>().sharedMaterial = pointMaterial;
        }
        else if (pointInfo.type == "level")
        {
            GetComponent<MeshRenderer>().sharedMaterial = levelMaterial;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
