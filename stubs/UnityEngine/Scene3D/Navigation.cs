// Stand-in for Unity's NavMeshAgent: moves straight toward its destination at its speed each frame (no navmesh).
namespace UnityEngine
{
    public sealed class NavMeshAgent : Behaviour
    {
        Vector3 dest;
        bool path;
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120;
        public float acceleration { get; set; } = 8;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public Vector3 velocity { get; private set; }
        public Vector3 destination { get => path ? dest : transform.position; set => SetDestination(value); }
        public float remainingDistance => path ? Vector3.Distance(transform.position, dest) : 0;

        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled) { Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh."); return false; }
            dest = target; path = true;
            return true;
        }

        void Update()
        {
            velocity = Vector3.zero;
            if (!path || Time.deltaTime <= 0) return;
            var p = transform.position; var to = dest - p;
            if (to.magnitude <= stoppingDistance) return;
            // Moves in a straight line at full speed and turns at once, ignoring acceleration,
            // angularSpeed and obstacles; Unity's agent follows a navmesh path with acceleration
            // and turning.
            var n = Vector3.MoveTowards(p, dest, speed * Time.deltaTime);
            velocity = (n - p) / Time.deltaTime;
            transform.position = n;
            var flat = new Vector3(to.x, 0, to.z);
            if (flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
        }
        void OnDisable() { path = false; velocity = Vector3.zero; }
    }
}
