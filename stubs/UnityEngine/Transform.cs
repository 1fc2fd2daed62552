// Stand-in for UnityEngine.Transform: where an object is, how it is turned and sized; children move
// and turn with their parent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Position, rotation and scale of a GameObject, local to its parent.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Rotation localRotation = Rotation.Identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>
        /// Setting the parent keeps the object where it is in the world.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position;
                Rotation worldRotation = rotation;
                Attach(value);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation.Apply(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.rotation.Undo(value - parentTransform.position); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.Angles(); }
            set { rotation = Rotation.Euler(value); }
        }

        public Vector3 forward => rotation.f;
        public Vector3 up => rotation.u;
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Turns the object about its own axes.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation.Then(Rotation.Euler(new Vector3(xAngle, yAngle, zAngle)));
        }

        /// <summary>
        /// Moves the object along its own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position += rotation.Apply(translation);
        }

        internal Rotation rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation.Then(localRotation); }
            set { localRotation = parentTransform == null ? value : parentTransform.rotation.Inverse().Then(value); }
        }

        internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        /// <summary>
        /// Hangs the object under a new parent, keeping its local place; an object without a parent
        /// is a root of the scene.
        /// </summary>
        internal void Attach(Transform newParent)
        {
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            else
                Engine.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            else
                Engine.roots.Add(gameObject);
        }
    }

    /// <summary>
    /// A turn, held as the three directions that right, up and forward turn to.
    /// </summary>
    internal struct Rotation
    {
        public Vector3 r, u, f;

        public static readonly Rotation Identity = new Rotation { r = new Vector3(1, 0, 0), u = Vector3.up, f = Vector3.forward };

        public Vector3 Apply(Vector3 v) => r * v.x + u * v.y + f * v.z;

        public Vector3 Undo(Vector3 v) => new Vector3(Vector3.Dot(r, v), Vector3.Dot(u, v), Vector3.Dot(f, v));

        public Rotation Then(Rotation inner) => new Rotation { r = Apply(inner.r), u = Apply(inner.u), f = Apply(inner.f) };

        public Rotation Inverse() => new Rotation { r = Undo(Identity.r), u = Undo(Identity.u), f = Undo(Identity.f) };

        /// <summary>
        /// Euler angles in degrees, turned about z, then x, then y, as Unity does.
        /// </summary>
        public static Rotation Euler(Vector3 degrees) => new Rotation { r = Turn(Identity.r, degrees), u = Turn(Identity.u, degrees), f = Turn(Identity.f, degrees) };

        public Vector3 Angles() => new Vector3(Degrees(Math.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(Math.Atan2(f.x, f.z)), Degrees(Math.Atan2(r.y, u.y)));

        static Vector3 Turn(Vector3 v, Vector3 degrees)
        {
            double x = degrees.x * Math.PI / 180, y = degrees.y * Math.PI / 180, z = degrees.z * Math.PI / 180;
            v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
            v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
            return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(-v.x * Math.Sin(y) + v.z * Math.Cos(y)));
        }

        static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
    }
}
