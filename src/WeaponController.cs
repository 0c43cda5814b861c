/*
 * Links the gun selection scroll to the gun preview and to the lock markers, using GameObject
 * names as gun identifiers.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour
{

    public static WeaponController ins;
    [SerializeField]
    private PreviewGun previewGun;
    [SerializeField]
    private CheckLock[] checkLocks;

    void Awake()
    {
        ins = this;
    }

    void Start()
    {
        PlayerPrefs.SetInt("Gold", 9000);
        previewGun.curGun = "ANACODA";
    }

    public void onSelectGunInScroll(GameObject obj)
    {
        previewGun.curGun = obj.name;
        previewGun.onChangeGun();
    }

    public void refreshGunStatus(string name)
    {
        Debug.Log(name);
        for (int i = 0; i < checkLocks.Length; i++)
        {
            // GetComponentInParent searches the object itself first, so this compares the
            // CheckLock's own GameObject name; only the first match is refreshed.
            if (checkLocks[i].GetComponentInParent<Transform>().gameObject.name.Equals(name))
            {
                Debug.Log("==================");
                checkLocks[i].CheckGUN();
                break;
            }
        }
    }
    public void refreshAllGunStatus()
    {
        for (int i = 0; i < checkLocks.Length; i++)
        {
            checkLocks[i].CheckGUN();
        }
    }
}
