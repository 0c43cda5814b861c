/*
 * Shows one slot per entry of drops: an entry with a positive amountDrop gets its background
 * shown, with a sprite picked by its type, and its icon sprite picked by its code. Any other
 * entry's background is hidden. bgs, icons and drops are matched by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropController : MonoBehaviour {
    public DropItem[] drops;

    public Sprite[] typeBgs;
    public Sprite[] iconAccs;

    public Image[] bgs;
    public Image[] icons;
    // Use this for initialization
    void Start () {
		
	}

    public void refresh() {
        for(int i = 0; i < drops.Length; i++) {
            if(drops[i].amountDrop > 0) {
                bgs[i].gameObject.SetActive(true);
                bgs[i].sprite = getBg(drops[i].type);
                icons[i].sprite = geticon(drops[i].code);
            } else {
                bgs[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Maps five codes to iconAccs[0] to [4]; any other code returns null, which leaves the icon
    /// with no sprite.
    /// </summary>
    private Sprite geticon(string code) {
        switch (code) {
            case ("HELMET"):
                return iconAccs[0];
            case ("COAT"):
                return iconAccs[1];
            case ("GLOVER"):
                return iconAccs[2];
            case ("ARMOR"):
                return iconAccs[3];
            case ("SHOE"):
                return iconAccs[4];
            default:
                return null;
        }
    }

    /// <summary>
    /// Same scheme for the four colors, typeBgs[0] to [3].
    /// </summary>
    private Sprite getBg(AccessoriPartType type) {
        switch (type) {
            case (AccessoriPartType.WHITE):
                return typeBgs[0];
            case (AccessoriPartType.GREEN):
                return typeBgs[1];
            case (AccessoriPartType.BLUE):
                return typeBgs[2];
            case (AccessoriPartType.PINK):
                return typeBgs[3];
            default:
                return null;
        }
    }
}
