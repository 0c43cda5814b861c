using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The build list, each scene built in code with plain placeholder objects. Each part of the
	/// menu is added by its own method, once before the fields are filled and once after.
	/// </summary>
	public static partial class Scenes
	{
		/// <summary>The address of the server stand-in, for the scripts that call a server.</summary>
		public static string server = Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:8080/";

		public static void Register()
		{
			Engine.RegisterScene(0, "Menu", BuildMenu);
			Engine.RegisterScene(1, "OldMenu", () => BuildOldMenu());
			Engine.RegisterScene(6, "NewMenu", () => BuildNewMenu());
			for (int m = 1; m <= 4; m++)
			{
				int map = m;
				Engine.RegisterScene(m + 1, "MAP" + m, () => BuildLevel(map));
			}
			RegisterLevelPrefabs();
		}

		static partial void BuildOldMenu();
		static partial void BuildNewMenu();
		static partial void BuildLevel(int map);
		static partial void RegisterLevelPrefabs();
		static partial void GunScreens(Builder b, bool filled);
		static partial void AccessoryScreens(Builder b, bool filled);
		static partial void MapScreens(Builder b, bool filled);
		static partial void GiftScreens(Builder b, bool filled);
		static partial void ServiceParts(Builder b, bool filled);

		/// <summary>The screens that UIController shows and hides; only home is shown at the start.</summary>
		public static readonly string[] menuScreens =
		{
			"home", "selectMap", "raTran", "shop", "selectGun", "main", "botOfRatran", "playerInfo", "gunUpgrade",
			"gunUpgradeObj", "gunPreviewObj", "hero3D", "accessories", "shopAccess", "monthGift", "loading",
			"settingDialog", "mailboxDialog", "freeGoldDialog", "notEnoughtMoney", "loadingFake"
		};

		static void BuildMenu()
		{
			Builder b = new Builder();
			b.Add("FirstSetting", typeof(FirstSetting));
			b.Add("TopController", typeof(TopController));
			b.Add("BGSoundHelper", typeof(AudioSource), typeof(BGSoundHelper));
			b.lengths["BGMusic"] = 3;
			b.lengths["arrImgTab"] = 3;
			b.lengths["arrTabTop"] = 3;
			// The map thumbnails of MapController and AccessoriesController.
			for (int m = 1; m <= 4; m++)
				b.lengths["map" + m + "Thumbl"] = 10;
			UIController ui = b.Add<UIController>("UIController");
			foreach (string screen in menuScreens)
				b.Add(screen);
			GameObject.Find("loading").AddComponent<LoadingHelper>();
			TalkingController talk = b.Add<TalkingController>("talking");
			// Who speaks each line, from DEFINE's story text: the commander (and Rox) on the left, Charlie on the right.
			TalkingStep[] first = Story(DEFINE.TALK_DESEN.Keys, 1, 3);
			first[7].isGirl = true;
			Builder.Set(talk, "LIST_TALK", first);
			Builder.Set(talk, "LIST_TALK1", Story(DEFINE.TALK_DESEN1.Keys, 3, 5));
			Builder.Set(talk, "LIST_TALK2", Story(DEFINE.TALK_DESEN2.Keys, 1, 5));
			Builder.Set(talk, "LIST_TALK3", Story(DEFINE.TALK_DESEN3.Keys, 0, 2, 4, 6));
			// The tutorial that the end of the first conversation opens, beside the talk.
			GameObject tutorial = b.Add("tutorial");
			Builder.Set(talk, "tutorial", tutorial);
			SetupLanguage language = b.Add<SetupLanguage>("SetupLanguage");
			language.LABEL = new[]
			{
				Label(b, language, "txtPlay", "CHƠI", "PLAY"),
				Label(b, language, "txtShop", "CỬA HÀNG", "SHOP")
			};
			GunScreens(b, false);
			AccessoryScreens(b, false);
			MapScreens(b, false);
			GiftScreens(b, false);
			ServiceParts(b, false);
			b.Fill();
			foreach (string screen in menuScreens.Where(s => s != "home"))
				GameObject.Find(screen)?.SetActive(false);
			foreach (GameObject go in Builder.Get<GameObject[]>(ui, "arrTabTop"))
				go.SetActive(false);
			GameObject.Find("talking").SetActive(false);
			tutorial.SetActive(false);
			GunScreens(b, true);
			AccessoryScreens(b, true);
			MapScreens(b, true);
			GiftScreens(b, true);
			ServiceParts(b, true);
		}

		/// <summary>A conversation of the story: Charlie speaks the lines given, the left speaker the others.</summary>
		static TalkingStep[] Story(System.Collections.Generic.IEnumerable<int> ids, params int[] charlie)
		{
			return ids.Select(id => new TalkingStep { id = id, leftPerson = !charlie.Contains(id) }).ToArray();
		}

		static SetupLanguage.Lang Label(Builder b, SetupLanguage owner, string name, string vn, string en)
		{
			return new SetupLanguage.Lang { label = b.Add<Text>(name, owner.gameObject), vnString = vn, enString = en };
		}

		static void Parts(Builder b, Component owner, params string[] fields)
		{
			Parts(b, owner, owner.gameObject, fields);
		}

		/// <summary>A child of parent per field of owner, named after it, with the field's component (none for a GameObject), set on the field.</summary>
		static void Parts(Builder b, Component owner, GameObject parent, params string[] fields)
		{
			foreach (string field in fields)
			{
				Type type = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FieldType;
				GameObject go = b.Add(field, parent);
				Builder.Set(owner, field, type == typeof(GameObject) ? go : go.AddComponent(type));
			}
		}
	}
}
