/*
 * Drives an accessory upgrade panel for five accessory slots (helmet, coat, glover, armor, shoe)
 * held in an AccessoriesWrapper. OnEnable builds the lookup tables, restores the last selected
 * slot from PlayerPrefs and calls refresh. refresh redraws stats, slot highlights and upgrade
 * requirements, then resets the part tab and runs refreshPartDrop, which in turn runs getLevelDrop
 * to list the levels that drop the chosen part. The upgrade methods change curAcc, then redraw
 * through refresh and update the notification badges here and in pcu. The list L filled by
 * getLevelDrop is what go later reads by row index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Text;

public class AccessoriesController : MonoBehaviour
{
    public PlayerInfoControllerUI pcu;

    public Text accName, level, hp, crital, armor, nextLevel, nextHp, nextCrital, nextArmor;
    public Text whiteText, greenText, blueText, pinkText, price;

    public Image[] accs, accsInLeft, accsPart, accsPartParent;
    public Image partOnDrop, partOnDropBG;
    public Text nameOnDrop, numberHaveOnDrop;
    public Sprite selected, deSelected, selectedLeft, deSelectedLeft;
    public Sprite helmetSp, armorSp, coatSp, shoeSp, gloverSp;
    public Sprite whiteSp, greenSp, blueSp, pinkSp;
    /// <summary>
    /// Rarity colours for the requirement counters in setRequire; a counter shows its rarity colour
    /// when the requirement is met and red when it is not.
    /// </summary>
    Color white = Color.white, green = new Color(79f / 255f, 1f, 114f / 255f), blue = new Color(81f / 255f, 244f / 255f, 1), pink = new Color(175f / 255f, 99f / 255f, 1);

    /// <summary>
    /// Icon per accessory code, filled in OnEnable and read whenever the current accessory's icon
    /// is drawn.
    /// </summary>
    public Dictionary<string, Sprite> accSprite = new Dictionary<string, Sprite>();

    public GameObject[] levelDropItem;
    public Text[] mapDrops;
    public Text[] levelDrops;
    public GameObject[] levelLocked;
    public GameObject[] goBtn;
    public Sprite[] map1Thumbl,map2Thumbl,map3Thumbl,map4Thumbl;
    List<Sprite[]> mapthumbl = new List<Sprite[]>();

    public GameObject buttonUpgrade, notEnought, upgradeSuccess;

    /// <summary>
    /// Maps an accessory code to its slot index in accs and accsInLeft. The order matches the
    /// SELECTACC switch in OnEnable.
    /// </summary>
    Dictionary<string, int> accIndex = new Dictionary<string, int>();
    /// <summary>
    /// curID is the highlighted slot that refresh compares against; oldID keeps the slot that was
    /// selected before the last selectAccessori call.
    /// </summary>
    int curID = 0, oldID = 0;
    /// <summary>
    /// Selected part tab, 0 white, 1 green, 2 blue, 3 pink, plus the previous one. refreshPartDrop
    /// uses the pair to repaint only the tab that lost the highlight.
    /// </summary>
    int curIDPart, oldIDPart;
    AccessoriesWrapper AW;
    public Accessories curAcc;

    Map[] maps = new Map[4];
    Player player = new Player();

    public GameObject helmetNotifi, coatNotifi, armorNotifi, shoeNotifi, gloverNotifi;

    public void checkNotifi(bool isReset)
    {
        // With isReset, AW.reset runs before the badges read canUpgarde, so they reflect the state
        // after an upgrade and not the earlier one.
        if (isReset)
            AW.reset();

        helmetNotifi.SetActive(AW.D["HELMET"].canUpgarde());
        coatNotifi.SetActive(AW.D["COAT"].canUpgarde());
        gloverNotifi.SetActive(AW.D["GLOVER"].canUpgarde());
        shoeNotifi.SetActive(AW.D["SHOE"].canUpgarde());
        armorNotifi.SetActive(AW.D["ARMOR"].canUpgarde());
    }

    void OnEnable()
    {
        player.init();
        // The four thumbnail arrays are appended in map order, because getLevelDrop indexes
        // mapthumbl by map index and then by level index.
        mapthumbl.Add(map1Thumbl);
        mapthumbl.Add(map2Thumbl);
        mapthumbl.Add(map3Thumbl);
        mapthumbl.Add(map4Thumbl);
        for (int i = 0; i < maps.Length; i++)
        {
            maps[i] = new Map(i);
            maps[i].init();
        }

        AW = new AccessoriesWrapper();
        accSprite.Clear();
        accSprite.Add("HELMET", helmetSp);
        accSprite.Add("ARMOR", armorSp);
        accSprite.Add("COAT", coatSp);
        accSprite.Add("SHOE", shoeSp);
        accSprite.Add("GLOVER", gloverSp);

        accIndex.Clear();
        accIndex.Add("HELMET", 0);
        accIndex.Add("COAT", 1);
        accIndex.Add("GLOVER", 2);
        accIndex.Add("ARMOR", 3);
        accIndex.Add("SHOE", 4);

        curIDPart = 0;
        oldIDPart = 0;
        // GetInt returns 0 when the key is absent, so a first run opens on the helmet. A value
        // outside 0 to 4 matches no case, and curAcc keeps whatever it held before.
        curID = PlayerPrefs.GetInt("SELECTACC");
        switch (curID)
        {
            case 0:
                curAcc = AW.D["HELMET"];
                break;
            case 1:
                curAcc = AW.D["COAT"];
                break;
            case 2:
                curAcc = AW.D["GLOVER"];
                break;
            case 3:
                curAcc = AW.D["ARMOR"];
                break;
            case 4:
                curAcc = AW.D["SHOE"];
                break;
        }

        refresh();
        checkNotifi(false);
    }

    public void selectAccessori(string code)
    {
        curAcc = AW.D[code];
        oldID = curID;
        // curID must change before refresh, because refresh draws the selected sprite on the slot
        // whose index equals curID.
        curID = accIndex[code];
        refresh();
    }

    public void selectPart(int id)
    {
        oldIDPart = curIDPart;
        curIDPart = id;
        refreshPartDrop();
    }

    public void refresh()
    {
        accName.text = curAcc.getName();
        // level is zero-based, so it is shown plus one and the next level plus two. For example,
        // level 4 displays as 5 and the next level as 6.
        level.text = (curAcc.level + 1).ToString();
        hp.text = player.getAllHp().ToString();
        armor.text = player.getAllArmor().ToString();
        // Crit is rounded to one decimal before the percent sign is added. For example, 12.345
        // displays as "12.3%".
        crital.text = Math.Round(player.getAllCrit(), 1).ToString() + "%";

        nextLevel.text = (curAcc.level + 2).ToString();
        // Each next value is the player's current total plus the selected accessory's per-level
        // gain. Other accessories do not change the preview.
        nextHp.text = (player.getAllHp() + curAcc.getIncrearHpPerlevel()).ToString();
        nextArmor.text = (player.getAllArmor() + curAcc.getIncrearArmorPerlevel()).ToString();
        nextCrital.text = Math.Round(player.getAllCrit() + curAcc.getIncrearCritPerlevel(), 1).ToString() + "%";

        for (int i = 0; i < accs.Length; i++)
        {
            if (i == curID)
            {
                accs[i].sprite = selected;
                accsInLeft[i].sprite = selectedLeft;
            }
            else
            {
                accs[i].sprite = deSelected;
                accsInLeft[i].sprite = deSelectedLeft;
            }
        }

        for (int i = 0; i < accsPart.Length; i++)
        {
            accsPart[i].sprite = accSprite[curAcc.code];
        }

        partOnDrop.sprite = accSprite[curAcc.code];

        // Setting both part indices to 0 makes refreshPartDrop take its first-load branch, which
        // repaints every tab for the newly selected accessory.
        curIDPart = 0;
        oldIDPart = 0;
        refreshPartDrop();

        setRequire();
    }



    void refreshPartDrop()
    {
        // When both indices are 0, tab 0 is highlighted and tabs 1 to 3 get their rarity
        // backgrounds. The same check is true again when tab 0 is re-clicked while already
        // selected.
        if (curIDPart == 0 && oldIDPart == 0)  // first load
        {
            accsPartParent[curIDPart].sprite = selected;
            accsPartParent[1].sprite = greenSp;
            accsPartParent[2].sprite = blueSp;
            accsPartParent[3].sprite = pinkSp;
        }

        accsPartParent[curIDPart].sprite = selected;
        // Only the tab that lost the highlight gets its rarity sprite back. For example, moving
        // from 2 to 0 sets tab 0 to selected and tab 2 to blueSp.
        if (curIDPart != oldIDPart)
        {
            switch (oldIDPart)
            {
                case 0:
                    accsPartParent[oldIDPart].sprite = whiteSp;
                    break;
                case 1:
                    accsPartParent[oldIDPart].sprite = greenSp;
                    break;
                case 2:
                    accsPartParent[oldIDPart].sprite = blueSp;
                    break;
                case 3:
                    accsPartParent[oldIDPart].sprite = pinkSp;
                    break;
            }
        }

        nameOnDrop.text = curAcc.getName();
        switch (curIDPart)
        {
            case 0:
                numberHaveOnDrop.text = curAcc.whitePart.getNumberHaveText();
                partOnDropBG.sprite = whiteSp;
                break;
            case 1:
                numberHaveOnDrop.text = curAcc.greenPart.getNumberHaveText();
                partOnDropBG.sprite = greenSp;
                break;
            case 2:
                numberHaveOnDrop.text = curAcc.bluePart.getNumberHaveText();
                partOnDropBG.sprite = blueSp;
                break;
            case 3:
                numberHaveOnDrop.text = curAcc.pinkPart.getNumberHaveText();
                partOnDropBG.sprite = pinkSp;
                break;
        }

        // Rebuilding the drop list here keeps it matched to the part tab just chosen, since
        // getLevelDrop reads curIDPart.
        getLevelDrop();

    }

    private void setRequire()
    {
        // A new requirements table is built and initialised on every call. It is indexed by the
        // zero-based curAcc.level, so level 0 reads the first entry.
        AccessoriesUpdateRequries accsUpdateRequries = new AccessoriesUpdateRequries();
        accsUpdateRequries.init();
        AccessoriesUpdateRequrie accRequire = accsUpdateRequries.L[curAcc.level];

        price.text = accRequire.price.ToString();

        int xWhite = accRequire.whitePart;
        int xGreen = accRequire.greenPart;
        int xBlue = accRequire.bluePart;
        int xPink = accRequire.pinkPart;

        // A rarity tab is hidden when the next upgrade needs none of that part. The white tab is
        // never hidden here.
        accsPartParent[1].gameObject.SetActive(xGreen > 0);
        accsPartParent[2].gameObject.SetActive(xBlue > 0);
        accsPartParent[3].gameObject.SetActive(xPink > 0);

        // Counters read "have/need", for example "3/5", which would be coloured red by the checks
        // below.
        whiteText.text = curAcc.whitePart.numberHave + "/" + xWhite;
        greenText.text = curAcc.greenPart.numberHave + "/" + xGreen;
        blueText.text = curAcc.bluePart.numberHave + "/" + xBlue;
        pinkText.text = curAcc.pinkPart.numberHave + "/" + xPink;

        if (curAcc.whitePart.numberHave >= xWhite)
            whiteText.color = white;
        else
            whiteText.color = Color.red;

        if (curAcc.greenPart.numberHave >= xGreen)
            greenText.color = green;
        else
            greenText.color = Color.red;

        if (curAcc.bluePart.numberHave >= xBlue)
            blueText.color = blue;
        else
            blueText.color = Color.red;

        if (curAcc.pinkPart.numberHave >= xPink)
            pinkText.color = pink;
        else
            pinkText.color = Color.red;
    }

    public GameObject panelLinkToShop, accButton, goldButton, okButton;
    public Text content;

    void handleCantUpgrade()
    {
        panelLinkToShop.SetActive(true);

        // Checks run in order: max level, then parts, then gold. Only the first failing check sets
        // the message and the button set, with accButton leading to parts and goldButton leading
        // to gold.
        if (curAcc.isMaxLevel())
        {
            if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
                content.text = "Cấp độ của phụ kiện không được vượt quá cấp độ người chơi !";
            else
                content.text = "The level of accessori can not more than level of Player !";
            accButton.SetActive(false);
            goldButton.SetActive(false);
            okButton.SetActive(true);
            return;
        }

        if (!curAcc.isEnoughtPart())
        {
            if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
                content.text = "Bạn không đủ thẻ phụ kiện để nâng cấp. Bạn có muốn mua thêm?";
            else
                content.text = "You are not have enought accessori card to upgrade this accessori. Do you want buy more ?";
            accButton.SetActive(true);
            goldButton.SetActive(false);
            okButton.SetActive(false);
            return;
        }

        if (!curAcc.isEnoughtGold())
        {
            if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
                content.text = "Bạn không đủ vàng để nâng cấp. Bạn có muốn mua thêm?";
            else
                content.text = "You are not have enought gold to upgrade this accessori. Do you want buy more ?";
            accButton.SetActive(false);
            goldButton.SetActive(true);
            okButton.SetActive(false);
            return;
        }



    }

    public void updateAcc()
    {
        if (curAcc.canUpgarde())
        {
            AccessoriUpgradeSuccess accU = upgradeSuccess.GetComponent<AccessoriUpgradeSuccess>();
            // oldObj and newObj are both set to curAcc, so setOld has to capture the displayed
            // values before updateAcc changes the accessory.
            accU.oldObj = curAcc;
            accU.icon.sprite = accSprite[curAcc.code];
            accU.setOld();
            if (curAcc.updateAcc())
            {

                accU.newObj = curAcc;
                accU.setNew();
                // The scale tween restarts only when the popup is first opened. An upgrade made
                // while it is already visible just updates its contents.
                if (!upgradeSuccess.activeSelf)
                {
                    upgradeSuccess.SetActive(true);
                    upgradeSuccess.GetComponentInChildren<TweenScale>().ResetToBeginning();
                    upgradeSuccess.GetComponentInChildren<TweenScale>().Play();
                }

                TopController.ins.setGoldLabel();
                refresh();
            }
        }
        else
        {
            handleCantUpgrade();
        }
        // The badges are refreshed on both panels after success or failure, with a reset, so they
        // read the post-upgrade state.
        pcu.checkNotifi(true);
        checkNotifi(true);
    }

    public void callQuickUpdate()
    {
        if (curAcc.canUpgarde())
        {
            // A fresh Player is initialised to read the player's current level as the ceiling for
            // repeated upgrades.
            Player currentPlayer = new Player();
            currentPlayer.init();
            AccessoriUpgradeSuccess accU = upgradeSuccess.GetComponent<AccessoriUpgradeSuccess>();
            accU.oldObj = curAcc;
            accU.icon.sprite = accSprite[curAcc.code];
            accU.setOld();
            // The loop keeps upgrading until the accessory reaches the player's level or updateAcc
            // returns false, for example when parts or gold run out. refresh and the popup happen
            // once, after the loop.
            while (curAcc.level < currentPlayer.level)
            {

                if (curAcc.updateAcc())
                {

                }
                else
                {

                    break;
                }


            }
            TopController.ins.setGoldLabel();
            refresh();
            accU.newObj = curAcc;
            accU.setNew();
            // Unlike updateAcc, the popup is shown without restarting its tween.
            upgradeSuccess.SetActive(true);
        }
        else
        {
            handleCantUpgrade();
        }
        pcu.checkNotifi(true);
        checkNotifi(true);
    }

    /// <summary>
    /// A coroutine variant that upgrades one step every half second, with the bound being the
    /// player's level inclusive. It hides the popup's OK button until the loop stops on a failed
    /// upgrade or on the bound.
    /// </summary>
    IEnumerator quickUpdate()
    {
        AccessoriUpgradeSuccess accU = upgradeSuccess.GetComponent<AccessoriUpgradeSuccess>();
        accU.okBtn.SetActive(false);
        Player currentPlayer = new Player();
        currentPlayer.init();
        while (curAcc.level <= currentPlayer.level)
        {
            accU.oldObj = curAcc;
            accU.setOld();
            if (curAcc.updateAcc())
            {
                accU.newObj = curAcc;
                accU.setNew();
                if (!upgradeSuccess.activeSelf)
                {
                    upgradeSuccess.SetActive(true);
                    upgradeSuccess.GetComponentInChildren<TweenScale>().ResetToBeginning();
                    upgradeSuccess.GetComponentInChildren<TweenScale>().Play();
                }
                TopController.ins.setGoldLabel();
                refresh();
            }
            else
            {
                accU.okBtn.SetActive(true);
                break;

            }
            yield return new WaitForSeconds(.5f);

        }

        accU.okBtn.SetActive(true);

    }

    /// <summary>
    /// Rows from the last getLevelDrop call, in display order. go uses the row index of a clicked
    /// button to pick the map and level.
    /// </summary>
    List<LevelDrop> L = new List<LevelDrop>();

    public void getLevelDrop()
    {

        AccessoriPartType part = AccessoriPartType.WHITE;
        // Turns the tab index into the part rarity that the maps are queried for. An index outside
        // 0 to 3 falls back to WHITE.
        switch (curIDPart)
        {
            case 0:
                part = AccessoriPartType.WHITE;
                break;
            case 1:
                part = AccessoriPartType.GREEN;
                break;
            case 2:
                part = AccessoriPartType.BLUE;
                break;
            case 3:
                part = AccessoriPartType.PINK;
                break;
        }

        L.Clear();

        // Maps are scanned in order, and pairs are collected until every display slot is filled.
        // For example, with 3 slots, where map 0 gives two levels and map 1 gives four, the rows
        // are map 0's two levels and map 1's first level.
        for (int mapIndex = 0; mapIndex < maps.Length; mapIndex++)
        {
            if (L.Count == levelDropItem.Length)
                break;
            List<int> IDs = maps[mapIndex].getLevelDropItem(curAcc.code, part);
            if (IDs.Count > 0)
            {
                for (int i = 0; i < IDs.Count; i++)
                {
                    L.Add(new LevelDrop(mapIndex, IDs[i]));
                    if (L.Count == levelDropItem.Length)
                        break;
                }
            }
        }

        // All rows are hidden first, so rows left over from a previous part or accessory disappear
        // when the new list is shorter.
        for (int i = 0; i < levelDropItem.Length; i++)
        {
            levelDropItem[i].SetActive(false);
        }
        for (int i = 0; i < L.Count; i++)
        {
            levelDropItem[i].SetActive(true);
        }
        for (int i = 0; i < L.Count; i++)
        {

            mapDrops[i].text = maps[L[i].mapID].getNameWhithID();
            // The label is one-based, as "map-level". For example, mapID 1 and levelID 4 show as
            // "2-5", followed by the level's name.
            levelDrops[i].text = (L[i].mapID + 1) + "-" + (L[i].levelID + 1) + "  " + maps[L[i].mapID].levels[L[i].levelID].getName();
            levelDropItem[i].GetComponent<Image>().sprite = mapthumbl[L[i].mapID][L[i].levelID];
            // A locked level shows its lock marker and hides its go button, so go is only
            // reachable for unlocked rows.
            var locked = maps[L[i].mapID].levels[L[i].levelID].locked;
            levelLocked[i].SetActive(locked);
            goBtn[i].SetActive(!locked);
        }


    }


    public void go(int id)
    {
        // The chosen map and level are stored in PlayerPrefs for the map screen. This panel then
        // closes before that screen opens.
        PlayerPrefs.SetInt("SELECTMAP", L[id].mapID);
        PlayerPrefs.SetInt("SELECTLEVEL", L[id].levelID);
        gameObject.SetActive(false);
        UIController.ins.openSelectMap();

    }
}

/// <summary>
/// A map index and level index pair, both zero-based, that tells where a part drops.
/// </summary>
public class LevelDrop
{
    public LevelDrop()
    {

    }
    public LevelDrop(int mapid, int levelid)
    {
        this.mapID = mapid;
        this.levelID = levelid;
    }
    public int mapID { get; set; }
    public int levelID { get; set; }
    /// <summary>
    /// Writes both indices to the Unity console and returns nothing.
    /// </summary>
    public void toString()
    {
        Debug.Log(mapID + "   " + levelID);
    }
}
