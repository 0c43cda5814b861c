/*
 * Scene singleton that paints the equipment slots of the static, shared EquiptedItem EqI and
 * refreshes every ItemUI's equip state. Awake sets ins, reloads the slots from PlayerPrefs and
 * paints them, so other scripts can use ins from their Start on.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ItemManager : MonoBehaviour {

    [SerializeField]
    private Sprite[] ITEMSPRITES;
    /// <summary>
    /// Maps an item code to its ITEMSPRITES index; a slot code missing here makes the lookup throw
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<string, int> ITEMINDEX = new Dictionary<string, int>()
    {
        { "HP", 0},
        { "LUCKY", 1 },
        { "ARMOR20", 2 },
        { "ARMOR40", 3 },
        { "ARMOR60", 4 },
        { "ARMOR80", 5 },
    };
    
    public static ItemManager ins;
    public static EquiptedItem EqI = new EquiptedItem();

    [SerializeField]
    private Sprite emptySprite;
    [SerializeField]
    private Image[] equipteds;

    [SerializeField]
    private ItemUI[] item;
    
    void Awake() {
        ins = this;
        EqI.loadFromPref();
        loadEquiptedItemToUI();
    }

	// Use this for initialization
	void Start () {
        
    }

    public Sprite getItemSprite(string name) {
        return ITEMSPRITES[ITEMINDEX[name]];
    }

    public void equipItem(string name) {
        EqI.equipItem(name);
        loadEquiptedItemToUI();
        checkEQ();
    }

    public void checkEQ() {
        for (int i = 0; i < item.Length; i++) {
            item[i].checkEquipBtn();
        }
    }

    public void loadEquiptedItemToUI() {
        // equipteds needs at least as many images as there are slots.
        for(int i = 0; i < EqI.SLOT.Length; i++) {
            if(EqI.SLOT[i].Equals(string.Empty)) {
                equipteds[i].sprite = emptySprite;
            } else {
                equipteds[i].sprite = ITEMSPRITES[ITEMINDEX[EqI.SLOT[i]]];
            }
        }
    }
}
