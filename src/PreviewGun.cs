using UnityEngine;

/// <summary>
/// The gun shown in the old menu's gun preview: the child model named curGun is shown, the others
/// are hidden.
/// </summary>
public class PreviewGun : MonoBehaviour
{
	/// <summary>
	/// Name of the gun to show; it must be the name of one of guns.
	/// </summary>
	public string curGun;

	public GameObject[] guns;

	public void onChangeGun()
	{
		for (int i = 0; i < guns.Length; i++)
		{
			guns[i].SetActive(guns[i].name.Equals(curGun));
		}
	}
}
