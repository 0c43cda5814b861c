/*
 * Shows the result screen after a won level and grants its rewards as soon as the screen is
 * enabled. OnEnable builds a fresh Player, records the win and calls setUI. setUI passes the level
 * to the inherited handleAchivements; star is counted only in handleAchiResult, and that count
 * picks the big stars, the item drops set through setDrop and the bonus experience. A level-up
 * panel appears if that experience raises the player's level. GOLDINCREA is added to the "GOLD"
 * preference on enable, and once more when a rewarded video started by watchVideo reports back
 * through OnApplicationPause.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DetraitGames;

public class WinPopup : AchievementRes {
    /// <summary>
    /// Read from DataHelper on every enable; setUI and setDrop take names, achievements and drops
    /// from it.
    /// </summary>
    LevelOfMap thisLevel;
    /// <summary>
    /// Points to the most recently enabled popup and is never cleared here.
    /// </summary>
    public static WinPopup ins;
    public GameObject levelUpGrid;
    public GameObject extraPopup;
    public Text levelName;
    public Text ach1;
    public Text ach2;
    public Text ach3;

    public Image star1;
    public Image star2;
    public Image star3;

    public Image bigStar1;
    public Image bigStar2;
    public Image bigStar3;

    public Text gold;
    public Text txtExp;
    public Text level;
    public Text textLevelUp;
    /// <summary>
    /// Set in setUI to 0, 50, 60 or 70 for 0 to 3 stars.
    /// </summary>
    int bonusExp;

    public Image imageLogo;

    public Image sliderExp;

    public Sprite logoEn;
    public Sprite logoVN;

    public Sprite[] typeBgs;
    public Sprite[] iconAccs;

    public Image[] bgs;
    public Image[] icons;
    public Text[] amount;

    [SerializeField]
	Text txtHPFrom;
    [SerializeField]
    Text txtHPTo;
    [SerializeField]
    Text txtArmorFrom;
    [SerializeField]
    Text txtArmorTo;
    public GameObject imgUpVIE, imgUpENG;

    public Text goldBonus;

    /// <summary>
    /// Added to the stored "GOLD" on every enable and again for a rewarded video. After the video
    /// the screen shows twice this value.
    /// </summary>
    public int GOLDINCREA = 0;

	Player player;
	/// <summary>
	/// Only handleAchiResult raises this, and OnEnable resets it to 0 before setUI runs.
	/// </summary>
	int star;
    int _oldExp;

    /// <summary>
    /// Set once the video button is pressed, so watchVideo starts at most one video per show.
    /// </summary>
    bool checkX2;

    public GameObject x2Btn;

    AccessoriesWrapper aw;

    /// <summary>
    /// A new Player is built and initialised on every enable, and the star count starts again from
    /// 0, so the values below are read from what init loads, not from the previous show.
    /// </summary>
    void OnEnable() {
        checkX2 = false;
        star = 0;
        ins = this;
        thisLevel = DataHelper.ins.getCurrentLevel();

		player = new Player ();
		player.init ();

		player.addWin (1);
		_oldExp = player.exp;
        setUI();

        checkVideo();

        // Runs on every enable, so showing the popup again adds GOLDINCREA again.
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + GOLDINCREA);
        Debug.Log("GOLD Incres: " + GOLDINCREA);

        Debug.Log("First: " + PlayerPrefs.GetInt("GOLD"));
    }

    void Update()
    {
        // Pressing K runs the same grant as a returned rewarded video: the extra panel opens,
        // doubled gold is shown and GOLDINCREA is added. Neither checkX2 nor checkReward is
        // checked.
        if (Input.GetKeyDown(KeyCode.K))
        {
            extraPopup.SetActive(true);
            gold.text = (GOLDINCREA + GOLDINCREA).ToString();

            Debug.Log("GOLD OLD: " + PlayerPrefs.GetInt("GOLD"));
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + GOLDINCREA);
            Debug.Log("GOLD NEW: " + PlayerPrefs.GetInt("GOLD") + GOLDINCREA);

        }
    }

    protected override void handleAchiResult(int starIndex)
    {
        // Each call adds one star whatever its index, so the count equals the number of calls. For
        // example, indices 0 and 2 give star 2.
        star += 1;
        switch (starIndex)
        {
            case 0:
                star1.enabled = true;
                break;
            case 1:
                star2.enabled = true;
                break;
            case 2:
                star3.enabled = true;
                break;
        }
        // Marks the achievement on the level at "SELECTLEVEL" of THISMAP and saves the whole map,
        // so the star stays earned after this screen closes.
        DataHelper.ins.THISMAP.levels[PlayerPrefs.GetInt("SELECTLEVEL")].levelAchi[starIndex].makeDone();
        DataHelper.ins.THISMAP.saveToPref();
    }

    void setUI() {
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            imageLogo.sprite = logoVN;
        }
        else
        {
            imageLogo.sprite = logoEn;
        }
        gold.text = GOLDINCREA.ToString();
        // Map and level are stored zero-based and shown one-based: SELECTMAP 1 and SELECTLEVEL 4
        // show "2.5" before the name.
        levelName.text = (PlayerPrefs.GetInt("SELECTMAP") + 1) + "." + (PlayerPrefs.GetInt("SELECTLEVEL") + 1) + "  " + thisLevel.getName();

        ach1.text = thisLevel.levelAchi[0].getName();
        ach2.text = thisLevel.levelAchi[1].getName();
        ach3.text = thisLevel.levelAchi[2].getName();

        // Must run before the star checks below, because star is counted only through
        // handleAchiResult.
        handleAchivements(thisLevel, false);

        // With 0 stars no drop is set and no bonus experience is given.
        if (star == 0)
        {
            bigStar1.enabled = false;
            bigStar2.enabled = false;
            bigStar3.enabled = false;
            bonusExp = 0;
        }
        if (star == 1)
        {
            bigStar1.enabled = true;
            bigStar2.enabled = false;
            bigStar3.enabled = false;
            // Drops follow the star count, not which achievements were met: one star always gives
            // drop 0, whichever achievement earned it.
            setDrop(0);
            bonusExp = 50;
        }
        if (star == 2)
        {
            bigStar1.enabled = true;
            bigStar2.enabled = true;
            bigStar3.enabled = false;
            setDrop(0);
            setDrop(1);
            bonusExp = 60;
        }
        if (star == 3)
        {
            bigStar1.enabled = true;
            bigStar2.enabled = true;
            bigStar3.enabled = true;
            setDrop(0);
            setDrop(1);
            setDrop(2);

            bonusExp = 70;
        }
        AccessoriesWrapper accessoriesWrapper = new AccessoriesWrapper();

        // These are the stats before the experience gain, including accessory bonuses. The "to"
        // values below are filled only when the level rises.
        int _oldHP = player.getHP() + accessoriesWrapper.getTotalHPBonus();
        int _oldArmor = player.getArmor() + accessoriesWrapper.getTotalArmorBonus();

        txtHPFrom.text = _oldHP.ToString();
        txtArmorFrom.text = _oldArmor.ToString();

        int oLevel = player.level;

        player.addExp(bonusExp);

        int nLevel = player.level;

        // player.level is zero-based here too, so level 0 is shown as 1.
        level.text = (player.level + 1).ToString();
        sliderExp.fillAmount = player.getValueInSlide();
        txtExp.text = bonusExp.ToString();
        unlockNextLevel();

        // Compares the level before and after bonusExp; a gain of several levels still opens a
        // single panel.
        if(nLevel > oLevel)
        {
            int _newHP = player.getHP() + accessoriesWrapper.getTotalHPBonus();
            int _newArmor = player.getArmor() + accessoriesWrapper.getTotalArmorBonus();

            txtHPTo.text = _newHP.ToString();
            txtArmorTo.text = _newArmor.ToString();

            levelUp();
        }
    }
    void checkData() {
        txtExp.text = bonusExp.ToString();
        // Invoke and InvokeRepeating find their targets by name string, so renaming runNew or
        // setBars means changing these strings too.
        Invoke("runNew", 0.25f);
    }

    void runNew() {
        // The repeat period is the Time.deltaTime of the frame in which runNew runs, and it stays
        // fixed after that.
        InvokeRepeating("setBars", 0f, Time.deltaTime);
    }

    public void levelUp() {
        // Scale zero hides this popup while the level-up panel plays its tween; closeLevelUp
        // brings the popup back at half scale.
        transform.GetComponent<RectTransform>().localScale = Vector3.zero;
        levelUpGrid.SetActive(true);
			
        TweenScale tween = levelUpGrid.GetComponentInChildren<TweenScale>();
        tween.ResetToBeginning ();
        tween.Play ();

        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            textLevelUp.text = "Chúc mừng bạn đã tăng lên cấp " + (player.level + 1);
            imgUpVIE.SetActive(true);
        }
        else 
        {
            textLevelUp.text = "Congratulations, you have increased the level " + (player.level + 1);
            imgUpENG.SetActive(true);
        }
    }
    public void closeLevelUp() {
        levelUpGrid.SetActive(false);
        transform.GetComponent<RectTransform>().localScale = new Vector3(0.5f, 0.5f, 0.5f);
    }
    void unlockNextLevel() {
        int levelID = PlayerPrefs.GetInt("SELECTLEVEL");
        int mapID = PlayerPrefs.GetInt("SELECTMAP");

        // Level 9 is the tenth level of a map. For maps 0 to 2, finishing it stores the next map's
        // index as TALKSTEP.
        if (mapID < 3 && levelID == 9) {
            PlayerPrefs.SetInt("TALKSTEP", mapID + 1);
        }
        DataHelper.ins.unlockNextLevel();
    }

    public void checkVideo() {
        // Shows the x2 button when either network has a rewarded video ready; watchVideo then
        // chooses between the two.
        if (AdmobManager.Admob.rewardBasedVideo.IsLoaded() || UnityAdsHelper.ins.adsIsReady())
            x2Btn.SetActive(true);
        else
            x2Btn.SetActive(false);
    }

    public void watchVideo() {
        if (!checkX2) {
            if (AdmobManager.Admob.rewardBasedVideo.IsLoaded() && UnityAdsHelper.ins.adsIsReady())
            {
                // Random.Range(0, 2) returns 0 or 1, so each network is chosen half the time when
                // both are ready.
                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    AdmobManager.Admob.showRewardVideo();

                }
                else
                {
                    UnityAdsHelper.ins.ShowRewardedAd();
                }
            }else if (AdmobManager.Admob.rewardBasedVideo.IsLoaded())
            {
                AdmobManager.Admob.showRewardVideo();
            }
            else
            {
                // Also reached when neither network is loaded, for example if a video stopped
                // being ready after checkVideo showed the button.
                UnityAdsHelper.ins.ShowRewardedAd();
            }

            // Only the text is set here. The gold itself is added in OnApplicationPause when the
            // app resumes with checkReward set.
            if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
            {
                goldBonus.text = "Nhận thêm  " + GOLDINCREA + " vàng thưởng !";
            }
            else
            {
                goldBonus.text = "Get extra " + GOLDINCREA + " gold bonus!";
            }

            x2Btn.SetActive(false);

            checkX2 = true;
        }
    }

    void OnApplicationPause(bool status)
    {
        if (status == false)
        {
            // Only the AdMob flag is read here; nothing in this class reads a result from Unity
            // Ads.
            if (AdmobManager.Admob.checkReward == true)
            {
                // Taken once, so a later return (from the interstitial on leaving) adds nothing.
                AdmobManager.Admob.checkReward = false;
                extraPopup.SetActive(true);
                gold.text = (GOLDINCREA + GOLDINCREA).ToString();

                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + GOLDINCREA);
                Debug.Log("GOLD OLD: " + PlayerPrefs.GetInt("GOLD"));
                Debug.Log("GOLD NEW: " + PlayerPrefs.GetInt("GOLD") + GOLDINCREA);
            }
        }
    }

    public void setDrop(int id)
    {
        aw = new AccessoriesWrapper();
        // id is 0 to 2 and indexes the level's drop list and the bgs, icons and amount arrays
        // alike. Each of these needs at least as many entries as the stars given.
        DropItem itemDrop = thisLevel.getItemDrop()[id];
        bgs[id].gameObject.SetActive(true);
        bgs[id].sprite = getBg(itemDrop.type);

        // The doubled amount is written back to the drop, then shown and added. An amountDrop of 3
        // becomes 6 on screen and in the parts store.
        itemDrop.amountDrop = itemDrop.amountDrop * 2;
        amount[id].text = itemDrop.amountDrop.ToString();
        icons[id].sprite = geticon(itemDrop.code);
        // Only WHITE, GREEN, BLUE and PINK add parts. Any other type gets a null background from
        // getBg and adds nothing.
        if (itemDrop.type == AccessoriPartType.WHITE)
        {
            aw.D[itemDrop.code].addWhitePart(itemDrop.amountDrop);
        }
        if (itemDrop.type == AccessoriPartType.GREEN)
        {
            aw.D[itemDrop.code].addGreenPart(itemDrop.amountDrop);
        }
        if (itemDrop.type == AccessoriPartType.BLUE)
        {
            aw.D[itemDrop.code].addBluePart(itemDrop.amountDrop);
        }
        if (itemDrop.type == AccessoriPartType.PINK)
        {
            aw.D[itemDrop.code].addPinkPart(itemDrop.amountDrop);
        }
    }

    Sprite geticon(string code)
    {
        // iconAccs must follow the order HELMET, COAT, GLOVER, ARMOR, SHOE. An unknown code
        // returns null, leaving the icon without a sprite.
        switch (code)
        {
            default: return null;
            case "HELMET": return iconAccs[0];
            case "COAT": return iconAccs[1];
            case "GLOVER": return iconAccs[2];
            case "ARMOR": return iconAccs[3];
            case "SHOE": return iconAccs[4];

        }
    }

    Sprite getBg(AccessoriPartType type)
    {
        // typeBgs must follow the order WHITE, GREEN, BLUE, PINK; any other type returns null.
        switch (type)
        {
            default: return null;
            case AccessoriPartType.WHITE: return typeBgs[0];
            case AccessoriPartType.GREEN: return typeBgs[1];
            case AccessoriPartType.BLUE: return typeBgs[2];
            case AccessoriPartType.PINK: return typeBgs[3];

        }
    }
}
