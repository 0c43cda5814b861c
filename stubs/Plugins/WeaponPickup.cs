// Stand-in for the first-person kit's WeaponPickup: the fields FPSPlayer reads to pick the pickup reticle.
using UnityEngine;

public class WeaponPickup : MonoBehaviour
{
	public int weaponNumber;
	public bool removeOnUse = true;
	public Texture2D weaponPickupReticle;
}
