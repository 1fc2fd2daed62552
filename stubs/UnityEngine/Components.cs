// Stand-in for the engine parts the scripts add or look up: renderers, physics bodies and colliders,
// the camera, text assets, and the enums they name.
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The shapes CreatePrimitive makes.
    /// </summary>
    public enum PrimitiveType
    {
        Sphere,
        Capsule,
        Cylinder,
        Cube,
        Plane,
        Quad
    }

    /// <summary>
    /// The keys the scripts read.
    /// </summary>
    public enum KeyCode
    {
        Space,
        A,
        D,
        S,
        W
    }

    /// <summary>
    /// A shader, known only by its name.
    /// </summary>
    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    /// <summary>
    /// A material, a blank placeholder with a name.
    /// </summary>
    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
        }
    }

    /// <summary>
    /// Draws its object's mesh with a material; nothing is drawn here.
    /// </summary>
    public class MeshRenderer : Component
    {
        public Material sharedMaterial;
    }

    /// <summary>
    /// A line between points; it keeps what it is given.
    /// </summary>
    public class LineRenderer : Component
    {
        public Material material;
        public bool useWorldSpace = true;
        public Color startColor, endColor;
        public float startWidth, endWidth;
        public Vector3[] positions = new Vector3[2];

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    /// <summary>
    /// A physics body without gravity: each frame it moves by its velocity.
    /// </summary>
    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public bool freezeRotation;

        /// <summary>
        /// One physics step (0.02 s) of a force.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity += force * (0.02f / mass);
        }
    }

    /// <summary>
    /// A box the size of its object; a trigger reports overlaps to the objects' scripts.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>
    /// A collider for a sphere.
    /// </summary>
    public class SphereCollider : Collider
    {
    }

    /// <summary>
    /// A collider for a mesh.
    /// </summary>
    public class MeshCollider : Collider
    {
        public bool convex;
    }

    /// <summary>
    /// A camera; the first in the scene is the main one.
    /// </summary>
    public class Camera : Component
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();
    }

    /// <summary>
    /// The text of a file.
    /// </summary>
    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    /// <summary>
    /// A pause in a coroutine.
    /// </summary>
    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }
}
