/*
 * Drives the chapter and level select screen. OnEnable rebuilds the maps array, restores the saved
 * chapter and level from PlayerPrefs and calls loadMap. loadMap binds each LevelUI to a level,
 * fills the star counters and the gift button, then calls onChangeLevel, which shows the chosen
 * level's name, goals, stars, drops and play or unlock controls. next, back and refresh reload a
 * chapter starting at its first level. openTicket, checkExpressionTicket and checkSpendTicket run
 * the win-ticket flow, sharing _amountTicket and the TICKETTYPE key.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;

public class MapController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the most recently awakened instance.
	/// </summary>
	public static MapController ins;
	private DropItemWapper dropItemWapper;
	public DropController DC;
	[SerializeField]
	private TicketControlUI TCU;
	[SerializeField]
	private LevelUI [] levelUIs;
	[SerializeField]
	private Text mapName;
	[SerializeField]
	private Text mapNo;
	[SerializeField]
	private Text levelName;
	[SerializeField]
	private Text des;
	[SerializeField]
	private Text levelAch1;
	[SerializeField]
	private Text levelAch2;
	[SerializeField]
	private Text levelAch3;
	[SerializeField]
	private Image star1;
	[SerializeField]
	private Image star2;
	[SerializeField]
	private Image star3;
	[SerializeField]
	private Text curStar;
	[SerializeField]
	private Text totalStar;
	[SerializeField]
	private GameObject playBtn;
	[SerializeField]
	private GameObject unlockText;
	[SerializeField]
	private GameObject quickWinBtn;
	[SerializeField]
	private Sprite[] map1Thumbl;
	[SerializeField]
	private Sprite[] map2Thumbl;
	[SerializeField]
	private Sprite[] map3Thumbl;
	[SerializeField]
	private Sprite[] map4Thumbl;
	[SerializeField]
	private GameObject hightLight;
	[SerializeField]
	private Text goldBonus;
	[SerializeField]
	private GameObject notEnoughtStar;
	[SerializeField]
	private GameObject getRewardBtn;
	[SerializeField]
	private GameObject giftButton;
	[SerializeField]
	private GameObject wonPreLevel;

    [SerializeField]
    private GameObject objTicketOff;

    [SerializeField]
    private Text txtAmountTicket;

    [SerializeField]
    private RectTransform mapContent;

    [SerializeField]
    private GameObject ticketPopup;

    [SerializeField]
    private GameObject btnNotEnoughtTicket;

    [SerializeField]
    private GameObject btnNotEnoughtStar;

    [SerializeField]
    private GameObject UITicket;

    [SerializeField]
    private GameObject ticketOff;

    [SerializeField]
    private Text txtContent;
	/// <summary>
	/// Four chapters; OnEnable replaces each entry with a freshly initialized Map every time the
	/// object is enabled.
	/// </summary>
	public Map[] maps = new Map[4];

	private string chapterWordVn = string.Empty;

	private string chapterWordEn = string.Empty;

	public int curMap;

	public int curLevel;

	public GameObject acccessoriTut;
	/// <summary>
	/// Stars earned on the selected level, set by onChangeLevel and read by openTicket, which
	/// requires at least 2.
	/// </summary>
	int curStarExplo;

	void Start(){
		EnumBox.accessoriType type=EnumBox.accessoriType.HELMET;
		Accessories acc = new Accessories (type.ToString ());
		// The accessory tutorial appears only while DONTUT_ACCESSORIES is 0 and a helmet can be
		// upgraded.
		if (PlayerPrefs.GetInt ("DONTUT_ACCESSORIES") == 0 && acc.canUpgarde ()) {
			acccessoriTut.SetActive (true);
		}
	}
	void Awake ()
	{
		ins = this;
	}

	void OnEnable ()
	{
		chapterWordVn="này";
		chapterWordEn="this";
		for (int ii=0;ii<maps.Length;ii++) {
			maps [ii] = new Map (ii);
			maps [ii].init ();
		}
		curMap = PlayerPrefs.GetInt ("SELECTMAP");
		// Passing false makes loadMap keep the saved level instead of resetting to the first one.
		loadMap (PlayerPrefs.GetInt ("SELECTMAP"),false);
		int savedLevel = PlayerPrefs.GetInt ("SELECTLEVEL");
		if (savedLevel > 1) {
			// Scrolls the list by 114 units per level so the saved level is in view; SELECTLEVEL 3
			// gives y = 228, and values of 1 or less keep the current position.
			float yPos = 114 * (savedLevel - 1);
			mapContent.localPosition = new Vector3 (mapContent.localPosition.x, yPos, mapContent.localPosition.z);
		}
	}

	void loadSprite(){
		// If curMap is outside 0 to 3, the array stays ten empty slots. Each chapter's thumbnail
		// array needs at least as many sprites as there are entries in levelUIs.
		Sprite[] thumbs= new Sprite[10];
		switch (curMap) {
		case 0:
			thumbs = map1Thumbl;
			break;
		case 1: 
			thumbs = map2Thumbl;
			break;
		case 2: 
			thumbs = map3Thumbl;
			break;
		case 3: 
			thumbs = map4Thumbl;
			break;
		}
		for (int i=0;i<levelUIs.Length;i++) {
			levelUIs [i].gameObject.GetComponent<Image> ().sprite = thumbs [i];
		}
	}

	public void refresh(){
		loadMap (curMap, true);
	}

	void loadMap (int id, bool isFirst)
	{
		Map map = maps [id];
		List <LevelOfMap> levels = map.levels;
		// Needs at least as many entries in levelUIs as the chapter has levels.
		for (int ii=0;ii<levels.Count;ii++) {
			levelUIs [ii].myLevel = levels [ii];
			levelUIs [ii].refresh ();
		}
		curStar.text = map.getStar ().ToString () + "/" + map.getAllStar ();
		totalStar.text = getAllStar ().ToString ();
		mapName.text = map.getName ();
		if (checkStarGift (0)) {
			
		}
		if (PlayerPrefs.GetString ("LANGUAGE").Equals ("VIE")) {
			mapNo.text = "Chương " + (id + 1).ToString ();
		} else {
			mapNo.text = "Eposide" + (id + 1).ToString ();
		}
			
		// When isFirst is true the chapter starts at its first level; when it is false SELECTLEVEL
		// is restored.
		if (isFirst) {
			curLevel = 0;
		} else {
			curLevel = PlayerPrefs.GetInt ("SELECTLEVEL");
		}
		levelUIs [curLevel].enableSelected ();
		onChangeLevel (curLevel);

		// Writing both keys after onChangeLevel keeps the saved selection in step with what is
		// displayed.
		PlayerPrefs.SetInt ("SELECTMAP", curMap);
		PlayerPrefs.SetInt ("SELECTLEVEL", curLevel);
		loadSprite ();
		handleGift (map);
	}

	bool checkStarGift (int starNeed)
	{
		// A gift counts as unclaimed while the key made of MAPREWARDED, the chapter index and the
		// star count reads 0, which is also PlayerPrefs' default for a missing key. For example,
		// chapter 1 with 0 stars reads MAPREWARDED10.
		return PlayerPrefs.GetInt ("MAPREWARDED" + curMap.ToString () + starNeed.ToString ()) == 0 ? true : false;
	}

	void handleGift (Map map)
	{
		// Once every gift of the chapter is claimed, the gift button and its highlight are hidden.
		// Otherwise Map.handleGift sets the highlight, the not-enough-star notice, the reward
		// button and the gold text.
		if (!map.getRewardedAll ()) {
			giftButton.SetActive (true);
			map.handleGift (hightLight, notEnoughtStar, getRewardBtn,goldBonus);
		} else {
			giftButton.SetActive (false);
			hightLight.SetActive (false);
		}
	}

	public void rewardGift ()
	{
		maps [curMap].getReward ();
		// Reloads the chapter so the star counts and gift controls show the claim; this also
		// resets the selection to the first level.
		refresh ();
	}

	void checkPlayBtn (bool locked)
	{
		if (locked) {
			quickWinBtn.SetActive (false);
			playBtn.SetActive (false);
			unlockText.SetActive (true);
			if (PlayerPrefs.GetString ("LANGUAGE").Equals ("VIE")) {
				if (curLevel == 0) {
					unlockText.GetComponent<Text> ().text = "Đạt " + maps [curMap].starUnlockMap + " sao của chương trước";
				} else {
					unlockText.GetComponent<Text> ().text = "Đạt " + levelUIs [curLevel].myLevel.getStarToUnlock () + " sao";
				}
			} else {
				if (curLevel == 0) {
					unlockText.GetComponent<Text> ().text = "Get " + maps [curMap].starUnlockMap + " stars of previous exposide";
				} else {
					unlockText.GetComponent<Text> ().text = "Get " + levelUIs [curLevel].myLevel.getStarToUnlock () + " stars";
				}
			}
			int prevMap = 0;
			int prevLevel = 0;
			// The level before a chapter's first level is taken as index 9 of the previous
			// chapter, and wonPreLevel shows whether that level has any stars.
			if (curLevel == 0) {
				prevMap = curMap - 1;
				prevLevel = 9;
			} else {
				prevMap = curMap;
				prevLevel = curLevel - 1;
			}
			if (maps [prevMap].levels [prevLevel].getStar () == 0) {
				wonPreLevel.SetActive (false);
			} else {
				wonPreLevel.SetActive (true);
			}
		} else {
			playBtn.SetActive (true);
			unlockText.SetActive (false);
			quickWinBtn.SetActive (true);
		}
	}

	int getAllStar ()
	{
		int toltalStar = 0;
		foreach (Map map in maps) {
			toltalStar += map.getStar ();
		}
		return toltalStar;
	}

	public void onChangeLevel (int id)
	{
		curLevel = id;
		LevelOfMap levelOfMap = maps [curMap].levels [curLevel];
		// For example, chapter index 1 and level index 4 show "2-5" followed by the level name.
		levelName.text = (curMap + 1) + "-" + (curLevel + 1) + " " + levelOfMap.getName ();
		des.text = levelOfMap.getDes ();
		levelAch1.text = levelOfMap.levelAchi [0].getName ();
		levelAch2.text = levelOfMap.levelAchi [1].getName ();
		levelAch3.text = levelOfMap.levelAchi [2].getName ();
		// Each star image is shown only when its matching goal is done, so every level needs three
		// goal entries.
		star1.enabled = levelOfMap.levelAchi [0].isDone ();
		star2.enabled = levelOfMap.levelAchi [1].isDone ();
		star3.enabled = levelOfMap.levelAchi [2].isDone ();
		curStarExplo= levelOfMap.getStar ();

		for (int i=0;i<levelUIs.Length;i++) {
			if (i != id) {
				levelUIs [i].disableSelected ();
			}
		}

		PlayerPrefs.SetInt ("SELECTLEVEL", curLevel);;
		// The lock state comes from the bound level of the selected LevelUI, so the play button,
		// quick win button and unlock text switch with the selection.
		checkPlayBtn (levelUIs [curLevel].myLevel.locked);
		DC.drops = levelOfMap.getItemDrop();
		DC.refresh();
		PlayerPrefs.SetString ("TICKETTYPE", "MAP");
	}

	public void next ()
	{
		// Wraps around: next from the last chapter goes to the first, back from the first goes to
		// the last, and both start at level 0.
		if (curMap < maps.Length - 1) {
			curMap ++;
		} else {
			curMap = 0;
		}
		loadMap (curMap, true);
	}

	public void back ()
	{
		if (curMap > 0) {
			curMap--;
		} else {
			curMap = maps.Length - 1;
		}
		loadMap (curMap, true);
	}

	public int _amountTicket;
	/// <summary>
	/// There are three outcomes. With at least one ticket and at least 2 stars, the spend panel
	/// opens. With fewer stars, a popup offers the star button. With no tickets, a popup offers
	/// buying more. chapterWordVn/chapterWordEn fill the chapter word: "this" after enable, "next" after
	/// checkExpressionTicket.
	/// </summary>
	public void openTicket(){//check open
		PlayerPrefs.SetString ("TICKETTYPE", "MAP");
		// Caches the stock in _amountTicket, which checkSpendTicket later decrements, so
		// openTicket has to run before a spend.
		_amountTicket=PlayerPrefs.GetInt ("TICKET");
		if (_amountTicket>= 1) {
			if (curStarExplo >= 2) {
				objTicketOff.SetActive (true);
				if (PlayerPrefs.GetString ("LANGUAGE").Equals ("VIE")) {
					txtAmountTicket.text = "Trong kho " + _amountTicket.ToString ();
				} else {
					txtAmountTicket.text = "In Stock " + _amountTicket.ToString ();
				}
			} else {
				ticketPopup.SetActive (true);
				if (PlayerPrefs.GetString ("LANGUAGE").Equals ("VIE")) {
					txtContent.text = "Bạn cần đạt 2 sao chương " + chapterWordVn.ToString () + " mới có thể sử dụng vé đi tắt !";
				} else {
					txtContent.text = "You need to pass 2 stars of " + chapterWordEn.ToString () + " exposide to use win ticket ";
				}

				btnNotEnoughtStar.SetActive (true);
				btnNotEnoughtTicket.SetActive (false);
			}
		} else {
			ticketPopup.SetActive (true);
			if (PlayerPrefs.GetString ("LANGUAGE").Equals ("VIE")) {
				txtContent.text = "Vé đi tắt trong kho đã hết, bạn có muốn mua thêm ?";
			} else {
				txtContent.text = "Your Win Ticket is out of stock, do you want to buy more?";
			}
			btnNotEnoughtTicket.SetActive (true);
			btnNotEnoughtStar.SetActive (false);
					
		}
	}

	public void checkExpressionTicket(){
		// These words stay set until the next OnEnable, so later openTicket calls keep the
		// next-chapter wording.
		chapterWordVn="kế tiếp";
		chapterWordEn="next";
		openTicket ();
	}

	public void checkSpendTicket(){//check spend
		// Saves the count cached by the last openTicket minus one; for example, a stock of 3
		// becomes 2.
		_amountTicket--;
		PlayerPrefs.SetInt ("TICKET", _amountTicket);
		string _val = PlayerPrefs.GetString ("TICKETTYPE");
		Debug.Log ("_val: "+_val);
		// MAP opens UITicket and then the slider, MENU shows only the slider, and any other type
		// spends the ticket without showing either.
		if (_val.Equals ("MAP")) {
			UITicket.SetActive (true);
			TCU.showUISlider();
		} else if (_val.Equals ("MENU")) {
			TCU.showUISlider();
		}
    }

    #region HANDLE DROP HERE
    public DropItemWapper getAllDropItems(int index)
    {
        // Parses the JSON string at ITEMDROP_DEFINE.D[index] into a DropItemWapper with LitJson's
        // JsonMapper.
        DropItemWapper dropItems = JsonMapper.ToObject<DropItemWapper>(ITEMDROP_DEFINE.D[index]);
        return dropItems;
    }

    public void initDropItemToLevelOnMap(int mapID)
    {
        Map map = maps[mapID];
        for (int i = 0; i < map.levels.Count; i++)
        {
            // Level i always gets drop entry i, whatever the chapter, so every chapter uses the
            // same drop table by level position.
            map.levels[i].setItemDrop(getAllDropItems(i).L);
        }
        maps[mapID] = map; 
        Debug.Log(maps[mapID].levels[0].getItemDrop()[0].type.ToString());
    }
    #endregion
}
