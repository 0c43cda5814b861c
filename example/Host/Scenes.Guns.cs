/*
 * Wires the menu's gun screens into a scene that Builder builds: it finds the screen objects made
 * earlier by name, adds their controllers, and gives each listed field a child object named after
 * it, setting private fields by reflection. All of this runs in the first pass, before
 * Builder.Fill, so any field left unset here gets Fill's placeholder afterwards. Per-gun entries,
 * models, buttons and preview children follow the key order of GUNDEFINE.INFO_GUN. The item shop's
 * entries follow DEFINE.ITEM_PRICE, and the loadout is handed the same array.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The gun shop (shop), gun upgrade (gunUpgrade with the preview in gunPreviewObj), loadout
	/// (raTran with its parts selectGun and main), item shop (botOfRatran) and player info
	/// (playerInfo) of the menu.
	/// </summary>
	public static partial class Scenes
	{
		static partial void GunScreens(Builder b, bool filled)
		{
			// The call made after Fill and after the screens are hidden has nothing left to do
			// here.
			if (filled)
				return;
			// This order fixes every index below: the third key, for example, becomes shop entry
			// ID 2, GunModels[2] and GunUI[2].
			string[] guns = GUNDEFINE.INFO_GUN.Keys.ToArray();

			// M4 gun shop: one entry and one model per gun, in the order of GUNDEFINE.INFO_GUN.
			GunOnShopController shop = GameObject.Find("shop").AddComponent<GunOnShopController>();
			Parts(b, shop, "name", "clip", "price", "damageVal", "forceVal", "fireRateVal", "rangeVal", "damage", "force",
				"fireRate", "range", "allTab", "machineTab", "sniperTab", "upgradeBtn", "imgGold");
			// The buy button is built by hand, unlike the Parts objects, so that it carries an
			// Image and a child Text reading "BUY".
			GameObject buy = b.Add("buyBtn", shop.gameObject, typeof(Image));
			b.Add<Text>("txtBuy", buy).text = "BUY";
			Builder.Set(shop, "buyBtn", buy);
			GameObject list = b.Add("list", shop.gameObject);
			// Each entry is named after its gun, sits under "list" and points back to the shop
			// through GSC; its ID is its index into GunModels.
			Builder.Set(shop, "GSUs", guns.Select((gun, i) =>
			{
				GunOnShopUI entry = b.Add<GunOnShopUI>(gun, list);
				entry.name = gun;
				entry.ID = i;
				Builder.Set(entry, "GSC", shop);
				Parts(b, entry, "nameLabel", "locked", "owned", "gunIcon", "bg");
				return entry;
			}).ToArray());
			Builder.Set(shop, "GunModels", guns.Select((gun, i) =>
			{
				GameObject model = b.Add("model" + gun, shop.gameObject);
				// Only the model at index 0 starts active.
				model.SetActive(i == 0);
				return model;
			}).ToArray());

			// M5 gun upgrade: a button per gun whose label names it, with its selection marker,
			// and the preview models that turn.
			GameObject upgradeScreen = GameObject.Find("gunUpgrade");
			GunUpgradeControllerUI upgrade = upgradeScreen.AddComponent<GunUpgradeControllerUI>();
			Parts(b, upgrade, "tabInfoDefault", "tabInfoDetails", "txtNameGUN", "txtTypeGUN", "txtLevel", "txtDameCur",
				"txtDameNext", "txtForceCur", "txtFRCur", "txtRangeCur", "txtDialog", "txtGoldUpgrade", "fillDame", "fillForce",
				"fillFR", "fillRange", "TabDefault", "TabDetails", "bgDefault", "bgDetails", "btnUpgrade", "btnLenDoi",
				"limidStar", "objNextStar", "objNextMoon", "objStar", "objMoon", "objDame", "objPrice", "objStartToMoon",
				"objMaxLevel");
			// These four parts start hidden; every other part listed above stays active.
			foreach (string shownLater in new[] { "btnLenDoi", "limidStar", "objStartToMoon", "objMaxLevel" })
				Builder.Get<GameObject>(upgrade, shownLater).SetActive(false);
			// Star and moon images are named by the rank they stand for: stars 0-4, moons 5-9.
			foreach (string row in new[] { "CurStar", "NextStar", "CurMoon", "NextMoon" })
			{
				GameObject holder = b.Add(row, upgradeScreen);
				// Star rows use Range(0, 5) and get images named "0" to "4"; moon rows use
				// Range(5, 5) and get "5" to "9". Each image also carries an Animator.
				Builder.Set(upgrade, row, Enumerable.Range(row.EndsWith("Star") ? 0 : 5, 5)
					.Select(i => b.Add(i.ToString(), holder, typeof(Image), typeof(Animator)).GetComponent<Image>()).ToArray());
			}
			// Each list element is the child named after the gun, which sits under a Text whose
			// label is that same gun name.
			Builder.Set(upgrade, "lst_GunSelected", guns.Select(gun =>
			{
				Text label = b.Add<Text>("btn" + gun, upgradeScreen);
				label.text = gun;
				return b.Add(gun, label.gameObject);
			}).ToList());
			// The preview's WeaponRotation pivots on gunPreviewObj, its parent; the loop below
			// gives it one child per gun.
			GameObject preview = b.Add("gunPreview", GameObject.Find("gunPreviewObj"), typeof(WeaponRotation));
			Builder.Set(preview.GetComponent<WeaponRotation>(), "pivot", preview.transform.parent);
			Builder.Set(upgrade, "gunPreview", preview.transform);
			foreach (string gun in guns)
				b.Add(gun, preview);

			// M6 loadout: the controller on raTran, the gun list in selectGun, the equipped guns in main.
			GameObject raTran = GameObject.Find("raTran"), selectGun = GameObject.Find("selectGun"), main = GameObject.Find("main");
			raTran.AddComponent<Canvas>();
			OpenGunTutHelper tutorial = raTran.AddComponent<OpenGunTutHelper>();
			tutorial.gunTut = b.Add("gunTut", raTran);
			tutorial.gunTut.SetActive(false);
			GunsOnSelectController loadout = raTran.AddComponent<GunsOnSelectController>();
			// The sprites are built from the new component's own GUNINDEX, sorted by value, so the
			// key with value 0 comes first and position i holds the sprite named for index i.
			Builder.Set(loadout, "GUNSPRITE", Builder.Get<Dictionary<string, int>>(loadout, "GUNINDEX").OrderBy(p => p.Value)
				.Select(p => new Sprite { name = p.Key }).ToArray());
			Parts(b, loadout, "backMain", "backGun");
			// The gun list's back object starts hidden, while backMain stays shown.
			loadout.backGun.SetActive(false);
			// These fields belong to the loadout controller, but their objects go under selectGun,
			// and those of the next line under main.
			Parts(b, loadout, selectGun, "allTap", "sniperTap", "machineTap", "nameOnBot", "damage", "range", "force",
				"fireRate", "damageVal", "rangeVal", "forceVal", "fireRateVal");
			Parts(b, loadout, main, "sniperEq", "machineEq", "sniperName", "machineName");
			loadout.hero = GameObject.Find("hero3D");
			GameObject slots = b.Add("guns", selectGun);
			// Entries are named "gun0", "gun1" and so on, in gun order, under a "guns" child of
			// selectGun, each pointing back to the loadout through GSC.
			loadout.GunUI = guns.Select((gun, i) =>
			{
				GunOnSelectUI entry = b.Add<GunOnSelectUI>("gun" + i, slots);
				entry.id = i;
				Builder.Set(entry, "GSC", loadout);
				Parts(b, entry, "gunsIcon", "gunsLabel", "selected");
				return entry;
			}).ToArray();

			// M7 item shop in botOfRatran: one entry per item, named by its code, and the three slots.
			GameObject bot = GameObject.Find("botOfRatran");
			ItemManager items = bot.AddComponent<ItemManager>();
			// Built the same way as GUNSPRITE: ITEMINDEX sorted by value.
			Builder.Set(items, "ITEMSPRITES", Builder.Get<Dictionary<string, int>>(items, "ITEMINDEX").OrderBy(p => p.Value)
				.Select(p => new Sprite { name = p.Key }).ToArray());
			Builder.Set(items, "emptySprite", new Sprite { name = "empty" });
			Builder.Set(items, "equipteds", Enumerable.Range(0, 3).Select(i => b.Add<Image>("slot" + i, bot)).ToArray());
			ItemUI[] entries = DEFINE.ITEM_PRICE.Keys.Select(code =>
			{
				ItemUI entry = b.Add<ItemUI>(code, bot);
				entry.code = code;
				Parts(b, entry, "itemIcon", "numberHave", "price", "nameLabel", "des", "equipBtn", "EQed");
				// Each entry's equipped marker starts hidden.
				Builder.Get<GameObject>(entry, "EQed").SetActive(false);
				return entry;
			}).ToArray();
			Builder.Set(items, "item", entries);
			// Both controllers hold this one array, so both see the same entries.
			Builder.Set(loadout, "itemUIs", entries);
			LuckyBottleHelper lucky = bot.AddComponent<LuckyBottleHelper>();
			lucky.text = b.Add("luckyText", bot, typeof(Text), typeof(TweenScale));
			lucky.text.SetActive(false);
			lucky.luckyEffect = b.Add("luckyEffect", bot, typeof(TweenPosition));
			lucky.luckyEffect.SetActive(false);

			// M9 player info: the controller sits on a panel of the screen, which its close hides.
			GameObject playerInfo = GameObject.Find("playerInfo");
			GameObject panel = b.Add("info", playerInfo);
			// The controller goes on a child panel, not on playerInfo itself.
			PlayerInfoControllerUI info = panel.AddComponent<PlayerInfoControllerUI>();
			Parts(b, info, "tabDefault", "tabDetails", "tabAttribute", "sliderExp", "txtNamePlayer", "txtPointRank",
				"tabDefault_hp", "tabDefault_armor", "tabDefault_level", "tabDefault_exp", "tabDefault_expNext",
				"tabDefault_rank", "tabDetails_exp", "tabDetails_crit", "tabDetails_physical", "tabAttri_headhshot",
				"tabAttri_kill", "tabAttri_death", "tabAttri_support", "tabAttri__winrate", "textLvAo", "textLvMu",
				"textLvGiap", "textLvGiay", "textLvGangTay", "txtNameMachine", "txtNameSniper", "txtFirePowMachine",
				"txtFirePowSniper", "SniperIcon", "MachineIcon");
			// Three tab objects, "tab0" to "tab2", under the panel.
			Builder.Set(info, "allTab", Enumerable.Range(0, 3).Select(i => b.Add("tab" + i, panel)).ToList());
			Builder.Set(info, "RankValues", DEFINE.KILLRANK.Keys.ToList());
			ChangeGunHelper change = panel.AddComponent<ChangeGunHelper>();
			change.bot = bot;
			change.playerInfor = playerInfo;
			// These come from the loadout's Parts call above, which must run first or both would
			// still be unset.
			change.backGun = loadout.backGun;
			change.backMain = loadout.backMain;
		}
	}
}
