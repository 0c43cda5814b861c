// Stand-in for the first-person kit's WorldRecenter: the player part that FPSPlayer caches; it does nothing here.
using UnityEngine;

public class WorldRecenter : MonoBehaviour
{
}
