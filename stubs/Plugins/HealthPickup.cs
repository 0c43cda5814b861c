// Stand-in for the first-person kit's HealthPickup: the reticle FPSPlayer shows over it.
using UnityEngine;

public class HealthPickup : MonoBehaviour
{
	public Texture2D healthPickupReticle;
}
