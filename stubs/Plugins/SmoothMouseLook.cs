// Stand-in for the first-person kit's SmoothMouseLook: on the camera's parent, it turns the main camera; the host aims with AimAt.
using UnityEngine;

public class SmoothMouseLook : MonoBehaviour
{
	/// <summary>
	/// Turns the main camera to the centre of the collider of the active object with this name,
	/// so the next shot goes there.
	/// </summary>
	public void AimAt(string objectName)
	{
		Camera.main.transform.LookAt(GameObject.Find(objectName).GetComponent<Collider>().bounds.center);
	}
}
