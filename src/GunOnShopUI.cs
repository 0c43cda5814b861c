/*
 * One entry in the gun shop list: it loads its gun's data by the name set on it, shows whether
 * that gun is owned, and hands its ID and gun data to GunOnShopController when picked. The entry
 * with ID 0 picks itself in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunOnShopUI : MonoBehaviour
{
    [SerializeField]
    private Text nameLabel;
    [SerializeField]
    private GameObject locked;
    [SerializeField]
    private GunOnShopController GSC;
    [SerializeField]
    private GameObject owned;
    //Sprite
    public Image gunIcon;
    public Image bg;
    /// <summary>
    /// This field hides the inherited object name; refresh copies it onto gameObject.name.
    /// </summary>
    public string name;
    //My Gun In Def
    public GunUpgrade myGun;
    //id in scene
    public int ID;

    // Use this for initialization
    void Start()
    {
        myGun = JsonHelper.getGun(name);
        refresh();
        if (ID == 0) onSelected();
    }

    public void refresh()
    {
        gameObject.name = name;
        nameLabel.text = name;
        locked.SetActive(GSC.isLocked(name));
        owned.SetActive(!locked.activeSelf);
    }

    public void onSelected()
    {
        // Reloaded on every pick so that changed stats are shown.
        myGun = JsonHelper.getGun(name);
        GSC.onChangeGun(ID, myGun);
    }
}
