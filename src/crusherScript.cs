/*
 * Runs one crusher hazard. Start reads timings and sizes from SettingsScript, puts the root at a
 * random offset on one of two axes with a block at each end of its path, and draws warning lines
 * between the blocks. Update then works through three timed phases held in mode. In the first
 * (delay1) the white lines descend. In the second (delay2) the blocks' depth eases toward
 * worldSize, and in the third (delay3) it eases back to 1. When the third timer runs out, the
 * object destroys itself.
 */
using UnityEngine;

public class crusherScript : MonoBehaviour
{
    public GameObject topCube, bottomCube, bottomLasers, topLasers;
    public float currPos, currDelay, worldSize;
    public float delay1, delay2, delay3;
    public float targSize;
    public float growScale;
    /// <summary>
    /// mode 0 is the warning, 1 growing, 2 shrinking; the object is destroyed when mode 2's timer
    /// ends.
    /// </summary>
    public int mode;
    public int axis;
    public float width;
    public GameObject laserWhite;
    LineRenderer lineWhite;


    // Start is called before the first frame update
    void Start()
    {
        // Grabbing values
        worldSize = SettingsScript.Instance.GetCalculation("worldSize");
        delay1 = (float)SettingsScript.Instance.Vars["crusherDelay1"];
        delay2 = (float)SettingsScript.Instance.Vars["crusherDelay2"];
        delay3 = (float)SettingsScript.Instance.Vars["crusherDelay3"];
        width = (float)SettingsScript.Instance.Vars["crusherWidth"];
        growScale = (float)SettingsScript.Instance.Vars["crusherSpeedScale"];


        mode = 0;
        if (Random.value > 0.5f) axis = 1; else axis = 0;

        // Keeps the crusher within the middle 80% of the arena: with worldSize 20, currPos falls
        // in [-8, 8].
        currPos = Random.Range(worldSize / 2f * -0.8f, worldSize / 2f * 0.8f);
        currDelay = delay1;
        targSize = 1;

        // Assign variables
        if (axis == 1)
        {
            // Blocks sit at z = ±worldSize/2 with depth 1 along z, the size Update changes. Lines
            // run between block centres offset by ±width/2, tracing both long sides of the path:
            // white under topLasers, red under bottomLasers, each lasting 10 seconds.
            transform.position = new Vector3(currPos, 1, 0);
            topCube.transform.localPosition = new Vector3(0, 0, worldSize / 2);
            bottomCube.transform.localPosition = new Vector3(0, 0, worldSize / -2);
            topCube.transform.localScale = new Vector3(width, 10, 1);
            bottomCube.transform.localScale = new Vector3(width, 10, 1);

            Vector3 p1 = topCube.transform.localPosition;
            Vector3 p2 = bottomCube.transform.localPosition;
            StartLaser(topLasers, p1 - new Vector3(topCube.transform.localScale.x / 2, 0, 0), p2 - new Vector3(topCube.transform.localScale.x / 2, 0, 0), Color.white, 10f);
            StartLaser(topLasers, p1 + new Vector3(topCube.transform.localScale.x / 2, 0, 0), p2 + new Vector3(topCube.transform.localScale.x / 2, 0, 0), Color.white, 10f);
            StartLaser(bottomLasers, p1 - new Vector3(topCube.transform.localScale.x / 2, 0, 0), p2 - new Vector3(topCube.transform.localScale.x / 2, 0, 0), Color.red, 10f);
            StartLaser(bottomLasers, p1 + new Vector3(topCube.transform.localScale.x / 2, 0, 0), p2 + new Vector3(topCube.transform.localScale.x / 2, 0, 0), Color.red, 10f);
        }
        else
        {
            // The same layout turned a quarter: blocks at x = ±worldSize/2, depth along x, lines
            // offset along z.
            transform.position = new Vector3(0, 3, currPos);
            topCube.transform.localPosition = new Vector3(worldSize / 2, 0, 0);
            bottomCube.transform.localPosition = new Vector3(worldSize / -2, 0, 0);
            topCube.transform.localScale = new Vector3(1, 10, width);
            bottomCube.transform.localScale = new Vector3(1, 10, width);

            Vector3 p1 = topCube.transform.localPosition;
            Vector3 p2 = bottomCube.transform.localPosition;
            StartLaser(topLasers, p1 - new Vector3(0, 0, topCube.transform.localScale.z / 2), p2 - new Vector3(0, 0, topCube.transform.localScale.z / 2), Color.white, 10f);
            StartLaser(topLasers, p1 + new Vector3(0, 0, topCube.transform.localScale.z / 2), p2 + new Vector3(0, 0, topCube.transform.localScale.z / 2), Color.white, 10f);
            StartLaser(bottomLasers, p1 - new Vector3(0, 0, topCube.transform.localScale.z / 2), p2 - new Vector3(0, 0, topCube.transform.localScale.z / 2), Color.red, 10f);
            StartLaser(bottomLasers, p1 + new Vector3(0, 0, topCube.transform.localScale.z / 2), p2 + new Vector3(0, 0, topCube.transform.localScale.z / 2), Color.red, 10f);
        }


        // Update rewrites topLasers' local position every frame, so this lift by half the block
        // height holds only until the first Update.
        topLasers.transform.position += new Vector3(0, topCube.transform.localScale.y / 2, 0);
    }

    // Update is called once per frame
    void Update()
    {
        currDelay -= Time.deltaTime;

        // Lowers the white lines from half the block height to 0 over delay1: with height 10 and
        // delay1 2, after 1 s the fraction is 0.5 and y = 5 - 2.5 = 2.5. The formula keeps running
        // in later modes against whichever timer is current.
        topLasers.transform.localPosition = new Vector3(0, (topCube.transform.localScale.y / 2) - (((delay1 - currDelay) / delay1) * (topCube.transform.localScale.y / 2)), 0);

        if (axis == 1)
        {
            // Depth eases toward targSize by growScale of the gap per 60 fps frame: with growScale
            // 0.1, depth 1 and targSize 21 the first frame adds 2. Scaling is about each block's
            // centre.
            topCube.transform.localScale += new Vector3(0, 0, (targSize - topCube.transform.localScale.z) * growScale * Time.deltaTime * 60);
            bottomCube.transform.localScale += new Vector3(0, 0, (targSize - bottomCube.transform.localScale.z) * growScale * Time.deltaTime * 60);
        }
        else
        {
            topCube.transform.localScale += new Vector3((targSize - topCube.transform.localScale.x) * growScale * Time.deltaTime * 60, 0, 0);
            bottomCube.transform.localScale += new Vector3((targSize - bottomCube.transform.localScale.x) * growScale * Time.deltaTime * 60, 0, 0);
        }




        if (currDelay <= 0)
        {
            if (mode == 0)
            {
                mode = 1;
                currDelay = delay2;
                Debug.Log("GROW");
                // Depth worldSize lets each block, centred at ±worldSize/2, reach the arena's
                // middle.
                targSize = worldSize;
            }
            else if (mode == 1)
            {
                targSize = 1;
                currDelay = delay3;
                mode = 2;
            }
            else if (mode == 2)
            {
                Destroy(gameObject);
            }

        }

    }

    /// <summary>
    /// Lines are drawn in the parent's local space, so they move with the laser group; each line
    /// and its material are destroyed after duration seconds.
    /// </summary>
    void StartLaser(GameObject parentObj, Vector3 start, Vector3 end, Color color, float duration = 0.2f)
    {
        GameObject myLine = new GameObject();
        myLine.transform.parent = parentObj.transform;
        myLine.transform.localPosition = new Vector3(0, 0, 0);
        myLine.AddComponent<LineRenderer>();
        LineRenderer lr = myLine.GetComponent<LineRenderer>();
        lr.material = new Material(Shader.Find("Particles/Standard Surface"));
        lr.useWorldSpace = false;
        lr.SetColors(color, color);
        lr.SetWidth(0.2f, 0.2f);
        lr.SetPosition(0, start);
        lr.SetPosition(1, end);
        Destroy(myLine, duration);
        Destroy(lr.material, duration);
    }
}
