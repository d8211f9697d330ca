// Stand-in for UnityEngine.AI: a NavMeshAgent that walks its transform in a straight line to its destination, and a navigation mesh that covers everywhere.
namespace UnityEngine.AI
{
    /// <summary>Moves its transform straight towards the destination at `speed` each frame, stopping within `stoppingDistance`;
    /// the path stays until ResetPath, Warp or a new destination.
    /// A MonoBehaviour here (a plain Behaviour in Unity) so the engine's loop runs its Update.</summary>
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f, stoppingDistance;
        public bool isStopped;
        Vector3 destination;
        public bool hasPath { get; private set; }
        public Vector3 velocity { get; private set; }
        /// <summary>Straight-line distance to the destination; 0 without a path.</summary>
        public float remainingDistance => hasPath ? Vector3.Distance(transform.position, destination) : 0f;

        public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
        public void ResetPath() { hasPath = false; velocity = Vector3.zero; }
        public bool Warp(Vector3 position) { transform.position = position; ResetPath(); return true; }

        void Update()
        {
            velocity = Vector3.zero;
            if (!hasPath || isStopped) return;
            Vector3 to = destination - transform.position;
            float dist = to.magnitude;
            if (dist <= stoppingDistance || dist <= 1e-4f) return;
            float step = Mathf.Min(speed * Time.deltaTime, dist);
            Vector3 dir = to / dist;
            transform.position = transform.position + dir * step;
            if (Time.deltaTime > 0f) velocity = dir * (step / Time.deltaTime);
            Vector3 flat = new Vector3(dir.x, 0f, dir.z);
            if (flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
        }
    }

    public struct NavMeshHit { public Vector3 position; public float distance; public bool hit; }

    /// <summary>The baked navigation mesh; without level geometry every point counts as on it.</summary>
    public static class NavMesh
    {
        public const int AllAreas = -1;
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, distance = 0f, hit = true };
            return true;
        }
    }
}
