/*
 * Checks the older menu scenes, OldMenu with GUIMenu and NewMenu with GUINewMenu. Each seeds its
 * own first-run keys, which differ in name and value from the main menu's keys. Tapping a table
 * starts a delay of about twenty frames, and only after that does ShowWindown open the matching
 * window. Mission choice loads a MAP scene some frames later. The final tests check that the main
 * menu still works after these scenes ran first, and that the service hooks print or store what
 * they should.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	public class OldMenuTests
	{
		static string Scene()
		{
			return SceneManager.GetActiveScene().name;
		}

		/// <summary>
		/// Host command that taps the Mission table object.
		/// </summary>
		const string TapTable = "tap Mission";

		[Fact]
		public void GUIMenuFirstRunThenMissionTableStartsTheLevelScene()
		{
			Play.Start("OldMenu");
			// OldMenu's first run writes mixed-case keys such as Gold and leaves the main menu's
			// GOLD unset.
			Assert.Equal(2000, PlayerPrefs.GetInt("Gold"));
			Assert.Equal(1, PlayerPrefs.GetInt("Casino"));
			Assert.Equal("XM8", PlayerPrefs.GetString("NameGun1"));
			Assert.False(PlayerPrefs.HasKey("GOLD"));
			// ShowWindown right after the tap opens nothing, because the window only opens once
			// the tap's delay has passed.
			Play.Do(TapTable, "GUIMenu.ShowWindown");
			Assert.Null(Play.Find("MissionGUI"));
			Play.Do("frames 20", "GUIMenu.ShowWindown");
			Assert.NotNull(Play.Find("MissionGUI/Mission2"));
			// The scene is still OldMenu after 25 frames and is MAP2 ten frames later. Mission2
			// also saves GameLevel 1.
			Play.Do("GUIMenu.Mission Mission2", "frames 25");
			Assert.Equal("OldMenu", Scene());
			Play.Do("frames 10");
			Assert.Equal("MAP2", Scene());
			Assert.Equal(1, PlayerPrefs.GetInt("GameLevel"));
		}

		[Theory]
		[InlineData(1, "MAP1")]
		[InlineData(3, "MAP3")]
		[InlineData(4, "MAP4")]
		public void MissionLevelPicksItsMapByLevelModFour(int level, string scene)
		{
			Play.Start("OldMenu");
			Play.Get<GUIMenu>().ButtonMission[0].GetComponent<checkMission>().LevelChoose = level;
			Play.Do(TapTable, "frames 20", "GUIMenu.ShowWindown", "GUIMenu.Mission Mission1", "frames 35");
			Assert.Equal(scene, Scene());
		}

		[Fact]
		public void NewDayGrantsOneSpinUpToFiveAndStoresTheDay()
		{
			Play.Start("OldMenu", () =>
			{
				PlayerPrefs.SetInt("FirstSetting", 0);
				PlayerPrefs.SetInt("LastDay", 0);
				PlayerPrefs.SetInt("Casino", 4);
			});
			// A saved day of 0 differs from today, so one spin is added (4 to 5) and today is
			// stored. Resetting the day and reloading keeps 5, which shows five is the cap.
			Assert.Equal(5, PlayerPrefs.GetInt("Casino"));
			Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("LastDay"));
			PlayerPrefs.SetInt("LastDay", 0);
			Engine.LoadScene("OldMenu");
			Engine.Frames(2);
			Assert.Equal(5, PlayerPrefs.GetInt("Casino"));
			Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("LastDay"));
		}

		[Fact]
		public void ShopWindowOpensAfterItsLoadingAndCloseReturnsToTheTables()
		{
			Play.Start("OldMenu");
			// Twelve frames after ShowWindown only the fake loading sprite shows. Twelve more open
			// ShopGUI and hide Logo.
			Play.Do("tap Shop", "frames 20", "GUIMenu.ShowWindown", "frames 12");
			Assert.Null(Play.Find("ShopGUI"));
			Assert.True(Play.Find("FakeLoadingSprite").GetComponent<UISprite>().enabled);
			Play.Do("frames 12");
			Assert.NotNull(Play.Find("ShopGUI"));
			Assert.Null(Play.Find("Logo"));
			Play.Do("GUIMenu.CloseShop", "frames 10");
			Assert.Null(Play.Find("ShopGUI"));
			Play.Do("tap Shop", "frames 20", "GUIMenu.ShowWindown", "frames 24");
			Assert.NotNull(Play.Find("ShopGUI"));
		}

		[Theory]
		[InlineData("Equip", "EquipGUI")]
		[InlineData("Casino", "CasinoGUI")]
		public void TappingATableOpensItsWindow(string table, string window)
		{
			Play.Start("OldMenu");
			Play.Do("tap " + table, "frames 20", "GUIMenu.ShowWindown", "frames 24");
			Assert.NotNull(Play.Find(window));
		}

		[Fact]
		public void TappingMoreGameOpensItsLinkAndEmptyGroundOpensNothing()
		{
			Play.Start("OldMenu");
			Assert.Contains("[open url]", Play.Do("tap MoreGame"));
			// Screen point 10,10 hits no table, so no window opens even after the full delay.
			Play.Do("tap 10 10", "frames 20", "GUIMenu.ShowWindown", "frames 24");
			foreach (string window in new[] { "MissionGUI", "ShopGUI", "EquipGUI", "CasinoGUI" })
				Assert.Null(Play.Find(window));
		}

		[Fact]
		public void SavedVolumeAppliesAtTheNextStartAndTheSliderChangesIt()
		{
			Play.Start("OldMenu");
			PlayerPrefs.SetFloat("VolumeGame", 0.25f);
			Engine.LoadScene("OldMenu");
			Engine.Frames(2);
			Assert.Equal(0.25f, Play.Get<AudioSource>().volume);
			// The slider's value is applied and saved only when VolumeButton runs.
			Play.Do("GUIMenu.VolumeButtonShow", "VolumeSlider.set_value 0.4", "GUIMenu.VolumeButton");
			Assert.Equal(0.4f, Play.Get<AudioSource>().volume);
			Assert.Equal(0.4f, PlayerPrefs.GetFloat("VolumeGame"));
		}

		[Fact]
		public void GUINewMenuSeedsItsOwnFirstRunThenChoosesMapAndLevelAndPreviewsGuns()
		{
			Play.Start("NewMenu");
			Assert.Equal(1500, PlayerPrefs.GetInt("GOLD"));
			Assert.Equal("M16", PlayerPrefs.GetString("NameGun1"));
			Assert.False(PlayerPrefs.HasKey("Casino"));
			Play.Do("GUINewMenu.PlayBtnMh1", "GUINewMenu.ChooseMission MH2GO/1");
			Assert.NotNull(Play.Find("MHLVGO/1/Lock1"));
			// The third level button saves GameLevel 2 and sets ShopNewGUI's MisScene to 1.
			Play.Do("GUINewMenu.ChooseLVBtn MHLVGO/3");
			Assert.Equal(2, PlayerPrefs.GetInt("GameLevel"));
			Assert.Equal(1, Play.Get<ShopNewGUI>().MisScene);
			Play.Do("WeaponController.onSelectGunInScroll MH3GO/GunList/XM8", "WeaponController.refreshAllGunStatus");
			Assert.NotNull(Play.Find("MH3GO/PreviewGun/XM8"));
			Assert.Null(Play.Find("MH3GO/PreviewGun/ANACONDA"));
			Assert.Null(Play.Find("MH3GO/GunList/AWP/Lock"));
			Assert.NotNull(Play.Find("MH3GO/GunList/AK47/Lock"));
			Play.Do("GUINewMenu.HomeBtn");
			Assert.NotNull(Play.Find("MH1GO"));
			Assert.Null(Play.Find("MH3GO"));
		}

		[Fact]
		public void IAPButtonsOnlyShowProgressAndFreeGoldAddsAThousand()
		{
			Play.Start("NewMenu");
			string shown = Play.Do("GUINewMenu.IAPButton", "GUINewMenu.IAP_3000G", "frames 3", "show");
			Assert.Contains("Gold_View_IAP: 1500", shown);
			Assert.Contains("IAPload: PROGESSING...", shown);
			// The IAP button leaves gold unchanged at 1500. The free-gold video adds 1000, giving
			// 2500, and opens FreeGoldWindow.
			Play.Do("GUINewMenu.CloseIAPCancel", "GUINewMenu.FreeGoldVideoAd");
			Assert.Equal(2500, PlayerPrefs.GetInt("GOLD"));
			Assert.NotNull(Play.Find("FreeGoldWindow"));
			Play.Do("GUINewMenu.CloseIAPPopUp", "frames 11");
			Assert.Null(Play.Find("PopUpIAPGO"));
		}

		[Fact]
		public void MapTwoOpensPastLevelFourAndLevelsBelowTheMaxShowStars()
		{
			Play.Start("NewMenu", () =>
			{
				PlayerPrefs.SetInt("FirstSetting", 0);
				PlayerPrefs.SetInt("GameLevelMap1", 5);
			});
			// Reaching level 5 on map one writes GameLevelMap2 as 1 but does not create a key for
			// map three.
			Assert.Equal(1, PlayerPrefs.GetInt("GameLevelMap2"));
			Assert.False(PlayerPrefs.HasKey("GameLevelMap3"));
			Play.Do("GUINewMenu.PlayBtnMh1", "GUINewMenu.ChooseMap 1");
			Assert.NotNull(Play.Find("MHLVGO/4/Stars4"));
			Assert.Null(Play.Find("MHLVGO/4/Lock4"));
			Assert.NotNull(Play.Find("MHLVGO/5/Lock5"));
			Assert.Null(Play.Find("MHLVGO/5/Stars5"));
		}

		[Fact]
		public void GunShopOfTheMenuStillLoadsTheGunsAfterTheOldMenusFirstRun()
		{
			Play.Start("OldMenu");
			// Visiting NewMenu and then scene 0 after OldMenu's first run, with the load output
			// captured and dropped.
			Play.Capture(() =>
			{
				Engine.LoadScene("NewMenu");
				Engine.Frames(2);
				Engine.LoadScene(0);
				Engine.Frames(2);
			});
			foreach (string gun in new[] { "AWP", "M16", "XM8" })
			{
				string shown = Play.Do("UIController.openGun", "shop/list/" + gun + ".onSelected", "show");
				Assert.DoesNotContain("[exception]", shown);
				Assert.Contains("shop/name: " + gun, shown);
			}
		}

		[Fact]
		public void ServicesLogTheScreenStartPushGiveAnAdIdAndTakeScreenshots()
		{
			Assert.Contains("Analytics: screen OldMenu", Play.Start("OldMenu"));
			// The screenshot goes to the working folder: a temporary one, not the repository.
			string folder = Directory.GetCurrentDirectory(), temp = Directory.CreateTempSubdirectory().FullName;
			Directory.SetCurrentDirectory(temp);
			try
			{
				Assert.Contains("[screenshot] image1.png", Play.Do("key I"));
			}
			finally
			{
				Directory.SetCurrentDirectory(folder);
				Directory.Delete(temp, true);
			}
			Assert.Equal(2, PlayerPrefs.GetInt("image"));
			// Clears GameCenter's private static flag, so the next start runs its setup again, and
			// the later check sees it set.
			typeof(GameCenter).GetField("IsInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
			string menu = Play.Start();
			Assert.Contains("push started for app app-key", menu);
			Assert.Contains("Analytics: screen Menu", menu);
			Assert.True((bool)typeof(GameCenter).GetField("IsInitialized", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
			RanManager.getInstance();
			// RanManager.getInstance stores this encrypted value, read back here with a default of
			// 0.
			Assert.Equal(2017, PlayerPrefEncryption.GetInt("0000000x15", 0));
			Assert.StartsWith("YOUR_ANDROID_AD_UNIT_ID_", RanManager.getIdAdsAndroids());
		}
	}
}
