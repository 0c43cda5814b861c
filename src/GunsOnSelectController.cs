/*
 * Drives the gun selection screen, where the player views guns and equips one. Start loads every
 * gun from BagGun, splits out the SNIPER and MACHINE lists, fills the GunUI slots and selects the
 * first gun. Each later pick goes through onChangeGun, which updates the labels and repeats
 * setBars until the four stat bars reach the new gun's values. Equipping goes through EquipGun;
 * refreshGunEq then redraws the equipped sniper and machine icons, and back() leaves by the route
 * saved under BACKMENUONGUN in PlayerPrefs. Gun names are mapped to sprites through GUNINDEX.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GunsOnSelectController : MonoBehaviour
{
    [SerializeField]
    private Sprite[] GUNSPRITE;
    [SerializeField]
    private ItemUI[] itemUIs;
    /// <summary>
    /// Maps each gun name to its position in GUNSPRITE, so the sprite array must be ordered to
    /// match. A name missing here makes the dictionary indexer throw KeyNotFoundException.
    /// </summary>
    private Dictionary<string, int> GUNINDEX = new Dictionary<string, int>() {
        {"AK47",0},
        {"ANACODA",1},
        {"AUG",2},
        {"AWP",3},
        {"BARRETT",4},
        {"G36K",5},
        {"M4A1",6},
        {"M16",7},
        {"SCAR",8},
        {"TAR21",9},
        {"UMP45",10},
        {"XM8",11}
    };
    /// <summary>
    /// Set in Awake so other objects can reach this controller.
    /// </summary>
    public static GunsOnSelectController ins;
    public static bool isRaTran = false;
    //current gun select in scene
    [HideInInspector]
    public GunUpgrade curGunSelect;
    private GunUpgrade oldGun;
    //All Gun
    [HideInInspector]
    public List<GunUpgrade> ALLGUN;
    [HideInInspector]
    public List<GunUpgrade> SNIPER;
    [HideInInspector]
    public List<GunUpgrade> MACHINE;
    //UIS
    [HideInInspector]
    public GunOnSelectUI[] GunUI;
    //Tab
    [SerializeField]
    private Sprite activeTab;
    [SerializeField]
    private Sprite disableTab;
    [SerializeField]
    private Image allTap;
    [SerializeField]
    private Image sniperTap;
    [SerializeField]
    private Image machineTap;
    //bot bar
    [SerializeField]
    private Text nameOnBot;
    [SerializeField]
    private GameObject selectGun;
    [SerializeField]
    private GameObject main;
    //equiped gun Ui
    [SerializeField]
    private Image sniperEq;
    [SerializeField]
    private Image machineEq;
    [SerializeField]
    private Text sniperName;
    [SerializeField]
    private Text machineName;
    //Gun cusor
    [SerializeField]
    private Image damage;
    [SerializeField]
    private Image range;
    [SerializeField]
    private Image force;
    [SerializeField]
    private Image fireRate;
    [SerializeField]
    private Text damageVal;
    [SerializeField]
    private Text rangeVal;
    [SerializeField]
    private Text forceVal;
    [SerializeField]
    private Text fireRateVal;
    /// <summary>
    /// Index in GunUI of the slot selected last; -1 means no slot has been selected yet, so
    /// onChangeGun has nothing to deselect.
    /// </summary>
    private int lastId = -1;
    private int doneBar = 4;
    public GameObject backMain;
    public GameObject backGun;
    public UIController uiController;
    //Info equi
    public GameObject playerInfo;
    public GameObject hero;

    private void Awake()
    {
        ins = this;
    }

    private void OnEnable()
    {
        // A TALKSTEP of -1 puts this canvas at sorting order 7, above the order 3 used otherwise;
        // a missing key reads as 0 and takes order 3.
        if (PlayerPrefs.GetInt("TALKSTEP") == -1)
        {
            GetComponent<Canvas>().sortingOrder = 7;
        }
        else
        {
            GetComponent<Canvas>().sortingOrder = 3;
        }
    }

    public Sprite getGunSprite(string name)
    {
        // Throws KeyNotFoundException for a name not in GUNINDEX, and IndexOutOfRangeException if
        // GUNSPRITE is shorter than the mapped index.
        return GUNSPRITE[GUNINDEX[name]];
    }

    // Use this for initialization
    void Start()
    {
        // The zeroed M16 is the first baseline for the bars, because onChangeGun has no earlier
        // gun to compare against on its first call.
        oldGun = JsonHelper.getGun("M16");
        oldGun.range = 0;
        oldGun.fireRate = 0;
        oldGun.force = 0;
        oldGun.damage = 0;
        doneBar = 4;
        lastId = -1;
        BagGun bg = new BagGun();
        bg.init();
        //Load Gun To Side BAR
        ALLGUN = bg.getAllGun();
        SNIPER = bg.getSpecialGuns("SNIPER");
        MACHINE = bg.getSpecialGuns("MACHINE");
        // GunUI must already hold enough slots for every gun except ANACODA. Slot 0 is marked
        // selected before onChangeGun, which then sets lastId to 0.
        loadGun(ALLGUN);
        GunUI[0].Selected();
        onChangeGun(ALLGUN[0], 0);
        refreshGunEq();
    }

    private void refreshGunEq()
    {
        EquipGun eq = new EquipGun();
        eq.init();
        // The sniper name is always looked up, while an empty machineGun disables its icon instead
        // of being looked up in GUNINDEX.
        sniperEq.sprite = GUNSPRITE[GUNINDEX[eq.sniperGun]];
        if (!eq.machineGun.Equals(string.Empty))
        {
            machineEq.enabled = true;
            machineEq.sprite = GUNSPRITE[GUNINDEX[eq.machineGun]];
        }
        else
        {
            machineEq.enabled = false;
        }
        sniperName.text = eq.sniperGun;
        machineName.text = eq.machineGun;
    }

    public void onOpenEq()
    {
        PlayerPrefs.SetString("BACKMENUONGUN", "RATRAN");
        selectGun.SetActive(true);
        main.SetActive(false);
    }

    public void onChangeGun(GunUpgrade obj, int id)
    {
        if (curGunSelect != null)
        {
            // The outgoing gun becomes the baseline that decides each bar's direction.
            oldGun = curGunSelect;
        }
        curGunSelect = obj;
        // Only the previous slot is deselected here; marking the new slot as selected is up to the
        // caller, as Start does with GunUI[0].Selected.
        if (lastId != -1)
        {
            GunUI[lastId].RemoveSelected();

        }
        lastId = id;
        nameOnBot.text = curGunSelect.name;
        doneBar = 0;
        damageVal.text = curGunSelect.damage + "";
        forceVal.text = curGunSelect.force + "";
        rangeVal.text = curGunSelect.range + "";
        // The label shows fireRate times 10 while the bar uses fireRate unscaled: a fireRate of
        // 0.6 reads 6 and fills 0.6 of its bar.
        fireRateVal.text = (curGunSelect.fireRate * 10) + "";

        InvokeRepeating("setBars", 0, Time.deltaTime);
    }

    public void onEq()
    {
        // Equips the gun, swaps the selection panel back to the main one, redraws the equipped
        // icons and then leaves through back().
        EquipGun eq = new EquipGun();
        eq.init();
        eq.eqAGun(curGunSelect);
        selectGun.SetActive(false);
        main.SetActive(true);
        refreshGunEq();
        back();
    }

    public void allOnclick()
    {
        // Switching tabs only refills the slots; the selected gun, its bars and lastId stay as
        // they were.
        loadGun(ALLGUN);
        allTap.sprite = activeTab;
        sniperTap.sprite = disableTab;
        machineTap.sprite = disableTab;
    }

    public void sniperOnclick()
    {
        loadGun(SNIPER);
        allTap.sprite = disableTab;
        sniperTap.sprite = activeTab;
        machineTap.sprite = disableTab;
    }

    public void machineOnclick()
    {
        loadGun(MACHINE);
        allTap.sprite = disableTab;
        sniperTap.sprite = disableTab;
        machineTap.sprite = activeTab;
    }

    //load
    public void loadGun(List<GunUpgrade> L)
    {
        // j counts filled slots apart from i, so skipping ANACODA leaves no gap. For example, a
        // five-gun list with ANACODA second fills slots 0 to 3 and hides slot 4 and beyond.
        int j = 0;
        for (int i = 0; i < L.Count; i++)
        {
            if (L[i].name.Equals("ANACODA"))
            {
                continue;
            }
            GunUI[j].gameObject.SetActive(true);
            GunUI[j].myGun = L[i];
            GunUI[j].refresh();
            j++;
        }
        // Slots left over from a longer list are hidden so they don't show stale guns.
        for (int k = j; k < GunUI.Length; k++)
        {
            GunUI[k].gameObject.SetActive(false);
        }
    }
    //Bar
    public void setBars()
    {
        doneBar = 0;
        if (oldGun != null && curGunSelect != null)
        {
            // Uses the same divisors as the shop screen: maxDame for damage, 750 for force, 1 for
            // fire rate and 700 for range. For example, a range of 350 fills half its bar.
            setABar(oldGun.damage, curGunSelect.damage, curGunSelect.maxDame, damage);
            setABar((float)oldGun.force, (float)curGunSelect.force, 750, force);
            setABar((float)oldGun.fireRate, (float)curGunSelect.fireRate, 1, fireRate);
            setABar((float)oldGun.range, (float)curGunSelect.range, 700, range);
        }

        if (doneBar == 4)
        {
            CancelInvoke("setBars");
        }
    }

    /// <summary>
    /// Moves the bar 0.08 per call toward news/d and counts it as done in each call that leaves it
    /// at the target. An unchanged stat counts as done at once.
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

            // A bar already past the target, for example one left there by an interrupted
            // animation, is clamped straight to it on the first call.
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
        if (old == news)
        {
            doneBar++;
        }
    }

    public void refresh()
    {
        for (int i = 0; i < itemUIs.Length; i++)
        {
            itemUIs[i].refresh();
        }
    }

    public void back()
    {
        // Any stored value other than PLAYERINFO takes the else branch, including the RATRAN
        // written by onOpenEq and a missing key.
        if (PlayerPrefs.GetString("BACKMENUONGUN").Equals("PLAYERINFO"))
        {
            gameObject.SetActive(false);
            playerInfo.SetActive(true);
            hero.SetActive(true);

        }
        else
        {
            uiController.openRaTran();
            backGun.SetActive(false);
            backMain.SetActive(true);
        }
    }

    public void eqHelper()
    {
        // Unlike onEq, this does not swap the selectGun and main panels or redraw the equipped
        // icons; it refreshes the item list and then leaves through back().
        EquipGun eq = new EquipGun();
        eq.init();
        eq.eqAGun(curGunSelect);
        refresh();
        back();
    }
}
