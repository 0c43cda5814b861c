using UnityEngine;

/// <summary>
/// Holds the on-screen aiming reticle; FPSPlayer shows and hides target (an object with an Image).
/// </summary>
public class AimController : MonoBehaviour
{
	public GameObject target;
}
