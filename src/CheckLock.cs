using UnityEngine;

/// <summary>
/// Lock mark of one gun in the old menu's gun list. The object's name is the gun's name, and the
/// gun is owned when PlayerPrefs holds 1 under the name followed by "_unlock" (the bare name is
/// GunUpgrade's save of that gun).
/// </summary>
public class CheckLock : MonoBehaviour
{
	public GameObject lockIcon;

	/// <summary>
	/// Shows the lock while the gun is not owned.
	/// </summary>
	public void CheckGUN()
	{
		lockIcon.SetActive(PlayerPrefs.GetInt(gameObject.name + "_unlock") != 1);
	}
}
