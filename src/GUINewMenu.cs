/*
 * Runs the main menu. On first launch it writes default PlayerPrefs values, then opens later maps
 * based on saved progress. It moves between the main, map, level and post-level panels by turning
 * GameObjects on and off and changing the background sprite. The purchase popup and the map-unlock
 * popup each slide in and out with a TweenAlpha and TweenPosition pair. Purchase and video buttons
 * switch from NonProgess to Progessing; AddGoldIAP, FreeGoldVideoAd, ErrorIAP and CloseIAPCancel
 * switch back. The chosen map and level go onward through ShopGUI.MisScene and the GameLevel key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUINewMenu : MonoBehaviour
{
	[Serializable]
	public class TextInGame
	{
		public UILabel BtnPlay;

		public UILabel BtnStoreGame;

		public UILabel BtnMoreGame;

		public UILabel Level;

		public UISprite Unlock1;

		public UISprite Unlock2;

		public UISprite Unlock3;
	}

	public TextInGame TextGAME;

	public GameObject MH1GO;

	public GameObject MH2GO;

	public GameObject MH3GO;

	public GameObject MHLVGO;

	public ShopNewGUI ShopGUI;

	public GameObject LOCKMAP2;

	public BoxCollider LOCKMAPBOX2;

	public GameObject LOCKMAP3;

	public BoxCollider LOCKMAPBOX3;

	public GameObject LOCKMAP4;

	public BoxCollider LOCKMAPBOX4;

	public TweenAlpha TweenAlphaP;

	public TweenPosition TweenPositionP;

	public GameObject PopUpGO;

	/// <summary>
	/// Saved level counter of the map picked in ChooseMission or ChooseMap; decides how many level
	/// buttons show stars instead of locks.
	/// </summary>
	private int MapLevelMax;

	/// <summary>
	/// Entry i here and entry i of Stars belong to the same level button, so Stars needs at least
	/// as many entries as LockGO.
	/// </summary>
	public GameObject[] LockGO;

	public GameObject[] Stars;

	public UISprite BG;

	[HideInInspector]
	public string MapChooseUnLock;

	public TweenAlpha TweenAlphaP2;

	public TweenPosition TweenPositionP2;

	public GameObject PopUpIAPGO;

	public UILabel Gold_View_IAP;

	public GameObject NonProgess;

	public GameObject Progessing;

	public UILabel IAPload;

	/// <summary>
	/// When false, LoadVdAd shows the no-ad message and resets the panels; when true, the
	/// processing panel stays up.
	/// </summary>
	public bool LoadADBool = true;

	public GameObject FreeGoldWindow;

	public GameObject bot;

	private void Awake()
	{
		Application.targetFrameRate = 60;
	}

	private void Start()
	{
		// FirstSetting is written inside this block, so the defaults are written only while that
		// key is absent.
		if (!PlayerPrefs.HasKey("FirstSetting"))
		{
			PlayerPrefs.SetInt("GOLD", 1500);
			PlayerPrefs.SetInt("Cash", 0);
			PlayerPrefs.SetInt("Armor", 0);
			PlayerPrefs.SetInt("Health", 0);
			PlayerPrefs.SetInt("Bullet", 0);
			PlayerPrefs.SetInt("Health_equip", 0);
			PlayerPrefs.SetInt("Bullet_equip", 0);
			PlayerPrefs.SetInt("FirstSetting", 0);
			PlayerPrefs.SetString("NameGun1", "M16");
			PlayerPrefs.SetString("NameGun2", "AWP");
			PlayerPrefs.SetInt("GameLevel", 0);
			PlayerPrefs.SetInt("GameLevelMap1", 1);
			PlayerPrefs.SetFloat("VolumeGame", 1f);
			PlayerPrefs.SetInt("AWP_unlock", 1);
			PlayerPrefs.SetInt("ANACONDA_unlock", 1);
			PlayerPrefs.SetInt("M16_unlock", 1);
			// Save writes the defaults to storage at once rather than when the application quits.
			PlayerPrefs.Save();
		}
		// Only the first AudioSource that FindObjectOfType returns gets the saved volume; other
		// sources keep their own.
		if (UnityEngine.Object.FindObjectOfType<AudioSource>())
		{
			UnityEngine.Object.FindObjectOfType<AudioSource>().volume = PlayerPrefs.GetFloat("VolumeGame");
		}
		// Runs after the defaults, so GameLevelMap1 already exists on a first launch.
		UnlockMap();
		// Replaces the four button and title texts when the global switch in GameConfig is on.
		if (GameConfig.VN_VERSION)
		{
			TextGAME.BtnPlay.text = "Ch\u01a1i";
			TextGAME.BtnStoreGame.text = "Cửa H\u00e0ng";
			TextGAME.BtnMoreGame.text = "Tr\u00f2 Chơi Kh\u00e1c";
			TextGAME.Level.text = "M\u00e0n Chơi";
		}
	}

	public void IAPButton()
	{
		// Reads the stored gold before the popup tweens in, so the label matches PlayerPrefs.
		Gold_View_IAP.text = PlayerPrefs.GetInt("GOLD").ToString();
		PopUpIAPGO.SetActive(true);
		TweenAlphaP2.PlayForward();
		TweenPositionP2.PlayForward();
	}

	public void IAP_3000G()
	{
		StartCoroutine(WaitBuyIAP("cash1"));
	}

	public void IAP_7500G()
	{
		StartCoroutine(WaitBuyIAP("cash2"));
	}

	public void IAP_18000G()
	{
		StartCoroutine(WaitBuyIAP("cash3"));
	}

	public void IAP_30000G()
	{
		StartCoroutine(WaitBuyIAP("cash4"));
	}

	/// <summary>
	/// Waits 0.1 s and then shows the processing panel. It stays up until AddGoldIAP, ErrorIAP or
	/// CloseIAPCancel switches back.
	/// </summary>
	private IEnumerator WaitBuyIAP(string iap)
	{
		yield return new WaitForSeconds(0.1f);
		NonProgess.SetActive(false);
		Progessing.SetActive(true);
	}

	/// <summary>
	/// Must be run through StartCoroutine. Shows the error text for 1 s, then restores the
	/// processing text for the next try and brings back the idle panel.
	/// </summary>
	public IEnumerator ErrorIAP()
	{
		IAPload.text = "ERROR CONNECT IN APP PURCHASE";
		yield return new WaitForSeconds(1f);
		NonProgess.SetActive(true);
		IAPload.text = "PROGESSING...";
		Progessing.SetActive(false);
	}

	public void CloseIAPCancel()
	{
		NonProgess.SetActive(true);
		Progessing.SetActive(false);
	}

	public void CloseIAPPopUp()
	{
		TweenAlphaP2.PlayReverse();
		// Setting from to +1000 before PlayReverse makes the popup leave on the side opposite to
		// where it came in.
		TweenPositionP2.from = new Vector3(1000f, 0f, 0f);
		TweenPositionP2.PlayReverse();
		StartCoroutine("EndTweenNoBtn2");
	}

	private IEnumerator EndTweenNoBtn2()
	{
		// After 0.35 s, from goes back to -1000 so the next PlayForward comes in from that side
		// again, and only then is the popup hidden.
		yield return new WaitForSeconds(0.35f);
		TweenPositionP2.from = new Vector3(-1000f, 0f, 0f);
		PopUpIAPGO.SetActive(false);
	}

	public void AddGoldIAP(int GoldAdd)
	{
		// Adds to the stored total and re-reads it for the label; for example, 1500 stored plus
		// GoldAdd 3000 shows 4500.
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + GoldAdd);
		PlayerPrefs.Save();
		Gold_View_IAP.text = PlayerPrefs.GetInt("GOLD").ToString();
		NonProgess.SetActive(true);
		Progessing.SetActive(false);
	}

	public void FreeGoldVideoAd()
	{
		// Fixed reward of 1000 gold. FreeGoldWindow then stays open until CloseFreeGold hides it.
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 1000);
		PlayerPrefs.Save();
		Gold_View_IAP.text = PlayerPrefs.GetInt("GOLD").ToString();
		NonProgess.SetActive(true);
		Progessing.SetActive(false);
		FreeGoldWindow.SetActive(true);
	}

	public void CloseFreeGold()
	{
		FreeGoldWindow.SetActive(false);
	}

	public void LoadVideoAd()
	{
		StartCoroutine(LoadVdAd());
	}

	private IEnumerator LoadVdAd()
	{
		yield return new WaitForSeconds(0.1f);
		NonProgess.SetActive(false);
		Progessing.SetActive(true);
		// With no ad, the message appears after 1 s and stays for another 1 s, then the label and
		// panels are reset.
		if (!LoadADBool)
		{
			yield return new WaitForSeconds(1f);
			IAPload.text = "NO VIDEO AD";
			yield return new WaitForSeconds(1f);
			NonProgess.SetActive(true);
			IAPload.text = "PROGESSING...";
			Progessing.SetActive(false);
		}
	}

	public void UnlockMap()
	{
		// GetInt returns 0 for a missing key. Map 2 opens once map 1's counter passes 4, and map 3
		// once map 2's counter does. HasKey stops an existing counter from being reset to 1, and a
		// map 2 counter just set to 1 cannot open map 3 in the same call.
		if (PlayerPrefs.GetInt("GameLevelMap1") > 4 && !PlayerPrefs.HasKey("GameLevelMap2"))
		{
			PlayerPrefs.SetInt("GameLevelMap2", 1);
		}
		if (PlayerPrefs.GetInt("GameLevelMap2") > 4 && !PlayerPrefs.HasKey("GameLevelMap3"))
		{
			PlayerPrefs.SetInt("GameLevelMap3", 1);
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.G))
		{
			PlayerPrefs.SetInt("GOLD", 10000);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Moves from the main panel to the map panel; BackBtn reverses both the panels and the
	/// background.
	/// </summary>
	public void PlayBtnMh1()
	{
		BG.spriteName = "bgmap";
		MH1GO.SetActive(false);
		MH2GO.SetActive(true);
	}

	public void MoreGameBtnMh1()
	{
		Application.OpenURL("https://apps.example/developer/sample-studio/id000000000");
	}

	public void QuitBtn()
	{
		Application.Quit();
	}

	public void ChooseLVBtn(GameObject Level)
	{
		// Buttons are named by 1-based level number, and GameLevel is stored 0-based: a button
		// named 5 stores 4. int.Parse throws on a name that is not a whole number.
		PlayerPrefs.SetInt("GameLevel", int.Parse(Level.name) - 1);
		PlayerPrefs.Save();
		MHLVGO.SetActive(false);
		MH3GO.SetActive(true);
	}

	public void ChoseLv(int id)
	{
		// Same as ChooseLVBtn, but the 1-based number comes in directly.
		PlayerPrefs.SetInt("GameLevel", id - 1);
		PlayerPrefs.Save();
		MHLVGO.SetActive(false);
		MH3GO.SetActive(true);
	}

	public void UnlockBtn(GameObject Map)
	{
		// All locked maps share one popup, so the chosen map's name is kept here.
		MapChooseUnLock = Map.name;
		PopUpGO.SetActive(true);
		TweenAlphaP.PlayForward();
		TweenPositionP.PlayForward();
	}

	public void NoButtonPopup()
	{
		TweenAlphaP.PlayReverse();
		TweenPositionP.from = new Vector3(1000f, 0f, 0f);
		TweenPositionP.PlayReverse();
		// Started by name, like EndTweenNoBtn2 for the purchase popup.
		StartCoroutine("EndTweenNoBtn");
	}

	private IEnumerator EndTweenNoBtn()
	{
		yield return new WaitForSeconds(0.35f);
		TweenPositionP.from = new Vector3(-1000f, 0f, 0f);
		PopUpGO.SetActive(false);
	}

	public void YesButtonPopup()
	{
	}

	public void BackBtn()
	{
		MH1GO.SetActive(true);
		MH2GO.SetActive(false);
		BG.spriteName = "bg";
	}

	public void ChooseMission(GameObject MisGO)
	{
		// Map buttons are named by map number. That number goes to ShopGUI.MisScene and picks the
		// progress key; any number outside 1–4 keeps the MapLevelMax from the previous call.
		ShopGUI.MisScene = int.Parse(MisGO.name);
		switch (int.Parse(MisGO.name))
		{
		case 1:
			MapLevelMax = PlayerPrefs.GetInt("GameLevelMap1");
			break;
		case 2:
			MapLevelMax = PlayerPrefs.GetInt("GameLevelMap2");
			break;
		case 3:
			MapLevelMax = PlayerPrefs.GetInt("GameLevelMap3");
			break;
		case 4:
			MapLevelMax = PlayerPrefs.GetInt("GameLevelMap4");
			break;
		}
		// Example: a stored value of 3 hides the locks and shows stars on entries 0 and 1, and
		// entries from 2 onward show locks.
		for (int i = 0; i < MapLevelMax - 1; i++)
		{
			LockGO[i].SetActive(false);
			Stars[i].SetActive(true);
		}
		// Starts where the first loop stopped, so every LockGO entry is set on each call.
		for (int j = MapLevelMax - 1; j < LockGO.Length; j++)
		{
			LockGO[j].SetActive(true);
			Stars[j].SetActive(false);
		}
		MH2GO.SetActive(false);
		MHLVGO.SetActive(true);
	}

	public void ChooseMap(int index)
	{
		// Same steps as ChooseMission, with the map number passed in and the level-screen
		// background set.
		BG.spriteName = "bg2";
		ShopGUI.MisScene = index;
		switch (index)
		{
		case 1:
			MapLevelMax = PlayerPrefs.GetInt("GameLevelMap1");
			break;
		case 2:
			MapLevelMax = PlayerPrefs.GetInt("GameLevelMap2");
			break;
		case 3:
			MapLevelMax = PlayerPrefs.GetInt("GameLevelMap3");
			break;
		case 4:
			MapLevelMax = PlayerPrefs.GetInt("GameLevelMap4");
			break;
		}
		for (int i = 0; i < MapLevelMax - 1; i++)
		{
			LockGO[i].SetActive(false);
			Stars[i].SetActive(true);
		}
		for (int j = MapLevelMax - 1; j < LockGO.Length; j++)
		{
			LockGO[j].SetActive(true);
			Stars[j].SetActive(false);
		}
		MH2GO.SetActive(false);
		MHLVGO.SetActive(true);
	}

	public void Back2Btn()
	{
		MH2GO.SetActive(true);
		MHLVGO.SetActive(false);
		BG.spriteName = "bgmap";
	}

	public void HomeBtn()
	{
		// Goes back from the post-level panel to the main panel and turns bot back on.
		bot.SetActive(true);
		BG.spriteName = "bg";
		MH1GO.SetActive(true);
		MH3GO.SetActive(false);
	}
}
