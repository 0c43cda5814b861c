/*
 * Fills the upgrade-result panel. On enable it replays the level tween, takes the icon from
 * ac.accSprite by the current accessory's code and picks the logo by stored language. setOld and
 * setNew each read totals from a freshly initialised Player, so they show different values only if
 * the upgrade is applied between the two calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccessoriUpgradeSuccess : MonoBehaviour {
	public AccessoriesController ac;
	public Accessories oldObj,newObj;
	public Text oldValue_HP,oldValue_Armor,oldValue_Crital;
	public Text newValue_HP,newValue_Armor,newValue_Crital;
	public Text level;
	public Text name;
    public GameObject okBtn;
    public Image icon;
    public Image logo;
    public Sprite enLogo;
    public Sprite vieLogo;
	void OnEnable() {
        level.gameObject.GetComponent<TweenScale>().ResetToBeginning();
        level.gameObject.GetComponent<TweenScale>().Play();
        icon.sprite = ac.accSprite[ac.curAcc.code];
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            logo.sprite = vieLogo;
        }
        else
        {
            logo.sprite = enLogo;
        }
    }
	public void setOld()
	{
		Player p = new Player();
		p.init();
		oldValue_Armor.text = p.getAllArmor().ToString();
		oldValue_HP.text = p.getAllHp().ToString();
		// Casting to int truncates the crit value, so 12.7 is shown as "12%".
		oldValue_Crital.text = ((int)p.getAllCrit()).ToString() + "%";
	}

	public void setNew()
	{
		// The stored level starts at 0, so level 0 is displayed as "1", matching the level + 1
		// scaling of the bonuses.
		level.text = (newObj.level+1).ToString();
        level.gameObject.GetComponent<TweenScale>().ResetToBeginning();
        level.gameObject.GetComponent<TweenScale>().Play();
        name.text = newObj.getName();
		Player p = new Player();
		p.init();
		newValue_Armor.text = p.getAllArmor().ToString();
		newValue_HP.text = p.getAllHp().ToString();
		newValue_Crital.text = ((int)p.getAllCrit()).ToString() + "%";
	}
}
