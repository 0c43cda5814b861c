/*
 * Keeps three equipment slots as item codes, with an empty string meaning a free slot, and stores
 * them in PlayerPrefs as JSON under "EQUIPTEDITEM". equipItem acts as a toggle: a code already
 * slotted is removed, and an armor code (one containing "ARMOR") takes over the slot of the armor
 * already worn, or the first free slot if none is worn. Any other code takes the first free slot.
 * Each equipItem call repaints through ItemManager.ins and then saves. The shared instance is
 * ItemManager.EqI, which Item and ItemUI also read and change.
 */
using UnityEngine;
using LitJson;

public class EquiptedItem {
    public string[] SLOT {
		get;
		set;
	}

    public EquiptedItem() {
        SLOT = new string[] { "", "", "" };
    }

    public void init() {
        loadFromPref();
    }

    /// <summary>
    /// Example: with SLOT {"HP","ARMOR20",""}, equipping "ARMOR40" finds no exact match, finds
    /// armor at 1 and gives {"HP","ARMOR40",""}; equipping "HP" instead empties slot 0.
    /// </summary>
    public void equipItem(string name) {
        bool slotChanged = false;
        if(getItem(name) == -1) {
            if (name.Contains("ARMOR")) {
                if (getArmor() == -1) {
                    for (int i = 0; i < SLOT.Length; i++) {
                        if (SLOT[i].Contains("ARMOR")) {
                            if (SLOT[i].Equals(name)) {
                                SLOT[i] = string.Empty;
                                slotChanged = true;
                                break;
                            } else {
                                SLOT[i] = name;
                                slotChanged = true;
                                break;
                            }
                        } else if (SLOT[i].Equals(string.Empty)) {
                            SLOT[i] = name;
                            slotChanged = true;
                            break;
                        }
                    }
                } else {
                    SLOT[getArmor()] = name;
                    slotChanged = true;
                }
            } else {
                for (int i = 0; i < SLOT.Length; i++) {
                    if (SLOT[i].Equals(string.Empty)) {
                        SLOT[i] = name;
                        slotChanged = true;
                        break;
                    } else if (SLOT[i].Equals(name)) {
                        SLOT[i] = string.Empty;
                        slotChanged = true;
                        break;
                    }
                }
            }
        } else {
            SLOT[getItem(name)] = string.Empty;
            slotChanged = true;
        }

        // Reached when no slot was free, for instance {"HP","ARMOR20","LUCKY"} plus another
        // non-armor code: slot 0 is overwritten.
        if(!slotChanged) {
            SLOT[0] = name;
        }

        ItemManager.ins.loadEquiptedItemToUI();
        saveToPref();
    }

    /// <summary>
    /// Clears only the first matching slot and saves, without repainting the UI.
    /// </summary>
    public void removeItem(string name) {
        for(int i = 0; i < SLOT.Length; i++) {
            if(SLOT[i].Equals(name)) {
                SLOT[i] = "";
                break;
            }
        }
        saveToPref();
    }

    //luu xuong pref
    public void saveToPref() {
        PlayerPrefs.SetString("EQUIPTEDITEM", JsonMapper.ToJson(this));
    }
    //load tu pref
    public void loadFromPref() {
        // A missing key reads as an empty string, so the three empty slots stay. Otherwise SLOT
        // takes whatever array the JSON holds.
        if (!PlayerPrefs.GetString("EQUIPTEDITEM").Equals(string.Empty)) {
            EquiptedItem a = new EquiptedItem();
            a = JsonMapper.ToObject<EquiptedItem>(PlayerPrefs.GetString("EQUIPTEDITEM"));
            Debug.Log(a.SLOT[0] + "  "+ a.SLOT[1] + "  " + a.SLOT[2]);
            SLOT = a.SLOT;
        }
    }

    //kiem tra cu chua
    public bool haveItem(string name) {
        foreach (string s in SLOT) {
            if (s.Equals(name)) {
                return true;
            }
        }

        return false;
    }

    //kiem tra la o vi tri thu may
    public int getItem(string name) {
        for (int i = 0; i < this.SLOT.Length; i++) {
            if (SLOT[i].Equals(name)) {
                return i;
            }
        }

        return -1;
    }

    public int getArmor() {
        for (int i = 0; i < SLOT.Length; i++) {
            if (SLOT[i].Contains("ARMOR")) {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns a fresh Item for the first armor slot, built through init so it carries its saved
    /// count; null when no armor is worn.
    /// </summary>
    public Item getArmorInEq() {
        foreach (string s in SLOT) {
            if (s.Contains("ARMOR")) {
                Item a = new Item();
                a.init(s);
                return a;
            }
        }
        return null;
    }

}
