/*
 * Drives one shop row for the item named by code: Start builds its Item and fills in the icon,
 * count, name, description, price and equip state. numberHave, equipBtn and EQed are optional and
 * are skipped when unset. Buying an item other than "LUCKY" equips it at once unless a slot
 * already holds it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemUI : MonoBehaviour {
    public string code;

    [SerializeField]
    private Image itemIcon;
    [SerializeField]
    private Text numberHave;
    [SerializeField]
    private Text price;
    [SerializeField]
    private Text nameLabel;
    [SerializeField]
    private Text des;
    [SerializeField]
    private GameObject equipBtn;

    [SerializeField]
    private GameObject EQed;

    public Item myObject = new Item();

    // Use this for initialization
    void Start () {
        myObject.init(code);

        // Needs ItemManager.ins, which ItemManager's Awake sets.
        itemIcon.sprite = ItemManager.ins.getItemSprite(code);
        if(numberHave != null) {
            numberHave.text = myObject.NUMBERHAVE.ToString();
        }
        nameLabel.text = myObject.getName();
        des.text = myObject.getDes();
        checkEquipBtn();

        price.text = DEFINE.ITEM_PRICE[code].ToString();
    }

    public void refresh() {
        nameLabel.text = myObject.getName();
        des.text = myObject.getDes();
    }
	
    public void buyItem() {
        myObject.buyItem();
        if (numberHave != null) {
            numberHave.text = myObject.NUMBERHAVE.ToString();
        }
        // Checking eQedItem matters because equipItem toggles: without the check, buying a second
        // copy would unequip the item.
        if(!code.Equals("LUCKY") && myObject.NUMBERHAVE > 0 && !eQedItem()) {
            equipItem();
        }
        checkEquipBtn();
    }

    public void checkEquipBtn() {
        // With no copies owned, only the button is hidden; EQed is left as it was.
        if(myObject.NUMBERHAVE == 0) {
            if (equipBtn != null) {
                equipBtn.SetActive(false);
            }
        } else {
            if(EQed != null) {
                EQed.SetActive(false);
            }
            if (equipBtn != null) {
                equipBtn.SetActive(true);
            }
            string[] equiptedItem = ItemManager.EqI.SLOT;
            for(int i = 0; i < equiptedItem.Length; i++) {
                if (equiptedItem[i].Equals(code) && EQed != null) {
                    EQed.SetActive(true);
                    break;
                }
            }
        }
    }

    private bool eQedItem() {
        string[] equiptedItem = ItemManager.EqI.SLOT;
        for (int i = 0; i < equiptedItem.Length; i++) {
            if (equiptedItem[i].Equals(code)) {
                return true;
            }
        }
        return false;
    }

    public void equipItem() {
        ItemManager.ins.equipItem(code);
    }
}
