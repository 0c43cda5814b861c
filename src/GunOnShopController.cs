/*
 * Drives the gun shop screen. Each GunOnShopUI entry calls onChangeGun when picked, which
 * highlights the entry, swaps the 3D gun model, fills the stat labels and starts setBars repeating
 * so the four stat bars slide from the previous gun's values to the new one's. Ownership comes
 * from a BagGun loaded in Awake: it decides whether the buy or the upgrade button shows, and
 * onConfirmYes adds a bought gun to it. The tab handlers hide entries by gun kind and then select
 * the first entry still visible. GSUs and GunModels share one index with each entry's ID, so an
 * entry's ID must equal its position in GSUs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunOnShopController : MonoBehaviour
{
    /// <summary>
    /// Loaded once in Awake and reused by isLocked and onConfirmYes, so purchases made on this
    /// screen are seen through this same object.
    /// </summary>
    private BagGun bg;
    [SerializeField]
    private GunOnShopUI[] GSUs;
    [SerializeField]
    private Sprite activeSprite;
    [SerializeField]
    private Sprite disableSprite;
    //name
    [SerializeField]
    private Text name;
    [SerializeField]
    private Text clip;
    [SerializeField]
    private Image GunPreview;
    //Gun Info
    [SerializeField]
    private Image damage;
    [SerializeField]
    private Image force;
    [SerializeField]
    private Image fireRate;
    [SerializeField]
    private Image range;
    [SerializeField]
    private Text damageVal;
    [SerializeField]
    private Text forceVal;
    [SerializeField]
    private Text fireRateVal;
    [SerializeField]
    private Text rangeVal;
    [SerializeField]
    private Text price;
    //Tab
    [SerializeField]
    private Sprite activeTab;
    [SerializeField]
    private Sprite disableTab;
    [SerializeField]
    private Image allTab;
    [SerializeField]
    private Image machineTab;
    [SerializeField]
    private Image sniperTab;
    [SerializeField]
    private GameObject buyBtn;
    [SerializeField]
    private GameObject upgradeBtn;
    [SerializeField]
    private GameObject imgGold;
    //Gun On Scene
    [SerializeField]
    private GameObject[] GunModels;
    //Value
    private int oldID;
    /// <summary>
    /// Index into GSUs and GunModels of the selected entry; it starts at 0, matching the entry with
    /// ID 0 that selects itself in GunOnShopUI.Start.
    /// </summary>
    public int curID;
    //Gun Cusor
    public GunUpgrade curGun;
    private GunUpgrade oldGun;
    /// <summary>
    /// Number of bars that reached their target during the current setBars call.
    /// </summary>
    private int doneBar;

    private void Awake()
    {
        bg = new BagGun();
        bg.init();
        // The M16 data with every stat zeroed serves as the first previous gun, so on the first
        // selection every positive stat reads as higher and its bar grows toward the new value.
        oldGun = JsonHelper.getGun("M16");
        oldGun.range = 0;
        oldGun.fireRate = 0;
        oldGun.force = 0;
        oldGun.damage = 0;
    }

    //Check
    public bool isLocked(string name)
    {
        // Case-sensitive linear scan of the owned names; a name not in the list, or an empty list,
        // counts as locked.
        foreach (string item in bg.OWNEDGUN)
        {
            if (item.Equals(name))
            {
                return false;
            }
        }
        return true;
    }

    private void OnEnable()
    {
    }

    public void refreshGunValue()
    {
        // Reloads the selected gun by name to pick up changed stats and restarts the bars. oldGun
        // is not updated, so each bar's direction is still judged against the gun shown before.
        curGun = JsonHelper.getGun(curGun.name);
        damageVal.text = curGun.damage + "";
        forceVal.text = curGun.force + "";
        rangeVal.text = curGun.range + "";
        fireRateVal.text = (curGun.fireRate) + "";
        // Starting another repeat while one is running adds a second one; CancelInvoke in setBars
        // stops both once all four bars are done.
        InvokeRepeating("setBars", 0, Time.deltaTime);
    }
    //Event OnClick

    public void onChangeGun(int id, GunUpgrade gun)
    {
        //Set Bg
        GSUs[curID].bg.sprite = disableSprite;
        oldID = curID;
        curID = id;
        GSUs[curID].bg.sprite = activeSprite;
        //Set Value

        if (curGun != null)
        {
            // The outgoing gun becomes the baseline the bars animate from; on the first call
            // curGun is null and the zeroed M16 from Awake stays the baseline.
            oldGun = curGun;
        }
        curGun = gun;
        name.text = curGun.name;
        clip.text = curGun.clip + "";

        //GunModel
        if (curID != oldID)
        {
            // The new model is enabled before the old one is disabled. The check skips the pair
            // when the same entry is picked again, which would otherwise switch that model off.
            GunModels[curID].SetActive(true);
            GunModels[oldID].SetActive(false);
        }

        // setBars counts the bars that are done afresh on each call, and cancels itself once all
        // four are done in the same call.
        doneBar = 0;

        damageVal.text = curGun.damage + "";
        forceVal.text = curGun.force + "";
        rangeVal.text = curGun.range + "";
        fireRateVal.text = (curGun.fireRate) + "";
        InvokeRepeating("setBars", 0, Time.deltaTime);
        //Price
        price.text = curGun.price + "";
        //Button
        buyBtn.SetActive(isLocked(curGun.name));

        // buyBtn is visible only for guns not owned. The price is compared with the GOLD value in
        // PlayerPrefs, which reads as 0 when absent. For example, gold 500 and price 800 dims the
        // button to 30% opacity and turns off raycastTarget so taps are ignored, while gold 800
        // restores full color and clicks.
        if (buyBtn.activeSelf)
        {
            imgGold.SetActive(true);
            upgradeBtn.SetActive(false);
            int gold = PlayerPrefs.GetInt("GOLD");
            int price = curGun.price;
            if (gold >= price)
            {
                buyBtn.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                buyBtn.GetComponentInChildren<Text>().color = new Color(1, 1, 1, 1);
                buyBtn.GetComponent<Image>().raycastTarget = true;
            }
            else
            {
                buyBtn.GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                buyBtn.GetComponentInChildren<Text>().color = new Color(1, 1, 1, 0.3f);
                buyBtn.GetComponent<Image>().raycastTarget = false;
            }
        }
        else
        {
            // Owned guns show the upgrade button instead and hide the gold icon.
            imgGold.SetActive(false);
            upgradeBtn.SetActive(true);
        }
    }

    public void onAllClick()
    {
        Debug.Log("All");
        for (int i = 0; i < GSUs.Length; i++)
        {
            GSUs[i].gameObject.SetActive(true);
        }
        // The first visible entry in array order becomes the selection each time a tab is pressed.
        int id = getFirstGunID();
        GSUs[id].onSelected();
        allTab.sprite = activeTab;
        machineTab.sprite = disableTab;
        sniperTab.sprite = disableTab;
    }

    public void onMachineClick()
    {
        for (int i = 0; i < GSUs.Length; i++)
        {
            // Only snipers are hidden, so a gun that is neither sniper nor machine stays visible
            // in this tab as well as in the sniper tab.
            if (GSUs[i].myGun.isSniper())
            {
                GSUs[i].gameObject.SetActive(false);
            }
            else {
                GSUs[i].gameObject.SetActive(true);
            }
        }
        int id = getFirstGunID();
        GSUs[id].onSelected();
        allTab.sprite = disableTab;
        machineTab.sprite = activeTab;
        sniperTab.sprite = disableTab;
    }

    public void onSniperClick()
    {
        for (int i = 0; i < GSUs.Length; i++)
        {
            // Mirror of onMachineClick: only machine guns are hidden here.
            if (GSUs[i].myGun.isMachine())
            {
                GSUs[i].gameObject.SetActive(false);
            }
            else
            {
                GSUs[i].gameObject.SetActive(true);
            }
        }
        int id = getFirstGunID();
        GSUs[id].onSelected();
        allTab.sprite = disableTab;
        machineTab.sprite = disableTab;
        sniperTab.sprite = activeTab;
    }

    public void buyAGun()
    {

    }

    public void onConfirmYes()
    {
        // The negated price is passed to setGold, then the name is added to the bag, so isLocked
        // returns false for it from then on.
        TopController.ins.setGold(-curGun.price);
        bg.addANewGun(curGun.name);
        buyBtn.SetActive(false);
        // Refreshing the entry swaps its locked marker for the owned one.
        GSUs[curID].refresh();
    }

    private int getFirstGunID()
    {
        foreach (GunOnShopUI item in GSUs)
        {
            if (item.gameObject.activeSelf)
            {
                // Returns the entry's ID rather than the loop position, and callers use that ID as
                // an index into GSUs; it returns -1 when every entry is inactive.
                return item.ID;
            }
        }
        return -1;
    }

    public void setBars()
    {
        doneBar = 0;
        if (oldGun != null && curGun != null)
        {
            // Each stat is scaled by its own divisor before drawing: damage by the gun's maxDame,
            // force by 750, fireRate by 1 and range by 700. For example, a force of 525 fills 0.7
            // of its bar.
            setABar(oldGun.damage, curGun.damage, curGun.maxDame, damage);
            setABar((float)oldGun.force, (float)curGun.force, 750, force);
            setABar((float)oldGun.fireRate, (float)curGun.fireRate, 1, fireRate);
            setABar((float)oldGun.range, (float)curGun.range, 700, range);
        }

        if (doneBar == 4)
        {
            CancelInvoke("setBars");
        }
    }

    /// <summary>
    /// Moves one bar 0.08 of its length per call toward news/d, choosing the direction from the old
    /// and new stat rather than from the bar's current fill. Example: fill 0.5 and target 0.7 step
    /// to 0.58, then 0.66, then 0.74, which is clamped to 0.7 and counted as done on the third
    /// call.
    /// </summary>
    private void setABar(float old, float news, float d, Image sl)
    {
        float fillAmount = sl.fillAmount;
        float p_news = news / d;
        float speed = 2 * 0.04f;
        if (old < news)
        {
            //Up
            if (fillAmount < p_news)
            {
                fillAmount += speed;
            }

            // If the bar already sits past the target, for example after an interrupted animation,
            // this clamps it straight to the target on the first call.
            if (fillAmount >= p_news)
            {
                fillAmount = p_news;
                doneBar++;
            }

            sl.fillAmount = fillAmount;
        }
        if (old > news)
        {
            //Down
            if (fillAmount > p_news)
            {
                fillAmount -= speed;
            }

            if (fillAmount <= p_news)
            {
                fillAmount = p_news;
                doneBar++;
            }
            sl.fillAmount = fillAmount;
        }
        // An unchanged stat leaves the bar where it is and counts as done.
        if (old == news)
        {
            doneBar++;
        }
    }
}
