// Stand-in for Unity's 2D physics: box colliders, raycasts and collision-enter messages.
// Bodies and joints are not simulated: Rigidbody2D and HingeJoint2D only hold their values.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public virtual Bounds bounds { get { return new Bounds((Vector2)transform.position + offset, Vector3.zero); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        /// <summary>
        /// World bounds here ignore the transform's scale and rotation; in Unity a BoxCollider2D's
        /// bounds grow with the scale and enclose the rotated box.
        /// </summary>
        public override Bounds bounds { get { return new Bounds((Vector2)transform.position + offset, size); } }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
        public float maxMotorTorque;
    }

    public struct JointAngleLimits2D
    {
        public float min;
        public float max;
    }

    public class HingeJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public bool autoConfigureConnectedAnchor = true;
        public JointMotor2D motor;
        public JointAngleLimits2D limits;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public Collider2D otherCollider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
        public Vector2 point;
        public Transform transform { get { return collider ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return Engine.Raycast(origin, direction, distance, layerMask);
        }
    }
}
