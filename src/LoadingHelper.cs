/*
 * Runs the loading screen, choosing a path from the selected map and level and from static flags.
 * With loadHome or restartToRaTran, it resets time scale, sets backFromPlay, shows ads and loads
 * scene 0. Otherwise it loads the level prefab from Resources into aiToInstantiate, fills the bar
 * and loads the map's scene. The static fields persist across scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingHelper : BaseMonoBehaviour {

	[SerializeField]
	private Text loadingStatus;

	[SerializeField]
	private Image sliderLoading;

	private int mapID;
	private int levelID;

	public static GameObject[] map1;
	public static GameObject[] map2;
	public static GameObject[] map3;
	public static GameObject[] map4;
	public static GameObject aiToInstantiate = null;

	float progress;
	public static bool loadHome;
	public static bool restartGame;
	public static bool restartToRaTran;
	public static bool upgradeHERO;
	public static bool upgradeGUN;
	public static bool backFromPlay;

	void Start () {
		progress = 0;
		mapID = PlayerPrefs.GetInt ("SELECTMAP");
		levelID = PlayerPrefs.GetInt ("SELECTLEVEL");
		if (!loadHome) {
			loadingStatus.text = "0%";
			sliderLoading.fillAmount = 0;
			if (restartToRaTran) {
				StartCoroutine (exitGame ());
			} else {
				StartCoroutine (loadMap ());
			}
		} else {
			StartCoroutine (exitGame ());
		}
	}
	IEnumerator exitGame(){
		Time.timeScale = 1;
		backFromPlay = true;
		yield return new WaitForSeconds (0.5f);
		showAds ();
		loadingStatus.text = "100%";
		sliderLoading.fillAmount = 1;
		Application.LoadLevel (0);

	}
	void setUI()
	{
		// progress runs 0..10. At 10, fraction is 1, giving "100%", a full bar and the scene load.
		float fraction = progress / 10;
		loadingStatus.text = string.Empty + (fraction * 100).ToString () + "%";
		sliderLoading.fillAmount = fraction;
		if (progress == 10) {
			loadSence ();
		}
	}

	void loadSence()
	{
		// mapID 1 loads scene MAP2.
		Application.LoadLevel ("MAP" + (mapID + 1).ToString ());
	}

	IEnumerator loadMap(){

		// A restart skips the half-second wait, and the flag is cleared so the next load waits
		// again.
		if (!restartGame) {
			yield return new WaitForSeconds (0.5f);
		}

		restartGame = false;
		// mapID 0 with levelID 2 loads Map1/13.
		aiToInstantiate = Resources.Load("Map" + (mapID+1).ToString() +"/" + (mapID+1).ToString() +(levelID+1).ToString ()) as GameObject;
		yield return  new WaitUntil (() => aiToInstantiate != null);
		progress = 10;
		setUI ();
	}
}
