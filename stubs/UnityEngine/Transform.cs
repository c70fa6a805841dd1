// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: positions, rotations and the
// child lookup. Each transform keeps its world position; a parent does not carry its children.
// Rotations are handed to System.Numerics.
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        N.Quaternion turn = N.Quaternion.Identity;

        public Vector3 position { get; set; }

        public Quaternion rotation
        {
            get => new Quaternion(turn);
            set => turn = value.value;
        }

        public Vector3 forward => Direction(N.Vector3.UnitZ);
        public Vector3 up => Direction(N.Vector3.UnitY);
        public Vector3 right => Direction(N.Vector3.UnitX);

        Vector3 Direction(N.Vector3 axis)
        {
            N.Vector3 v = N.Vector3.Transform(axis, turn);
            return new Vector3(v.X, v.Y, v.Z);
        }

        /// <summary>Turns by Euler angles in degrees about the local axes, z first, then x, then y.</summary>
        public void Rotate(Vector3 eulers)
        {
            const float radians = (float) System.Math.PI / 180;
            turn *= N.Quaternion.CreateFromYawPitchRoll(eulers.y * radians, eulers.x * radians, eulers.z * radians);
        }

        public void SetParent(Transform parent) => parent.children.Add(this);

        public Transform FindChild(string name) => children.Find(child => child.gameObject.name == name);
    }

    public struct Quaternion
    {
        internal readonly N.Quaternion value;

        internal Quaternion(N.Quaternion value) => this.value = value;

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
    }
}
