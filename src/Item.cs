/*
 * Describes one item by code: names, descriptions and price are read from the DEFINE tables, and
 * only the owned count NUMBERHAVE is kept in PlayerPrefs, as JSON under the code itself. init has
 * to run first, since every save and load keys on CODE. Buying spends gold through TopController,
 * and using the last copy unequips it from the shared slots.
 */
using UnityEngine;
using LitJson;

public class Item {
    public string CODE {
		get;
		set;
	}
	string NAME {
		get;
		set;
	}
    string DES {
		get;
		set;
	}
    string NAMEEN {
		get;
		set;
	}
    string DESEN {
		get;
		set;
	}
    public int NUMBERHAVE {
		get;
		set;
	}
    int PRICE {
		get;
		set;
	}

    public void init(string Code) {
        CODE = Code;
        NAME = DEFINE.ITEM_NAME[Code];
        NAMEEN = DEFINE.ITEM_NAMEEN[Code];
        NUMBERHAVE = 0;
        PRICE = DEFINE.ITEM_PRICE[Code];
        DES = DEFINE.ITEM_DES[Code];
        DESEN = DEFINE.ITEM_DESEN[Code];

        // Replaces the zero set above with the saved count, if there is one.
        loadDataFromPref();
    }

    public void buyItem() {
        int gold = PlayerPrefs.GetInt("GOLD");
        if (gold >= PRICE) {
            NUMBERHAVE++;
            // The price is passed negated so the gold total drops by it.
            TopController.ins.setGold(-PRICE);
            syncDataWithPref();
            if (CODE.Equals("LUCKY")) {
                LuckyBottleHelper.ins.addAEffect();
            }
        } else {
            UIController.ins.openNotEnoughtMoney();
        }
    }

    public string getName() {
        if(PlayerPrefs.GetString("LANGUAGE").Equals("VIE")) {
            return NAME;
        } 
        return NAMEEN;
    }

    public string getDes() {
        if(PlayerPrefs.GetString("LANGUAGE").Equals("VIE")) {
            return DES;
        }
        return DESEN;
    }

    public void useItem() {
        if(NUMBERHAVE > 0) {
            NUMBERHAVE--;
            // When the last one is used up, every slot holding this code is cleared. This goes
            // through the shared ItemManager.EqI, reloaded from prefs first, so the slots in memory
            // and the saved ones agree.
            if(NUMBERHAVE == 0) {
                EquiptedItem EqI = ItemManager.EqI;
                EqI.init();
                for(int i = 0; i < EqI.SLOT.Length; i++) {
                    if(EqI.SLOT[i].Equals(CODE)) {
                        EqI.SLOT[i] = string.Empty;
                        EqI.saveToPref();
                    }
                }
            }
            saveDataToPref();
        }
    }

    public void saveDataToPref() {
        // LitJson writes public properties only, so the stored JSON carries CODE and NUMBERHAVE.
        PlayerPrefs.SetString(CODE, JsonMapper.ToJson(this));
    }

    public void loadDataFromPref() {
        if(PlayerPrefs.HasKey(CODE) && !PlayerPrefs.GetString(CODE).Equals(string.Empty)) {
            Item saved = new Item();
            saved = JsonMapper.ToObject<Item>(PlayerPrefs.GetString(CODE));
            // Only the count is taken from the saved copy; the text and price stay as init read
            // them.
            NUMBERHAVE = saved.NUMBERHAVE;
        }
    }

    public void syncDataWithPref() {
        saveDataToPref();
        loadDataFromPref();
    }

    public void addNumberHave(int value) {
        // value may be negative; nothing bounds the result.
        NUMBERHAVE += value;
        saveDataToPref();
    }
}
