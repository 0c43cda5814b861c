// Stand-in for the first-person kit's AI: a spawned enemy walks its list of positions, then stands facing the player and shoots through its NPCAttack.
using UnityEngine;

public class AI : MonoBehaviour
{
	public AutoWayPoint firstWayPoint;
	public Vector3 firstWayPos;
	/// <summary>
	/// The point on the player that the enemy faces once it stands.
	/// </summary>
	public Transform targetPosition;
	public Transform[] ListPositionMove;
	public int NumberBoom;

	private int nextPosition;
	private float lastShootTime;
	private float walkSpeed = 3.0f;
	private float shootDelay = 3.0f;

	void Start()
	{
		lastShootTime = Time.time;
	}

	/// <summary>
	/// Walks walkSpeed units a second straight to each position in turn. After the last one it
	/// shoots every shootDelay seconds, counted from its arrival.
	/// </summary>
	void Update()
	{
		if (nextPosition < ListPositionMove.Length)
		{
			transform.position = Vector3.MoveTowards(transform.position, ListPositionMove[nextPosition].position, walkSpeed * Time.deltaTime);
			if (transform.position == ListPositionMove[nextPosition].position)
			{
				nextPosition++;
			}
			lastShootTime = Time.time;
		}
		else if (Time.time - lastShootTime > shootDelay)
		{
			transform.LookAt(targetPosition);
			GetComponent<NPCAttack>().Fire();
			lastShootTime = Time.time;
		}
	}
}
