// Stand-in for the first-person kit's AmmoPickup: the reticle FPSPlayer shows over it.
using UnityEngine;

public class AmmoPickup : MonoBehaviour
{
	public Texture2D ammoPickupReticle;
}
