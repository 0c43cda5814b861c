/*
 * Drives the main menu scene, switching panels and the background sprite between home, map select,
 * the ratran screen, shop, player info and gun upgrade, and running the free gold dialog, mailbox
 * and daily gift. Start reads one-shot LoadingHelper flags to choose the first screen and clears
 * them afterwards. Back buttons depend on origins saved in PlayerPrefs under MENUTOPACKAGE,
 * TABINFO and WEAPONRATRAN, so each open method writes the key that its matching back method later
 * reads. The daily gift compares a day string stored under TIME_OF_GIFT with today's.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System.Collections.Generic;
using System;
using System.Collections;

public class UIController : BaseMonoBehaviour
{
	/// <summary>
	/// Set in Awake, so other scripts can reach the scene's controller from their Start.
	/// </summary>
	public static UIController ins;

	[SerializeField]
	private GameObject
		freeGoldDialog,
		btnGroup,
		btnOK;

	[SerializeField]
	private Animator
		animator;

	[SerializeField]
	private Text
		txtContent,
		txtMailBox;

	[SerializeField]
	private GameObject
		settingDialog,
		mailboxDialog,
		loadingFake,
		hero3D,
		gunUpgradeObj,
		gunPreviewObj,
		btnUpgradeAuto,
		accessories,
		monthGift,
		shopAccess,
		backToAcess,
		backToMenu,
		backtoMap,
		btnBackInfo,
		btnBackShop,
		btnBackMenu;

	[SerializeField]
	GameObject[] arrTabTop;

	[SerializeField]
	GameObject
    info_btnBackInfo,
    info_btnBackMap;

	public int a;
	public PlayerInfoControllerUI picu;
	public GunUpgradeControllerUI guci;
    
    public RectTransform bg;

    public GameObject
            notEnoughtMoney,
            raTran,
            shop,
            home,
            selectMap,
            selectGun,
            main,
            botOfRatran,
            loading,
            playerInfo,
            gunUpgrade, btnMailBox;

	public Sprite
	BGMH1, BGMAP,
	BGRATRAN, BGSHOPACESSORIES,

	activeTab,
	disableTab;

	public Image[] arrImgTab;

    public Image BG;

    private void Awake()
    {
        ins = this;
    }

    private void Start()
    {
        if (LoadingHelper.loadHome) //load home
        {

            // upgradeHERO is checked before upgradeGUN, so if both are set only the hero path runs
            // and the gun flag stays set.
            if (LoadingHelper.upgradeHERO)
            {
                upgradeHero();
                hero3D.SetActive(true);
                LoadingHelper.upgradeHERO = false;
            }
            else if (LoadingHelper.upgradeGUN)
            {
                upgradeGUN();
                backFromSceneToMenu();
                LoadingHelper.upgradeGUN = false;
            }
            else
            {
                openSelectMap();
                hero3D.SetActive(false);
            }
            // Clearing the static flag keeps a later load of this scene from repeating the same
            // route.
            LoadingHelper.loadHome = false;
        }
        else if (LoadingHelper.restartToRaTran)
        {
            hero3D.SetActive(false);
            openRaTran();
            LoadingHelper.restartToRaTran = false;
        }
        TopController.ins.getSlider();
        monthGift.SetActive(true);
        // The small gift button shows only when no gift has been accepted today.
        smallGiftDaily.SetActive(isNewDay());
    }

    void Update()
    {
        // In the editor, holding K wipes all saved preferences on every frame it is held.
        if (Application.isEditor && Input.GetKey(KeyCode.K))
        {
            PlayerPrefs.DeleteAll();
        }
    }

	/// <summary>
	/// Highlights the tab button and shows the top panel at the same position as index; an index
	/// outside both arrays leaves every tab disabled and every panel hidden.
	/// </summary>
	public void NavigateTab (int index) {
		for (int i = 0; i < arrImgTab.Length; i++) {
			if (i == index) {
				arrImgTab [i].sprite = activeTab;
			} else {
				arrImgTab [i].sprite = disableTab;
			}
		}

		for (int i = 0; i < arrTabTop.Length; i++) {
			if (i == index) {
				arrTabTop [i].SetActive (true);
			} else {
				arrTabTop [i].SetActive (false);
			}
		}
	}

	public void controlBackInfoPlayer() {
		// Any TABINFO value other than these two leaves both back buttons as they were.
		switch (PlayerPrefs.GetString ("TABINFO")) {
		case "RATRAN" :
			info_btnBackMap.SetActive (true);
			info_btnBackInfo.SetActive (false);
			break;
		case "MENUANDTOP" :
			info_btnBackMap.SetActive (false);
			info_btnBackInfo.SetActive (true);
			break;
		}
	}

	private void backFromSceneToMenu() {
		btnBackInfo.SetActive (false);
		btnBackShop.SetActive (false);
		btnBackMenu.SetActive (true);
	}

	/// <summary>
	/// Each of these three methods records where the accessories shop was opened from, and
	/// receivedPackage later restores the same back button from that record.
	/// </summary>
	public void openShopAccessFromMenu() {
		PlayerPrefs.SetString ("MENUTOPACKAGE", "MENU");
		backToMenu.SetActive (true);
		backToAcess.SetActive (false);
		backtoMap.SetActive (false);
	}

	public void openShopAccessFromAcess() {
		PlayerPrefs.SetString ("MENUTOPACKAGE", "ACCESS");
		backToMenu.SetActive (false);
		backToAcess.SetActive (true);
		backtoMap.SetActive (false);
	}

	public void openShopAccessFromMap() {
		PlayerPrefs.SetString ("MENUTOPACKAGE", "MAP");
		backToMenu.SetActive (false);
		backToAcess.SetActive (false);
		backtoMap.SetActive (true);
	}

	/// <summary>
	/// An unrecognised MENUTOPACKAGE value changes no button.
	/// </summary>
	public void receivedPackage() {
		string from = PlayerPrefs.GetString ("MENUTOPACKAGE");
		if (from.Equals ("MENU")) {
			backToMenu.SetActive (true);
			backToAcess.SetActive (false);
			backtoMap.SetActive (false);
		} else if (from.Equals ("ACCESS")) {
			backToMenu.SetActive (false);
			backToAcess.SetActive (true);
			backtoMap.SetActive (false);
		} else if (from.Equals ("MAP")) {
			backToMenu.SetActive (false);
			backToAcess.SetActive (false);
			backtoMap.SetActive (true);
		}
	}

	public void openShopAccessories() {
		home.SetActive (false);
		BG.sprite = BGSHOPACESSORIES;
		shopAccess.SetActive (true);
	}

	public void backAcessToMain () {
		BG.sprite = BGMH1;
	}

	public void openInfoPlayer() {
		// Writing NONE makes BackGUN return to player info, unless NavigateWeapon runs afterwards.
		PlayerPrefs.SetString ("WEAPONRATRAN", "NONE");
		home.SetActive(false);
		playerInfo.SetActive(true);
		BG.sprite = BGMAP;
	}

	public void NavigateInfoPlayer() {
		PlayerPrefs.SetString ("TABINFO", "MENUANDTOP");
		info_btnBackMap.SetActive (false);
		info_btnBackInfo.SetActive (true);
	}

	public void openInfoPlayerTop() {
		home.SetActive(false);
		playerInfo.SetActive(true);
		BG.sprite = BGMAP;

		selectMap.SetActive(false);
		accessories.SetActive(false);
		raTran.SetActive(false);
		shop.SetActive(false);
		gunPreviewObj.SetActive(false);
		gunUpgrade.SetActive(false);
		gunUpgradeObj.SetActive(false);
		hero3D.SetActive (true);
	}

	public void upgradeHero () {
		btnUpgradeAuto.SetActive(true);
		openInfoPlayer();
		picu.changeTab2();
	}

	public void upgradeGUN () {
		home.SetActive(false);
		hero3D.SetActive (false);
		gunPreviewObj.SetActive(true);
		gunUpgrade.SetActive(true);
		guci.init ();
	}
    
    public void openSelectMap()
    {
        BG.sprite = BGMAP;
        selectMap.SetActive(true);
        raTran.SetActive(false);
		home.SetActive (false);
    }

    public void openRaTran()
    {
        main.SetActive(true);
        selectGun.SetActive(false);
        botOfRatran.SetActive(true);
        BG.sprite = BGRATRAN;
        selectMap.SetActive(false);
        raTran.SetActive(true);
        home.SetActive(false);
    }

	public void openmap1 () {
		BG.sprite = BGMH1;
		selectMap.SetActive(false);
		raTran.SetActive(false);
		home.SetActive (true);
	}

    public void openGun()
    {
       
        BG.sprite = BGRATRAN;
        home.SetActive(false);
        shop.SetActive(true);
    }

    public void playGame()
    {
        LoadingHelper.restartToRaTran = false;
        loading.SetActive(true);
    }

	/// <summary>
	/// Does nothing when freeGoldDialog is not assigned; hiding goes through closePopup so the
	/// close animation plays.
	/// </summary>
	public void freeGoldDialogController(bool isShow) {
		if (freeGoldDialog != null)
		{
			if (isShow)
			{
				btnGroup.SetActive (true);
				btnOK.SetActive (false);
				freeGoldDialog.SetActive (true);
			}
			else
			{
				closePopup ();
			}
		}
	}

	/// <summary>
	/// Waits 0.35 seconds of scaled time so the close animation can play, then resets the buttons
	/// and text for the next showing and hides the dialog. Any language value other than ENG gets
	/// the other text.
	/// </summary>
	IEnumerator closePopupIEnumerator () {
		yield return new WaitForSeconds (0.35f);
		btnGroup.SetActive (true);
		btnOK.SetActive (false);
		if (PlayerPrefs.GetString("LANGUAGE").Equals("ENG")) {
			txtContent.text = "Do you want to watch a video \nto get free gold           ?";
		} else {
			txtContent.text = "Bạn có muốn xem 1 đoạn phim \nđể nhận vàng miễn phí           ?";
		}
		freeGoldDialog.SetActive (false);
	}

	public void closePopup () {
		animator.Play ("closeFreeGoldDialog");
		StartCoroutine (closePopupIEnumerator ());
	}

	public void showMailBox()
    {
        mailboxDialog.SetActive(true);
		mailboxDialog.GetComponent<Image> ().enabled = true;
		mailboxDialog.GetComponent<MonthGiftController> ().checkData ();
		// The title shows the current month number, from 1 to 12.
		int month = System.DateTime.Now.Month;
		if(PlayerPrefs.GetString("LANGUAGE").Equals("VIE")){
		txtMailBox.text = "Thưởng báo danh tháng " + month;	
		}else {
		txtMailBox.text = "Monthly Newsletter Gift " + month;	
		}
		
    }

	public void showSettingDialog()
    {
        settingDialog.SetActive(true);
    }
    public void openNotEnoughtMoney()
    {
        notEnoughtMoney.SetActive(true);
    }
    public void closeInfoPlayer()
    {
        BG.sprite = BGMH1;
    }
    public void NavigateWeapon()
    {
        PlayerPrefs.SetString("WEAPONRATRAN", "NAVIGATE");
    }

	/// <summary>
	/// Returns to the ratran screen only if NavigateWeapon set NAVIGATE; any other value reopens
	/// player info.
	/// </summary>
	public void BackGUN() {
		string from = PlayerPrefs.GetString ("WEAPONRATRAN");
		if (from.Equals ("NAVIGATE")) {
			playerInfo.SetActive (false);
			hero3D.SetActive (false);
			openRaTran ();
		} else {
			openInfoPlayer ();
		}
	}

	public void moreGame () {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=FenroLor+Game+Studio");
	}

	[SerializeField]
	private Text 
		txtGiftValue;

	[SerializeField]
	private GameObject
	smallGiftDaily, bigGiftDaily, btnAccept;

	/// <summary>
	/// Holds the drawn gift amount between receiveGiftDaily and acceptGift.
	/// </summary>
	private int
	value;

	private string
	TIME_OF_GIFT = "dk3_timeofgift";

	public void receiveGiftDaily() {
		// Range with int bounds excludes the upper one, so any of the 40 entries can be drawn.
		// Repeats weight the odds: 10 appears four times (10%) while 90 appears once (2.5%).
		value = giftValue [UnityEngine.Random.Range (0, giftValue.Length)];
		smallGiftDaily.SetActive (false);
		bigGiftDaily.SetActive (true);
		txtGiftValue.text = "+" + value;
	}

	private int[] giftValue = new int[] {
		10, 15, 20, 25, 30, 35, 40, 45, 50, 55,
		60, 65, 70, 75, 80, 85, 90, 10, 20, 30,
		40, 15, 25, 35, 15, 20, 30, 45, 55, 10,
		15, 20, 25, 30, 10, 15, 20, 25, 15, 20
	};

	public void finishAnimation () {
		btnAccept.SetActive (true);
	}

	public void acceptGift() {
		bigGiftDaily.SetActive (false);
		TopController.ins.setGold (value);
		// Storing today's day string makes isNewDay false until the date changes.
		PlayerPrefs.SetString (TIME_OF_GIFT, getCurrentTime());
	}

	private bool isNewDay() {
		// A missing key reads as "0" and counts as a new day; otherwise any difference from
		// today's string counts as one.
		string previous = PlayerPrefs.GetString (TIME_OF_GIFT, "0");
		if (previous.Equals ("0")) {
			return true;
		} else {
			if (!getCurrentTime().Equals (previous)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Builds day/month/year without padding, so day 7 of month 11 gives "7/11/" then the year; the
	/// result is only ever compared for equality.
	/// </summary>
	private string getCurrentTime ()
	{
		DateTime now = DateTime.Now;
		int year = now.Year;
		int month = now.Month;
		int date = now.Day;
		return date + "/" + month + "/" + year;
	}
}
