/*
 * Wires the accessories screen in two calls that share static state. With filled false it finds
 * the active shopAccess object, adds AccessoriesController and builds its named children. With
 * filled true it reads accScreen, kept by the first call, and hides the refusal panel and the
 * success popup so the screen opens with neither showing. Fields not set here, such as the accs
 * arrays, are left for the Builder's Fill, sized by the lengths entries.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The accessories screen: AccessoriesController on shopAccess (the screen that
	/// UIController.openShopAccessories shows) with its texts, the five accessory slots, the four
	/// part slots, three slots of levels that drop the selected part, the refusal panel and the
	/// upgrade success popup.
	/// </summary>
	public static partial class Scenes
	{
		static readonly string[] accTexts =
		{
			"accName", "level", "hp", "crital", "armor", "nextLevel", "nextHp", "nextCrital", "nextArmor", "price",
			"nameOnDrop", "numberHaveOnDrop"
		};

		static readonly string[] accNotifis = { "helmetNotifi", "coatNotifi", "armorNotifi", "shoeNotifi", "gloverNotifi" };

		static readonly string[] partTexts = { "whiteText", "greenText", "blueText", "pinkText" };

		static readonly string[] successTexts =
		{
			"oldValue_HP", "oldValue_Armor", "oldValue_Crital", "newValue_HP", "newValue_Armor", "newValue_Crital", "name"
		};

		/// <summary>
		/// Kept between the two calls and null until the unfilled call has run, so the filled
		/// branch needs that call to come first.
		/// </summary>
		static GameObject accScreen;

		static partial void AccessoryScreens(Builder b, bool filled)
		{
			if (filled)
			{
				// Transform.Find with a plain name looks only among direct children, which is
				// where both objects were added.
				accScreen.transform.Find("upgradeSuccess").gameObject.SetActive(false);
				accScreen.transform.Find("panelLinkToShop").gameObject.SetActive(false);
				return;
			}
			// GameObject.Find sees only active objects; if shopAccess is missing or inactive it
			// returns null and AddComponent throws.
			accScreen = GameObject.Find("shopAccess");
			AccessoriesController ac = accScreen.AddComponent<AccessoriesController>();
			Parts(b, ac, accScreen, accTexts);
			foreach (string name in accNotifis)
				Builder.Set(ac, name, b.Add(name, accScreen, typeof(Image)));
			ac.partOnDrop = b.Add<Image>("partOnDrop", accScreen);
			ac.partOnDropBG = b.Add<Image>("partOnDropBG", accScreen);
			// Fill reads these by field name on any component it visits. It gives accs five
			// elements named accs0 to accs4, each the scene's object of that name or script type,
			// else a placeholder under the controller.
			b.lengths["accs"] = 5;
			b.lengths["accsInLeft"] = 5;

			ac.accsPartParent = Enumerable.Range(0, 4).Select(i => b.Add<Image>("part" + i, accScreen)).ToArray();
			// Each icon is a child of its own slot, so the four share the name icon yet stay
			// apart.
			ac.accsPart = ac.accsPartParent.Select(p => b.Add<Image>("icon", p.gameObject)).ToArray();
			for (int i = 0; i < 4; i++)
				Builder.Set(ac, partTexts[i], b.Add<Text>(partTexts[i], ac.accsPartParent[i].gameObject));

			ac.levelDropItem = Enumerable.Range(0, 3).Select(i => b.Add("levelDropItem" + i, accScreen, typeof(Image))).ToArray();
			ac.mapDrops = ac.levelDropItem.Select(d => b.Add<Text>("mapDrop", d)).ToArray();
			ac.levelDrops = ac.levelDropItem.Select(d => b.Add<Text>("levelDrop", d)).ToArray();
			ac.levelLocked = ac.levelDropItem.Select(d => b.Add("locked", d, typeof(Image))).ToArray();
			ac.goBtn = ac.levelDropItem.Select(d => b.Add("goBtn", d, typeof(Image))).ToArray();

			ac.panelLinkToShop = b.Add("panelLinkToShop", accScreen, typeof(Image));
			ac.content = b.Add<Text>("content", ac.panelLinkToShop);
			ac.accButton = b.Add("accButton", ac.panelLinkToShop, typeof(Image));
			ac.goldButton = b.Add("goldButton", ac.panelLinkToShop, typeof(Image));
			ac.okButton = b.Add("okButton", ac.panelLinkToShop, typeof(Image));

			ac.upgradeSuccess = b.Add("upgradeSuccess", accScreen, typeof(Image));
			AccessoriUpgradeSuccess success = ac.upgradeSuccess.AddComponent<AccessoriUpgradeSuccess>();
			success.ac = ac;
			Parts(b, success, ac.upgradeSuccess, successTexts);
			success.level = b.Add("level", ac.upgradeSuccess, typeof(Text), typeof(TweenScale)).GetComponent<Text>();
			success.okBtn = b.Add("okBtn", ac.upgradeSuccess, typeof(Image));
			success.icon = b.Add<Image>("icon", ac.upgradeSuccess);
			success.logo = b.Add<Image>("logo", ac.upgradeSuccess);
		}
	}
}
