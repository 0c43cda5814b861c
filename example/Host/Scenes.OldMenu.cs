using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The two versions of the old NGUI menu, each a scene of its own. Scene 1: GUIMenu's 3D room
	/// (a camera drifting before the tables, the mission, shop, equip and casino windows, the volume
	/// bar) and the scene's analytics and screenshot key. Scene 6: GUINewMenu's panels (home, maps,
	/// levels, the shop with WeaponController's gun list and preview, the popups).
	/// </summary>
	public static partial class Scenes
	{
		/// <summary>The guns of the old shop: scroll items, lock marks and preview models share the name.</summary>
		static readonly string[] oldMenuGuns = { "ANACONDA", "AWP", "M16", "XM8", "AK47" };

		static partial void BuildOldMenu()
		{
			Builder b = new Builder();
			Engine.RegisterPrefab("OldMenu/MAP2", () => new GameObject("MAP2"));
			Camera cam = b.Add<Camera>("Main Camera");
			cam.tag = "MainCamera";
			cam.gameObject.AddComponent<AudioSource>();
			cam.transform.position = new Vector3(49f, 25f, -28.5f);
			GameObject posView = b.Add("PosView");
			posView.transform.position = new Vector3(49f, 25f, 0f);
			cam.transform.LookAt(posView.transform);
			// The tables, all in the camera's view: Mission at PosView, the others around it.
			Table(b, "Mission", new Vector3(49f, 25f, 0f));
			Table(b, "Shop", new Vector3(64f, 25f, 0f));
			Table(b, "Equip", new Vector3(34f, 25f, 0f));
			Table(b, "Casino", new Vector3(49f, 36f, 0f));
			Table(b, "MoreGame", new Vector3(49f, 14f, 0f));
			b.Add("MissionBtnView").transform.position = new Vector3(20f, 25f, -10f);
			b.Add("ShopBtnView").transform.position = new Vector3(80f, 25f, -10f);
			b.Add("EquipBtnView").transform.position = new Vector3(20f, 25f, 10f);
			b.Add("CasinoBtnView").transform.position = new Vector3(80f, 25f, 10f);
			b.Add("AdmobManager", typeof(AdmobManager));
			b.Add("AnalyticsManager", typeof(GoogleAnalyticsV4), typeof(AnalyticsManager));
			b.Add("Chupanh", typeof(Chupanh));

			GUIMenu menu = b.Add<GUIMenu>("GUIMenu");
			menu.mainCamTransform = cam.transform;
			menu.MAP2 = Resources.Load<GameObject>("OldMenu/MAP2");
			b.Add("TweenSwitch", typeof(TweenAlpha));
			GameObject[] windows = new[] { "ShopGUI", "EquipGUI", "MissionGUI", "CasinoGUI", "Loading", "VolumeSlide" }.Select(w => b.Add(w)).ToArray();
			b.Add("BackGround3d");
			b.Add("Logo");
			GameObject missionGUI = windows[2], volume = windows[5];
			menu.MapMission = b.Add<UISprite>("MapMission", missionGUI);
			menu.MapMission.width = 1024;
			menu.MapMission.height = 600;
			menu.TweenMap = menu.MapMission.gameObject.AddComponent<TweenScale>();
			menu.TweenMap.to = new Vector3(2f, 2f, 1f);
			menu.ButtonMission = Enumerable.Range(1, 5).Select(level =>
			{
				checkMission mission = b.Add<checkMission>("Mission" + level, missionGUI);
				mission.LevelChoose = level;
				return mission.gameObject;
			}).ToArray();
			b.Add<UISprite>("LoadingSprite", windows[4]);
			b.Add<UISprite>("FakeLoadingSprite").enabled = false;
			b.Add<UISlider>("VolumeSlider", volume).value = 1f;
			b.Add<TweenScale>("VolumeSlideForeground", volume);
			b.Add<TweenScale>("VolumeThumb", volume);
			b.Fill();
			foreach (GameObject hidden in windows)
				hidden.SetActive(false);
		}

		static partial void BuildNewMenu()
		{
			Builder b = new Builder();
			b.Add("Main Camera", typeof(Camera), typeof(AudioSource)).tag = "MainCamera";
			GUINewMenu newMenu = b.Add<GUINewMenu>("GUINewMenu");
			b.Add<UISprite>("BG").spriteName = "bg";
			GameObject mh1 = b.Add("MH1GO"), mh2 = b.Add("MH2GO"), lv = b.Add("MHLVGO"), mh3 = b.Add("MH3GO");
			newMenu.TextGAME = new GUINewMenu.TextInGame
			{
				BtnPlay = NewLabel(b, "BtnPlay", mh1, "PLAY"),
				BtnStoreGame = NewLabel(b, "BtnStoreGame", mh1, "STORE"),
				BtnMoreGame = NewLabel(b, "BtnMoreGame", mh1, "MORE GAMES"),
				Level = NewLabel(b, "Level", lv, "LEVEL")
			};
			for (int map = 1; map <= 4; map++)
			{
				b.Add(map.ToString(), mh2);
				if (map > 1)
					Builder.Set(newMenu, "LOCKMAPBOX" + map, b.Add<BoxCollider>("LOCKMAP" + map, mh2));
			}
			// Seven levels a map: each button holds its lock mark and its stars.
			newMenu.LockGO = new GameObject[7];
			newMenu.Stars = new GameObject[7];
			for (int level = 1; level <= 7; level++)
			{
				GameObject button = b.Add(level.ToString(), lv);
				newMenu.LockGO[level - 1] = b.Add("Lock" + level, button);
				newMenu.Stars[level - 1] = b.Add("Stars" + level, button);
			}
			newMenu.ShopGUI = mh3.AddComponent<ShopNewGUI>();
			GameObject popUp = b.Add("PopUpGO", typeof(TweenAlpha), typeof(TweenPosition));
			newMenu.TweenAlphaP = popUp.GetComponent<TweenAlpha>();
			newMenu.TweenPositionP = popUp.GetComponent<TweenPosition>();
			newMenu.TweenPositionP.from = new Vector3(-1000f, 0f, 0f);
			GameObject iap = b.Add("PopUpIAPGO", typeof(TweenAlpha), typeof(TweenPosition));
			newMenu.TweenAlphaP2 = iap.GetComponent<TweenAlpha>();
			newMenu.TweenPositionP2 = iap.GetComponent<TweenPosition>();
			newMenu.TweenPositionP2.from = new Vector3(-1000f, 0f, 0f);
			newMenu.Gold_View_IAP = NewLabel(b, "Gold_View_IAP", iap, "0");
			b.Add("NonProgess", iap);
			GameObject progress = b.Add("Progessing", iap);
			newMenu.IAPload = NewLabel(b, "IAPload", progress, "PROGESSING...");
			GameObject freeGold = b.Add("FreeGoldWindow");
			b.Add("bot");

			// The old shop's gun list and preview, in the shop panel that a level choice opens.
			WeaponController weapons = b.Add<WeaponController>("WeaponController", mh3);
			PreviewGun preview = b.Add<PreviewGun>("PreviewGun", mh3);
			preview.guns = oldMenuGuns.Select(gun => b.Add(gun, preview.gameObject)).ToArray();
			GameObject list = b.Add("GunList", mh3);
			Builder.Set(weapons, "checkLocks", oldMenuGuns.Select(gun =>
			{
				CheckLock item = b.Add<CheckLock>(gun, list);
				item.lockIcon = b.Add("Lock", item.gameObject);
				return item;
			}).ToArray());

			b.Fill();
			foreach (GameObject hidden in preview.guns.Skip(1).Concat(new[] { mh2, lv, mh3, popUp, iap, progress, freeGold }))
				hidden.SetActive(false);
		}

		static void Table(Builder b, string name, Vector3 at)
		{
			BoxCollider table = b.Add<BoxCollider>(name);
			table.tag = "Button";
			table.transform.position = at;
			table.size = new Vector3(10f, 10f, 2f);
		}

		static UILabel NewLabel(Builder b, string name, GameObject parent, string text)
		{
			UILabel label = b.Add<UILabel>(name, parent);
			label.text = text;
			return label;
		}
	}
}
