// Stand-in for the Unity engine: a NavMeshAgent walks straight to its destination at its speed, frame by frame.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float acceleration = 8f;
		public bool updatePosition = true;
		public float stoppingDistance;
		public bool isStopped;
		public bool updateRotation = true;
		public Vector3 destination;
		bool hasPath;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		public void Resume()
		{
			isStopped = false;
		}

		void Update()
		{
			if (!hasPath || isStopped)
				return;
			Vector3 to = destination - transform.position;
			if (to.magnitude <= stoppingDistance)
				return;
			if (updateRotation && to.sqrMagnitude > 0f)
				transform.rotation = Quaternion.LookRotation(new Vector3(to.x, 0f, to.z));
			// Moves in a straight line at full speed, ignoring the NavMesh and acceleration,
			// unlike Unity's agent, which follows a computed path.
			if (updatePosition)
				transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}
}
