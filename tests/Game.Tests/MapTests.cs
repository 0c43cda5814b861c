/*
 * Drives the selectMap screen through host commands and checks what it prints and saves. Each test
 * starts from fresh PlayerPrefs and, where it needs progress, saves it through Won before the
 * scene loads. The tests cover the chosen map and level and their drops, lock and unlock messages,
 * star-gift payouts, Win Ticket checks and the load into the map scene. Part reads widgets
 * straight from MapController.ins, so the tests can check their active flags and text. Drops reads
 * the reward sprites from the scene's DropController.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class MapTests
	{
		/// <summary>Saves chapter one with its first levels open and won with three stars each.</summary>
		static void Won(int levels)
		{
			Map map = new Map(0);
			map.init();
			for (int i = 0; i < levels; i++)
			{
				foreach (LevelAchi a in map.levels[i].levelAchi)
					a.makeDone();
				map.levels[i].locked = false;
			}
			map.saveToPref();
		}

		/// <summary>
		/// Returns the GameObject held in the named field of the running MapController, for example
		/// its play button or unlock text.
		/// </summary>
		static GameObject Part(string field)
		{
			return Host.Builder.Get<GameObject>(MapController.ins, field);
		}

		static string Drops()
		{
			DropController dc = Play.Get<DropController>();
			// Pairs each background with the icon at the same index and stops at the shorter
			// array. A background sprite "WHITE" with an icon "COAT" gives "WHITE COAT".
			return string.Join(", ", dc.bgs.Zip(dc.icons, (bg, icon) => bg.sprite.name + " " + icon.sprite.name));
		}

		[Fact]
		public void ChoosingLevelsOnTwoMapsShowsEachWithItsDropsAndKeepsTheChoice()
		{
			Play.Start();
			Assert.Contains("selectMap/levelName: 1-3 Deserted neighborhood", Play.Do("UIController.openSelectMap", "level3.onSelected", "show"));
			Assert.Equal("WHITE COAT, WHITE SHOE, WHITE HELMET", Drops());
			string shown = Play.Do("selectMap.next", "level2.onSelected", "show");
			Assert.Contains("selectMap/mapName: Old forest", shown);
			Assert.Contains("selectMap/levelName: 2-2 Entering the jungle", shown);
			Assert.Equal("GREEN GLOVER, GREEN ARMOR, GREEN SHOE", Drops());
			// Going home and reopening selectMap still shows 2-2, so the choice survives leaving
			// the screen.
			Assert.Contains("selectMap/levelName: 2-2 Entering the jungle", Play.Do("UIController.openmap1", "UIController.openSelectMap", "show"));
			// The saved indices are zero-based: map two, level two gives 1 and 1.
			Assert.Equal(1, PlayerPrefs.GetInt("SELECTMAP"));
			Assert.Equal(1, PlayerPrefs.GetInt("SELECTLEVEL"));
		}

		[Fact]
		public void LockedLevelHidesPlayAndTellsWhatUnlocksIt()
		{
			// With two levels won, level 3 stays locked and shows what unlocks it. wonPreLevel is
			// on because the level before it was won.
			Play.Start(before: () => Won(2));
			Play.Do("UIController.openSelectMap", "level3.onSelected");
			Text unlock = Part("unlockText").GetComponent<Text>();
			Assert.False(Part("playBtn").activeSelf);
			Assert.True(unlock.gameObject.activeSelf);
			Assert.Equal("Get 3 stars", unlock.text);
			Assert.True(Part("wonPreLevel").activeSelf);
			Play.Do("level4.onSelected");
			Assert.Equal("Get 5 stars", unlock.text);
			Assert.False(Part("wonPreLevel").activeSelf);
			Play.Do("level2.onSelected");
			Assert.True(Part("playBtn").activeSelf);
			Assert.False(unlock.gameObject.activeSelf);
			// Switches to another map, where the shown level is held back by the previous map's
			// stars, so the requirement text changes and Play stays hidden.
			Play.Do("selectMap.back");
			Assert.Equal("Get 25 stars of previous exposide", unlock.text);
			Assert.False(Part("playBtn").activeSelf);
		}

		[Fact]
		public void StarGiftPaysEachTierOnceWhenItsStarsAreReached()
		{
			Play.Start(before: () => Won(4));
			Play.Do("UIController.openSelectMap");
			Assert.True(Part("getRewardBtn").activeSelf);
			Assert.Contains("goldBonus: 100", Play.Do("show"));
			string shown = Play.Do("selectMap.rewardGift", "show");
			// Four won levels reach the first tier, so the first claim adds the shown 100 to the
			// starting 5500. The next tier of 200 asks for 20 stars, so the button goes away.
			Assert.Equal(5600, PlayerPrefs.GetInt("GOLD"));
			Assert.Contains("goldBonus: 200", shown);
			Assert.Contains("notEnoughtStar: Must get 20 stars on this eposide", shown);
			Assert.False(Part("getRewardBtn").activeSelf);
			Won(10);
			Play.Do("UIController.openmap1", "UIController.openSelectMap");
			Assert.True(Part("getRewardBtn").activeSelf);
			// With ten levels won, the two claims add 500 in all (5600 to 6100), which is the 200
			// tier plus 300 more. After that the gift button hides on this map, and the next map
			// shows its own.
			Play.Do("selectMap.rewardGift", "selectMap.rewardGift");
			Assert.Equal(6100, PlayerPrefs.GetInt("GOLD"));
			Assert.False(Part("giftButton").activeSelf);
			Play.Do("selectMap.next");
			Assert.True(Part("giftButton").activeSelf);
		}

		[Fact]
		public void TicketNeedsStockAndTwoStarsAndSpendingOneShowsTheSlider()
		{
			Play.Start(before: () => Won(1));
			Assert.Contains("Your Win Ticket is out of stock", Play.Do("UIController.openSelectMap", "selectMap.openTicket", "show"));
			Assert.True(Part("btnNotEnoughtTicket").activeSelf);
			PlayerPrefs.SetInt("TICKET", 2);
			Assert.Contains("2 stars of this exposide", Play.Do("level2.onSelected", "selectMap.openTicket", "show"));
			Assert.True(Part("btnNotEnoughtStar").activeSelf);
			Assert.Contains("2 stars of next exposide", Play.Do("selectMap.checkExpressionTicket", "show"));
			Assert.Contains("txtAmountTicket: In Stock 2", Play.Do("level1.onSelected", "selectMap.openTicket", "show"));
			Play.Do("selectMap.checkSpendTicket");
			Assert.Equal(1, PlayerPrefs.GetInt("TICKET"));
			Assert.NotNull(Play.Find("selectMap/UITicket/slider"));
		}

		[Fact]
		public void PlayLoadsTheLevelPrefabThenTheMapScene()
		{
			Play.Start(before: () => Won(2));
			Play.Do("UIController.openSelectMap", "level2.onSelected", "UIController.playGame", "frames 20");
			// Twenty frames let the loading step finish. Picking level two of map one loads the
			// resource Map1/12 and the MAP1 scene, and saves indices 0 and 1.
			Assert.Same(Resources.Load("Map1/12"), LoadingHelper.aiToInstantiate);
			Assert.Equal("MAP1", SceneManager.GetActiveScene().name);
			Assert.Equal(0, PlayerPrefs.GetInt("SELECTMAP"));
			Assert.Equal(1, PlayerPrefs.GetInt("SELECTLEVEL"));
		}
	}
}
