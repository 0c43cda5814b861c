/*
 * Drives the player info panel. On enable it loads the Player record, the equipped sniper and
 * machine guns and the accessory data. UpdateInfo then fills the three tabs with stats, rank, win
 * rate and accessory bonuses. Tab buttons swap sprites and show one child of allTab, and the
 * default tab also animates the experience bar with an InvokeRepeating loop that stops when the
 * bar reaches its target. Choosing an accessory stores its id in PlayerPrefs before the accessory
 * controller opens.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class PlayerInfoControllerUI : MonoBehaviour {
    [SerializeField]
    private Sprite activeTab;
    [SerializeField]
    private Sprite disableTab;
    [SerializeField]
    private Image tabDefault;
    [SerializeField]
    private Image tabDetails;
    [SerializeField]
    private Image tabAttribute;
    [SerializeField]
    private Image sliderExp;
    [SerializeField]
    private List<GameObject> allTab;
    [SerializeField]
    private Text txtNamePlayer;
    [SerializeField]
    private Text txtPointRank;
    [SerializeField]
    private Text tabDefault_hp;
    [SerializeField]
    private Text tabDefault_armor;
    [SerializeField]
    private Text tabDefault_level;
    [SerializeField]
    private Text tabDefault_exp;
    [SerializeField]
    private Text tabDefault_expNext;
    [SerializeField]
    private Text tabDefault_rank;
    [SerializeField]
    private Text tabDetails_exp;
    [SerializeField]
    private Text tabDetails_crit;
    [SerializeField]
    private Text tabDetails_physical;
    [SerializeField]
    private Text tabAttri_headhshot;
    [SerializeField]
    private Text tabAttri_kill;
    [SerializeField]
    private Text tabAttri_death;
    [SerializeField]
    private Text tabAttri_support;
    [SerializeField]
    private Text tabAttri__winrate;


    public GameObject home;
    public Player player;
    private int _curLv;
    private int _nextLv;
    private int _curExp;
    private int _nextExp;
    private float rate;
    private GunUpgrade gunUp;
    public GunsOnSelectController GSC;
    private int totalPower;

    [SerializeField]
    private Text textLvAo, textLvMu, textLvGiap, textLvGiay, textLvGangTay;
    [SerializeField]
    private GameObject tabInfoPlayer, tabInfoGUN, btnInfo, btnBackInfo, btnBackGun, container;
    [SerializeField]
    private Text txtNameMachine, txtNameSniper, txtFirePowMachine, txtFirePowSniper;
    [SerializeField]
    private Image SniperIcon, MachineIcon;

    /// <summary>
    /// UpdateInfo reads these as kill thresholds in ascending order and picks the highest one not
    /// above the player's kills.
    /// </summary>
    [SerializeField]
    private List<int> RankValues;

    public GameObject helmetNotifi, coatNotifi, armorNotifi, shoeNotifi, gloverNotifi;

    private AccessoriesWrapper wrapper;

    /// <summary>
    /// Pass false only when wrapper already holds current data, as in OnEnable right after it is
    /// created; true rebuilds it first. Each marker is shown when its slot can be upgraded.
    /// </summary>
    public void checkNotifi(bool isReset) {
        if (isReset) {
            wrapper = new AccessoriesWrapper();
        }
        helmetNotifi.SetActive(wrapper.D["HELMET"].canUpgarde());
        coatNotifi.SetActive(wrapper.D["COAT"].canUpgarde());
        gloverNotifi.SetActive(wrapper.D["GLOVER"].canUpgarde());
        shoeNotifi.SetActive(wrapper.D["SHOE"].canUpgarde());
        armorNotifi.SetActive(wrapper.D["ARMOR"].canUpgarde());
    }

    void OnEnable()
    {
        player = new Player();
        player.init();

        totalPower += player.getPower();

        wrapper = new AccessoriesWrapper();
        wrapper.getTotalPower();
        checkNotifi(false);

        // An empty machineGun means no machine gun is equipped: its icon is hidden and checkGun is
        // skipped for it. The sniper slot is always read.
        EquipGun eg = new EquipGun();
        eg.init();
        SniperIcon.sprite = GSC.getGunSprite(eg.sniperGun);
        if (!eg.machineGun.Equals(string.Empty))
        {
            MachineIcon.enabled = true;
            MachineIcon.sprite = GSC.getGunSprite(eg.machineGun);
        }
        else
        {
            MachineIcon.enabled = false;
        }
        txtNameSniper.text = eg.sniperGun;
        txtNameMachine.text = eg.machineGun;

        checkGun(eg.sniperGun, txtFirePowSniper);
        if (!eg.machineGun.Equals(string.Empty)) checkGun(eg.machineGun, txtFirePowMachine);

        UpdateInfo();
    }

    /// <summary>
    /// Loads the gun's upgrade data by name, shows its power and adds that power to totalPower.
    /// </summary>
    private void checkGun(string code, Text txt)
    {
        gunUp = new GunUpgrade();
        gunUp.name = code;
        gunUp.init();
        txt.text = gunUp.getPower().ToString();
        totalPower += gunUp.getPower();
    }

    public void changeTab()
    {

        tabInfoGUN.SetActive(false);
        tabInfoPlayer.SetActive(true);
        UpdateInfo();
        onDefaultClick();
    }

    public void changeTab2()
    {
        changeTab();
        container.SetActive(true);
        btnInfo.SetActive(false);
        btnBackInfo.SetActive(true);
    }
    public void changTab3()
    {
        btnBackGun.SetActive(true);
    }

    public void NavigateToMenu()
    {
        PlayerPrefs.SetString("TABINFO", "RATRAN");
    }

    public void UpdateInfo()
    {
        AccessoriesWrapper ac = new AccessoriesWrapper();
        // Accessory levels, like the player level below, are shown plus one, so a stored 0 reads
        // as 1.
        textLvMu.text = "Lv:" + (ac.D["HELMET"].level + 1).ToString();
        textLvAo.text = "Lv:" + (ac.D["COAT"].level + 1).ToString();
        textLvGiap.text = "Lv:" + (ac.D["ARMOR"].level + 1).ToString();
        textLvGiay.text = "Lv:" + (ac.D["SHOE"].level + 1).ToString();
        textLvGangTay.text = "Lv:" + (ac.D["GLOVER"].level + 1).ToString();

        // default
        tabDefault_exp.text = player.exp.ToString();
        tabDefault_expNext.text = player.getExpNext();
        tabDefault_level.text = (player.level + 1).ToString();
        sliderExp.fillAmount = player.getValueInSlide();
        // Picks the rank for the largest threshold not above the kill count. With thresholds 0,
        // 10, 50 and 20 kills, index 1 matches because 10 < 20 < 50. With 60 kills the last
        // threshold applies. Fewer kills than the first threshold leave the rank text unchanged.
        for (int i = 0; i < RankValues.Count; i++)
        {
            if (RankValues[i] == player.kill)
            {
                checkRank(RankValues[i]);
                break;
            }
            if (RankValues[i] < player.kill && (i == RankValues.Count - 1 || player.kill < RankValues[i + 1]))
            {
                checkRank(RankValues[i]);
                break;
            }
        }





        // dtail
        tabDetails_exp.text = player.exp.ToString();
        tabDetails_physical.text = player.physical.ToString();


        // attr
        tabAttri_death.text = player.death.ToString();
        tabAttri_headhshot.text = player.headShot.ToString();
        tabAttri_kill.text = player.kill.ToString();
        txtPointRank.text = "( " + player.kill.ToString() + " )";
        tabAttri_support.text = player.win.ToString();
        tabAttri__winrate.text = player.getWinRate().ToString() + " %";

        // Shown totals add accessory bonuses on top of the base stats saved in the Player record.
        int HpBonus = player.HP + ac.getTotalHPBonus();
        int armorBonus = player.armor + ac.getTotalArmorBonus();
        float critBonus = (float)player.critical + (float)ac.getTotalCritalBonus();
        tabDetails_crit.text = critBonus.ToString() + " %";
        tabDefault_hp.text = HpBonus.ToString();
        tabDefault_armor.text = armorBonus.ToString();
    }

    /// <summary>
    /// Looks up the KILLRANK name whose key equals the threshold. Vietnamese shows that name
    /// directly; other languages translate it through RANKNAME.
    /// </summary>
    private void checkRank(int killThreshold)
    {
        string rankName = string.Empty;

        foreach (KeyValuePair<int, string> item in DEFINE.KILLRANK)
        {
            if (item.Key == killThreshold)
            {
                rankName = item.Value.ToString();
            }
        }


        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            tabDefault_rank.text = rankName;

        } else
        {
            tabDefault_rank.text = DEFINE.RANKNAME[rankName];
        }
    }

    /// <summary>
    /// Empties the bar, then calls setBars every Time.deltaTime seconds until setABar cancels the
    /// repeat.
    /// </summary>
    public void runBar()
    {
        UpdateInfo();
        sliderExp.fillAmount = 0;
        InvokeRepeating("setBars", 0, Time.deltaTime);
    }

    public void setBars()
    {
        setABar(0, player.getValueInSlide(), 1, sliderExp);
    }

    /// <summary>
    /// Moves the fill 0.08 per call toward news divided by d and clamps at the target. A target of
    /// 0.3 takes four calls: 0.08, 0.16, 0.24, 0.3. The repeat is cancelled when the fill equals
    /// news, which happens at once when news is 0.
    /// </summary>
    void setABar(float old, float news, float d, Image sl)
    {
        float fil = sl.fillAmount;
        float fEnd = news / d;
        float speed = 0.08F;
        if (old < news)
        {
            if (fil < fEnd)
            {
                fil += speed;
            }
            if (fil > fEnd)
            {
                fil = fEnd;
            }
            sl.fillAmount = fil;
        }

        if (sl.fillAmount == news)
        {
            CancelInvoke("setBars");
        }
    }

    public void onDefaultClick()
    {
        tabDefault.sprite = activeTab;
        tabDetails.sprite = disableTab;
        tabAttribute.sprite = disableTab;
        activeAllTab(0);
        runBar();
    }

    public void onDetailsClick()
    {
        tabDetails.sprite = activeTab;
        tabDefault.sprite = disableTab;
        tabAttribute.sprite = disableTab;
        activeAllTab(1);

        // Clears the bar so that returning to the default tab animates it from empty again.
        sliderExp.fillAmount = 0;
    }

    public void onAttributeClick()
    {
        tabAttribute.sprite = activeTab;
        tabDefault.sprite = disableTab;
        tabDetails.sprite = disableTab;
        activeAllTab(2);

        sliderExp.fillAmount = 0;
    }

    /// <summary>
    /// Shows only the tab at index and hides the rest; an index past the list hides all of them.
    /// </summary>
    private void activeAllTab(int index)
    {
        for (int i = 0; i < allTab.Count; i++)
        {
            if (i == index)
            {
                allTab[i].SetActive(true);
            }
            else
            {
                allTab[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reactivates the home screen and hides this panel's parent. Disabling the component makes
    /// OnEnable run again the next time it is enabled.
    /// </summary>
    public void callClose()
    {
        home.SetActive(true);
        sliderExp.fillAmount = 0;
        this.transform.parent.gameObject.SetActive(false);
        this.enabled = false;
    }

    public AccessoriesController ac;

    /// <summary>
    /// Stores the chosen id under SELECTACC before the accessory panel is shown and refreshed.
    /// </summary>
    public void OnSelectAccessories( int id)
    {
        PlayerPrefs.SetInt("SELECTACC", id);
        ac.gameObject.SetActive(true);
        ac.refresh();
    }
}
