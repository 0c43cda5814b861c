// Stand-in for the first-person kit's CameraKick: on the main camera, it holds the player and weapon objects the enemies look up.
using UnityEngine;

public class CameraKick : MonoBehaviour
{
	public GameObject playerObj;
	public GameObject weaponObj;
}
