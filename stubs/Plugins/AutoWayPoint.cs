// Stand-in for the first-person kit's AutoWayPoint: a waypoint marker whose transform the enemies read.
using UnityEngine;

public class AutoWayPoint : MonoBehaviour
{
}
