/*
 * Runs a bomb that falls, settles into a trigger, then grows and flies off. Start adds a
 * SphereCollider and a Rigidbody. Update detects landing and steps through the timed modes: wait
 * for delay1, grow flat for delay2, then grow tall and rise. While mode is 1 and the landed
 * trigger exists, touching the player makes them lose.
 */
using UnityEngine;

public class growBombScript : MonoBehaviour
{
    public float delay1, delay2, delay3, currentDelay;
    public float growTarget;
    public float growScale;
    public int mode;
    public float upwardSpeed;
    public SphereCollider sphereCol;
    public Rigidbody rb;
    public MeshCollider meshCol;
    // Start is called before the first frame update
    void Start()
    {
        delay1 = (float)SettingsScript.Instance.Vars["growBombDelay1"];
        delay2 = (float)SettingsScript.Instance.Vars["growBombDelay2"];
        delay3 = (float)SettingsScript.Instance.Vars["growBombDelay3"];
        growTarget = (float)SettingsScript.Instance.Vars["growBombMaxSize"];
        growScale = (float)SettingsScript.Instance.Vars["growBombGrowScale"];

        currentDelay = delay1;

        sphereCol = gameObject.AddComponent<SphereCollider>();
        rb = gameObject.AddComponent<Rigidbody>();
        rb.freezeRotation = true;
    }

    // Update is called once per frame
    void Update()
    {
        currentDelay -= Time.deltaTime;

        if (transform.position.y < -0.5f)
        {
            Destroy(gameObject);
        }

        if (transform.GetComponent<Rigidbody>() != null)
        {
            // Landing counts once vertical velocity is at least -0.01 below height 5. Velocity
            // starts at 0, so a bomb spawned below 5 lands on its first frame. A MeshCollider must
            // be convex to act as a trigger.
            if (transform.GetComponent<Rigidbody>().velocity.y >= -0.01f && transform.position.y < 5f)
            {
                Debug.Log("hit ground");
                Destroy(sphereCol);
                Destroy(transform.GetComponent<Rigidbody>());

                meshCol = gameObject.AddComponent<MeshCollider>();
                meshCol.convex = true;
                meshCol.isTrigger = true;
            }
        }



        switch (mode)
        {
            case 0:
                break;
            case 1:
                // Each axis eases toward its target by growScale of the gap per second. With
                // growTarget 10, growScale 2 and x at 1, x grows by 18 per second, 0.3 per 60 fps
                // frame. Height aims at 30% of growTarget.
                transform.localScale += new Vector3(
                    (growTarget - transform.localScale.x) * growScale,
                    (growTarget * 0.3f - transform.localScale.y) * growScale,
                    (growTarget * 1f - transform.localScale.z) * growScale) * Time.deltaTime;
                upwardSpeed = 0;
                break;
            case 2:
                transform.localScale += new Vector3(
                (growTarget - transform.localScale.x) * growScale,
                (growTarget * 1f - transform.localScale.y) * growScale,
                (growTarget * 1f - transform.localScale.z) * growScale) * Time.deltaTime;
                transform.position += new Vector3(0, upwardSpeed, 0) * Time.deltaTime;
                // Speed grows by 0.4 per 60 fps frame, the same at any frame rate. At height 30 the
                // bomb is removed.
                upwardSpeed += 0.4f * Time.deltaTime * 60;
                if (transform.position.y >= 30)
                {
                    Destroy(gameObject);
                }
                break;
        }

        if (currentDelay <= 0)
        {
            if (mode == 0)
            {
                // If the bomb has not landed by now, the landing check can no longer pass, so no
                // MeshCollider is added and OnTriggerEnter's check fails.
                Destroy(transform.GetComponent<Rigidbody>());
                currentDelay = delay2;
                mode = 1;
            }
            else if (mode == 1)
            {
                // Mode 2 has no timer exit; only the height check ends it.
                currentDelay = delay3;
                mode = 2;
            }

        }



    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.name == "Player" && meshCol != null)
        {
            if (mode == 1)
            {
                Debug.Log("GROW BOMB COLLIDE");
                GameObject.Find("/Player").GetComponent<PlayerController>().playerLost();
            }

        }
    }
}
