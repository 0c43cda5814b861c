/*
 * Tests for the gun shop, gun upgrade, loadout, item shop and player-info screens in the menu.
 * Fresh restarts the menu and, before it loads, resets two static values, ItemManager.EqI and
 * LoadingHelper.backFromPlay, which otherwise keep what an earlier test left. It then runs any
 * extra PlayerPrefs setup. Own adds a gun to the saved bag and saves an equipped set with ANACODA,
 * AWP and the given machine gun, where an empty string means none. Results come from the "show"
 * dump, PlayerPrefs, JsonHelper's saved guns, and controller fields reached through Builder.Get by
 * field name.
 */
using System;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class GunTests
	{
		static void Fresh(Action prefs = null)
		{
			Play.Start(before: () =>
			{
				ItemManager.EqI = new EquiptedItem();
				LoadingHelper.backFromPlay = false;
				prefs?.Invoke();
			});
		}

		static void Own(string gun, string machine = "")
		{
			BagGun bag = new BagGun();
			bag.init();
			// Each call saves a whole equipped set, so a later call replaces the machine gun set
			// by an earlier one.
			bag.addANewGun(gun);
			new EquipGun { miniGun = "ANACODA", sniperGun = "AWP", machineGun = machine }.saveToPref();
		}

		static int Level(string gun)
		{
			return JsonHelper.getGun(gun).level;
		}

		static float Fill(Component owner, string bar)
		{
			// The field named by bar is fetched from the controller, and its fill amount is
			// returned.
			return Builder.Get<Image>(owner, bar).fillAmount;
		}

		[Fact]
		public void StatBarsReachTheNextGunsStatsWhenSomeMatchThePreviousGun()
		{
			// SCAR is set to level 40. The frames between commands give the stat bars time to
			// settle before they are read.
			Fresh(() => { Own("SCAR"); Own("AK47", "AK47"); Play.Gun("SCAR", 40); });
			Play.Do("UIController.upgradeGUN", "frames 20", "gunUpgrade.onChange btnSCAR", "frames 20");
			GunUpgradeControllerUI upgrade = Play.Get<GunUpgradeControllerUI>();
			// The damage bar fills 92 of a 175 scale, while the force bar is already full.
			Assert.Equal(92f / 175f, Fill(upgrade, "fillDame"), 3);
			Assert.Equal(1f, Fill(upgrade, "fillForce"), 3);
			Play.Do("UIController.openGun", "shop/list/AK47.onSelected", "frames 20", "shop/list/SCAR.onSelected", "frames 20");
			GunOnShopController shop = Play.Get<GunOnShopController>();
			Assert.Equal(92f / 175f, Fill(shop, "damage"), 3);
			Assert.Equal(1f, Fill(shop, "force"), 3);
			Play.Gun("SCAR", 70);
			// At level 70 SCAR's damage bar is full once the shop refreshes the gun values.
			Play.Do("shop.refreshGunValue", "frames 20");
			Assert.Equal(1f, Fill(shop, "damage"), 3);
			Play.Do("UIController.openRaTran", "raTran.onOpenEq", "selectGun/guns/AK47.onSelect", "frames 20", "selectGun/guns/SCAR.onSelect", "frames 20");
			GunsOnSelectController loadout = Play.Get<GunsOnSelectController>();
			Assert.Equal(1f, Fill(loadout, "damage"), 3);
			Assert.Equal(1f, Fill(loadout, "force"), 3);
		}

		[Fact]
		public void ShopShowsAGunAndBuysItWithTheGold()
		{
			Fresh();
			// SCAR is shown at level 1: clip 30, price 5000, and damage 21 of 175.
			string shown = Play.Do("UIController.openGun", "SCAR.onSelected", "frames 10", "show");
			Assert.Contains("shop/name: SCAR", shown);
			Assert.Contains("shop/clip: 30", shown);
			Assert.Contains("shop/price: 5000", shown);
			GunOnShopController shop = Play.Get<GunOnShopController>();
			Assert.Equal(21f / 175f, Builder.Get<Image>(shop, "damage").fillAmount, 3);
			// Buying it takes 5500 down to 500 and adds SCAR after AWP in the saved bag. It also
			// marks SCAR as owned and hides the buy button.
			Assert.Contains("TopController/goldLabel: 500", Play.Do("shop.onConfirmYes", "show"));
			Assert.Equal(500, PlayerPrefs.GetInt("GOLD"));
			Assert.Equal("{\"OWNEDGUN\":[\"AWP\",\"SCAR\"]}", PlayerPrefs.GetString("BAGGUN"));
			Assert.True(Play.Find("shop/list/SCAR/owned").activeSelf);
			Assert.False(Builder.Get<GameObject>(shop, "buyBtn").activeSelf);
		}

		[Fact]
		public void ShopTabsFilterByTypeAndTheBuyButtonDimsWhenGoldIsShort()
		{
			Fresh();
			Play.Do("UIController.openGun");
			GameObject buy = Builder.Get<GameObject>(Play.Get<GunOnShopController>(), "buyBtn");
			Assert.Equal(1f, buy.GetComponent<Image>().color.a);
			// The sniper tab lists AWP, which is already owned, so no buy button shows. The
			// machine tab lists AK47 but not BARRETT.
			Assert.Contains("shop/name: AWP", Play.Do("shop.onSniperClick", "show"));
			Assert.Null(Play.Find("shop/list/AK47"));
			Assert.False(buy.activeSelf);
			Assert.Contains("shop/name: AK47", Play.Do("shop.onMachineClick", "show"));
			Assert.Null(Play.Find("shop/list/BARRETT"));
			PlayerPrefs.SetInt("GOLD", 4999);
			// With 4999 gold the M16 cannot be bought. The button dims to alpha 0.3 and stops
			// taking clicks.
			Play.Do("M16.onSelected");
			Assert.Equal(0.3f, buy.GetComponent<Image>().color.a);
			Assert.False(buy.GetComponent<Image>().raycastTarget);
		}

		[Fact]
		public void UpgradeTakesGoldAndRaisesLevelAndDamageSavedUnderTheGunName()
		{
			Fresh(() => Own("SCAR", "SCAR"));
			// Upgrading SCAR from level 1 to 2 costs 500 gold (5500 to 5000). Its saved damage
			// becomes DAME_SCAR[2].
			string shown = Play.Do("UIController.upgradeGUN", "gunUpgrade.upgrade", "show");
			Assert.Contains("txtNameGUN: SCAR", shown);
			Assert.Contains("txtLevel: 2/70", shown);
			Assert.Contains("txtDameCur: " + GUNDEFINE.DAME_SCAR[2], shown);
			Assert.Equal(5000, PlayerPrefs.GetInt("GOLD"));
			Assert.Equal(2, Level("SCAR"));
			Assert.Equal(GUNDEFINE.DAME_SCAR[2], JsonHelper.getGun("SCAR").damage);
			Assert.Contains("txtLevel: 1/70", Play.Do("gunUpgrade.onChange btnAWP", "show"));
			Play.Do("gunUpgrade.onInfoDetails");
			// The detail and default tabs are switched by scale, one or zero, not by turning
			// objects on and off.
			Assert.Equal(Vector3.one, Play.Find("gunUpgrade/TabDetails").transform.localScale);
			Assert.Equal(Vector3.zero, Play.Find("gunUpgrade/TabDefault").transform.localScale);
			Transform preview = Play.Find("gunPreviewObj/gunPreview").transform;
			Quaternion before = preview.rotation;
			// The preview model rotates on its own while frames run.
			Play.Do("frames 10");
			Assert.NotEqual(before, preview.rotation);
		}

		[Fact]
		public void UpgradeNeedsTheGoldAndLevel45PromotesForFree()
		{
			Fresh(() => Play.Gun("AWP", 44));
			PlayerPrefs.SetInt("GOLD", 100);
			// With 100 gold the upgrade is refused and the not-enough-money panel opens. The level
			// stays at 44.
			string shown = Play.Do("UIController.upgradeGUN", "gunUpgrade.upgrade", "show");
			Assert.Contains("You can not enought money", shown);
			Assert.Null(Play.Find("gunUpgrade/btnLenDoi"));
			Assert.Equal(44, Level("AWP"));
			Assert.True(Play.Find("notEnoughtMoney").activeSelf);
			// 2650 gold pays exactly for level 45, leaving 0. At 45 the promote button replaces
			// the upgrade button, for AWP only.
			PlayerPrefs.SetInt("GOLD", 2650);
			Play.Do("gunUpgrade.upgrade");
			Assert.Equal(45, Level("AWP"));
			Assert.Equal(0, PlayerPrefs.GetInt("GOLD"));
			Assert.True(Play.Find("gunUpgrade/btnLenDoi").activeSelf);
			Assert.Null(Play.Find("gunUpgrade/btnUpgrade"));
			Play.Do("gunUpgrade.onChange btnSCAR");
			Assert.Null(Play.Find("gunUpgrade/btnLenDoi"));
			Assert.Null(Play.Find("gunUpgrade/limidStar"));
			Assert.True(Play.Find("gunUpgrade/btnUpgrade").activeSelf);
			Play.Do("gunUpgrade.onChange btnAWP");
			// Promotion to 46 succeeds with 0 gold. Upgrading returns, and the next step costs
			// 2750.
			Play.Do("gunUpgrade.LenDoi");
			Assert.Equal(46, Level("AWP"));
			Assert.True(Play.Find("gunUpgrade/btnUpgrade").activeSelf);
			Assert.True(Play.Find("gunUpgrade/objMoon").activeSelf);
			Assert.Contains("txtGoldUpgrade: 2750", Play.Do("show"));
		}

		[Fact]
		public void FirstRunWithNoMachineGunOpensUpgradeAndPlayerInfo()
		{
			Fresh();
			// With no machine gun equipped, neither screen throws, and the machine icon stays
			// disabled.
			string shown = Play.Do("UIController.upgradeGUN", "show", "UIController.openInfoPlayerTop", "show");
			Assert.DoesNotContain("[exception]", shown);
			Assert.Contains("txtNameGUN: AWP", shown);
			Assert.Contains("txtFirePowSniper: 100", shown);
			Assert.False(Play.Find("playerInfo/info/MachineIcon").GetComponent<Image>().enabled);
		}

		[Fact]
		public void LoadoutEquipsAMachineGunAndASniperWithTheirIcons()
		{
			Fresh(() => Own("SCAR"));
			// The machine tab does not list the sniper AWP. Equipping SCAR saves it under
			// machineGun in GUNEQ and sets the icon sprite.
			Play.Do("UIController.openRaTran", "raTran.onOpenEq", "raTran.machineOnclick");
			Assert.Null(Play.Find("selectGun/guns/AWP"));
			string shown = Play.Do("SCAR.onSelect", "raTran.onEq", "show");
			Assert.Contains("main/machineName: SCAR", shown);
			Assert.Contains("\"machineGun\":\"SCAR\"", PlayerPrefs.GetString("GUNEQ"));
			Assert.Equal("SCAR", Play.Find("main/machineEq").GetComponent<Image>().sprite.name);
			Assert.Null(Play.Find("selectGun"));
			Play.Do("raTran.onOpenEq", "raTran.sniperOnclick", "AWP.onSelect", "raTran.onEq");
			Assert.Contains("\"sniperGun\":\"AWP\"", PlayerPrefs.GetString("GUNEQ"));
			Assert.Equal("AWP", Play.Find("main/sniperEq").GetComponent<Image>().sprite.name);
		}

		[Fact]
		public void LoadoutFromPlayerInfoGoesBackThereAndTheGunTutorialWaitsForTheOthers()
		{
			Fresh();
			// These two prefs mark the other tutorials as done, so the gun tutorial appears on the
			// loadout screen. Its canvas is raised to sorting order 7.
			PlayerPrefs.SetInt("TALKSTEP", -1);
			PlayerPrefs.SetInt("DONTUT_ACCESSORIES", 1);
			Play.Do("UIController.openInfoPlayer", "info.onChange");
			Assert.True(Play.Find("selectGun").activeSelf);
			Assert.Null(Play.Find("main"));
			Assert.True(Play.Find("raTran/gunTut").activeSelf);
			Assert.Equal(7, Play.Find("raTran").GetComponent<Canvas>().sortingOrder);
			// Equipping from the player-info route returns to player info instead of the loadout
			// screen.
			Play.Do("AWP.onSelect", "raTran.onEq");
			Assert.Null(Play.Find("raTran"));
			Assert.True(Play.Find("playerInfo").activeSelf);
			// After a fresh start the other tutorials are not done, so the gun tutorial stays
			// hidden.
			Fresh();
			Play.Do("UIController.openRaTran");
			Assert.Null(Play.Find("raTran/gunTut"));
		}

		[Fact]
		public void ItemShopBuysAndEquipsItemsAndTheLuckyBottleDrawsABuff()
		{
			Fresh();
			// HP costs 300 (5500 to 5200) and is put in the first free slot.
			Play.Do("UIController.openRaTran", "HP.buyItem");
			Assert.Equal(5200, PlayerPrefs.GetInt("GOLD"));
			Assert.Equal(new[] { "HP", "", "" }, ItemManager.EqI.SLOT);
			Assert.Equal("HP", Play.Find("botOfRatran/slot0").GetComponent<Image>().sprite.name);
			Assert.True(Play.Find("botOfRatran/HP/EQed").activeSelf);
			// The lucky bottle is counted but takes no slot. It saves a single buff between 2 and
			// 19 percent, and luckyText shows the buff's English name.
			string shown = Play.Do("LUCKY.buyItem", "frames 40", "show");
			Assert.Contains("botOfRatran/LUCKY/numberHave: 1", shown);
			Assert.Equal(new[] { "HP", "", "" }, ItemManager.EqI.SLOT);
			ListEffect effects = new ListEffect();
			effects.init();
			LuckyEffect buff = Assert.Single(effects.LE);
			Assert.InRange(buff.percent, 2, 19);
			Assert.Contains("botOfRatran/luckyText: " + buff.nameEN, shown);
		}

		[Fact]
		public void ItemSlotsHoldOneArmorTakeTurnsAndNeedTheGold()
		{
			Fresh();
			Play.Do("UIController.openRaTran", "ARMOR20.buyItem", "HP.buyItem", "ARMOR60.buyItem");
			// A second armor replaces the first in slot 0, so at most one armor is worn.
			Assert.Equal(new[] { "ARMOR60", "HP", "" }, ItemManager.EqI.SLOT);
			// Equipping HP, which was already on, takes it off. ARMOR20 then replaces ARMOR60.
			Play.Do("HP.equipItem", "ARMOR20.equipItem");
			Assert.Equal(new[] { "ARMOR20", "", "" }, ItemManager.EqI.SLOT);
			Assert.Contains("ARMOR20", PlayerPrefs.GetString("EQUIPTEDITEM"));
			// With 249 gold the bottle is refused, and gold stays at 249.
			PlayerPrefs.SetInt("GOLD", 249);
			Assert.Contains("botOfRatran/LUCKY/numberHave: 0", Play.Do("LUCKY.buyItem", "show"));
			Assert.Equal(249, PlayerPrefs.GetInt("GOLD"));
			Assert.True(Play.Find("notEnoughtMoney").activeSelf);
			// An entry without the equipped marker still shows its equip button.
			PlayerPrefs.SetInt("GOLD", 5000);
			ItemUI armor = Play.Find("botOfRatran/ARMOR40").GetComponent<ItemUI>();
			// With the EQed marker set to null, buying must still work and show the equip button.
			Builder.Set(armor, "EQed", null);
			Assert.DoesNotContain("[exception]", Play.Do("ARMOR40.buyItem"));
			Assert.True(Builder.Get<GameObject>(armor, "equipBtn").activeSelf);
		}

		[Fact]
		public void PlayerInfoShowsStatsRankExpAndTheEquippedGuns()
		{
			Fresh(() =>
			{
				Own("SCAR", "SCAR");
				// The saved player has experience 60, rank points 350 and 7 headshots, which the
				// asserts below read back.
				new Player("Tommy", 0, 60, 240, 50, 0.3, 61, 50, 350, 2, 7, 0, 1).saveData();
			});
			string shown = Play.Do("UIController.openInfoPlayer", "info.onDefaultClick", "frames 15", "show");
			Assert.Contains("tabDefault_rank: Commissioned", shown);
			Assert.Contains("txtPointRank: ( 350 )", shown);
			Assert.Contains("tabDefault_exp: 60", shown);
			Assert.Contains("tabAttri_headhshot: 7", shown);
			Assert.Contains("txtNameMachine: SCAR", shown);
			Image machine = Play.Find("playerInfo/info/MachineIcon").GetComponent<Image>();
			Assert.True(machine.enabled);
			Assert.Equal("SCAR", machine.sprite.name);
			Image exp = Play.Find("playerInfo/info/sliderExp").GetComponent<Image>();
			// At 60 experience the bar is 0.6 full.
			Assert.Equal(0.6f, exp.fillAmount, 3);
			Play.Do("info.onDetailsClick");
			Assert.True(Play.Find("playerInfo/info/tab1").activeSelf);
			Assert.Null(Play.Find("playerInfo/info/tab0"));
			// Opening the details tab clears the experience bar's fill to 0.
			Assert.Equal(0f, exp.fillAmount);
		}
	}
}
