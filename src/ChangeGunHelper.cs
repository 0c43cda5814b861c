/*
 * Switches the menu to gun selection: shows raTran and selectGun, hides main and bot, swaps the
 * back buttons, and stores PLAYERINFO under BACKMENUONGUN.
 */
using UnityEngine;

public class ChangeGunHelper : MonoBehaviour {

	public GameObject raTran;

	public GameObject main;
	public GameObject bot;
	public GameObject playerInfor;
	public GameObject selectGun;

	public GameObject backGun;
	public GameObject backMain;

	public void onChange(){
		raTran.SetActive (true);
		main.SetActive (false);
		bot.SetActive (false);
		selectGun.SetActive (true);

		backGun.SetActive (true);
		backMain.SetActive (false);

		PlayerPrefs.SetString ("BACKMENUONGUN", "PLAYERINFO");
	}

}
