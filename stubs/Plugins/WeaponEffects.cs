// Stand-in for the first-person kit's WeaponEffects: the weapon part that FPSPlayer caches; it does nothing here.
using UnityEngine;

public class WeaponEffects : MonoBehaviour
{
}
