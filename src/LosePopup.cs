/*
 * On each enable, picks the logo by language, records one death on the player and shows the level
 * as 1-based numbers plus its name, so SELECTMAP 0 and SELECTLEVEL 2 give "1.3  " then the name.
 */
using UnityEngine;
using UnityEngine.UI;

public class LosePopup : MonoBehaviour
{
    private LevelOfMap thisLevel;
    public LevelManager LM;
    public Text levelName;
	public Image logo;

	public Sprite
	spriteVN, spriteEN;

    void OnEnable()
    {
		if (PlayerPrefs.GetString ("LANGUAGE").Equals ("VIE")) {
			logo.sprite = spriteVN;
		} else {
			logo.sprite = spriteEN;
		}
        Player player = new Player();
        player.init();
        player.addDead(1);
        thisLevel = DataHelper.ins.THISLEVEL;
		levelName.text = (PlayerPrefs.GetInt("SELECTMAP") + 1) + "." + (PlayerPrefs.GetInt("SELECTLEVEL") + 1) + "  " + thisLevel.getName();
    }
}
