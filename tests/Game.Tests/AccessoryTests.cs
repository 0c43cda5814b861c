/*
 * Tests for the accessory upgrade screen. Each test seeds a Player and an AccessoriesWrapper
 * before the menu opens, then drives the screens with Play.Do commands that name a controller
 * method. Results are read three ways: from a fresh AccessoriesWrapper, from PlayerPrefs gold, and
 * from label texts found by object path. The level label shows the stored level plus one, so
 * stored level 1 appears as "2".
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class AccessoryTests
	{
		/// <summary>Starts the menu with a player at level 5 (stored 4) and white parts: 20 for the helmet, 2 for the coat.</summary>
		static void StartWithParts(int exp = 300, int helmetParts = 20)
		{
			Play.Start("0", () =>
			{
				Player p = new Player();
				p.init();
				// With 300 experience the stored level is 4, which caps accessory upgrades at
				// level 4. With 0 experience the first upgrade is already refused.
				p.addExp(exp);
				AccessoriesWrapper w = new AccessoriesWrapper();
				// 20 white helmet parts are enough for three upgrades but not a fourth. The 2 coat
				// parts fall short of even the first coat upgrade.
				w.addPart(DEFINE.HELMET, helmetParts, AccessoriPartType.WHITE);
				w.addPart(DEFINE.COAT, 2, AccessoriPartType.WHITE);
			});
		}

		static string Text(string path)
		{
			return Play.Find(path).GetComponent<UnityEngine.UI.Text>().text;
		}

		/// <summary>
		/// A new wrapper is built on every call, so each assertion reads the accessory data afresh
		/// after the commands ran.
		/// </summary>
		static Accessories Saved(string code)
		{
			return new AccessoriesWrapper().D[code];
		}

		[Fact]
		public void UpgradeSpendsGoldAndPartsShowsOldAndNewStatsAndRaisesThePlayersHp()
		{
			StartWithParts();
			Player player = new Player();
			player.init();
			// The baseline HP is read before the upgrade. Both the popup's old value and the later
			// totals are measured against it.
			int hpBefore = player.getAllHp();
			Assert.DoesNotContain("[exception]", Play.Do("UIController.openShopAccessories", "shopAccess.updateAcc"));
			// Going from level 0 to 1 costs 200 gold (5500 to 5300) and 5 of the 20 parts. The
			// part label reads "held/needed next", here 15 of 6.
			Assert.Equal(1, Saved(DEFINE.HELMET).level);
			Assert.Equal(15, Saved(DEFINE.HELMET).whitePart.numberHave);
			Assert.Equal("5300", Text("TopController/goldLabel"));
			Assert.Equal("2", Text("shopAccess/level"));
			Assert.Equal("15/6", Text("shopAccess/part0/whiteText"));
			Assert.Equal(hpBefore.ToString(), Text("shopAccess/upgradeSuccess/oldValue_HP"));
			// The gain comes from the helmet's entry in ACCESSORIES_INCREAHP, so the expected HP
			// follows that table.
			int gain = AccessoriesDefine.ACCESSORIES_INCREAHP[DEFINE.HELMET];
			Assert.Equal((hpBefore + gain).ToString(), Text("shopAccess/upgradeSuccess/newValue_HP"));
			Play.Do("UIController.openInfoPlayer");
			Assert.Equal((hpBefore + gain).ToString(), Text("playerInfo/info/tabDefault_hp"));
			Assert.Equal("Lv:2", Text("playerInfo/info/textLvMu"));
		}

		[Fact]
		public void RefusalsNameTheFirstShortfallAndChangeNothing()
		{
			// The player's level is the first check that fails here, ahead of parts and gold.
			StartWithParts(exp: 0);
			Play.Do("UIController.openShopAccessories", "shopAccess.updateAcc");
			Assert.Contains("can not more than level of Player", Text("shopAccess/panelLinkToShop/content"));

			StartWithParts();
			// The coat has parts short but gold enough. The refusal panel then offers the
			// accessory-card button, and level and parts stay as they were.
			Play.Do("UIController.openShopAccessories", "shopAccess.selectAccessori COAT", "shopAccess.updateAcc");
			Assert.Contains("accessori card", Text("shopAccess/panelLinkToShop/content"));
			Assert.True(Play.Find("shopAccess/panelLinkToShop/accButton").activeSelf);
			Assert.Equal(0, Saved(DEFINE.COAT).level);
			Assert.Equal(2, Saved(DEFINE.COAT).whitePart.numberHave);

			// Dropping gold to 100 while the helmet has parts makes gold the only shortfall. The
			// success popup is never created.
			PlayerPrefs.SetInt("GOLD", 100);
			Play.Do("shopAccess.selectAccessori HELMET", "shopAccess.updateAcc");
			Assert.Contains("enought gold", Text("shopAccess/panelLinkToShop/content"));
			Assert.True(Play.Find("shopAccess/panelLinkToShop/goldButton").activeSelf);
			Assert.Equal(0, Saved(DEFINE.HELMET).level);
			Assert.Null(Play.Find("shopAccess/upgradeSuccess"));
		}

		[Fact]
		public void QuickUpgradeStopsWhenPartsRunOutOrAtThePlayersLevel()
		{
			StartWithParts();
			Play.Do("UIController.openShopAccessories");
			Assert.NotNull(Play.Find("shopAccess/helmetNotifi"));
			Play.Do("shopAccess.callQuickUpdate");
			Assert.Null(Play.Find("shopAccess/helmetNotifi"));
			Assert.Equal(3, Saved(DEFINE.HELMET).level);
			// Three upgrades at 200, 300 and 400 gold take 5500 down to 4600. The parts stop the
			// run at level 3, shown as "4".
			Assert.Equal(5500 - 200 - 300 - 400, PlayerPrefs.GetInt("GOLD"));
			Assert.Equal("4", Text("shopAccess/upgradeSuccess/level"));

			StartWithParts(helmetParts: 100);
			Play.Do("UIController.openShopAccessories", "shopAccess.callQuickUpdate");
			// With 100 parts the parts no longer limit the run, so it stops at 4, the player's
			// stored level.
			Assert.Equal(4, Saved(DEFINE.HELMET).level);
		}

		[Fact]
		public void PlayerInfoButtonSelectsTheAccessoryAndGoOpensTheMapAtALevelDroppingThePart()
		{
			StartWithParts();
			// Index 1 selects the coat. Its second drop level is not open yet, so only the first
			// drop entry has a go button.
			Play.Do("UIController.openInfoPlayer", "info.OnSelectAccessories 1");
			Assert.Equal("Coat", Text("shopAccess/accName"));
			Assert.Equal("1-3  Deserted neighborhood", Text("shopAccess/levelDropItem1/levelDrop"));
			Assert.NotNull(Play.Find("shopAccess/levelDropItem0/goBtn"));
			Assert.Null(Play.Find("shopAccess/levelDropItem1/goBtn"));
			// Going to drop 0 closes the shop and opens map 0, level 0, whose drop list holds the
			// white coat part.
			Play.Do("shopAccess.go 0");
			Assert.Null(Play.Find("shopAccess"));
			MapController map = Play.Get<MapController>();
			Assert.Equal(0, map.curMap);
			Assert.Equal(0, map.curLevel);
			Assert.Contains(map.DC.drops, d => d.code == DEFINE.COAT && d.type == AccessoriPartType.WHITE);
		}
	}
}
