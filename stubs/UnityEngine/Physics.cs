// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: the physics components hold
// what the scripts set and read. Nothing simulates them; the host reports wheel rpm and
// collisions by hand (Player.Hit).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 centerOfMass { get; set; }
        public float drag { get; set; }
        public Vector3 velocity { get; set; }

        /// <summary>A sleeping body stops until something wakes it.</summary>
        public void Sleep() => velocity = new Vector3();
    }

    public class Collider : Component
    {
    }

    public class WheelCollider : Collider
    {
        public float motorTorque { get; set; }
        public float brakeTorque { get; set; }
        public float steerAngle { get; set; }
        public float rpm { get; set; }
    }

    public class ConfigurableJoint : Component
    {
    }

    public struct ContactPoint
    {
        public Collider otherCollider { get; internal set; }
    }

    public class Collision
    {
        public ContactPoint[] contacts { get; internal set; }
    }
}
