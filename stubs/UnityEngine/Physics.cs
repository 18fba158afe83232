// Stand-in for Unity's colliders and physics queries (outside code, not rebuilt). There is no physics engine:
// CharacterController.Move moves the object and is grounded at y <= 0, Raycast finds nothing, contacts come
// from the host (SendMessage "OnTriggerEnter" etc., new ControllerColliderHit(gameObject)).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
    }
    public class BoxCollider : Collider { }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        /// <summary>Moves the object by motion, keeping y >= 0; grounded at y <= 0.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            var p = transform.position + motion;
            if (p.y < 0f) p = new Vector3(p.x, 0f, p.z);
            transform.position = p;
            isGrounded = p.y <= 0f;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
    }

    public class ControllerColliderHit
    {
        /// <summary>For the host: a hit with go (a BoxCollider is added when it has no collider).</summary>
        public ControllerColliderHit(GameObject go)
        {
            collider = go.GetComponent<Collider>() ?? go.AddComponent<BoxCollider>();
        }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Vector3 point => transform.position;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
        public float distance;
        public Transform transform => collider?.transform;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            return false;
        }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { }
    }
}
