using UnityEngine;

/// <summary>
/// Needs a Rigidbody already on the object; the mass is tripled before the upward push, so it flies
/// lower.
/// </summary>
public class playerProjectileScript : MonoBehaviour
{
    public SphereCollider sphereCol;
    public Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        sphereCol = gameObject.AddComponent<SphereCollider>();
        rb = GetComponent<Rigidbody>();
        rb.freezeRotation = true;
        rb.mass *= 3;
        rb.AddForce(transform.up * 100);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
