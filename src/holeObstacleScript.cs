/*
 * Moves a wall slab across a square arena of side worldSize in one of four directions chosen by
 * mode. mode is read in Start, so it must be set before the first frame. Start builds the slab as
 * a child cube with zero depth at the start edge, then turns and places the root so its local
 * forward crosses the arena. Update moves the root forward and up. Near the start edge the slab
 * deepens with distance travelled, and past the far edge it thins until it vanishes and the object
 * is destroyed.
 */
using UnityEngine;

public class holeObstacleScript : MonoBehaviour
{
    public float moveSpeed;
    public float riseSpeed;
    public int mode;
    public float holeSize;
    public float worldSize;
    public float thickness;
    public float height;
    public GameObject obstacle;
    public Material obstacleMaterial;


    // Start is called before the first frame update
    void Start()
    {
        holeSize = (float)SettingsScript.Instance.Vars["basicWallsHoleSize"];
        worldSize = SettingsScript.Instance.GetCalculation("basicWallsArea");
        thickness = (float)SettingsScript.Instance.Vars["basicWallsWidth"];
        height = (float)SettingsScript.Instance.Vars["basicWallsHeight"];
        moveSpeed = (float)SettingsScript.Instance.Vars["basicWallsMoveSpeed"];
        riseSpeed = (float)SettingsScript.Instance.Vars["basicWallsRiseSpeed"];

        float worldHeight = 0.9f;

        // The root is placed at the near corner first so the slab's initial clamp below measures
        // against an edge on either axis.
        transform.position = new Vector3(-worldSize / 2, worldHeight, -worldSize / 2);



        obstacle = GameObject.CreatePrimitive(PrimitiveType.Cube);
        obstacle.transform.parent = transform;
        // The slab sits half its depth behind the root along local z, so its front face stays at
        // the root.
        obstacle.transform.localPosition = new Vector3(0, 0, thickness / -2);
        
        obstacle.GetComponent<MeshRenderer>().sharedMaterial = obstacleMaterial;

        // 0 - up/down
        // 1 - right/left
        // 2 - down/up
        // 3 - left/right

        float coordBar;

        if (mode == 0 || mode == 2)
        {
            coordBar = transform.position.z;
        }
        else
        {
            coordBar = transform.position.x;
        }
        // value obstacle shape
        float distAdjust = Mathf.Clamp(Mathf.Abs(Mathf.Abs(coordBar) - worldSize / 2), 0, thickness);


        // distAdjust is the root's distance from the nearest edge, capped at thickness; with
        // worldSize 20 and coordBar -10 it is |10 - 10| = 0, so the slab starts with no depth.
        float obstacleWorldPos = Mathf.Clamp(coordBar, -worldSize / 2, worldSize / 2) - distAdjust / 2;

        if (mode == 2 || mode == 3)
        {
            obstacleWorldPos = Mathf.Clamp(coordBar, -worldSize / 2, worldSize / 2) + distAdjust / 2;
        }
        if (mode == 0 || mode == 2)
        {
            obstacle.transform.position = new Vector3(obstacle.transform.position.x, obstacle.transform.position.y, obstacleWorldPos);
        }
        if (mode == 1 || mode == 3)
        {
            obstacle.transform.position = new Vector3(obstacleWorldPos, obstacle.transform.position.y, obstacle.transform.position.z);
        }
        // x spans the full arena width, y is the wall height, z is the current depth.
        obstacle.transform.localScale = new Vector3(worldSize, height, distAdjust);

        // Local forward becomes +z, +x, -z or -x, and each root starts on the edge it leaves from.
        switch (mode)
        {
            case 0: // up/down
                transform.position = new Vector3(0, worldHeight, -worldSize / 2);
                // original
                break;
            case 1: // right/left
                transform.Rotate(0, 90, 0);
                transform.position = new Vector3(-worldSize / 2, worldHeight, 0);
                break;
            case 2: // down/up
                transform.Rotate(0, -180, 0);
                transform.position = new Vector3(0, worldHeight, worldSize / 2);
                break;
            case 3: // left/right
                transform.Rotate(0, -90, 0);
                transform.position = new Vector3(worldSize / 2, worldHeight, 0);
                break;
        }


    }



    // Update is called once per frame
    public int maxSize = 20;

    void Update()
    {
        float coordHole;
        float coordLength;
        if (mode == 0 || mode == 2)
        {
            coordHole = transform.position.z;
            // coordLength is the distance travelled from the start edge; modes 2 and 3 move toward
            // negative coordinates, so it is reflected to still grow.
            coordLength = transform.position.z + worldSize / 2;
        }
        else
        {
            coordHole = transform.position.x;
            coordLength = transform.position.x + worldSize / 2;
        }

        if (mode == 2 || mode == 3)
        {
            coordLength = worldSize - coordLength;
        }





        // Entering: mode 0, worldSize 20, thickness 2, root z -9.5 gives coordLength 0.5, depth
        // 0.5 and centre -9.75. The slab fills -10 to -9.5 and nothing sticks out behind the edge.
        // Modes 2 and 3 add half the depth because they move the other way. Between thickness and
        // worldSize neither branch runs and the slab rides along unchanged.
        if (coordLength < thickness)
        {
            float distAdjust = Mathf.Clamp(Mathf.Abs(Mathf.Abs(coordHole) - worldSize / 2), 0, thickness);


            float obstacleWorldPos = Mathf.Clamp(coordHole, -worldSize / 2, worldSize / 2) - distAdjust / 2;

            if (mode == 2 || mode == 3)
            {
                obstacleWorldPos = Mathf.Clamp(coordHole, -worldSize / 2, worldSize / 2) + distAdjust / 2;
            }
            if (mode == 0 || mode == 2)
            {
                obstacle.transform.position = new Vector3(obstacle.transform.position.x, obstacle.transform.position.y, obstacleWorldPos);
            }
            if (mode == 1 || mode == 3)
            {
                obstacle.transform.position = new Vector3(obstacleWorldPos, obstacle.transform.position.y, obstacle.transform.position.z);
            }
            obstacle.transform.localScale = new Vector3(worldSize, height, distAdjust);
        }
        else if (coordLength > worldSize)
        {
            // Leaving: depth is thickness minus the distance past the far edge, and the clamp pins
            // the slab to that edge. Root z 10.5 gives depth 1.5 and centre 10 - 0.75 = 9.25,
            // filling 8.5 to 10.
            float distAdjust = thickness - Mathf.Clamp(Mathf.Abs(Mathf.Abs(coordHole) - worldSize / 2), 0, thickness);


            float obstacleWorldPos = Mathf.Clamp(coordHole, -worldSize / 2, worldSize / 2) - distAdjust / 2;
            if (mode == 2 || mode == 3)
            {
                obstacleWorldPos = Mathf.Clamp(coordHole, -worldSize / 2, worldSize / 2) + distAdjust / 2;
            }
            if (mode == 0 || mode == 2)
            {
                obstacle.transform.position = new Vector3(obstacle.transform.position.x, obstacle.transform.position.y, obstacleWorldPos);
            }
            if (mode == 1 || mode == 3)
            {
                obstacle.transform.position = new Vector3(obstacleWorldPos, obstacle.transform.position.y, obstacle.transform.position.z);
            }
            obstacle.transform.localScale = new Vector3(worldSize, height, distAdjust);

            // Depth reaches 0 once the root is a full thickness beyond the edge.
            if (distAdjust == 0)
            {
                Destroy(gameObject);
            }
        }


        // Translate uses local space by default, so forward follows the rotation from Start; a Y
        // rotation leaves up unchanged.
        transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed);
        transform.Translate(Vector3.up * Time.deltaTime * riseSpeed);

    }
}
