/*
 * On first launch, when FIRSTPLAYING is 0, writes default volumes, gold and sensitivity, plus a
 * language taken from the system language, then sets the flag. It hides talking when TALKSTEP is
 * -1. Otherwise it shows talking if that step's TALKSTEPDONE flag is 0.
 */
using UnityEngine;

public class FirstSetting : MonoBehaviour {

	public GameObject talking;

	public void Awake()
	{
		if (PlayerPrefs.GetInt ("FIRSTPLAYING") == 0) {
			PlayerPrefs.SetInt ("FIRSTPLAYING", 1);
			PlayerPrefs.SetFloat ("BGVOLUME", 0.5f);
			PlayerPrefs.SetFloat ("FXVOLUME", 0.5f);
			PlayerPrefs.SetInt ("MUTEVOLUME",1);
			PlayerPrefs.SetInt ("GOLD",5500);
			PlayerPrefs.SetInt ("DONTUT_ACCESSORIES",0);
			PlayerPrefs.SetFloat ("SENSITIVITY", 0.5f);
			if (Application.systemLanguage == SystemLanguage.Vietnamese) {
				PlayerPrefs.SetString ("LANGUAGE", "VIE");
			} else {
				PlayerPrefs.SetString ("LANGUAGE", "ENG");
			}
		}
		if (!PlayerPrefs.HasKey ("SENSITIVITY")) {
			PlayerPrefs.SetFloat ("SENSITIVITY", 0.5f);
		}

		int talkStep = PlayerPrefs.GetInt ("TALKSTEP");

		if (talkStep == -1) {
			talking.SetActive (false);
		} else {
			
			if (PlayerPrefs.GetInt ("TALKSTEPDONE" + talkStep.ToString ()) == 0) {
				talking.SetActive (true);
			}
		}

	}
}
