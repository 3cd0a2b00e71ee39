// Stand-in for Unity's 2D physics (Box2D) components: Rigidbody2D, colliders, joints and the
// collision data. Nothing is simulated: components keep the values set on them, forces change the
// body's velocity, and the host delivers contacts as Collision2D.
using System;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezePosition = 3,
        FreezeRotation = 4,
        FreezeAll = 7
    }

    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public RigidbodyConstraints2D constraints;
        public float mass = 1;
        public float inertia = 1;

        /// <summary>Only a dynamic body moves: Force adds f/mass over a fixed step, Impulse f/mass.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            velocity += force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1);
        }

        /// <summary>Angular velocity is in degrees per second, as in Unity.</summary>
        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            angularVelocity += torque / inertia * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1) * Mathf.Rad2Deg;
        }

        /// <summary>The force, plus the torque it makes about the body's position.</summary>
        public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode = ForceMode2D.Force)
        {
            AddForce(force, mode);
            Vector2 r = position - (Vector2)transform.position;
            AddTorque(r.x * force.y - r.y * force.x, mode);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public sealed class BoxCollider2D : Collider2D { }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public struct JointAngleLimits2D
    {
        public float min { get; set; }
        public float max { get; set; }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public float breakForce = float.PositiveInfinity;
        public float breakTorque = float.PositiveInfinity;
    }

    public class AnchoredJoint2D : Joint2D
    {
        public Vector2 anchor;
        public bool autoConfigureConnectedAnchor = true;
    }

    public sealed class HingeJoint2D : AnchoredJoint2D
    {
        public bool useLimits;
        public JointAngleLimits2D limits;
    }

    public sealed class FixedJoint2D : AnchoredJoint2D { }

    public struct ContactPoint2D
    {
        public ContactPoint2D(Vector2 point) { this.point = point; }
        public Vector2 point { get; }
    }

    /// <summary>What a script's OnCollision*2D receives: the other object, its speed relative to
    /// this one, and the contact points. The host makes one per contact it delivers.</summary>
    public class Collision2D
    {
        public Collision2D(GameObject gameObject, Vector2 relativeVelocity, params ContactPoint2D[] contacts)
        {
            this.gameObject = gameObject;
            this.relativeVelocity = relativeVelocity;
            this.contacts = contacts;
        }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Vector2 relativeVelocity { get; }
        public ContactPoint2D[] contacts { get; }
    }
}
