// Stand-in for the first-person kit's PlayerWeapons: the weapon holder under the camera, with the weapon state FPSPlayer and the enemies read.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
	public GameObject[] weaponOrder = new GameObject[0];
	public int totalWeapons = 1;
	public int maxWeapons = 2;
	[HideInInspector]public bool switching;

	/// <summary>
	/// The one weapon held: the first active WeaponBehavior on this object or below it.
	/// </summary>
	public WeaponBehavior CurrentWeaponBehaviorComponent
	{
		get { return GetComponentInChildren<WeaponBehavior>(); }
	}
}
